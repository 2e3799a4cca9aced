/*
 * Holds the user_registration reply: login user data, an optional birthdate and the purchase
 * total. JSON text or JsonData becomes the object through Parse and JsonExtensions.Create, and
 * ToString writes the three keys in order.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// user_registのレスポンス情報
    /// </summary>
    public class UserRegistResponse : IJsonLoadable<UserRegistResponse>
    {
        /// <summary>
        /// ログインユーザー情報
        /// </summary>
        public LoginUserInfo LoginUserInfo { get; set; }

        /// <summary>
        /// 生年月日
        /// </summary>
        public string Birthdate { get; set; }

        /// <summary>
        /// 合計課金金額
        /// </summary>
        public string TotalPurchaseAmount { get; set; }

        public override string ToString()
        {
            List<string> entries = new List<string>();
            // this. makes it clear that the property is meant, not the LoginUserInfo type of the
            // same name.
            entries.Add("\"login_user_info\":" + this.LoginUserInfo.ToJson());
            // A null birthdate prints null, so the birthdate key appears in every output.
            entries.Add("\"birthdate\":" + (Birthdate != null ? Birthdate.ToJson() : "null"));
            entries.Add("\"total_purchase_amount\":" + TotalPurchaseAmount.ToJson());

            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        /// <summary>
        /// LoadJson returns the parsed result and leaves this instance unchanged.
        /// </summary>
        public UserRegistResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static UserRegistResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static UserRegistResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (UserRegistResponse)null);
        }
    }
}
