/*
 * Holds the user's points after an offer reward is transferred, read from JSON by Parse and
 * rendered by ToString as a JSON object with one key.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class TransferOfferRewardResponse : IJsonLoadable<TransferOfferRewardResponse>
    {
        /// <summary>保有DUEL</summary>
        public UserPoint UserPoint { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"user_point\":" + UserPoint.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public TransferOfferRewardResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static TransferOfferRewardResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// The null cast to this class gives Create only the target type, which decides the
        /// overload or type argument; no existing instance is passed in.
        /// </summary>
        public static TransferOfferRewardResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((TransferOfferRewardResponse)null);
        }
    }
}
