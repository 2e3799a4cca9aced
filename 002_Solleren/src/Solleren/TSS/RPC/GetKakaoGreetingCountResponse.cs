/*
 * Holds the greeting counters from get_kakao_greeting_count. The daily count, its maximum and its
 * reset time are plain values; the monthly fields, the friend update count and the present flag
 * may be absent. Parse builds the object from text or JsonData through JsonExtensions.Create, and
 * ToString writes all eight keys in declaration order, printing null for each absent optional
 * value.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// get_kakao_greeting_countのレスポンス情報
    /// </summary>
    public class GetKakaoGreetingCountResponse : IJsonLoadable<GetKakaoGreetingCountResponse>
    {
        /// <summary>
        /// アイテム送信回数
        /// </summary>
        public int GreetingCount { get; set; }

        /// <summary>
        /// 1日のアイテム送信可能回数
        /// </summary>
        public int GreetingMaxCount { get; set; }

        /// <summary>
        /// アイテム送信回数の再設定時刻
        /// </summary>
        public string GreetingResetTime { get; set; }

        /// <summary>
        /// 月間のアイテム送信回数
        /// </summary>
        public int? MonthlyGreetingCount { get; set; }

        /// <summary>
        /// 1ヶ月のアイテム送信上限回数
        /// </summary>
        public int? MonthlyGreetingMaxCount { get; set; }

        /// <summary>
        /// 月間のアイテム送信回数の再設定時刻
        /// </summary>
        public string MonthlyGreetingResetTime { get; set; }

        /// <summary>
        /// 友達情報の更新上限回数
        /// </summary>
        public int? FriendUpdateCount { get; set; }

        /// <summary>
        /// 受け取っていないアイテムがある事を取得する
        /// </summary>
        public bool? HasPresent { get; set; }

        public override string ToString()
        {
            List<string> entries = new List<string>();
            // The three daily fields are passed straight to ToJson with no null branch, unlike the
            // optional fields that follow.
            entries.Add("\"greeting_count\":" + GreetingCount.ToJson());
            entries.Add("\"greeting_max_count\":" + GreetingMaxCount.ToJson());
            entries.Add("\"greeting_reset_time\":" + GreetingResetTime.ToJson());
            // Nullable ints are tested before ToJson; with MonthlyGreetingCount unset, the entry
            // is "monthly_greeting_count":null.
            entries.Add("\"monthly_greeting_count\":" + (MonthlyGreetingCount != null ? MonthlyGreetingCount.ToJson() : "null"));
            entries.Add("\"monthly_greeting_max_count\":" + (MonthlyGreetingMaxCount != null ? MonthlyGreetingMaxCount.ToJson() : "null"));
            // The reset time stays a string here; no date parsing or conversion happens in this
            // class.
            entries.Add("\"monthly_greeting_reset_time\":" + (MonthlyGreetingResetTime != null ? MonthlyGreetingResetTime.ToJson() : "null"));
            entries.Add("\"friend_update_count\":" + (FriendUpdateCount != null ? FriendUpdateCount.ToJson() : "null"));
            // HasPresent is a bool?, so it has three states; null prints null, which stays
            // distinct from false.
            entries.Add("\"has_present\":" + (HasPresent != null ? HasPresent.ToJson() : "null"));

            // Eight entries give seven commas between them inside the braces.
            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        public GetKakaoGreetingCountResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetKakaoGreetingCountResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetKakaoGreetingCountResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (GetKakaoGreetingCountResponse)null);
        }
    }
}
