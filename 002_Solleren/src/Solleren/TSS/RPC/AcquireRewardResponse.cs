/*
 * Response record with no fields, read from and written as JSON text: ToString gives an empty
 * object, and the Parse overloads build it through LitJson.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class AcquireRewardResponse : IJsonLoadable<AcquireRewardResponse>
    {
        public override string ToString()
        {
            // With no properties to write, the JSON is an empty object.
            return "{}";
        }

        public AcquireRewardResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static AcquireRewardResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static AcquireRewardResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((AcquireRewardResponse)null);
        }
    }
}
