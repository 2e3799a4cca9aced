/*
 * Carries the result of buying more deck cost: a message and the updated login user info, parsed
 * from JSON by Parse and written back out as one JSON object by ToString.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class PurchaseUpDeckCostResponse : IJsonLoadable<PurchaseUpDeckCostResponse>
    {
        /// <summary>メッセージ</summary>
        public string Message { get; set; }
        /// <summary>ログインユーザ情報</summary>
        public LoginUserInfo LoginUserInfo { get; set; }

        public override string ToString()
        {
            // Keys come out as message and then login_user_info, and both values go straight to
            // their ToJson calls.
            string[] strList = {
                "\"message\":" + Message.ToJson(),
                "\"login_user_info\":" + LoginUserInfo.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public PurchaseUpDeckCostResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static PurchaseUpDeckCostResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static PurchaseUpDeckCostResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((PurchaseUpDeckCostResponse)null);
        }
    }
}
