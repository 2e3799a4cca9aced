/*
 * Holds one card record of two optional ids and a card number, and converts it to and from JSON.
 * ToString writes the JSON object by hand, while the Parse methods read text through
 * LitJson.Solleren into one instance or a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class TweetLotCard : IJsonLoadable<TweetLotCard>
	{
		public TweetLotCard()
		{
		}
		
		public TweetLotCard(Nullable<int> cardId, int cardNumber, Nullable<int> rewardId)
		{

			CardId = cardId;

			CardNumber = cardNumber;

			RewardId = rewardId;
		}

		public Nullable<int> CardId { get; set; }
		
		public int CardNumber { get; set; }
		
		public Nullable<int> RewardId { get; set; }
		
		
		public override string ToString()
		{
			// Both nullable ids are checked first so that an unset id is written as the literal
			// null; with both unset the text starts {"card_id":null and ends "reward_id":null}.
			var props = new []{ 
				"\"card_id\":" + (CardId != null ? CardId.ToJson() : "null"),
				"\"card_number\":" + CardNumber.ToJson(),
				"\"reward_id\":" + (RewardId != null ? RewardId.ToJson() : "null")
			};
			
			return "{" + string.Join(",", props) + "}";
		}
		
		/// <summary>
		/// Ignores this instance and returns a new one from Parse.
		/// </summary>
		public TweetLotCard LoadJson(LitJson.Solleren.JsonData json)
		{
			return Parse(json);
		}
		
		public static TweetLotCard Parse(string json)
		{
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		
		public static TweetLotCard Parse(LitJson.Solleren.JsonData jsonData)
		{
			// The cast null only fixes the type that Create is asked to build.
			return jsonData.Create((TweetLotCard)null);
		}

		public static List<TweetLotCard> ParseList(string json)
		{
			return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<TweetLotCard>)null);
		}
	}
}
