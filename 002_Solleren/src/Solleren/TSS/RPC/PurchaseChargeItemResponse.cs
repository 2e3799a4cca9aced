/*
 * Carries the result of buying a charge item: a message and the refreshed login user info. Parse
 * reads both from JSON, and ToString writes them back as one object with the message first.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class PurchaseChargeItemResponse : IJsonLoadable<PurchaseChargeItemResponse>
    {
        /// <summary>メッセージ</summary>
        public string Message { get; set; }
        /// <summary>ログインユーザ情報</summary>
        public LoginUserInfo LoginUserInfo { get; set; }

        public override string ToString()
        {
            // Neither value is null-checked here; both go straight to their ToJson calls.
            string[] strList = {
                "\"message\":" + Message.ToJson(),
                "\"login_user_info\":" + LoginUserInfo.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public PurchaseChargeItemResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static PurchaseChargeItemResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static PurchaseChargeItemResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((PurchaseChargeItemResponse)null);
        }
    }
}
