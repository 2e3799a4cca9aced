/*
 * Pairs a lot type code with its display name. It is built by hand or from JSON, and ToString
 * prints it back as {"lot_type":…,"name":…}.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class LotTypeMaster : IJsonLoadable<LotTypeMaster>
    {
        public LotTypeMaster()
        {
        }

        /// <summary>
        /// Stores both values unchecked; a null name is kept and later passed to ToJson as is.
        /// </summary>
        public LotTypeMaster(int lotType, string name)
        {
            LotType = lotType;
            Name = name;
        }

        public int LotType { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"lot_type\":" + LotType.ToJson(),
                "\"name\":" + Name.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public LotTypeMaster LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static LotTypeMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static LotTypeMaster Parse(JsonData jsonData)
        {
            return jsonData.Create((LotTypeMaster)null);
        }

        /// <summary>
        /// Takes a JSON array and builds the whole list in one Create call, not through Parse for
        /// each element.
        /// </summary>
        public static List<LotTypeMaster> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<LotTypeMaster>)null);
        }
    }
}
