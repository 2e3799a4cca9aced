/*
 * Holds a collabo id and a collabo name as master data and converts the pair to and from JSON.
 * Text goes through JsonMapper.ToObject into Parse(JsonData), which LoadJson also forwards to, and
 * ParseList reads a list of these from one JSON string. ToString writes collabo_id and then
 * collabo_name.
 */
using LitJson.Solleren;
using System.Linq;
using System.Collections.Generic;
namespace Solleren.TSS.RPC
{
    public class CollaboMaster : IJsonLoadable<CollaboMaster>
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public CollaboMaster()
        {
        }
        /// <summary>
        /// destructive constructor
        /// </summary>
        public CollaboMaster(int collaboId, string collaboName)
        {
            this.CollaboId = collaboId;
            // The name is stored as given, with no null or empty check.
            this.CollaboName = collaboName;
        }

        /// <summary>
        /// collabo_id
        /// </summary>
        public int CollaboId { get; set; }
        /// <summary>
        /// collabo_name
        /// </summary>
        public string CollaboName { get; set; }
    
        /// <summary>
        /// JSON文字列を取得します
        /// </summary>
        public override string ToString()
        {
            // CollaboName goes to ToJson with no null test.
            string[] elements = {
                "\"collabo_id\":" + this.CollaboId.ToJson(),
                "\"collabo_name\":" + this.CollaboName.ToJson(),
            };
            // With two pieces the result has the form {"collabo_id":…,"collabo_name":…}.
            return "{" + string.Join(",", elements) + "}";
        }
        public CollaboMaster LoadJson(JsonData json)
        {
            // Returns the result of Parse and leaves this instance unchanged.
            return Parse(json);
        }
    
        /// <summary>
        /// JSON文字列をパースメソッド
        /// </summary>
        public static CollaboMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
    
        /// <summary>
        /// LitJsonオブジェクトをパースメソッド
        /// </summary>
        public static CollaboMaster Parse(JsonData jsonData)
        {
            return jsonData.Create((CollaboMaster)null);
        }
    
        /// <summary>
        /// JSON リストをパースする
        /// </summary>
        public static List<CollaboMaster> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<CollaboMaster>)null);
        }
    }
}
