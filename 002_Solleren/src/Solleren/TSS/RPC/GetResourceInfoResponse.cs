/*
 * Holds resource information as a list of ResourceInfo entries, built from JSON by Parse and
 * written back by ToString as a one-key JSON object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class GetResourceInfoResponse : IJsonLoadable<GetResourceInfoResponse>
    {
        /// <summary>リソース情報</summary>
        public List<ResourceInfo> ResourceInfo { get; set; }

        public override string ToString()
        {
            // A null list is written as "resource_info":null, while an empty list gives
            // "resource_info":[], so the output keeps those two cases apart.
            string[] strList = {
                "\"resource_info\":" + (this.ResourceInfo != null ? "[" + string.Join(",", this.ResourceInfo.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public GetResourceInfoResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetResourceInfoResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GetResourceInfoResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetResourceInfoResponse)null);
        }
    }
}
