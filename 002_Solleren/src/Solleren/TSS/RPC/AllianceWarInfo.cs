/*
 * Describes one alliance's standing in a war. ID, name and AllianceRate are always present, while
 * rank, total score, member count and rate difference are nullable. Instances come from the
 * constructor or from JSON via Parse and ParseList, and ToString writes the seven fields back in
 * declaration order.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public class AllianceWarInfo : IJsonLoadable<AllianceWarInfo> {
		public AllianceWarInfo() {}
		
		/// <summary>
		/// Arguments are positional and four of them are int?, so mixing up rank, score, member
		/// count and rate difference compiles without error.
		/// </summary>
		public AllianceWarInfo(int allianceId, string allianceName, int allianceRate, int? nowWarAllianceRank, int? allianceScore, int? memberNum, int? rateDifference) {
			AllianceId = allianceId;
			AllianceName = allianceName;
			AllianceRate = allianceRate;
			NowWarAllianceRank = nowWarAllianceRank;
			AllianceScore = allianceScore;
			MemberNum = memberNum;
			RateDifference = rateDifference;
		}
		/// <summary>
		/// 同盟ID
		/// </summary>
		public int AllianceId { get; set; }
		/// <summary>
		/// 同盟名
		/// </summary>
		public string AllianceName { get; set; }
		/// <summary>
		/// 予想勝利数
		/// </summary>
		public int AllianceRate { get; set; }
		/// <summary>
		/// 個人ランキングの順位
		/// </summary>
		public int? NowWarAllianceRank { get; set; }
		/// <summary>
		/// 合計ポイント
		/// </summary>
		public int? AllianceScore { get; set; }
		/// <summary>
		/// 参加人数
		/// </summary>
		public int? MemberNum { get; set; }
		/// <summary>
		/// 予想勝利差
		/// </summary>
		public int? RateDifference { get; set; }
		public override string ToString() {
			var parameters = new List<string>();
			parameters.Add("\"alliance_id\":" + this.AllianceId.ToJson());
			// The name has no null branch, so a null name is passed to ToJson as is.
			parameters.Add("\"alliance_name\":" + this.AllianceName.ToJson());
			parameters.Add("\"alliance_rate\":" + this.AllianceRate.ToJson());
			// From here on each field is nullable, and an unset value is written as the literal
			// null instead of going through ToJson.
			parameters.Add("\"now_war_alliance_rank\":" + (this.NowWarAllianceRank != null ? this.NowWarAllianceRank.ToJson() : "null"));
			parameters.Add("\"alliance_score\":" + (this.AllianceScore != null ? this.AllianceScore.ToJson() : "null"));
			parameters.Add("\"member_num\":" + (this.MemberNum != null ? this.MemberNum.ToJson() : "null"));
			parameters.Add("\"rate_difference\":" + (this.RateDifference != null ? this.RateDifference.ToJson() : "null"));
			return "{" + string.Join(",", parameters.ToArray())	 + "}";
		}
		public AllianceWarInfo LoadJson(LitJson.Solleren.JsonData json) {
			return Parse(json);
		}
		public static AllianceWarInfo Parse(string json) {
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		public static AllianceWarInfo Parse(LitJson.Solleren.JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (AllianceWarInfo)null);
		}
		public static List<AllianceWarInfo> ParseList(string json) {
			return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), (List<AllianceWarInfo>)null);
		}
	}
}
