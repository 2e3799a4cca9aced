/*
 * Carries a Google Play charge result: the user's points, a list of signed data strings and a flag
 * for whether the charge was granted. Parse turns JSON text or a JsonData tree into an instance,
 * and ToString writes all three values back out as one JSON object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class ChargeCpForGooglePlayResponse : IJsonLoadable<ChargeCpForGooglePlayResponse>
    {
        /// <summary>保有DUEL</summary>
        public UserPoint UserPoint { get; set; }
        /// <summary>署名データ配列</summary>
        public List<string> SignedData { get; set; }
        /// <summary>付与可否</summary>
        public bool IsCharge { get; set; }

        public override string ToString()
        {
            // Each signed string goes through ToJson and is joined with commas inside brackets, so
            // two entries give ["a","b"] and an empty list gives [].
            string[] strList = {
                "\"user_point\":" + UserPoint.ToJson(),
                "\"signed_data\":[" + string.Join(",", SignedData.Select(i => i.ToJson()).ToArray()) + "]",
                "\"is_charge\":" + IsCharge.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public ChargeCpForGooglePlayResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static ChargeCpForGooglePlayResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static ChargeCpForGooglePlayResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((ChargeCpForGooglePlayResponse)null);
        }
    }
}
