/*
 * Describes a draw type: how many cards one draw yields, the price per card, an optional cap on
 * draws, and a cost in user points. ToString turns it into a JSON object with snake_case keys. The
 * static Parse overloads and ParseList rebuild instances from JSON text or a JsonData tree, and
 * LoadJson returns what Parse gives.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    //抽選種別情報
    public class LiteLotInfo : IJsonLoadable<LiteLotInfo>
    {
                public LiteLotInfo(){}
        public LiteLotInfo(int lotType,int drawingCardCount,int priceOfOneCard,int? drawableLimitCount,UserPoint cost)
        {
            LotType=lotType;
            DrawingCardCount=drawingCardCount;
            PriceOfOneCard=priceOfOneCard;
            DrawableLimitCount=drawableLimitCount;
            Cost=cost;
        }

        public int LotType { get; set; }
        public int DrawingCardCount { get; set; }
        public int PriceOfOneCard { get; set; }
        public int? DrawableLimitCount { get; set; }
        public UserPoint Cost { get; set; }

        public override string ToString()
        {
            // Only DrawableLimitCount is null-checked. An unset limit appears as null, while a
            // limit of 0 goes through ToJson like any other number. Cost is serialized without a
            // check.
            var fields = new string[] {
                 $"\"lot_type\":{LotType.ToJson()}"
                 ,$"\"drawing_card_count\":{DrawingCardCount.ToJson()}"
                 ,$"\"price_of_one_card\":{PriceOfOneCard.ToJson()}"
                 ,$"\"drawable_limit_count\":{(DrawableLimitCount == null ? "null" : DrawableLimitCount.ToJson())}"
                 ,$"\"cost\":{Cost.ToJson()}"
            };
            return "{" + string.Join(",", fields) + "}";
        }

        public LiteLotInfo LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static LiteLotInfo Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }

        public static LiteLotInfo Parse(LitJson.Solleren.JsonData jsonData)
        {
            return jsonData.Create((LiteLotInfo)null);
        }

        public static List<LiteLotInfo> ParseList(string json)
        {
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<LiteLotInfo>)null);
        }

    }
}
