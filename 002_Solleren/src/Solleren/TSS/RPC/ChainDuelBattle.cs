/*
 * Models one battle inside a chain duel result: a victory flag plus the own and opponent decks as
 * ChainDuelReportDeck objects. JSON text goes through Parse(string) to a JsonData tree and then to
 * Parse(JsonData), the same path LoadJson takes. ToString nests the ToJson output of each deck
 * under the own and opponent keys.
 */
using LitJson.Solleren;
using System.Linq;
using System.Collections.Generic;
namespace Solleren.TSS.RPC
{
    public class ChainDuelBattle : IJsonLoadable<ChainDuelBattle>
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public ChainDuelBattle()
        {
        }
        /// <summary>
        /// destructive constructor
        /// </summary>
        public ChainDuelBattle(bool isVictory, ChainDuelReportDeck own, ChainDuelReportDeck opponent)
        {
            this.IsVictory = isVictory;
            // Both decks are kept as the references passed in. The constructor does no null check,
            // so null decks reach ToString unchanged.
            this.Own = own;
            this.Opponent = opponent;
        }

        /// <summary>
        /// is_victory
        /// </summary>
        public bool IsVictory { get; set; }
        /// <summary>
        /// own
        /// </summary>
        public ChainDuelReportDeck Own { get; set; }
        /// <summary>
        /// opponent
        /// </summary>
        public ChainDuelReportDeck Opponent { get; set; }
    
        /// <summary>
        /// JSON文字列を取得します
        /// </summary>
        public override string ToString()
        {
            // The text for each deck comes from its own ToJson call and is placed as a nested
            // value. No null test is made here, and the keys appear as is_victory, own, opponent.
            string[] elements = {
                "\"is_victory\":" + this.IsVictory.ToJson(),
                "\"own\":" + this.Own.ToJson(),
                "\"opponent\":" + this.Opponent.ToJson(),
            };
            return "{" + string.Join(",", elements) + "}";
        }
        public ChainDuelBattle LoadJson(JsonData json)
        {
            // Delegates to the static Parse and returns its result; this instance is not modified.
            return Parse(json);
        }
    
        /// <summary>
        /// JSON文字列をパースメソッド
        /// </summary>
        public static ChainDuelBattle Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
    
        /// <summary>
        /// LitJsonオブジェクトをパースメソッド
        /// </summary>
        public static ChainDuelBattle Parse(JsonData jsonData)
        {
            // The typed null only tells Create which type to build from the tree.
            return jsonData.Create((ChainDuelBattle)null);
        }
    
        /// <summary>
        /// JSON リストをパースする
        /// </summary>
        public static List<ChainDuelBattle> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<ChainDuelBattle>)null);
        }
    }
}
