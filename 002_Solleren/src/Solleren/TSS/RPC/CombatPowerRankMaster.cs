/*
 * Wraps a single integer, next_combat_power, as a master data row with JSON conversion both ways.
 * Parsing goes from text to JsonData to Parse(JsonData), and LoadJson and ParseList reuse that
 * path.
 */
using LitJson.Solleren;
using System.Linq;
using System.Collections.Generic;
namespace Solleren.TSS.RPC
{
    public class CombatPowerRankMaster : IJsonLoadable<CombatPowerRankMaster>
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public CombatPowerRankMaster()
        {
        }
        /// <summary>
        /// destructive constructor
        /// </summary>
        public CombatPowerRankMaster(int nextCombatPower)
        {
            // A default-constructed object keeps NextCombatPower at 0, and ToString writes that
            // like any other value.
            this.NextCombatPower = nextCombatPower;
        }

        /// <summary>
        /// next_combat_power
        /// </summary>
        public int NextCombatPower { get; set; }
    
        /// <summary>
        /// JSON文字列を取得します
        /// </summary>
        public override string ToString()
        {
            // With one field the array holds a single piece, so the join adds no comma and the
            // result is {"next_combat_power":…}.
            string[] elements = {
                "\"next_combat_power\":" + this.NextCombatPower.ToJson(),
            };
            return "{" + string.Join(",", elements) + "}";
        }
        public CombatPowerRankMaster LoadJson(JsonData json)
        {
            // Returns the result of Parse; this instance is not changed.
            return Parse(json);
        }
    
        /// <summary>
        /// JSON文字列をパースメソッド
        /// </summary>
        public static CombatPowerRankMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
    
        /// <summary>
        /// LitJsonオブジェクトをパースメソッド
        /// </summary>
        public static CombatPowerRankMaster Parse(JsonData jsonData)
        {
            return jsonData.Create((CombatPowerRankMaster)null);
        }
    
        /// <summary>
        /// JSON リストをパースする
        /// </summary>
        public static List<CombatPowerRankMaster> ParseList(string json)
        {
            // The cast null only picks List<CombatPowerRankMaster> as the result type.
            return JsonMapper.ToObject(json).Create((List<CombatPowerRankMaster>)null);
        }
    }
}
