/*
 * Holds the ids that get_direction_info reports as enabled. Parsing runs from text to JsonData to
 * JsonExtensions.Create, and ToString writes the ids as a JSON array under one key.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// get_direction_infoのレスポンス情報
    /// </summary>
    public class GetDirectionInfoResponse : IJsonLoadable<GetDirectionInfoResponse>
    {
        /// <summary>
        /// 有効な演出ID
        /// </summary>
        public List<int> EnabledDirectionIds { get; set; }

        public override string ToString()
        {
            List<string> entries = new List<string>();
            // Each id is turned into text with ToJson and the pieces are joined by commas inside
            // brackets; an empty list gives "enabled_direction_ids":[], two ids give two items
            // with one comma.
            entries.Add("\"enabled_direction_ids\":[" + string.Join(",", EnabledDirectionIds.Select(i => i.ToJson()).ToArray()) + "]");

            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        public GetDirectionInfoResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetDirectionInfoResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetDirectionInfoResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (GetDirectionInfoResponse)null);
        }
    }
}
