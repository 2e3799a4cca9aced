/*
 * Gathers the war member view: point, defence and attack top rankings, the ranking date, ally and
 * opponent counts, and the next update time. Its fields and output keys match the strife member
 * response. Instances come from Parse or from property setters, since only the empty constructor
 * exists.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public class GetWarMemberInfoResponse : IJsonLoadable<GetWarMemberInfoResponse> {
		public GetWarMemberInfoResponse() {}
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
			// The rankings and RankingDate are written through ToJson with no null branch,
			// whatever they hold.
			parameters.Add("\"point_ranking\":" + this.PointRanking.ToJson());
			parameters.Add("\"defence_ranking\":" + this.DefenceRanking.ToJson());
			parameters.Add("\"attack_ranking\":" + this.AttackRanking.ToJson());
			parameters.Add("\"ranking_date\":" + this.RankingDate.ToJson());
			// AllyNum, OpponentNum and NextUpdateDate each write the literal null when unset, so a
			// reader can tell a missing count from 0.
			parameters.Add("\"ally_num\":" + (this.AllyNum != null ? this.AllyNum.ToJson() : "null"));
			parameters.Add("\"opponent_num\":" + (this.OpponentNum != null ? this.OpponentNum.ToJson() : "null"));
			parameters.Add("\"next_update_date\":" + (this.NextUpdateDate != null ? this.NextUpdateDate.ToJson() : "null"));
			return "{" + string.Join(",", parameters.ToArray())	 + "}";
		}
		public GetWarMemberInfoResponse LoadJson(LitJson.Solleren.JsonData json) {
			return Parse(json);
		}
		public static GetWarMemberInfoResponse Parse(string json) {
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		public static GetWarMemberInfoResponse Parse(LitJson.Solleren.JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (GetWarMemberInfoResponse)null);
		}
	}
}
