/*
 * Holds the grade and name of a chain duel participant and converts them to and from JSON. Parsing
 * runs from text through JsonMapper.ToObject to Parse(JsonData), which LoadJson also calls.
 * ToString emits {"grade":…,"name":…} in that order.
 */
using LitJson.Solleren;
using System.Linq;
using System.Collections.Generic;
namespace Solleren.TSS.RPC
{
    public class ChainDuelUser : IJsonLoadable<ChainDuelUser>
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public ChainDuelUser()
        {
        }
        /// <summary>
        /// destructive constructor
        /// </summary>
        public ChainDuelUser(int grade, string name)
        {
            this.Grade = grade;
            // Name is stored as given; no null or empty check is made.
            this.Name = name;
        }

        /// <summary>
        /// grade
        /// </summary>
        public int Grade { get; set; }
        /// <summary>
        /// name
        /// </summary>
        public string Name { get; set; }
    
        /// <summary>
        /// JSON文字列を取得します
        /// </summary>
        public override string ToString()
        {
            // Name goes straight to ToJson with no null test here.
            string[] elements = {
                "\"grade\":" + this.Grade.ToJson(),
                "\"name\":" + this.Name.ToJson(),
            };
            return "{" + string.Join(",", elements) + "}";
        }
        public ChainDuelUser LoadJson(JsonData json)
        {
            // Leaves this object unchanged and returns the parsed one.
            return Parse(json);
        }
    
        /// <summary>
        /// JSON文字列をパースメソッド
        /// </summary>
        public static ChainDuelUser Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
    
        /// <summary>
        /// LitJsonオブジェクトをパースメソッド
        /// </summary>
        public static ChainDuelUser Parse(JsonData jsonData)
        {
            return jsonData.Create((ChainDuelUser)null);
        }
    
        /// <summary>
        /// JSON リストをパースする
        /// </summary>
        public static List<ChainDuelUser> ParseList(string json)
        {
            // The cast null only picks List<ChainDuelUser> as the result type.
            return JsonMapper.ToObject(json).Create((List<ChainDuelUser>)null);
        }
    }
}
