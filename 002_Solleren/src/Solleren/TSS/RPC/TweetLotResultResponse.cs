/*
 * Carries the result of tweeting a lottery result: the user's points, the lottery info and the
 * text that was sent. Parse builds an instance from JSON text or a JsonData tree, and ToString
 * writes the three values back as one object.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class TweetLotResultResponse : IJsonLoadable<TweetLotResultResponse>
    {
        /// <summary>保有DUEL</summary>
        public UserPoint UserPoint { get; set; }
        /// <summary>ガチャ情報</summary>
        public LotInfo LotInfo { get; set; }
        /// <summary>結果メッセージ</summary>
        /// <remarks>Twitterで送信した文字列</remarks>
        public string ResultMessage { get; set; }

        public override string ToString()
        {
            // Unlike the tweet texts in DrawLotResponse, ResultMessage is not null-checked and
            // goes straight to ToJson along with the other two values.
            string[] strList = {
                "\"user_point\":" + UserPoint.ToJson(),
                "\"lot_info\":" + LotInfo.ToJson(),
                "\"result_message\":" + ResultMessage.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public TweetLotResultResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static TweetLotResultResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static TweetLotResultResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((TweetLotResultResponse)null);
        }
    }
}
