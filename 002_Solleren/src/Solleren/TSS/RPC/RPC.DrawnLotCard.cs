/*
 * Holds one DrawnLotCard record. DrawnCardId, RewardId and IsNew are nullable values and
 * IndemnityMessage is a reference, and these four sit beside plain values. ToString writes each
 * field as a snake_case JSON member, and the static Parse overloads and LoadJson rebuild instances
 * from JSON through the Create extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
	public class DrawnLotCard : IJsonLoadable<DrawnLotCard> {
		public DrawnLotCard() {
		}

		public DrawnLotCard(Int32? drawnCardId,
		                    Int32 cardNumber,
		                    Int32? rewardId,
		                    Int32 abilityId,
		                    bool isPresentBox,
		                    string indemnityMessage,
		                    bool canTweet,
		                    bool? isNew) {
			this.DrawnCardId = drawnCardId;
			this.CardNumber = cardNumber;
			this.RewardId = rewardId;
			this.AbilityId = abilityId;
			this.IsPresentBox = isPresentBox;
			this.IndemnityMessage = indemnityMessage;
			this.CanTweet = canTweet;
			this.IsNew = isNew;
		}

		public Int32? DrawnCardId { get; set; }
		public Int32 CardNumber { get; set; }
		public Int32? RewardId { get; set; }
		public Int32 AbilityId { get; set; }
		public bool IsPresentBox { get; set; }
		public string IndemnityMessage { get; set; }
		public bool CanTweet { get; set; }
		public bool? IsNew { get; set; }

		public override string ToString() {
			// Each nullable member is checked first and written as the bare token null when empty.
			// For example, a card with no RewardId gives "reward_id":null, while CardNumber and
			// the other plain values always go through ToJson. The eight entries keep the order of
			// this array.
			var args = new string[] {
				"\"drawn_card_id\":" + (this.DrawnCardId.HasValue ? this.DrawnCardId.ToJson() : "null"),
				"\"card_number\":" + this.CardNumber.ToJson(),
				"\"reward_id\":" + (this.RewardId.HasValue ? this.RewardId.ToJson() : "null"),
				"\"ability_id\":" + this.AbilityId.ToJson(),
				"\"is_present_box\":" + this.IsPresentBox.ToJson(),
				"\"indemnity_message\":" + (this.IndemnityMessage != null ? this.IndemnityMessage.ToJson() : "null"),
				"\"can_tweet\":" + this.CanTweet.ToJson(),
				"\"is_new\":" + (this.IsNew.HasValue ? this.IsNew.ToJson() : "null")
			};
			return "{" + string.Join(",", args) + "}";
		}

		#region IJsonLoadable
		public DrawnLotCard LoadJson(JsonData json) {
			return Parse(json);
		}

		public static DrawnLotCard Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static DrawnLotCard Parse(JsonData jsonData) {
			// The cast gives null a static type, so overload resolution picks the Create version
			// for DrawnLotCard.
			return jsonData.Create((DrawnLotCard) null);
		}

		public static List<DrawnLotCard> ParseList(string json) {
			return JsonMapper.ToObject(json).Create((List<DrawnLotCard>) null);
		}
		#endregion
	}
}
