/*
 * Record of an action type and a resource status. ToString turns it into a JSON object, and Parse
 * builds it again from JSON text or a JsonData tree.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class CancelQueueFacilityResponse : IJsonLoadable<CancelQueueFacilityResponse>
    {
        public int ActionType { get; set; }
        public ResourceStatus ResourceStatus { get; set; }

        /// <summary>
        /// The result has the keys action_type and resource_status in that order, each value
        /// written by its ToJson extension.
        /// </summary>
        public override string ToString()
        {
            string[] strList = {
                "\"action_type\":" + ActionType.ToJson(),
                "\"resource_status\":" + ResourceStatus.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public CancelQueueFacilityResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static CancelQueueFacilityResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static CancelQueueFacilityResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((CancelQueueFacilityResponse)null);
        }
    }
}
