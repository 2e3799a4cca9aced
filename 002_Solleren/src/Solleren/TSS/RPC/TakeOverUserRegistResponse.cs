/*
 * Holds the take_over_user_regist reply: the logged-in user data, an optional birthdate and the
 * total purchase amount. Parse chains from text to JsonData to JsonExtensions.Create, and ToString
 * writes the three keys in this order.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// take_over_user_registのレスポンス情報
    /// </summary>
    public class TakeOverUserRegistResponse : IJsonLoadable<TakeOverUserRegistResponse>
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
            // this. marks the property, which has the same name as its LoginUserInfo type; the
            // nested object supplies its own JSON.
            entries.Add("\"login_user_info\":" + this.LoginUserInfo.ToJson());
            // An unset birthdate prints null, so the key is present either way.
            entries.Add("\"birthdate\":" + (Birthdate != null ? Birthdate.ToJson() : "null"));
            // The purchase amount is kept and written as a string; no numeric conversion is done
            // here.
            entries.Add("\"total_purchase_amount\":" + TotalPurchaseAmount.ToJson());

            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        public TakeOverUserRegistResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static TakeOverUserRegistResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static TakeOverUserRegistResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (TakeOverUserRegistResponse)null);
        }
    }
}
