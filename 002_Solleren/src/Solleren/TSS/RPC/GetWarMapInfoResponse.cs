/*
 * Bundles a war map snapshot: the war report value, the newest chat ID on the server, the chat
 * messages, the two sync flags, and the last used tactic with its time. Its shape matches the
 * strife map response except that the report key is war_report. ToString writes the seven fields
 * in declaration order.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public class GetWarMapInfoResponse : IJsonLoadable<GetWarMapInfoResponse> {
		public GetWarMapInfoResponse() {}
		/// <summary>
		/// 戦局報告
		/// </summary>
		public int WarReport { get; set; }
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
			// WarReport and both flags are value types, so they are always written and never come
			// out null.
			parameters.Add("\"war_report\":" + this.WarReport.ToJson());
			parameters.Add("\"server_latest_chat_id\":" + (this.ServerLatestChatId != null ? this.ServerLatestChatId.ToJson() : "null"));
			// Each message goes through ToJson in list order; a null list writes null and an empty
			// list writes [].
			parameters.Add("\"chat_messages\":" + (this.ChatMessages != null ? "[" + string.Join(",", this.ChatMessages.Select(i => i.ToJson()).ToArray()) + "]" : "null"));
			parameters.Add("\"synchronize_flg\":" + this.SynchronizeFlg.ToJson());
			parameters.Add("\"map_synchronize_flg\":" + this.MapSynchronizeFlg.ToJson());
			// LatestUseTacticsId and LatestUseTacticsTime are checked separately, so one can be
			// null while the other is set.
			parameters.Add("\"latest_use_tactics_id\":" + (this.LatestUseTacticsId != null ? this.LatestUseTacticsId.ToJson() : "null"));
			parameters.Add("\"latest_use_tactics_time\":" + (this.LatestUseTacticsTime != null ? this.LatestUseTacticsTime.ToJson() : "null"));
			return "{" + string.Join(",", parameters.ToArray())	 + "}";
		}
		public GetWarMapInfoResponse LoadJson(LitJson.Solleren.JsonData json) {
			return Parse(json);
		}
		public static GetWarMapInfoResponse Parse(string json) {
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		public static GetWarMapInfoResponse Parse(LitJson.Solleren.JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (GetWarMapInfoResponse)null);
		}
	}
}
