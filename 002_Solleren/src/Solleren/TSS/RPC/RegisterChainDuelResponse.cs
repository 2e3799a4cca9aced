/*
 * Holds a message, a registered flag and a list of card characters, and converts them to and from
 * JSON. Parse builds the object through Create, and ToString writes the three fields in this
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class RegisterChainDuelResponse : IJsonLoadable<RegisterChainDuelResponse>
    {
        public string Message { get; set; }
        public bool Registered { get; set; }
        public List<CardCharacter> Card { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"message\":" + Message.ToJson(),
                "\"registered\":" + Registered.ToJson(),
                "\"card\":" + (Card != null ? "[" + string.Join(",", Card.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public RegisterChainDuelResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static RegisterChainDuelResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static RegisterChainDuelResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((RegisterChainDuelResponse)null);
        }
    }
}
