/*
 * Holds war sync data as a single WarSynchronizeInfo, built from JSON by Parse and written back
 * under war_synchronize_info by ToString.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class WarSynchronizeResponse : IJsonLoadable<WarSynchronizeResponse>
    {
        /// <summary>軍記同期情報</summary>
        public WarSynchronizeInfo WarSynchronizeInfo { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"war_synchronize_info\":" + WarSynchronizeInfo.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public WarSynchronizeResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        /// <summary>
        /// Parses the text into a JsonData tree with JsonMapper.ToObject, then hands it to the
        /// JsonData overload to build the object.
        /// </summary>
        public static WarSynchronizeResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static WarSynchronizeResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((WarSynchronizeResponse)null);
        }
    }
}
