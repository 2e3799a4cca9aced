/*
 * Holds the reply of check_elnotix_transfer_code, a single user name that may be absent.
 * Parse(string) turns JSON text into JsonData, Parse(JsonData) builds the object through
 * JsonExtensions.Create, and ToString writes the name back out as a one-key JSON object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// check_elnotix_transfer_codeのレスポンス情報
    /// </summary>
    public class CheckElnotixTransferCodeResponse : IJsonLoadable<CheckElnotixTransferCodeResponse>
    {
        /// <summary>
        /// YABAGEのユーザー名
        /// </summary>
        public string ElnotixUserName { get; set; }

        public override string ToString()
        {
            List<string> entries = new List<string>();
            // A null name becomes the literal null, so an empty response prints
            // {"elnotix_user_name":null}.
            entries.Add("\"elnotix_user_name\":" + (ElnotixUserName != null ? ElnotixUserName.ToJson() : "null"));

            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        public CheckElnotixTransferCodeResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static CheckElnotixTransferCodeResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static CheckElnotixTransferCodeResponse Parse(JsonData jsonData)
        {
            // The null is cast to the response type so that the argument carries a static type,
            // which decides which type the call resolves to.
            return JsonExtensions.Create(jsonData, (CheckElnotixTransferCodeResponse)null);
        }
    }
}
