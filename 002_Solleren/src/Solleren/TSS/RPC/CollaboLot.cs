/*
 * Holds one lot option, made of a lot type, a drawing card count and a cost given as a UserPoint,
 * with JSON conversion both ways. CollaboLotInfo holds three of these as separate properties.
 * Parsing runs from text through Parse(JsonData), which LoadJson shares.
 */
using LitJson.Solleren;
using System.Linq;
using System.Collections.Generic;
namespace Solleren.TSS.RPC
{
    public class CollaboLot : IJsonLoadable<CollaboLot>
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public CollaboLot()
        {
        }
        /// <summary>
        /// destructive constructor
        /// </summary>
        public CollaboLot(int lotType, int drawingCardCount, UserPoint cost)
        {
            this.LotType = lotType;
            this.DrawingCardCount = drawingCardCount;
            // Cost keeps the UserPoint reference passed in and is not checked for null.
            this.Cost = cost;
        }

        /// <summary>
        /// lot_type
        /// </summary>
        public int LotType { get; set; }
        /// <summary>
        /// drawing_card_count
        /// </summary>
        public int DrawingCardCount { get; set; }
        /// <summary>
        /// cost
        /// </summary>
        public UserPoint Cost { get; set; }
    
        /// <summary>
        /// JSON文字列を取得します
        /// </summary>
        public override string ToString()
        {
            // The cost is nested as the text returned by its ToJson call. Keys come out as
            // lot_type, drawing_card_count, cost.
            string[] elements = {
                "\"lot_type\":" + this.LotType.ToJson(),
                "\"drawing_card_count\":" + this.DrawingCardCount.ToJson(),
                "\"cost\":" + this.Cost.ToJson(),
            };
            return "{" + string.Join(",", elements) + "}";
        }
        public CollaboLot LoadJson(JsonData json)
        {
            // Returns the result of Parse rather than filling this instance.
            return Parse(json);
        }
    
        /// <summary>
        /// JSON文字列をパースメソッド
        /// </summary>
        public static CollaboLot Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
    
        /// <summary>
        /// LitJsonオブジェクトをパースメソッド
        /// </summary>
        public static CollaboLot Parse(JsonData jsonData)
        {
            // The typed null only selects the type that Create builds.
            return jsonData.Create((CollaboLot)null);
        }
    
        /// <summary>
        /// JSON リストをパースする
        /// </summary>
        public static List<CollaboLot> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<CollaboLot>)null);
        }
    }
}
