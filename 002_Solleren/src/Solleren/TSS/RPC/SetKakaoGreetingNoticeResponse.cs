/*
 * Holds the reward items from set_kakao_greeting_notice. Parse builds the object from text or
 * JsonData through JsonExtensions.Create, and ToString writes the rewards as a JSON array or as
 * null.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// set_kakao_greeting_noticeのレスポンス情報
    /// </summary>
    public class SetKakaoGreetingNoticeResponse : IJsonLoadable<SetKakaoGreetingNoticeResponse>
    {
        /// <summary>
        /// ルーレットの結果
        /// </summary>
        public List<RewardItem> GreetingReward { get; set; }

        public override string ToString()
        {
            List<string> entries = new List<string>();
            // Each reward renders itself through ToJson; a null list prints null and an empty list
            // prints [].
            entries.Add("\"greeting_reward\":" + (GreetingReward != null ? "[" + string.Join(",", GreetingReward.Select(i => i.ToJson()).ToArray()) + "]" : "null"));

            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        public SetKakaoGreetingNoticeResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static SetKakaoGreetingNoticeResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static SetKakaoGreetingNoticeResponse Parse(JsonData jsonData)
        {
            // The cast gives null the response type that the call needs.
            return JsonExtensions.Create(jsonData, (SetKakaoGreetingNoticeResponse)null);
        }
    }
}
