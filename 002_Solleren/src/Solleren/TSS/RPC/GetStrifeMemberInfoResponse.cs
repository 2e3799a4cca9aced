/*
 * Gathers the strife member view: point, defence and attack rankings, the ranking date, ally and
 * opponent counts, and the next update time. It has no field constructor, so instances come from
 * Parse or from setting properties. ToString writes the seven fields back in declaration order.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public class GetStrifeMemberInfoResponse : IJsonLoadable<GetStrifeMemberInfoResponse> {
		public GetStrifeMemberInfoResponse() {}
		/// <summary>
		/// ポイントランキングTOP10
		/// </summary>
		public WarRanking PointRanking { get; set; }
		/// <summary>
		/// 防衛ランキングTOP10
		/// </summary>
		public WarRanking DefenceRanking { get; set; }
		/// <summary>
		/// 攻撃ランキングTOP10
		/// </summary>
		public WarRanking AttackRanking { get; set; }
		/// <summary>
		/// ランキングバイ日時
		/// </summary>
		public string RankingDate { get; set; }
		/// <summary>
		/// 味方同盟数
		/// </summary>
		public int? AllyNum { get; set; }
		/// <summary>
		/// 敵同盟数
		/// </summary>
		public int? OpponentNum { get; set; }
		/// <summary>
		/// データ更新期限(次の  ランキングバイ時刻?)
		/// </summary>
		public string NextUpdateDate { get; set; }
		public override string ToString() {
			var parameters = new List<string>();
			// The three rankings and RankingDate go to ToJson with no null branch, whatever they
			// hold.
			parameters.Add("\"point_ranking\":" + this.PointRanking.ToJson());
			parameters.Add("\"defence_ranking\":" + this.DefenceRanking.ToJson());
			parameters.Add("\"attack_ranking\":" + this.AttackRanking.ToJson());
			parameters.Add("\"ranking_date\":" + this.RankingDate.ToJson());
			// From here on a null value writes the literal null; the two counts and NextUpdateDate
			// are the fields allowed to be missing.
			parameters.Add("\"ally_num\":" + (this.AllyNum != null ? this.AllyNum.ToJson() : "null"));
			parameters.Add("\"opponent_num\":" + (this.OpponentNum != null ? this.OpponentNum.ToJson() : "null"));
			parameters.Add("\"next_update_date\":" + (this.NextUpdateDate != null ? this.NextUpdateDate.ToJson() : "null"));
			return "{" + string.Join(",", parameters.ToArray())	 + "}";
		}
		public GetStrifeMemberInfoResponse LoadJson(LitJson.Solleren.JsonData json) {
			return Parse(json);
		}
		public static GetStrifeMemberInfoResponse Parse(string json) {
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		public static GetStrifeMemberInfoResponse Parse(LitJson.Solleren.JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (GetStrifeMemberInfoResponse)null);
		}
	}
}
