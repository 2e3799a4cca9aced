using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// PictureBoxRewardItem の Model クラスです。
    /// </summary>
    public class PictureBoxRewardItem : IJsonLoadable<PictureBoxRewardItem>
    {

        public PictureBoxRewardItem()
        {
        }

		/// <summary>
		/// Both card-holder values and the reward item may be null.
		/// </summary>
		public PictureBoxRewardItem( string dialogMessage, int? cardHolderRewardId, int? cardHolderAfterNum, RewardItem rewardItem )
        {
            DialogMessage = dialogMessage;
            CardHolderRewardId = cardHolderRewardId;
            CardHolderAfterNum = cardHolderAfterNum;
            RewardItem = rewardItem;
        }

		public string DialogMessage { get; set; }
        public int? CardHolderRewardId { get; set; }
        public int? CardHolderAfterNum { get; set; }
        public RewardItem RewardItem { get; set; }

		/// <summary>
		/// Writes one JSON object with keys in this order: dialog_message, card_holder_reward_id,
		/// card_holder_after_num, reward_item.
		/// </summary>
		public override string ToString()
		{
			// Each nullable field and the nested reward item is written as the literal null when
			// absent, so every key is always present in the output.
			var jsonElements = new []{"\"dialog_message\":" + DialogMessage.ToJson(), "\"card_holder_reward_id\":" + (CardHolderRewardId == null ? "null" : CardHolderRewardId.ToJson()), "\"card_holder_after_num\":" + (CardHolderAfterNum == null ? "null" : CardHolderAfterNum.ToJson()), "\"reward_item\":" + (RewardItem == null ? "null" : RewardItem.ToJson())};
			return "{" + string.Join(",", jsonElements) + "}";
		}

		/// <summary>
		/// Ignores the current instance and returns a new object built from the given data.
		/// </summary>
		public PictureBoxRewardItem LoadJson(JsonData json)
        {
			return PictureBoxRewardItem.Parse(json);
		}

		/// <summary>
		/// JSON 文字列から PictureBoxRewardItem のオブジェクトを生成します。
		/// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
		/// </summary>
		/// <param name="json">JSON 文字列</param>
		/// <returns>PictureBoxRewardItem のオブジェクト</returns>
		public static new PictureBoxRewardItem Parse(string json)
        {
			return PictureBoxRewardItem.Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}

		/// <summary>
		/// JsonData から PictureBoxRewardItem のオブジェクトを生成します。
		/// </summary>
		/// <param name="jsonData">JsonData</param>
		/// /// <returns>PictureBoxRewardItem のオブジェクト</returns>
		public static PictureBoxRewardItem Parse(JsonData jsonData)
        {
			// Maps the JsonData to a new reward item, passing null as the extra argument.
			return jsonData.Create<PictureBoxRewardItem>(null);
		}

        /// <summary>
        /// JSON 文字列から List の PictureBoxRewardItem のオブジェクトを生成します。
        /// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
        /// </summary>
        /// <param name="json">JSON 文字列</param>
        /// <returns>List の PictureBoxRewardItem のオブジェクト</returns>
        public static new List<PictureBoxRewardItem> ParseList(string json)
        {
            // The text must hold a JSON array at the top level, since the result is built as a
            // list.
            var jd = LitJson.Solleren.JsonMapper.ToObject(json);
            return jd.Create<List<PictureBoxRewardItem>>(null);
        }
    }
}
