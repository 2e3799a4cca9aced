/*
 * Pairs a world id with a list of card ids and serialises them to and from JSON through Create and
 * ToString.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class TakingOverSubWorldCards : IJsonLoadable<TakingOverSubWorldCards>
	{
		public int WorldId{ get; set; }
		/// <summary>
		/// Must be non-null for ToString, which calls Select on it directly. An empty list is
		/// written as "card_id":[].
		/// </summary>
		public List<int> CardId{ get; set; }

		public TakingOverSubWorldCards()
		{
		}

		public TakingOverSubWorldCards(int worldId, List<int> cardId)
		{
			this.WorldId = worldId;
			this.CardId = cardId;
		}

		override public string ToString() {
			string[] parameters = {
				"\"world_id\":"+WorldId.ToJson(),
				"\"card_id\":["+string.Join(",", CardId.Select(i => i.ToJson()).ToArray())+"]",
			};
			return "{" + string.Join(",", parameters) + "}";
		}

		public TakingOverSubWorldCards LoadJson(JsonData json)
			{ return Parse(json); }
		/// <summary>
		/// Converts the text with JsonMapper.ToObject first, then reuses the JsonData overload.
		/// </summary>
		static public TakingOverSubWorldCards Parse(string json)
			{ return Parse(JsonMapper.ToObject(json)); }
		static public TakingOverSubWorldCards Parse(JsonData jsonData)
			{ return jsonData.Create((TakingOverSubWorldCards) null); }
		static public List<TakingOverSubWorldCards> ParseList(string json)
			{ return JsonMapper.ToObject(json).Create((List<TakingOverSubWorldCards>) null); }
	}
}
