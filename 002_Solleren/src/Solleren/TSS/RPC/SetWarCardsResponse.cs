/*
 * Models a response with no fields. ToString always returns "{}", and Parse builds the object
 * through Create.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class SetWarCardsResponse : IJsonLoadable<SetWarCardsResponse>
    {
        public override string ToString()
        {
            return "{}";
        }

        public SetWarCardsResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static SetWarCardsResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static SetWarCardsResponse Parse(JsonData jsonData)
        {
            // The typed null only tells Create which type to build.
            return jsonData.Create((SetWarCardsResponse)null);
        }
    }
}
