using LitJson.Solleren;
using System.Linq;
using System.Collections.Generic;
namespace Solleren.TSS.RPC
{
    /// <summary>
    /// A purchasable product, with its store id, price text, amount granted and optional messages.
    /// </summary>
    public class CpProductMaster : IJsonLoadable<CpProductMaster>
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public CpProductMaster()
        {
        }
        /// <summary>
        /// destructive constructor
        /// </summary>
        public CpProductMaster(string productId, string price, int cp, bool isExhibition, string bonusPointMessage, string discountMessage, string description)
        {
            this.ProductId = productId;
            this.Price = price;
            this.Cp = cp;
            this.IsExhibition = isExhibition;
            this.BonusPointMessage = bonusPointMessage;
            this.DiscountMessage = discountMessage;
            this.Description = description;
        }

        /// <summary>
        /// product_id
        /// </summary>
        public string ProductId { get; set; }
        /// <summary>
        /// price
        /// </summary>
        public string Price { get; set; }
        /// <summary>
        /// cp
        /// </summary>
        public int Cp { get; set; }
        /// <summary>
        /// is_exhibition
        /// </summary>
        public bool IsExhibition { get; set; }
        /// <summary>
        /// bonus_point_message
        /// </summary>
        public string BonusPointMessage { get; set; }
        /// <summary>
        /// discount_message
        /// </summary>
        public string DiscountMessage { get; set; }
        /// <summary>
        /// description
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Store product id and currency the iPhone receipt sender posts; the reply does not carry
        /// them, so they stay unset unless the caller sets them.
        /// </summary>
        public string StdProductId { get; set; }
        public string CurrencyCode { get; set; }
    
        /// <summary>
        /// JSON文字列を取得します
        /// </summary>
        public override string ToString()
        {
            // Price is a string, not a number, so it is written quoted as given. The three message
            // fields may be null and are then written as JSON null. ProductId has no guard.
            string[] elements = {
                "\"product_id\":" + this.ProductId.ToJson(),
                "\"price\":" + this.Price.ToJson(),
                "\"cp\":" + this.Cp.ToJson(),
                "\"is_exhibition\":" + this.IsExhibition.ToJson(),
                "\"bonus_point_message\":" + (this.BonusPointMessage != null ? this.BonusPointMessage.ToJson() : "null"),
                "\"discount_message\":" + (this.DiscountMessage != null ? this.DiscountMessage.ToJson() : "null"),
                "\"description\":" + (this.Description != null ? this.Description.ToJson() : "null"),
            };
            // Keys follow the array order, for example {"product_id":...,"description":null}.
            return "{" + string.Join(",", elements) + "}";
        }
        /// <summary>
        /// Returns a new parsed product, not this instance.
        /// </summary>
        public CpProductMaster LoadJson(JsonData json)
        {
            return Parse(json);
        }
    
        /// <summary>
        /// JSON文字列をパースメソッド
        /// </summary>
        public static CpProductMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
    
        /// <summary>
        /// LitJsonオブジェクトをパースメソッド
        /// </summary>
        public static CpProductMaster Parse(JsonData jsonData)
        {
            // The typed null selects the Create overload for this class.
            return jsonData.Create((CpProductMaster)null);
        }
    
        /// <summary>
        /// JSON リストをパースする
        /// </summary>
        public static List<CpProductMaster> ParseList(string json)
        {
            // The JSON root must be an array of product objects.
            return JsonMapper.ToObject(json).Create((List<CpProductMaster>)null);
        }
    }
}
