/*
 * Holds the dispatch_unit reply, an action type and the queued-battle data. JSON text or JsonData
 * is turned into the object through Parse and JsonExtensions.Create, and ToString serialises the
 * pair again.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// dispatch_unitのレスポンス情報
    /// </summary>
    public class DispatchUnitResponse : IJsonLoadable<DispatchUnitResponse>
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
            // ActionType is a non-nullable int, so this entry has no null branch and always holds
            // a number.
            entries.Add("\"action_type\":" + ActionType.ToJson());
            entries.Add("\"queue\":" + Queue.ToJson());

            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        /// <summary>
        /// Returns the result of Parse instead of filling this instance; the receiver's properties
        /// stay as they were.
        /// </summary>
        public DispatchUnitResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static DispatchUnitResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static DispatchUnitResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (DispatchUnitResponse)null);
        }
    }
}
