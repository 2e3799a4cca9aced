/*
 * Holds a user point and a list of card characters, and converts them to and from JSON. Parse
 * builds the object through Create, and ToString writes both fields.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class ReserveSkillStockResponse : IJsonLoadable<ReserveSkillStockResponse>
    {
        public UserPoint UserPoint { get; set; }
        public List<CardCharacter> Cards { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"user_point\":" + UserPoint.ToJson(),
                "\"cards\":" + (Cards != null ? "[" + string.Join(",", Cards.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public ReserveSkillStockResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static ReserveSkillStockResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static ReserveSkillStockResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((ReserveSkillStockResponse)null);
        }
    }
}
