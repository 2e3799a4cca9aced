/*
 * Holds a lot type, a chance gauge value, an optional UpLevel number and an optional DrawnLotCard,
 * and converts them to and from JSON. UpLevel and DrawnCard may be null, and ToString writes each
 * as the JSON literal null in that case while always writing the two integers. Text input is
 * parsed through JsonMapper.ToObject and Parse(JsonData), and LoadJson returns the same result.
 */
using LitJson.Solleren;
using System.Linq;
using System.Collections.Generic;
namespace Solleren.TSS.RPC
{
    public class ChanceLotInfo : IJsonLoadable<ChanceLotInfo>
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public ChanceLotInfo()
        {
        }
        /// <summary>
        /// destructive constructor
        /// </summary>
        public ChanceLotInfo(int lotType, int chanceGauge, int? upLevel, DrawnLotCard drawnCard)
        {
            this.LotType = lotType;
            this.ChanceGauge = chanceGauge;
            // UpLevel is int?, so passing null records that no value was given, which is different
            // from zero.
            this.UpLevel = upLevel;
            this.DrawnCard = drawnCard;
        }

        /// <summary>
        /// lot_type
        /// </summary>
        public int LotType { get; set; }
        /// <summary>
        /// chance_gauge
        /// </summary>
        public int ChanceGauge { get; set; }
        /// <summary>
        /// up_level
        /// </summary>
        public int? UpLevel { get; set; }
        /// <summary>
        /// drawn_card
        /// </summary>
        public DrawnLotCard DrawnCard { get; set; }
    
        /// <summary>
        /// JSON文字列を取得します
        /// </summary>
        public override string ToString()
        {
            // The guards make a null UpLevel write "up_level":null and a null DrawnCard write
            // "drawn_card":null. An UpLevel of 0 is not null, so it goes through ToJson like any
            // other number.
            string[] elements = {
                "\"lot_type\":" + this.LotType.ToJson(),
                "\"chance_gauge\":" + this.ChanceGauge.ToJson(),
                "\"up_level\":" + ((this.UpLevel != null) ? this.UpLevel.ToJson() : "null"),
                "\"drawn_card\":" + (this.DrawnCard != null ? this.DrawnCard.ToJson() : "null"),
            };
            return "{" + string.Join(",", elements) + "}";
        }
        public ChanceLotInfo LoadJson(JsonData json)
        {
            // Returns the result of Parse; this instance is not filled.
            return Parse(json);
        }
    
        /// <summary>
        /// JSON文字列をパースメソッド
        /// </summary>
        public static ChanceLotInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
    
        /// <summary>
        /// LitJsonオブジェクトをパースメソッド
        /// </summary>
        public static ChanceLotInfo Parse(JsonData jsonData)
        {
            // The typed null tells Create which type to build; it passes no existing object.
            return jsonData.Create((ChanceLotInfo)null);
        }
    
        /// <summary>
        /// JSON リストをパースする
        /// </summary>
        public static List<ChanceLotInfo> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<ChanceLotInfo>)null);
        }
    }
}
