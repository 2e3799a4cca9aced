/*
 * Holds a war status reply, mixing counts, ranking, reward and schedule fields, and writes it back
 * out as one JSON object with snake_case keys in the order of the array below. Reading goes from a
 * JSON string through JsonMapper.ToObject to a JsonData tree, and Create then builds the instance.
 * LoadJson is the instance entry to that same path and ignores the state of the instance it is
 * called on.
 */
using System.Collections.Generic;
using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	public class GetWarInfoResponse : IJsonLoadable<GetWarInfoResponse>
	{
		public int WarState { get; set; }
		public int MaxSetCardNum { get; set; }
		/// <summary> 防衛村の数 </summary>
		public int MaxVillageNum { get; set; }
		public List<AllianceWarInfo> AllianceWarList { get; set; }
		/// <summary>
		/// The schedule values are kept as plain strings and are written back as given, with no
		/// date parsing in this type.
		/// </summary>
		public string WarMatchingTime { get; set; }
		public string WarMatchingCondition { get; set; }
		public string WarPreparationEndTime { get; set; }
		public string WarStartTime { get; set; }
		public string WarEndTime { get; set; }
		public string NextRankingUpdateDate { get; set; }
		public RankingEntry MyRank { get; set; }
		/// <summary> アライアンスランキング報酬（連合の順位結果に応じてDB更新） </summary>
		public RewardItem AllianceRankReward { get; set; }
		/// <summary> 個人ランキング報酬（war開始時点のランキング結果に応じてDB更新） </summary>
		public RewardItem PersonalScoreReward { get; set; }
		public int ChatPollingInterval { get; set; }
		public int DispatchCancellationLimitTime { get; set; }
		public string WarTileVersion { get; set; }
		public WarResult WarResult { get; set; }
		/// <summary> メンバーリストを表示するかどうか </summary>
		public bool? IsShowWarMembers { get; set; }
		/// <summary> strifeボタンを表示するかどうか </summary>
		public bool IsVisibleStrifeButton { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// The int and bool fields are value types and always write a number or true/false, so
			// an unset WarState prints 0. AllianceWarList has no null check and must be set, while
			// the strings, the objects and IsShowWarMembers print null when unset.
			var retJson = new string[]{
				"\"war_state\":" + WarState.ToJson(),
				"\"max_set_card_num\":" + MaxSetCardNum.ToJson(),
				"\"max_village_num\":" + MaxVillageNum.ToJson(),
				"\"alliance_war_list\":" + "[" + string.Join(",", AllianceWarList.Select(i => i.ToJson()).ToArray()) + "]",
				"\"war_matching_time\":" + (WarMatchingTime == null ? "null" : WarMatchingTime.ToJson()),
				"\"war_matching_condition\":" + (WarMatchingCondition == null ? "null" : WarMatchingCondition.ToJson()),
				"\"war_preparation_end_time\":" + (WarPreparationEndTime == null ? "null" : WarPreparationEndTime.ToJson()),
				"\"war_start_time\":" + (WarStartTime == null ? "null" : WarStartTime.ToJson()),
				"\"war_end_time\":" + (WarEndTime == null ? "null" : WarEndTime.ToJson()),
				"\"next_ranking_update_date\":" + (NextRankingUpdateDate == null ? "null" : NextRankingUpdateDate.ToJson()),
				"\"my_rank\":" + (MyRank == null ? "null" : MyRank.ToJson()),
				"\"alliance_rank_reward\":" + (AllianceRankReward == null ? "null" : AllianceRankReward.ToJson()),
				"\"personal_score_reward\":" + (PersonalScoreReward == null ? "null" : PersonalScoreReward.ToJson()),
				"\"chat_polling_interval\":" + ChatPollingInterval.ToJson(),
				"\"dispatch_cancellation_limit_time\":" + DispatchCancellationLimitTime.ToJson(),
				"\"war_tile_version\":" + (WarTileVersion == null ? "null" : WarTileVersion.ToJson()),
				"\"war_result\":" + (WarResult == null ? "null" : WarResult.ToJson()),
				"\"is_show_war_members\":" + (IsShowWarMembers == null ? "null" : IsShowWarMembers.ToJson()),
				"\"is_visible_strife_button\":" + IsVisibleStrifeButton.ToJson()
			};
			// With an empty AllianceWarList the array part is still [] rather than missing.
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public GetWarInfoResponse LoadJson(JsonData json)
		{
			// Returns a new object from Parse; the caller must use the return value, since this
			// instance is not filled.
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static GetWarInfoResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static GetWarInfoResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetWarInfoResponse>(null);
		}
	}
}
