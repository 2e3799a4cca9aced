/*
 * Record of an action type and a resource status as JSON. ToString writes it, and Parse reads it
 * from text or from a LitJson tree.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class CancelTrainTroopResponse : IJsonLoadable<CancelTrainTroopResponse>
    {
        public int ActionType { get; set; }
        public ResourceStatus ResourceStatus { get; set; }

        public override string ToString()
        {
            // Each entry is a quoted key, a colon and the value's ToJson text. string.Join adds
            // commas only between entries, so no comma trails the last one.
            string[] strList = {
                "\"action_type\":" + ActionType.ToJson(),
                "\"resource_status\":" + ResourceStatus.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public CancelTrainTroopResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static CancelTrainTroopResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static CancelTrainTroopResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((CancelTrainTroopResponse)null);
        }
    }
}
