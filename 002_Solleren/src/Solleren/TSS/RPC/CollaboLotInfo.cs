/*
 * Groups three CollaboLot options, two image URL strings and an integer price into one object,
 * with JSON conversion both ways. Each CollaboLot is nested as its own JSON object under
 * collabo_lot, ream_collabo_lot and point_collabo_lot. Parsing runs from text through
 * JsonMapper.ToObject into Parse(JsonData), which LoadJson shares, and ParseList reads a list from
 * the same kind of tree.
 */
using LitJson.Solleren;
using System.Linq;
using System.Collections.Generic;
namespace Solleren.TSS.RPC
{
    public class CollaboLotInfo : IJsonLoadable<CollaboLotInfo>
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public CollaboLotInfo()
        {
        }
        /// <summary>
        /// destructive constructor
        /// </summary>
        public CollaboLotInfo(CollaboLot collaboLot, CollaboLot reamCollaboLot, CollaboLot pointCollaboLot, string imageUrlCp, string imageUrlPoint, int pointCollaboLotPrice)
        {
            this.CollaboLot = collaboLot;
            this.ReamCollaboLot = reamCollaboLot;
            // The constructor stores whatever lot references it gets, with no checks, so two
            // properties may even refer to the same CollaboLot.
            this.PointCollaboLot = pointCollaboLot;
            this.ImageUrlCp = imageUrlCp;
            // The URL strings are kept as text. They are not fetched or validated here.
            this.ImageUrlPoint = imageUrlPoint;
            // PointCollaboLotPrice is a separate int. This class does not derive it from the Cost
            // of PointCollaboLot.
            this.PointCollaboLotPrice = pointCollaboLotPrice;
        }

        /// <summary>
        /// collabo_lot
        /// </summary>
        public CollaboLot CollaboLot { get; set; }
        /// <summary>
        /// ream_collabo_lot
        /// </summary>
        public CollaboLot ReamCollaboLot { get; set; }
        /// <summary>
        /// point_collabo_lot
        /// </summary>
        public CollaboLot PointCollaboLot { get; set; }
        /// <summary>
        /// image_url_cp
        /// </summary>
        public string ImageUrlCp { get; set; }
        /// <summary>
        /// image_url_point
        /// </summary>
        public string ImageUrlPoint { get; set; }
        /// <summary>
        /// point_collabo_lot_price
        /// </summary>
        public int PointCollaboLotPrice { get; set; }
    
        /// <summary>
        /// JSON文字列を取得します
        /// </summary>
        public override string ToString()
        {
            // None of the six fields is guarded against null here. Each nested lot and URL string
            // goes to ToJson as it is, and the key order matches the constructor parameters.
            string[] elements = {
                "\"collabo_lot\":" + this.CollaboLot.ToJson(),
                "\"ream_collabo_lot\":" + this.ReamCollaboLot.ToJson(),
                "\"point_collabo_lot\":" + this.PointCollaboLot.ToJson(),
                "\"image_url_cp\":" + this.ImageUrlCp.ToJson(),
                "\"image_url_point\":" + this.ImageUrlPoint.ToJson(),
                "\"point_collabo_lot_price\":" + this.PointCollaboLotPrice.ToJson(),
            };
            return "{" + string.Join(",", elements) + "}";
        }
        public CollaboLotInfo LoadJson(JsonData json)
        {
            // Returns the parsed object instead of filling this one.
            return Parse(json);
        }
    
        /// <summary>
        /// JSON文字列をパースメソッド
        /// </summary>
        public static CollaboLotInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
    
        /// <summary>
        /// LitJsonオブジェクトをパースメソッド
        /// </summary>
        public static CollaboLotInfo Parse(JsonData jsonData)
        {
            return jsonData.Create((CollaboLotInfo)null);
        }
    
        /// <summary>
        /// JSON リストをパースする
        /// </summary>
        public static List<CollaboLotInfo> ParseList(string json)
        {
            // Reads the text once and asks Create for a List of these objects.
            return JsonMapper.ToObject(json).Create((List<CollaboLotInfo>)null);
        }
    }
}
