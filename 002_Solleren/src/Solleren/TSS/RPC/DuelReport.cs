/*
 * Carries one duel's outcome: the two DuelUser sides, rank points before and after, rewards,
 * messages and an optional league report. ToString hand-builds a JSON object with snake_case keys
 * and writes literal null for the optional fields. The static Parse methods rebuild instances from
 * JSON through LitJson's Create extension. IsLastReport and chainDuelReport sit outside that JSON
 * mapping: the constructor does not set them and ToString does not write them.
 */
using LitJson.Solleren;

using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class DuelReport : IJsonLoadable<DuelReport>
	{
		/// <summary>
		/// 最終レポートかどうか
		/// </summary>
		public bool IsLastReport{ get; set; }

		/// <summary>
		/// 決闘６対６の進行結果
		/// </summary>
		public ChainDuelReport chainDuelReport{ get; set; }
		public DuelReport()
		{
		}
		/// <summary>
		/// Assigns every serialized property in the order ToString writes them; IsLastReport and
		/// chainDuelReport keep their defaults, false and null.
		/// </summary>
		public DuelReport(int duelId, string date, bool isVictory, string title, DuelUser own, DuelUser opponent, int beforeRankPoint, int afterRankPoint, string presentMessage, bool? isRankUpOrDown, List<RewardItem> reward, string adviceMessage, string goddessMessage, LeagueDuelReport leagueDuelReport)
		{
			this.DuelId = duelId;
			this.Date = date;
			this.IsVictory = isVictory;
			this.Title = title;
			this.Own = own;
			this.Opponent = opponent;
			this.BeforeRankPoint = beforeRankPoint;
			this.AfterRankPoint = afterRankPoint;
			this.PresentMessage = presentMessage;
			this.IsRankUpOrDown = isRankUpOrDown;
			this.Reward = reward;
			this.AdviceMessage = adviceMessage;
			this.GoddessMessage = goddessMessage;
			this.LeagueDuelReport = leagueDuelReport;
		}
		public int DuelId { get; set; }
		public string Date { get; set; }
		public bool IsVictory { get; set; }
		public string Title { get; set; }
		public DuelUser Own { get; set; }
		public DuelUser Opponent { get; set; }
		public int BeforeRankPoint { get; set; }
		public int AfterRankPoint { get; set; }
		public string PresentMessage { get; set; }
		/// <summary>
		/// Has three states, true, false or null, and null is written as JSON null.
		/// </summary>
		public bool? IsRankUpOrDown { get; set; }
		public List<RewardItem> Reward { get; set; }
		public string AdviceMessage { get; set; }
		public string GoddessMessage { get; set; }
		public LeagueDuelReport LeagueDuelReport { get; set; }
		public override string ToString()
		{
			// Only PresentMessage, IsRankUpOrDown, Reward, AdviceMessage, GoddessMessage and
			// LeagueDuelReport get a null check, so those are the fields that may come out as
			// null.
			string[] fields = new string[] {
"\"duel_id\":" + this.DuelId.ToJson(),
"\"date\":" + this.Date.ToJson(),
"\"is_victory\":" + this.IsVictory.ToJson(),
"\"title\":" + this.Title.ToJson(),
"\"own\":" + this.Own.ToJson(),
"\"opponent\":" + this.Opponent.ToJson(),
"\"before_rank_point\":" + this.BeforeRankPoint.ToJson(),
"\"after_rank_point\":" + this.AfterRankPoint.ToJson(),
"\"present_message\":" + (this.PresentMessage != null ? this.PresentMessage.ToJson() : "null"),
"\"is_rank_up_or_down\":" + (this.IsRankUpOrDown != null ? this.IsRankUpOrDown.ToJson() : "null"),
"\"reward\":" + (this.Reward != null ? "[" + string.Join(",", this.Reward.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
"\"advice_message\":" + (this.AdviceMessage != null ? this.AdviceMessage.ToJson() : "null"),
"\"goddess_message\":" + (this.GoddessMessage != null ? this.GoddessMessage.ToJson() : "null"),
"\"league_duel_report\":" + (this.LeagueDuelReport != null ? this.LeagueDuelReport.ToJson() : "null"),
};
			return "{" + string.Join(",", fields) + "}";
		}
		/// <summary>
		/// Ignores this instance and returns a newly parsed one, so callers must use the return
		/// value.
		/// </summary>
		public DuelReport LoadJson(JsonData json)
		{
			return DuelReport.Parse(json);
		}
		public static DuelReport Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static DuelReport Parse(JsonData jsonData)
		{
			return jsonData.Create((DuelReport)null);
		}
		public static List<DuelReport> ParseList(string json)
		{
			// Reads the whole text as one JSON value and has Create build a List<DuelReport> from
			// it.
			return JsonMapper.ToObject(json).Create((List<DuelReport>)null);
		}
	}
}
