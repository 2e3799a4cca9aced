/*
 * Holds sync data for a strife as a single WarSynchronizeInfo, the same shape
 * WarSynchronizeResponse uses. Parse reads it from JSON, and ToString writes it back under
 * war_synchronize_info.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class StrifeSynchronizeResponse : IJsonLoadable<StrifeSynchronizeResponse>
    {
        /// <summary>軍記同期情報</summary>
        public WarSynchronizeInfo WarSynchronizeInfo { get; set; }

        /// <summary>
        /// Emits {"war_synchronize_info":...} with the value from WarSynchronizeInfo.ToJson.
        /// </summary>
        public override string ToString()
        {
            string[] strList = {
                "\"war_synchronize_info\":" + WarSynchronizeInfo.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public StrifeSynchronizeResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static StrifeSynchronizeResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static StrifeSynchronizeResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((StrifeSynchronizeResponse)null);
        }
    }
}
