/*
 * Has the same three fields as RegisterChainDuelResponse, namely a message, a registered flag and
 * a card list, with the same JSON keys. Parse builds it through JsonMapper.ToObject and Create,
 * and ToString writes it back.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class RegisterDuelResponse : IJsonLoadable<RegisterDuelResponse>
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

        public RegisterDuelResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static RegisterDuelResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static RegisterDuelResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((RegisterDuelResponse)null);
        }
    }
}
