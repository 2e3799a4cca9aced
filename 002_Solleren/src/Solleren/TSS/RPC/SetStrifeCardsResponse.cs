/*
 * Models a response with no fields. ToString always returns "{}", and Parse builds the object
 * through Create.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class SetStrifeCardsResponse : IJsonLoadable<SetStrifeCardsResponse>
    {
        public override string ToString()
        {
            return "{}";
        }

        public SetStrifeCardsResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static SetStrifeCardsResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static SetStrifeCardsResponse Parse(JsonData jsonData)
        {
            // The typed null only tells Create which type to build.
            return jsonData.Create((SetStrifeCardsResponse)null);
        }
    }
}
