/*
 * Carries the reply of a troop-training order, an action type and a QueueTroop. It is parsed from
 * text or from a JsonData tree through Create, and ToString writes it back as a JSON object of
 * "action_type" and "queue".
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class TrainTroopResponse : IJsonLoadable<TrainTroopResponse>
    {
        public int ActionType { get; set; }
        public QueueTroop Queue { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"action_type\":" + ActionType.ToJson(),
                "\"queue\":" + Queue.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public TrainTroopResponse LoadJson(JsonData json)
        {
            // Returns the new object Parse builds; this instance is left unchanged.
            return Parse(json);
        }

        public static TrainTroopResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static TrainTroopResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((TrainTroopResponse)null);
        }
    }
}
