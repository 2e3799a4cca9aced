/*
 * Maps a JSON reply with no fields to an object. ToString returns "{}" whatever was parsed, and
 * LoadJson, Parse(string) and Parse(JsonData) all end in the Create call on the parsed JsonData.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class DissolveChainDuelResponse : IJsonLoadable<DissolveChainDuelResponse>
    {
        public override string ToString()
        {
            return "{}";
        }

        public DissolveChainDuelResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static DissolveChainDuelResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static DissolveChainDuelResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((DissolveChainDuelResponse)null);
        }
    }
}
