/*
 * Holds one present entry as typed properties and converts it both ways between those properties
 * and JSON. Incoming text becomes a JsonData tree through JsonMapper.ToObject, and Create then
 * maps that tree onto the class. Outgoing data is written by ToString as one flat JSON object
 * whose snake_case keys follow the property order. LoadJson lets generic IJsonLoadable callers
 * reach the same Parse path, and ParseList does the same for a collection.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// PresentItem の Model クラスです。
    /// </summary>
    public class PresentItem : IJsonLoadable<PresentItem>
    {

        public PresentItem()
        {
        }

		/// <summary>
		/// Copies each argument into its property unchanged; the four nullable ints may arrive as
		/// null and stay null.
		/// </summary>
		public PresentItem( int presentId, int presentType, string presentName, string receiveLimitText, string distributeReason, int? distributeCount, string distributeDate, string imageId, int? cardNumber, int? abilityId )
        {
            PresentId = presentId;
            PresentType = presentType;
            PresentName = presentName;
            ReceiveLimitText = receiveLimitText;
            DistributeReason = distributeReason;
            DistributeCount = distributeCount;
            DistributeDate = distributeDate;
            ImageId = imageId;
            CardNumber = cardNumber;
            AbilityId = abilityId;
        }

		public int PresentId { get; set; }
        public int PresentType { get; set; }
        public string PresentName { get; set; }
        public string ReceiveLimitText { get; set; }
        public string DistributeReason { get; set; }
        public int? DistributeCount { get; set; }
        public string DistributeDate { get; set; }
        public string ImageId { get; set; }
        public int? CardNumber { get; set; }
        public int? AbilityId { get; set; }

		public override string ToString()
		{
			// Each element pairs a snake_case key with its value. The four members with a null
			// check (DistributeCount, ImageId, CardNumber, AbilityId) emit the bare literal null
			// when unset instead of calling ToJson, while the other strings go to ToJson as they
			// are.
			var jsonElements = new []{"\"present_id\":" + PresentId.ToJson(), "\"present_type\":" + PresentType.ToJson(), "\"present_name\":" + PresentName.ToJson(), "\"receive_limit_text\":" + ReceiveLimitText.ToJson(), "\"distribute_reason\":" + DistributeReason.ToJson(), "\"distribute_count\":" + (DistributeCount == null ? "null" : DistributeCount.ToJson()), "\"distribute_date\":" + DistributeDate.ToJson(), "\"image_id\":" + (ImageId == null ? "null" : ImageId.ToJson()), "\"card_number\":" + (CardNumber == null ? "null" : CardNumber.ToJson()), "\"ability_id\":" + (AbilityId == null ? "null" : AbilityId.ToJson())};
			// Joining with commas inside braces gives one object, for example ending in
			// "ability_id":null when AbilityId is null.
			return "{" + string.Join(",", jsonElements) + "}";
		}

		/// <summary>
		/// Leaves this instance untouched and returns the object built by the static Parse, so the
		/// caller must keep the return value.
		/// </summary>
		public PresentItem LoadJson(JsonData json)
        {
			return PresentItem.Parse(json);
		}

		/// <summary>
		/// JSON 文字列から PresentItem のオブジェクトを生成します。
		/// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
		/// </summary>
		/// <param name="json">JSON 文字列</param>
		/// <returns>PresentItem のオブジェクト</returns>
		public static new PresentItem Parse(string json)
        {
			return PresentItem.Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}

		/// <summary>
		/// JsonData から PresentItem のオブジェクトを生成します。
		/// </summary>
		/// <param name="jsonData">JsonData</param>
		/// /// <returns>PresentItem のオブジェクト</returns>
		public static PresentItem Parse(JsonData jsonData)
        {
			return jsonData.Create<PresentItem>(null);
		}

        /// <summary>
        /// JSON 文字列から List の PresentItem のオブジェクトを生成します。
        /// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
        /// </summary>
        /// <param name="json">JSON 文字列</param>
        /// <returns>List の PresentItem のオブジェクト</returns>
        public static new List<PresentItem> ParseList(string json)
        {
            var jd = LitJson.Solleren.JsonMapper.ToObject(json);
            // Maps the root to a list instead of a single object, so the text should hold several
            // present entries.
            return jd.Create<List<PresentItem>>(null);
        }
    }
}
