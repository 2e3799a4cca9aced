/*
 * Wraps the result of a charge call as one UserPoint value, read from JSON through LitJson and
 * written back out as a JSON object by ToString.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class ChargeCPResponse : IJsonLoadable<ChargeCPResponse>
    {
        /// <summary>保有DUEL</summary>
        public UserPoint UserPoint { get; set; }

        /// <summary>
        /// Produces {"user_point":...} using whatever UserPoint.ToJson returns, and adds no
        /// whitespace between the braces and the pair.
        /// </summary>
        public override string ToString()
        {
            string[] strList = {
                "\"user_point\":" + UserPoint.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public ChargeCPResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static ChargeCPResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static ChargeCPResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((ChargeCPResponse)null);
        }
    }
}
