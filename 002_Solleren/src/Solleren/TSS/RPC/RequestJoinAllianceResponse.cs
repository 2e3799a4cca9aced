/*
 * Response type for request_join_alliance, which carries no fields. It still parses through
 * JsonExtensions.Create and prints as an empty JSON object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// request_join_allianceのレスポンス情報
    /// </summary>
    public class RequestJoinAllianceResponse : IJsonLoadable<RequestJoinAllianceResponse>
    {
        public override string ToString()
        {
            List<string> entries = new List<string>();

            // With no entries, string.Join returns an empty string, so the result is exactly {}.
            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        /// <summary>
        /// The returned object must be used; this instance is left untouched.
        /// </summary>
        public RequestJoinAllianceResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static RequestJoinAllianceResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static RequestJoinAllianceResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (RequestJoinAllianceResponse)null);
        }
    }
}
