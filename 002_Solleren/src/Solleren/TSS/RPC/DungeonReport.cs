/*
 * Carries the result of one dungeon run: the hunt rate before and after, messages, a success
 * grade, the rewards and per-card stat growth. It also holds a goal flag with goal rewards and the
 * next dungeon types. CharacterGrow nests DungeonCharacterGrowInfo records, so serializing a
 * report writes each of them in their own JSON form. Parse and ToString follow the same
 * hand-written JSON pattern as the other RPC models.
 */
using LitJson.Solleren;

using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class DungeonReport : IJsonLoadable<DungeonReport>
	{
		public DungeonReport()
		{
		}
		/// <summary>
		/// Takes every serialized field, in the same order as the JSON keys ToString writes.
		/// </summary>
		public DungeonReport(int dungeonReportId, int dungeonType, string dungeonName, string dungeonCampaignExpiredDate, double huntRateBefore, double huntRateAfter, string titleMessage, string rewardMessage, int successType, bool isRewardFull, List<RewardItem> reward, List<DungeonCharacterGrowInfo> characterGrow, bool isGoal, string nextDungeonMessage, List<RewardItem> goalReward, List<int?> nextDungeonType)
		{
			this.DungeonReportId = dungeonReportId;
			this.DungeonType = dungeonType;
			this.DungeonName = dungeonName;
			this.DungeonCampaignExpiredDate = dungeonCampaignExpiredDate;
			this.HuntRateBefore = huntRateBefore;
			this.HuntRateAfter = huntRateAfter;
			this.TitleMessage = titleMessage;
			this.RewardMessage = rewardMessage;
			this.SuccessType = successType;
			this.IsRewardFull = isRewardFull;
			this.Reward = reward;
			this.CharacterGrow = characterGrow;
			this.IsGoal = isGoal;
			this.NextDungeonMessage = nextDungeonMessage;
			this.GoalReward = goalReward;
			this.NextDungeonType = nextDungeonType;
		}
		public int DungeonReportId { get; set; }
		public int DungeonType { get; set; }
		public string DungeonName { get; set; }
		public string DungeonCampaignExpiredDate { get; set; }
		public double HuntRateBefore { get; set; }
		public double HuntRateAfter { get; set; }
		public string TitleMessage { get; set; }
		public string RewardMessage { get; set; }
		/// <summary>
		/// Kept as a plain int; the default 0 from the parameterless constructor matches no
		/// SuccessTypeValue member, since those start at 1.
		/// </summary>
		public int SuccessType { get; set; }
		public bool IsRewardFull { get; set; }
		public List<RewardItem> Reward { get; set; }
		public List<DungeonCharacterGrowInfo> CharacterGrow { get; set; }
		public bool IsGoal { get; set; }
		public string NextDungeonMessage { get; set; }
		public List<RewardItem> GoalReward { get; set; }
		/// <summary>
		/// The entries are nullable, so the list can hold gaps; each entry is written through its
		/// own ToJson.
		/// </summary>
		public List<int?> NextDungeonType { get; set; }
		public override string ToString()
		{
			// DungeonCampaignExpiredDate, NextDungeonMessage, GoalReward and NextDungeonType are
			// the fields that come out as null when unset; the rest are written as values or
			// arrays.
			string[] fields = new string[] {
"\"dungeon_report_id\":" + this.DungeonReportId.ToJson(),
"\"dungeon_type\":" + this.DungeonType.ToJson(),
"\"dungeon_name\":" + this.DungeonName.ToJson(),
"\"dungeon_campaign_expired_date\":" + (this.DungeonCampaignExpiredDate != null ? this.DungeonCampaignExpiredDate.ToJson() : "null"),
"\"hunt_rate_before\":" + this.HuntRateBefore.ToJson(),
"\"hunt_rate_after\":" + this.HuntRateAfter.ToJson(),
"\"title_message\":" + this.TitleMessage.ToJson(),
"\"reward_message\":" + this.RewardMessage.ToJson(),
"\"success_type\":" + this.SuccessType.ToJson(),
"\"is_reward_full\":" + this.IsRewardFull.ToJson(),
"\"reward\":" + "[" + string.Join(",", this.Reward.Select(i => i.ToJson()).ToArray()) + "]",
"\"character_grow\":" + "[" + string.Join(",", this.CharacterGrow.Select(i => i.ToJson()).ToArray()) + "]",
"\"is_goal\":" + this.IsGoal.ToJson(),
"\"next_dungeon_message\":" + (this.NextDungeonMessage != null ? this.NextDungeonMessage.ToJson() : "null"),
"\"goal_reward\":" + (this.GoalReward != null ? "[" + string.Join(",", this.GoalReward.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
"\"next_dungeon_type\":" + (this.NextDungeonType != null ? "[" + string.Join(",", this.NextDungeonType.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
};
			return "{" + string.Join(",", fields) + "}";
		}
		/// <summary>
		/// Builds and returns a new report; this instance is not filled in.
		/// </summary>
		public DungeonReport LoadJson(JsonData json)
		{
			return DungeonReport.Parse(json);
		}
		public static DungeonReport Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static DungeonReport Parse(JsonData jsonData)
		{
			return jsonData.Create((DungeonReport)null);
		}
		public static List<DungeonReport> ParseList(string json)
		{
			// Parses the whole text once, then Create turns that JSON value into a
			// List<DungeonReport>.
			return JsonMapper.ToObject(json).Create((List<DungeonReport>)null);
		}
		public enum SuccessTypeValue
		{
			Normal = 1,
			Good = 2,
			Super = 3,
		}
	}
}
