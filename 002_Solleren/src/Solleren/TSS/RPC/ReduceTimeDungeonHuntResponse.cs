/*
 * Holds a response with a list of dungeon queues and a user point, and converts it to and from
 * JSON. Parse goes through JsonMapper.ToObject and Create; ToString writes both fields.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class ReduceTimeDungeonHuntResponse : IJsonLoadable<ReduceTimeDungeonHuntResponse>
    {
        public List<QueueBattle> DungeonQueues { get; set; }
        public UserPoint UserPoint { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"dungeon_queues\":" + (DungeonQueues != null ? "[" + string.Join(",", DungeonQueues.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
                "\"user_point\":" + UserPoint.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public ReduceTimeDungeonHuntResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static ReduceTimeDungeonHuntResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static ReduceTimeDungeonHuntResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((ReduceTimeDungeonHuntResponse)null);
        }
    }
}
