/*
 * Holds one medal prize entry and converts it to and from JSON. Text goes through
 * JsonMapper.ToObject into JsonData, then Create builds the object; LoadJson and ParseList reuse
 * that same path. ToString writes all nine properties as one JSON object under hand-spelled keys.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class MedalPrizeItem : IJsonLoadable<MedalPrizeItem>
    {
        public MedalPrizeItem()
        {
        }

        public MedalPrizeItem(int prizeId, int prizeType, string prizeName, int prizeCost, int? exchangeCount, string prizeComment, int addedDay, string imageId, int? cardNumber)
        {
            PrizeId = prizeId;
            PrizeType = prizeType;
            PrizeName = prizeName;
            PrizeCost = prizeCost;
            ExchangeCount = exchangeCount;
            PrizeComment = prizeComment;
            AddedDay = addedDay;
            ImageId = imageId;
            CardNumber = cardNumber;
        }

        public int PrizeId { get; set; }
        public int PrizeType { get; set; }
        public string PrizeName { get; set; }
        public int PrizeCost { get; set; }
        /// <summary>
        /// ExchangeCount and CardNumber are int? and can hold no value, unlike the other ints; what
        /// ToJson writes in that case depends on its nullable overload.
        /// </summary>
        public int? ExchangeCount { get; set; }
        public string PrizeComment { get; set; }
        public int AddedDay { get; set; }
        public string ImageId { get; set; }
        public int? CardNumber { get; set; }

        public override string ToString()
        {
            // Each key is typed by hand, so renaming a property does not change its JSON key. The
            // trailing comma is legal in a C# initializer and adds no element, so Join puts commas
            // only between the nine pairs.
            string[] strList = {
                "\"prize_id\":" + PrizeId.ToJson(),
                "\"prize_type\":" + PrizeType.ToJson(),
                "\"prize_name\":" + PrizeName.ToJson(),
                "\"prize_cost\":" + PrizeCost.ToJson(),
                "\"exchange_count\":" + ExchangeCount.ToJson(),
                "\"prize_comment\":" + PrizeComment.ToJson(),
                "\"added_day\":" + AddedDay.ToJson(),
                "\"image_id\":" + ImageId.ToJson(),
                "\"card_number\":" + CardNumber.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public MedalPrizeItem LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static MedalPrizeItem Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static MedalPrizeItem Parse(JsonData jsonData)
        {
            return jsonData.Create((MedalPrizeItem)null);
        }

        /// <summary>
        /// Expects the whole string to be a JSON array and returns a list built through Create with
        /// a List-typed null.
        /// </summary>
        public static List<MedalPrizeItem> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<MedalPrizeItem>)null);
        }
    }
}
