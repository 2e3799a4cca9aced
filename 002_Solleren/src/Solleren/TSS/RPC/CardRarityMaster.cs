/*
 * Holds one rarity row of master data, made of a Rarity, a union bonus, a price and two integer
 * lists, and converts it to and from JSON. Parse(string) reads text into a JsonData tree and hands
 * it to Parse(JsonData), which LoadJson also uses. ParseList asks Create for a List of this type
 * from one JSON string. ToString writes the fields back as a JSON object in a fixed key order.
 */
using LitJson.Solleren;
using System.Linq;
using System.Collections.Generic;
namespace Solleren.TSS.RPC
{
    public class CardRarityMaster : IJsonLoadable<CardRarityMaster>
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public CardRarityMaster()
        {
        }
        /// <summary>
        /// destructive constructor
        /// </summary>
        public CardRarityMaster(Rarity rarity, double unionBonus, int price, List<int> requiredManaByCost, List<int> requiredTimeByCost)
        {
            this.Rarity = rarity;
            this.UnionBonus = unionBonus;
            this.Price = price;
            // The lists are stored by reference, not copied, so later changes to the caller's list
            // show in this object and in ToString output.
            this.RequiredManaByCost = requiredManaByCost;
            this.RequiredTimeByCost = requiredTimeByCost;
        }

        /// <summary>
        /// rarity
        /// </summary>
        public Rarity Rarity { get; set; }
        /// <summary>
        /// union_bonus
        /// </summary>
        public double UnionBonus { get; set; }
        /// <summary>
        /// price
        /// </summary>
        public int Price { get; set; }
        /// <summary>
        /// required_mana_by_cost
        /// </summary>
        public List<int> RequiredManaByCost { get; set; }
        /// <summary>
        /// required_time_by_cost
        /// </summary>
        public List<int> RequiredTimeByCost { get; set; }
    
        /// <summary>
        /// JSON文字列を取得します
        /// </summary>
        public override string ToString()
        {
            // Both lists go to Select with no null check, so they must be set before ToString is
            // called. An empty list gives "[]", because joining no items yields an empty string.
            string[] elements = {
                "\"rarity\":" + this.Rarity.ToJson(),
                "\"union_bonus\":" + this.UnionBonus.ToJson(),
                "\"price\":" + this.Price.ToJson(),
                "\"required_mana_by_cost\":" + "[" + string.Join(",", this.RequiredManaByCost.Select(i => i.ToJson()).ToArray()) + "]",
                "\"required_time_by_cost\":" + "[" + string.Join(",", this.RequiredTimeByCost.Select(i => i.ToJson()).ToArray()) + "]",
            };
            // The pieces are joined with commas inside braces, in declaration order:
            // {"rarity":…,"union_bonus":…,"price":…,"required_mana_by_cost":[…],"required_time_by_cost":[…]}.
            return "{" + string.Join(",", elements) + "}";
        }
        public CardRarityMaster LoadJson(JsonData json)
        {
            // Returns what Parse gives back and leaves this instance unchanged, so callers must
            // use the return value.
            return Parse(json);
        }
    
        /// <summary>
        /// JSON文字列をパースメソッド
        /// </summary>
        public static CardRarityMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
    
        /// <summary>
        /// LitJsonオブジェクトをパースメソッド
        /// </summary>
        public static CardRarityMaster Parse(JsonData jsonData)
        {
            // The cast null only gives Create its target type; no existing object is passed in.
            return jsonData.Create((CardRarityMaster)null);
        }
    
        /// <summary>
        /// JSON リストをパースする
        /// </summary>
        public static List<CardRarityMaster> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<CardRarityMaster>)null);
        }
    }
}
