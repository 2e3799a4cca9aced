/*
 * Bundles a district battle snapshot: the report value, the newest chat ID on the server, the chat
 * messages, two sync flags, and the most recently used tactic with its time. Parse builds it from
 * JSON through the shared factory, and ToString writes all seven fields back in declaration order.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public class GetStrifeMapInfoResponse : IJsonLoadable<GetStrifeMapInfoResponse> {
		public GetStrifeMapInfoResponse() {}
		/// <summary>
		/// 地区戦局報告
		/// </summary>
		public int StrifeReport { get; set; }
		/// <summary>
		/// サーバー上の最新チャットID
		/// </summary>
		public int? ServerLatestChatId { get; set; }
		/// <summary>
		/// チャット一覧
		/// </summary>
		public List<WarChatMessage> ChatMessages { get; set; }
		/// <summary>
		/// 同期を行ったかどうかを表す値
		/// </summary>
		public bool SynchronizeFlg { get; set; }
		/// <summary>
		/// マップの同期を行ったかどうかを表す値
		/// </summary>
		public bool MapSynchronizeFlg { get; set; }
		/// <summary>
		/// 最新の使用戦略ID
		/// </summary>
		public int? LatestUseTacticsId { get; set; }
		/// <summary>
		/// 最新の使用戦略時刻
		/// </summary>
		public string LatestUseTacticsTime { get; set; }
		public override string ToString() {
			var parameters = new List<string>();
			// StrifeReport and the two flags are value types and are always written; only the
			// nullable ID, the list and the time string can come out as null.
			parameters.Add("\"strife_report\":" + this.StrifeReport.ToJson());
			parameters.Add("\"server_latest_chat_id\":" + (this.ServerLatestChatId != null ? this.ServerLatestChatId.ToJson() : "null"));
			// A null message list writes null while an empty one writes [], so the two cases stay
			// distinct in the output.
			parameters.Add("\"chat_messages\":" + (this.ChatMessages != null ? "[" + string.Join(",", this.ChatMessages.Select(i => i.ToJson()).ToArray()) + "]" : "null"));
			parameters.Add("\"synchronize_flg\":" + this.SynchronizeFlg.ToJson());
			parameters.Add("\"map_synchronize_flg\":" + this.MapSynchronizeFlg.ToJson());
			parameters.Add("\"latest_use_tactics_id\":" + (this.LatestUseTacticsId != null ? this.LatestUseTacticsId.ToJson() : "null"));
			// The time is kept as a string, and a null string writes the literal null rather than
			// going through ToJson.
			parameters.Add("\"latest_use_tactics_time\":" + (this.LatestUseTacticsTime != null ? this.LatestUseTacticsTime.ToJson() : "null"));
			return "{" + string.Join(",", parameters.ToArray())	 + "}";
		}
		public GetStrifeMapInfoResponse LoadJson(LitJson.Solleren.JsonData json) {
			return Parse(json);
		}
		public static GetStrifeMapInfoResponse Parse(string json) {
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		public static GetStrifeMapInfoResponse Parse(LitJson.Solleren.JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (GetStrifeMapInfoResponse)null);
		}
	}
}
