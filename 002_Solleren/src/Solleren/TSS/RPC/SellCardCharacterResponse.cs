/*
 * Holds a user point and a resource set, and converts them to and from JSON. Parse reaches Create,
 * and ToString writes both nested objects inline through their ToJson.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class SellCardCharacterResponse : IJsonLoadable<SellCardCharacterResponse>
    {
        public UserPoint UserPoint { get; set; }
        public ResourceSet Resource { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"user_point\":" + UserPoint.ToJson(),
                "\"resource\":" + Resource.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public SellCardCharacterResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static SellCardCharacterResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static SellCardCharacterResponse Parse(JsonData jsonData)
        {
            // Casting null to this type gives Create its target type; the value carries no data.
            return jsonData.Create((SellCardCharacterResponse)null);
        }
    }
}
