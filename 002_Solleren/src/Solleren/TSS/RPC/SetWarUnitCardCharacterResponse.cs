/*
 * Holds one list of card characters and converts it to and from JSON. Parse builds it through
 * Create, and ToString writes the list under "card".
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class SetWarUnitCardCharacterResponse : IJsonLoadable<SetWarUnitCardCharacterResponse>
    {
        public List<CardCharacter> Card { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"card\":" + (Card != null ? "[" + string.Join(",", Card.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public SetWarUnitCardCharacterResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static SetWarUnitCardCharacterResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static SetWarUnitCardCharacterResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((SetWarUnitCardCharacterResponse)null);
        }
    }
}
