/*
 * Carries the reply of a skill-stock addition as a list of CardCharacter. It is read from text or
 * from a JsonData tree through Create, and ToString writes it back as JSON.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class UnionAddSkillStockResponse : IJsonLoadable<UnionAddSkillStockResponse>
    {
        public List<CardCharacter> Cards { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"cards\":" + (Cards != null ? "[" + string.Join(",", Cards.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public UnionAddSkillStockResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static UnionAddSkillStockResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static UnionAddSkillStockResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((UnionAddSkillStockResponse)null);
        }
    }
}
