/*
 * Holds one ability's master data: ID, name, rank, display text, and an optional status key with
 * its value. Parse builds it from JSON by running text through JsonMapper.ToObject and then
 * Create. ToString writes the six values back as one JSON object in constructor order.
 */
using System.Linq;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC {
	public class CardAbilityMaster : IJsonLoadable<CardAbilityMaster>
	{
		public CardAbilityMaster(int abilityId, string abilityName, int abilityRank, string abilityComment, int? statusKey, double? statusValue)
		{
			AbilityId = abilityId;
			AbilityName = abilityName;
			AbilityRank = abilityRank;
			AbilityComment = abilityComment;
			StatusKey = statusKey;
			StatusValue = statusValue;
		}

		public CardAbilityMaster()
		{
		}

		public override string ToString()
		{
			// StatusKey and StatusValue are nullable, and each becomes null in the output when
			// unset, independently of the other. StatusValue is a double, unlike the int members.
			// The name and comment strings are passed to ToJson without a check.
			var strings = new[] {
				"\"ability_id\":" + AbilityId.ToJson(),
				"\"ability_name\":" + AbilityName.ToJson(),
				"\"ability_rank\":" + AbilityRank.ToJson(),
				"\"ability_comment\":" + AbilityComment.ToJson(),
				"\"status_key\":" + (StatusKey != null ? StatusKey.ToJson() : "null"),
				"\"status_value\":" + (StatusValue != null ? StatusValue.ToJson() : "null")
			};
			return "{" + string.Join(",", strings) + "}";
		}

		/// <summary>
		/// 特技ID
		/// </summary>
		public int AbilityId
		{
			get;
			set;
		}

		/// <summary>
		/// 特技名
		/// </summary>
		public string AbilityName
		{
			get;
			set;
		}

		/// <summary>
		/// 特技レア度
		/// </summary>
		public int AbilityRank
		{
			get;
			set;
		}

		/// <summary>
		/// 特技表記
		/// </summary>
		public string AbilityComment
		{
			get;
			set;
		}

		/// <summary>
		/// 効果対象ステータスkey
		/// </summary>
		public int? StatusKey
		{
			get;
			set;
		}

		/// <summary>
		/// 実数値
		/// </summary>
		public double? StatusValue
		{
			get;
			set;
		}

		public CardAbilityMaster LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static CardAbilityMaster Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static CardAbilityMaster Parse(JsonData jsonData)
		{
			return jsonData.Create((CardAbilityMaster) null);
		}

		public static List<CardAbilityMaster> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<CardAbilityMaster>) null);
		}
	}
}
