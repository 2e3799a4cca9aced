using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// OpponentDuelDeck の Model クラスです。
    /// </summary>
    public class OpponentDuelDeck : IJsonLoadable<OpponentDuelDeck>
    {

        /// <summary>
        /// Parameterless constructor for callers that fill the properties one by one after
        /// construction.
        /// </summary>
        public OpponentDuelDeck()
        {
        }

		public OpponentDuelDeck( List<int?> cardNumber, int formationId, int combatPower )
        {
            CardNumber = cardNumber;
            FormationId = formationId;
            CombatPower = combatPower;
        }

		/// <summary>
		/// Each card number may itself be null, so an element can be null while the list is not.
		/// </summary>
		public List<int?> CardNumber { get; set; }
        public int FormationId { get; set; }
        public int CombatPower { get; set; }

		/// <summary>
		/// Writes the deck as one JSON object with keys in this fixed order: card_number,
		/// formation_id, combat_power.
		/// </summary>
		public override string ToString()
		{
			// A null list is written as the literal null; otherwise each element goes through
			// ToJson and they are joined by commas inside brackets, so an empty list gives [].
			var jsonElements = new []{"\"card_number\":" + (CardNumber == null ? "null" : "[" + string.Join(",", CardNumber.Select( i=> i.ToJson() ).ToArray()) + "]"), "\"formation_id\":" + FormationId.ToJson(), "\"combat_power\":" + CombatPower.ToJson()};
			return "{" + string.Join(",", jsonElements) + "}";
		}

		/// <summary>
		/// Ignores the current instance and returns a new object built from the given data.
		/// </summary>
		public OpponentDuelDeck LoadJson(JsonData json)
        {
			return OpponentDuelDeck.Parse(json);
		}

		/// <summary>
		/// JSON 文字列から OpponentDuelDeck のオブジェクトを生成します。
		/// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
		/// </summary>
		/// <param name="json">JSON 文字列</param>
		/// <returns>OpponentDuelDeck のオブジェクト</returns>
		public static new OpponentDuelDeck Parse(string json)
        {
			return OpponentDuelDeck.Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}

		/// <summary>
		/// JsonData から OpponentDuelDeck のオブジェクトを生成します。
		/// </summary>
		/// <param name="jsonData">JsonData</param>
		/// /// <returns>OpponentDuelDeck のオブジェクト</returns>
		public static OpponentDuelDeck Parse(JsonData jsonData)
        {
			// Maps the JsonData to a new deck, passing null as the extra argument.
			return jsonData.Create<OpponentDuelDeck>(null);
		}

        /// <summary>
        /// JSON 文字列から List の OpponentDuelDeck のオブジェクトを生成します。
        /// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
        /// </summary>
        /// <param name="json">JSON 文字列</param>
        /// <returns>List の OpponentDuelDeck のオブジェクト</returns>
        public static new List<OpponentDuelDeck> ParseList(string json)
        {
            // The text must hold a JSON array at the top level, since the result is built as a
            // list.
            var jd = LitJson.Solleren.JsonMapper.ToObject(json);
            return jd.Create<List<OpponentDuelDeck>>(null);
        }
    }
}
