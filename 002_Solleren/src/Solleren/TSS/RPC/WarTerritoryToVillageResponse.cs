/*
 * Carries the war reply of a territory-to-village move: an action type, a QueueTerritory and the
 * tactics points. Parsing runs from text through a JsonData tree to Create, and ToString writes
 * the three fields as a JSON object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class WarTerritoryToVillageResponse : IJsonLoadable<WarTerritoryToVillageResponse>
    {
        public int ActionType { get; set; }
        public QueueTerritory Queue { get; set; }
        public int TacticsPoint { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"action_type\":" + ActionType.ToJson(),
                "\"queue\":" + Queue.ToJson(),
                "\"tactics_point\":" + TacticsPoint.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public WarTerritoryToVillageResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static WarTerritoryToVillageResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static WarTerritoryToVillageResponse Parse(JsonData jsonData)
        {
            // The typed null only tells Create which type to build.
            return jsonData.Create((WarTerritoryToVillageResponse)null);
        }
    }
}
