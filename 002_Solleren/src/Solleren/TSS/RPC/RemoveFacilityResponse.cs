/*
 * Holds an action type and a facility queue, and converts them to and from JSON. Parse reaches
 * Create, and ToString writes both fields.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class RemoveFacilityResponse : IJsonLoadable<RemoveFacilityResponse>
    {
        public int ActionType { get; set; }
        /// <summary>
        /// Queue is a nested object, and ToString puts its ToJson text inline under "queue".
        /// </summary>
        public QueueFacility Queue { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"action_type\":" + ActionType.ToJson(),
                "\"queue\":" + Queue.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public RemoveFacilityResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static RemoveFacilityResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static RemoveFacilityResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((RemoveFacilityResponse)null);
        }
    }
}
