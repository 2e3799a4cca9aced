/*
 * Holds a dungeon overview reply: the dungeon list, the hunting unit count and cap, a message,
 * past reports and queued battles. Parse(string) and LoadJson both end in Parse(JsonData), and
 * ToString writes the six values back under snake_case keys.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class GetDungeonResponse : IJsonLoadable<GetDungeonResponse>
    {
        public List<Dungeon> Dungeon { get; set; }
        /// <summary>
        /// A cap paired with HuntingUnitNum. This class stores both as plain ints and checks no
        /// relation between them.
        /// </summary>
        public int HuntingUnitMaxNum { get; set; }
        public int HuntingUnitNum { get; set; }
        public string Message { get; set; }
        public List<DungeonReport> Results { get; set; }
        public List<QueueBattle> DungeonQueues { get; set; }

        public override string ToString()
        {
            // Each of the three lists becomes null when unset, or else a bracketed, comma-joined
            // array of its elements' ToJson text. An empty Results list therefore gives
            // "results":[].
            string[] strList = {
                "\"dungeon\":" + (Dungeon != null ? "[" + string.Join(",", Dungeon.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
                "\"hunting_unit_max_num\":" + HuntingUnitMaxNum.ToJson(),
                "\"hunting_unit_num\":" + HuntingUnitNum.ToJson(),
                "\"message\":" + Message.ToJson(),
                "\"results\":" + (Results != null ? "[" + string.Join(",", Results.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
                "\"dungeon_queues\":" + (DungeonQueues != null ? "[" + string.Join(",", DungeonQueues.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public GetDungeonResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetDungeonResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GetDungeonResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetDungeonResponse)null);
        }
    }
}
