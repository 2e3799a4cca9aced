/*
 * Holds lottery info from the server as a single LotInfo, read from JSON by Parse and written back
 * as a one-key JSON object by ToString.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class GetLotInfoResponse : IJsonLoadable<GetLotInfoResponse>
    {
        /// <summary>ガチャ情報</summary>
        public LotInfo LotInfo { get; set; }

        /// <summary>
        /// Gives {"lot_info":...}, with the value taken unchanged from LotInfo.ToJson.
        /// </summary>
        public override string ToString()
        {
            string[] strList = {
                "\"lot_info\":" + LotInfo.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public GetLotInfoResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetLotInfoResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GetLotInfoResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetLotInfoResponse)null);
        }
    }
}
