/*
 * Record of an action type and a battle queue, the same two fields as the other battle-queue
 * records. ToString makes the JSON text and the static Parse overloads read it.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class CancelWarQueueBattleResponse : IJsonLoadable<CancelWarQueueBattleResponse>
    {
        public int ActionType { get; set; }
        public QueueBattle Queue { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"action_type\":" + ActionType.ToJson(),
                "\"queue\":" + Queue.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        /// <summary>
        /// Forwards to Parse, giving a new record and leaving this one unchanged.
        /// </summary>
        public CancelWarQueueBattleResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static CancelWarQueueBattleResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// Only the record's type travels with the null.
        /// </summary>
        public static CancelWarQueueBattleResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((CancelWarQueueBattleResponse)null);
        }
    }
}
