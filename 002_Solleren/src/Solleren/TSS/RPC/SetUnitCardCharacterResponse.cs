/*
 * Holds one list of card characters and converts it to and from JSON. Parse reaches Create, and
 * ToString writes the list under "card".
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class SetUnitCardCharacterResponse : IJsonLoadable<SetUnitCardCharacterResponse>
    {
        public List<CardCharacter> Card { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"card\":" + (Card != null ? "[" + string.Join(",", Card.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public SetUnitCardCharacterResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static SetUnitCardCharacterResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static SetUnitCardCharacterResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((SetUnitCardCharacterResponse)null);
        }
    }
}
