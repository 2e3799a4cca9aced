/*
 * Holds the single flag returned by is_send_kakao_greeting. Parse builds it from JSON text or
 * JsonData through JsonExtensions.Create, and ToString writes the flag as a one-key JSON object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// is_send_kakao_greetingのレスポンス情報
    /// </summary>
    public class IsSendKakaoGreetingResponse : IJsonLoadable<IsSendKakaoGreetingResponse>
    {
        /// <summary>
        /// 当サーバのカカオ AppKeyから送信したかどうか
        /// </summary>
        public bool IsSendGreeting { get; set; }

        public override string ToString()
        {
            List<string> entries = new List<string>();
            // The flag is a plain bool with no null branch, so it always prints a value.
            entries.Add("\"is_send_greeting\":" + IsSendGreeting.ToJson());

            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        public IsSendKakaoGreetingResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static IsSendKakaoGreetingResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static IsSendKakaoGreetingResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (IsSendKakaoGreetingResponse)null);
        }
    }
}
