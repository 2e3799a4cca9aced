/*
 * Record of an action type, a facility queue, a resource status and user points. ToString writes
 * it as a JSON object, and Parse builds it again from text or from a LitJson tree; LoadJson
 * forwards to Parse.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class BuildFacilityResponse : IJsonLoadable<BuildFacilityResponse>
    {
        public int ActionType { get; set; }
        public QueueFacility Queue { get; set; }
        public ResourceStatus ResourceStatus { get; set; }
        public UserPoint UserPoint { get; set; }

        public override string ToString()
        {
            // Keys are snake_case forms of the properties, written in declaration order. Nested
            // records go through the same ToJson extension as the number.
            string[] strList = {
                "\"action_type\":" + ActionType.ToJson(),
                "\"queue\":" + Queue.ToJson(),
                "\"resource_status\":" + ResourceStatus.ToJson(),
                "\"user_point\":" + UserPoint.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        /// <summary>
        /// Builds a separate record: this instance is not passed to Parse and stays unchanged.
        /// </summary>
        public BuildFacilityResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static BuildFacilityResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static BuildFacilityResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((BuildFacilityResponse)null);
        }
    }
}
