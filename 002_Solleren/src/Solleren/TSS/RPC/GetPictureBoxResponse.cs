/*
 * Carries a picture box's card numbers and reward items. Parse builds both lists from JSON, and
 * ToString writes each one back as an array.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public class GetPictureBoxResponse : IJsonLoadable<GetPictureBoxResponse> {
		public GetPictureBoxResponse() {}
		/// <summary>
		/// カード番号リスト
		/// </summary>
		public List<int?> CardNumbers { get; set; }
		/// <summary>
		/// 報酬品リスト
		/// </summary>
		public List<PictureBoxRewardItem> Rewards { get; set; }
		public override string ToString() {
			var parameters = new List<string>();
			// Both lists follow the same rule: null writes the literal null, an empty list writes
			// [], and otherwise every element is run through ToJson and joined with commas.
			parameters.Add("\"card_numbers\":" + (this.CardNumbers != null ? "[" + string.Join(",", this.CardNumbers.Select(i => i.ToJson()).ToArray()) + "]" : "null"));
			parameters.Add("\"rewards\":" + (this.Rewards != null ? "[" + string.Join(",", this.Rewards.Select(i => i.ToJson()).ToArray()) + "]" : "null"));
			return "{" + string.Join(",", parameters.ToArray())	 + "}";
		}
		public GetPictureBoxResponse LoadJson(LitJson.Solleren.JsonData json) {
			return Parse(json);
		}
		public static GetPictureBoxResponse Parse(string json) {
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		/// <summary>
		/// The typed null picks the Create overload for this response type.
		/// </summary>
		public static GetPictureBoxResponse Parse(LitJson.Solleren.JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (GetPictureBoxResponse)null);
		}
	}
}
