/*
 * Record of a skill, a warning message and a stock quantity. ToString makes the JSON text and
 * Parse reads it back.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class CheckSkillStockResponse : IJsonLoadable<CheckSkillStockResponse>
    {
        public Skill Skill { get; set; }
        public string WarningMessage { get; set; }
        public int StockQuantity { get; set; }

        public override string ToString()
        {
            // The warning message is a string, written through the same ToJson extension as the
            // number and the nested skill record.
            string[] strList = {
                "\"skill\":" + Skill.ToJson(),
                "\"warning_message\":" + WarningMessage.ToJson(),
                "\"stock_quantity\":" + StockQuantity.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public CheckSkillStockResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        /// <summary>
        /// Parses the text into a JsonData tree first, then hands it to the JsonData overload.
        /// </summary>
        public static CheckSkillStockResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static CheckSkillStockResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((CheckSkillStockResponse)null);
        }
    }
}
