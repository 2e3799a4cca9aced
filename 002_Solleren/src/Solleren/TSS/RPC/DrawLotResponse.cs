/*
 * Holds the outcome of a lottery draw: the drawn cards, the lottery info, the user's points and
 * two tweet texts. Parse builds an instance from JSON text or a JsonData tree, and ToString writes
 * the five values back out as one JSON object, in declaration order.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class DrawLotResponse : IJsonLoadable<DrawLotResponse>
    {
        /// <summary>ガチャの中身</summary>
        public List<DrawnLotCard> Card { get; set; }
        /// <summary>ガチャ情報</summary>
        public LotInfo LotInfo { get; set; }
        /// <summary>保有DUEL</summary>
        public UserPoint UserPoint { get; set; }
        /// <summary>ツイートメッセージ</summary>
        public string TweetMessage { get; set; }
        /// <summary>チャンスガチャのツイートメッセージ</summary>
        public string TweetMessageForChanceLot { get; set; }

        public override string ToString()
        {
            // Card and both tweet messages are checked for null and written as the literal null,
            // so a draw with no card list gives "card":null, while an empty list gives "card":[].
            // LotInfo and UserPoint are handed straight to ToJson.
            string[] strList = {
                "\"card\":" + (Card != null ? "[" + string.Join(",", Card.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
                "\"lot_info\":" + LotInfo.ToJson(),
                "\"user_point\":" + UserPoint.ToJson(),
                "\"tweet_message\":" + (TweetMessage != null ? TweetMessage.ToJson() : "null"),
                "\"tweet_message_for_chance_lot\":" + (TweetMessageForChanceLot != null ? TweetMessageForChanceLot.ToJson() : "null"),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public DrawLotResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static DrawLotResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static DrawLotResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((DrawLotResponse)null);
        }
    }
}
