/*
 * Carries the dispatch_strife_unit reply: an integer action type and the QueueBattle waiting for
 * battle. The two static Parse overloads chain from text to JsonData to JsonExtensions.Create, and
 * ToString writes both fields in a fixed order.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// dispatch_strife_unitのレスポンス情報
    /// </summary>
    public class DispatchStrifeUnitResponse : IJsonLoadable<DispatchStrifeUnitResponse>
    {
        /// <summary>
        /// 出撃タイプ
        /// </summary>
        public int ActionType { get; set; }

        /// <summary>
        /// バトル待機中の部隊情報一覧
        /// </summary>
        public QueueBattle Queue { get; set; }

        public override string ToString()
        {
            List<string> entries = new List<string>();
            // Entries keep the order in which they are added, so the text always starts with
            // action_type and then queue.
            entries.Add("\"action_type\":" + ActionType.ToJson());
            entries.Add("\"queue\":" + Queue.ToJson());

            // string.Join puts commas only between entries, so two entries give exactly one comma
            // and no trailing comma.
            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        public DispatchStrifeUnitResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static DispatchStrifeUnitResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static DispatchStrifeUnitResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (DispatchStrifeUnitResponse)null);
        }
    }
}
