/*
 * Holds the recommended alliance list and a warning text from get_recommended_alliance. Parse
 * chains from text to JsonData to JsonExtensions.Create, and ToString writes both fields, printing
 * null for either one when it is absent.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// get_recommended_allianceのレスポンス情報
    /// </summary>
    public class GetRecommendedAllianceResponse : IJsonLoadable<GetRecommendedAllianceResponse>
    {
        /// <summary>
        /// 推奨陣営情報
        /// </summary>
        public List<RecommendedAlliance> RecommendedAlliance { get; set; }

        /// <summary>
        /// 警告文
        /// </summary>
        public string WarningText { get; set; }

        public override string ToString()
        {
            List<string> entries = new List<string>();
            // The property has the same name as its element type, and this. makes it plain that
            // the property is meant; a null list prints null, an empty one prints [].
            entries.Add("\"recommended_alliance\":" + (this.RecommendedAlliance != null ? "[" + string.Join(",", this.RecommendedAlliance.Select(i => i.ToJson()).ToArray()) + "]" : "null"));
            // A null warning prints null, so a reply with no warning still carries the
            // warning_text key.
            entries.Add("\"warning_text\":" + (WarningText != null ? WarningText.ToJson() : "null"));

            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        public GetRecommendedAllianceResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetRecommendedAllianceResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetRecommendedAllianceResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (GetRecommendedAllianceResponse)null);
        }
    }
}
