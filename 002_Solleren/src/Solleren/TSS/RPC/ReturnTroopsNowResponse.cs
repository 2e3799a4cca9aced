/*
 * Holds a unit and a user point, and converts them to and from JSON. Parse reaches Create, and
 * ToString writes both nested objects inline through their ToJson.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class ReturnTroopsNowResponse : IJsonLoadable<ReturnTroopsNowResponse>
    {
        public Unit Unit { get; set; }
        public UserPoint UserPoint { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"unit\":" + Unit.ToJson(),
                "\"user_point\":" + UserPoint.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public ReturnTroopsNowResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static ReturnTroopsNowResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static ReturnTroopsNowResponse Parse(JsonData jsonData)
        {
            // The typed null only tells the compiler what type to create.
            return jsonData.Create((ReturnTroopsNowResponse)null);
        }
    }
}
