/*
 * Describes one deck in a chain duel report: a combat power value, a formation id, an order name
 * and a list of ChainDuelReportCard entries. Parse(string) turns text into a JsonData tree for
 * Parse(JsonData), and LoadJson forwards to the same method. ToString writes the four fields back
 * as a JSON object, with the card list as a nested array.
 */
using LitJson.Solleren;
using System.Linq;
using System.Collections.Generic;
namespace Solleren.TSS.RPC
{
    public class ChainDuelReportDeck : IJsonLoadable<ChainDuelReportDeck>
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public ChainDuelReportDeck()
        {
        }
        /// <summary>
        /// destructive constructor
        /// </summary>
        public ChainDuelReportDeck(int combatPower, int formationId, string orderName, List<ChainDuelReportCard> card)
        {
            this.CombatPower = combatPower;
            this.FormationId = formationId;
            this.OrderName = orderName;
            // Card keeps the caller's list reference, not a copy.
            this.Card = card;
        }

        /// <summary>
        /// combat_power
        /// </summary>
        public int CombatPower { get; set; }
        /// <summary>
        /// formation_id
        /// </summary>
        public int FormationId { get; set; }
        /// <summary>
        /// order_name
        /// </summary>
        public string OrderName { get; set; }
        /// <summary>
        /// card
        /// </summary>
        public List<ChainDuelReportCard> Card { get; set; }
    
        /// <summary>
        /// JSON文字列を取得します
        /// </summary>
        public override string ToString()
        {
            // OrderName goes to ToJson with no null test. Card must be non-null since Select runs
            // on it directly. Three cards give "[" + c1 + "," + c2 + "," + c3 + "]", where each
            // part is the ToJson text of that card.
            string[] elements = {
                "\"combat_power\":" + this.CombatPower.ToJson(),
                "\"formation_id\":" + this.FormationId.ToJson(),
                "\"order_name\":" + this.OrderName.ToJson(),
                "\"card\":" + "[" + string.Join(",", this.Card.Select(i => i.ToJson()).ToArray()) + "]",
            };
            // Keys come out as combat_power, formation_id, order_name, card.
            return "{" + string.Join(",", elements) + "}";
        }
        public ChainDuelReportDeck LoadJson(JsonData json)
        {
            // Returns the result of Parse without changing this instance.
            return Parse(json);
        }
    
        /// <summary>
        /// JSON文字列をパースメソッド
        /// </summary>
        public static ChainDuelReportDeck Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
    
        /// <summary>
        /// LitJsonオブジェクトをパースメソッド
        /// </summary>
        public static ChainDuelReportDeck Parse(JsonData jsonData)
        {
            return jsonData.Create((ChainDuelReportDeck)null);
        }
    
        /// <summary>
        /// JSON リストをパースする
        /// </summary>
        public static List<ChainDuelReportDeck> ParseList(string json)
        {
            // Reads the text once and asks Create for a List of decks from the tree.
            return JsonMapper.ToObject(json).Create((List<ChainDuelReportDeck>)null);
        }
    }
}
