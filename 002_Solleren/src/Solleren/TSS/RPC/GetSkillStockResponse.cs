/*
 * Holds the skill stock list read from a JSON reply. Parse(string) converts text with
 * JsonMapper.ToObject and passes it to Parse(JsonData), which builds the object through Create.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class GetSkillStockResponse : IJsonLoadable<GetSkillStockResponse>
    {
        public List<SkillStock> SkillStock { get; set; }

        /// <summary>
        /// Writes {"skill_stock":null} when the list is unset. Otherwise each stock's ToJson text
        /// is comma-joined in brackets.
        /// </summary>
        public override string ToString()
        {
            string[] strList = {
                "\"skill_stock\":" + (SkillStock != null ? "[" + string.Join(",", SkillStock.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public GetSkillStockResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetSkillStockResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GetSkillStockResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetSkillStockResponse)null);
        }
    }
}
