/*
 * Carries a list of duel card characters under the JSON key "card". Parsing runs from text through
 * JsonMapper.ToObject to Parse(JsonData), and LoadJson returns that result without filling its own
 * instance.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class GetDuelCardCharacterResponse : IJsonLoadable<GetDuelCardCharacterResponse>
    {
        public List<CardCharacter> Card { get; set; }

        /// <summary>
        /// A null Card list prints as "card":null. Otherwise the elements' ToJson texts are joined
        /// with commas inside brackets.
        /// </summary>
        public override string ToString()
        {
            string[] strList = {
                "\"card\":" + (Card != null ? "[" + string.Join(",", Card.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public GetDuelCardCharacterResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetDuelCardCharacterResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GetDuelCardCharacterResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetDuelCardCharacterResponse)null);
        }
    }
}
