/*
 * Holds the box lottery state returned by the decide call as a single BoxLotInfo, built from JSON
 * by Parse and rendered back as a JSON object by ToString.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class DecideBoxLotResponse : IJsonLoadable<DecideBoxLotResponse>
    {
        /// <summary>BOXガチャ情報	</summary>
        public BoxLotInfo BoxLotInfo { get; set; }

        /// <summary>
        /// The output has the single key box_lot_info, whose value comes from BoxLotInfo.ToJson.
        /// </summary>
        public override string ToString()
        {
            string[] strList = {
                "\"box_lot_info\":" + BoxLotInfo.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public DecideBoxLotResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static DecideBoxLotResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static DecideBoxLotResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((DecideBoxLotResponse)null);
        }
    }
}
