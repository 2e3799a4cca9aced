/*
 * Record of an action type and a battle queue. It writes JSON through ToString and reads it
 * through the static Parse overloads, which LoadJson forwards to.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class CancelStrifeQueueBattleResponse : IJsonLoadable<CancelStrifeQueueBattleResponse>
    {
        public int ActionType { get; set; }
        public QueueBattle Queue { get; set; }

        public override string ToString()
        {
            // When this record is kept through JsonRecordSerializer, this text is what gets stored
            // and is later given back to Parse.
            string[] strList = {
                "\"action_type\":" + ActionType.ToJson(),
                "\"queue\":" + Queue.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public CancelStrifeQueueBattleResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static CancelStrifeQueueBattleResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static CancelStrifeQueueBattleResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((CancelStrifeQueueBattleResponse)null);
        }
    }
}
