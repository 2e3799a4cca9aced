/*
 * Pairs a version string with a url string and converts them to and from JSON. The Parse
 * overloads, LoadJson and ParseList all end in Create, and ToString writes the two strings as a
 * flat object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class ResourceInfo : IJsonLoadable<ResourceInfo>
    {
        public ResourceInfo()
        {
        }

        public ResourceInfo(string version, string url)
        {
            Version = version;
            // The strings are stored as given, with no check on their format.
            Url = url;
        }

        public string Version { get; set; }
        public string Url { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"version\":" + Version.ToJson(),
                "\"url\":" + Url.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public ResourceInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static ResourceInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static ResourceInfo Parse(JsonData jsonData)
        {
            return jsonData.Create((ResourceInfo)null);
        }

        /// <summary>
        /// Reads the string as a JSON array and returns one ResourceInfo per element.
        /// </summary>
        public static List<ResourceInfo> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<ResourceInfo>)null);
        }
    }
}
