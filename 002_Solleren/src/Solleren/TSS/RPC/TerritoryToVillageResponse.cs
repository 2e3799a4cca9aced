/*
 * Carries the reply of a territory-to-village move, an action type and a QueueTerritory. Text goes
 * through JsonMapper.ToObject into a JsonData tree, which Create turns into this type, and
 * ToString writes the two fields back as a JSON object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class TerritoryToVillageResponse : IJsonLoadable<TerritoryToVillageResponse>
    {
        public int ActionType { get; set; }
        public QueueTerritory Queue { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"action_type\":" + ActionType.ToJson(),
                "\"queue\":" + Queue.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public TerritoryToVillageResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static TerritoryToVillageResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static TerritoryToVillageResponse Parse(JsonData jsonData)
        {
            // The typed null only tells Create which type to build.
            return jsonData.Create((TerritoryToVillageResponse)null);
        }
    }
}
