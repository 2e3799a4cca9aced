/*
 * Record of an action type and a battle queue. JSON text goes out through ToString and comes back
 * in through the two Parse overloads.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class CancelQueueBattleResponse : IJsonLoadable<CancelQueueBattleResponse>
    {
        public int ActionType { get; set; }
        public QueueBattle Queue { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"action_type\":" + ActionType.ToJson(),
                "\"queue\":" + Queue.ToJson(),
            };
            // Joining the entries with commas inside braces gives {"action_type":…,"queue":…}.
            return "{" + string.Join(",", strList) + "}";
        }

        public CancelQueueBattleResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static CancelQueueBattleResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// The cast null carries only the record's type; no instance goes to Create.
        /// </summary>
        public static CancelQueueBattleResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((CancelQueueBattleResponse)null);
        }
    }
}
