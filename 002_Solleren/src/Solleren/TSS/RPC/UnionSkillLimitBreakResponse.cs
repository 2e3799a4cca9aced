/*
 * Carries the reply of a skill limit break, the card and a help message. Parse reads it from text
 * or from a JsonData tree through Create, and ToString writes "card" and "help_message" back as
 * one JSON object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class UnionSkillLimitBreakResponse : IJsonLoadable<UnionSkillLimitBreakResponse>
    {
        public CardCharacter Card { get; set; }
        public string HelpMessage { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"card\":" + Card.ToJson(),
                "\"help_message\":" + HelpMessage.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public UnionSkillLimitBreakResponse LoadJson(JsonData json)
        {
            // Returns the object Parse builds rather than filling this one.
            return Parse(json);
        }

        public static UnionSkillLimitBreakResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static UnionSkillLimitBreakResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((UnionSkillLimitBreakResponse)null);
        }
    }
}
