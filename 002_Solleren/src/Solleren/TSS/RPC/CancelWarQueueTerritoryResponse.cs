/*
 * Record of an action type, a resource status and tactics points. ToString writes it out as JSON,
 * and the Parse overloads, which LoadJson also uses, build it from JSON.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class CancelWarQueueTerritoryResponse : IJsonLoadable<CancelWarQueueTerritoryResponse>
    {
        public int ActionType { get; set; }
        public ResourceStatus ResourceStatus { get; set; }
        public int TacticsPoint { get; set; }

        public override string ToString()
        {
            // Unlike the two-field territory record, a third key, tactics_point, follows
            // resource_status; the order here is the order in the text.
            string[] strList = {
                "\"action_type\":" + ActionType.ToJson(),
                "\"resource_status\":" + ResourceStatus.ToJson(),
                "\"tactics_point\":" + TacticsPoint.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public CancelWarQueueTerritoryResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static CancelWarQueueTerritoryResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static CancelWarQueueTerritoryResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((CancelWarQueueTerritoryResponse)null);
        }
    }
}
