/*
 * Carries the reply of a village-to-territory move, an action type and a QueueTerritory. Parse of
 * a string builds a JsonData tree with JsonMapper.ToObject and passes it to the JsonData overload,
 * whose Create makes the object; ToString writes the same two keys back.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class VillageToTerritoryResponse : IJsonLoadable<VillageToTerritoryResponse>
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

        public VillageToTerritoryResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static VillageToTerritoryResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static VillageToTerritoryResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((VillageToTerritoryResponse)null);
        }
    }
}
