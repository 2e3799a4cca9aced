/*
 * Represents a chain duel opponent as a name and a list of OpponentDuelDeck entries, with JSON
 * conversion both ways. Parsing runs from text through JsonMapper.ToObject to Parse(JsonData).
 * LoadJson and ParseList reuse the same Create call, each with its own target type.
 */
using LitJson.Solleren;
using System.Linq;
using System.Collections.Generic;
namespace Solleren.TSS.RPC
{
    public class ChainDuelOpponent : IJsonLoadable<ChainDuelOpponent>
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public ChainDuelOpponent()
        {
        }
        /// <summary>
        /// destructive constructor
        /// </summary>
        public ChainDuelOpponent(string name, List<OpponentDuelDeck> decks)
        {
            this.Name = name;
            // The list reference is kept as given, not copied.
            this.Decks = decks;
        }

        /// <summary>
        /// name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// decks
        /// </summary>
        public List<OpponentDuelDeck> Decks { get; set; }
    
        /// <summary>
        /// JSON文字列を取得します
        /// </summary>
        public override string ToString()
        {
            // Decks must be non-null because Select runs on it directly. The ToJson text of each
            // deck is joined with commas inside brackets, so two decks give "[" + first + "," +
            // second + "]" and no decks give "[]".
            string[] elements = {
                "\"name\":" + this.Name.ToJson(),
                "\"decks\":" + "[" + string.Join(",", this.Decks.Select(i => i.ToJson()).ToArray()) + "]",
            };
            return "{" + string.Join(",", elements) + "}";
        }
        public ChainDuelOpponent LoadJson(JsonData json)
        {
            return Parse(json);
        }
    
        /// <summary>
        /// JSON文字列をパースメソッド
        /// </summary>
        public static ChainDuelOpponent Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
    
        /// <summary>
        /// LitJsonオブジェクトをパースメソッド
        /// </summary>
        public static ChainDuelOpponent Parse(JsonData jsonData)
        {
            // The typed null tells Create which type to build from the tree; no existing object is
            // passed.
            return jsonData.Create((ChainDuelOpponent)null);
        }
    
        /// <summary>
        /// JSON リストをパースする
        /// </summary>
        public static List<ChainDuelOpponent> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<ChainDuelOpponent>)null);
        }
    }
}
