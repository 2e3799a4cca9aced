/*
 * Holds the single flag returned by kakao_message_block. Parsing runs from text to JsonData to
 * JsonExtensions.Create, and ToString writes the flag back as JSON.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// kakao_message_blockのレスポンス情報
    /// </summary>
    public class KakaoMessageBlockResponse : IJsonLoadable<KakaoMessageBlockResponse>
    {
        /// <summary>
        /// 指定のメッセージ受信拒否設定内容
        /// </summary>
        public bool IsMessageBlocked { get; set; }

        public override string ToString()
        {
            List<string> entries = new List<string>();
            // IsMessageBlocked is a non-nullable bool, so this entry has no null case.
            entries.Add("\"is_message_blocked\":" + IsMessageBlocked.ToJson());

            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        /// <summary>
        /// LoadJson returns a result built from the data; it does not fill this instance.
        /// </summary>
        public KakaoMessageBlockResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static KakaoMessageBlockResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static KakaoMessageBlockResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (KakaoMessageBlockResponse)null);
        }
    }
}
