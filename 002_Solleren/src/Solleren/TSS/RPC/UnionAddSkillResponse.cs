/*
 * Carries the reply of adding a skill to a card: the card, a result type, a help message, the
 * resources and the user points. Parsing runs from text through a JsonData tree to Create, and
 * ToString writes the five fields in a fixed order as a JSON object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class UnionAddSkillResponse : IJsonLoadable<UnionAddSkillResponse>
    {
        public CardCharacter Card { get; set; }
        public int ResultType { get; set; }
        public string HelpMessage { get; set; }
        public ResourceSet Resource { get; set; }
        public UserPoint UserPoint { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"card\":" + Card.ToJson(),
                "\"result_type\":" + ResultType.ToJson(),
                "\"help_message\":" + HelpMessage.ToJson(),
                "\"resource\":" + Resource.ToJson(),
                "\"user_point\":" + UserPoint.ToJson(),
            };
            // The pairs are joined by commas only, so the output has no spaces and no trailing
            // comma.
            return "{" + string.Join(",", strList) + "}";
        }

        public UnionAddSkillResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static UnionAddSkillResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static UnionAddSkillResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((UnionAddSkillResponse)null);
        }
    }
}
