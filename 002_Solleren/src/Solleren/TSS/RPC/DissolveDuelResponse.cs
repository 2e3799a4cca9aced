/*
 * Turns a field-less JSON reply into an object. ToString always gives "{}", and both Parse
 * overloads and LoadJson reach the Create call on the JsonData.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class DissolveDuelResponse : IJsonLoadable<DissolveDuelResponse>
    {
        public override string ToString()
        {
            return "{}";
        }

        public DissolveDuelResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static DissolveDuelResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static DissolveDuelResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((DissolveDuelResponse)null);
        }
    }
}
