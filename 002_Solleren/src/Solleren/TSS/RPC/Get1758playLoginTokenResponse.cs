/*
 * Holds the get_1758play_login_token reply: a login token plus the user id and account id taken
 * from the other service. Parse builds it from JSON text or JsonData through
 * JsonExtensions.Create, and ToString writes all three values back as a JSON object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// get_1758play_login_tokenのレスポンス情報
    /// </summary>
    public class Get1758playLoginTokenResponse : IJsonLoadable<Get1758playLoginTokenResponse>
    {
        /// <summary>
        /// 1758playのログイントークン
        /// </summary>
        public string LoginToken { get; set; }

        /// <summary>
        /// ハンゲーム側から取得したuserid
        /// </summary>
        public int HagameUserid { get; set; }

        /// <summary>
        /// ハンゲーム側から取得したaccountId
        /// </summary>
        public string HagameAccountId { get; set; }

        public override string ToString()
        {
            List<string> entries = new List<string>();
            // Keys here are typed by hand, so renaming a property does not change the key it is
            // written under.
            entries.Add("\"login_token\":" + LoginToken.ToJson());
            entries.Add("\"hagame_userid\":" + HagameUserid.ToJson());
            // This key is spelled hagame_accountId, in mixed case, unlike the all-lowercase keys
            // before it; it must stay as written for the text to keep the same key.
            entries.Add("\"hagame_accountId\":" + HagameAccountId.ToJson());

            // Three entries are joined, giving two commas inside the braces.
            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        public Get1758playLoginTokenResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static Get1758playLoginTokenResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static Get1758playLoginTokenResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (Get1758playLoginTokenResponse)null);
        }
    }
}
