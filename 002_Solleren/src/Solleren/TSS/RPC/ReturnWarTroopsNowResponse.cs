/*
 * Holds a unit and a user point, with the same keys as ReturnTroopsNowResponse. Parse builds the
 * object through Create, and ToString writes both nested values inline.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class ReturnWarTroopsNowResponse : IJsonLoadable<ReturnWarTroopsNowResponse>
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

        public ReturnWarTroopsNowResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static ReturnWarTroopsNowResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static ReturnWarTroopsNowResponse Parse(JsonData jsonData)
        {
            // The null is cast only to pick the type that Create returns.
            return jsonData.Create((ReturnWarTroopsNowResponse)null);
        }
    }
}
