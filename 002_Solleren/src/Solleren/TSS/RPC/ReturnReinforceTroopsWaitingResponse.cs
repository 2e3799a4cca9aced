/*
 * Holds a unit and a return queue, and converts them to and from JSON. Parse goes through
 * JsonMapper.ToObject and Create, and ToString writes both nested objects inline through their own
 * ToJson.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class ReturnReinforceTroopsWaitingResponse : IJsonLoadable<ReturnReinforceTroopsWaitingResponse>
    {
        public Unit Unit { get; set; }
        public QueueBattle ReturnQueue { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"unit\":" + Unit.ToJson(),
                "\"return_queue\":" + ReturnQueue.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public ReturnReinforceTroopsWaitingResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static ReturnReinforceTroopsWaitingResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static ReturnReinforceTroopsWaitingResponse Parse(JsonData jsonData)
        {
            // The cast null only names the type that Create should build.
            return jsonData.Create((ReturnReinforceTroopsWaitingResponse)null);
        }
    }
}
