/*
 * Represents the dispatch_war_unit reply, with the same two fields, action type and QueueBattle,
 * as the other dispatch replies. Parsing goes from text through JsonMapper.ToObject to
 * JsonExtensions.Create, and ToString writes the fields back as JSON.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// dispatch_war_unitのレスポンス情報
    /// </summary>
    public class DispatchWarUnitResponse : IJsonLoadable<DispatchWarUnitResponse>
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
            entries.Add("\"action_type\":" + ActionType.ToJson());
            // The queue object supplies its own JSON text through ToJson; this method only adds
            // the key in front.
            entries.Add("\"queue\":" + Queue.ToJson());

            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        public DispatchWarUnitResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static DispatchWarUnitResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static DispatchWarUnitResponse Parse(JsonData jsonData)
        {
            // Typed null gives the call the response type; without the cast a bare null would
            // carry no type.
            return JsonExtensions.Create(jsonData, (DispatchWarUnitResponse)null);
        }
    }
}
