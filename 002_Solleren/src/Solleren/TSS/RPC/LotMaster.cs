/*
 * Holds lot master data: three display flags and the list of lot types, each a LotTypeMaster.
 * Instances come from the constructors or from JSON through Parse or ParseList, and ToString
 * writes them back under snake_case keys.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class LotMaster : IJsonLoadable<LotMaster>
    {
        public LotMaster()
        {
        }

        /// <summary>
        /// Stores the arguments as given; lotList is kept by reference, not copied.
        /// </summary>
        public LotMaster(bool showCardExtend, bool specialLotExists, bool chanceLotExists, List<LotTypeMaster> lotList)
        {
            ShowCardExtend = showCardExtend;
            SpecialLotExists = specialLotExists;
            ChanceLotExists = chanceLotExists;
            LotList = lotList;
        }

        public bool ShowCardExtend { get; set; }
        public bool SpecialLotExists { get; set; }
        public bool ChanceLotExists { get; set; }
        public List<LotTypeMaster> LotList { get; set; }

        public override string ToString()
        {
            // LotList prints as null when unset, or else as an array built from each
            // LotTypeMaster's ToJson. The three flags always print.
            string[] strList = {
                "\"show_card_extend\":" + ShowCardExtend.ToJson(),
                "\"special_lot_exists\":" + SpecialLotExists.ToJson(),
                "\"chance_lot_exists\":" + ChanceLotExists.ToJson(),
                "\"lot_list\":" + (LotList != null ? "[" + string.Join(",", LotList.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public LotMaster LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static LotMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static LotMaster Parse(JsonData jsonData)
        {
            return jsonData.Create((LotMaster)null);
        }

        /// <summary>
        /// Reads a JSON array of lot masters straight into a list in one Create call.
        /// </summary>
        public static List<LotMaster> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<LotMaster>)null);
        }
    }
}
