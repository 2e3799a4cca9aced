/*
 * Describes one game world: identity and text fields, BaseUrl and AssetUrl, a set of boolean
 * flags, a nested MasterVersion, end-date, deletion and maintenance details, and an optional
 * IsElnotixTransferWorld flag with its error message. The 21-argument constructor and the settable
 * properties fill the same state. ToString serialises that state to a JSON object, while the
 * static Parse overloads and LoadJson rebuild it through JsonMapper.ToObject and the Create
 * extension, and ParseList reads a whole collection from one text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
	public class GameWorld : IJsonLoadable<GameWorld> {
		public GameWorld() {
		}

		/// <summary>
		/// Takes all 21 values by position, in the same order as the properties and the JSON
		/// members. Adding a field therefore means changing the parameter list, the assignments,
		/// the property and the ToString array together.
		/// </summary>
		public GameWorld(Int32 worldId,
		                 string worldName,
		                 string worldComment,
		                 string baseUrl,
		                 string assetUrl,
		                 string gameVersion,
		                 string worldPeriod,
		                 bool currentFlg,
		                 bool beforeRegistFlg,
		                 bool registFlg,
		                 bool recommendedWorldFlg,
		                 bool isMaxRegistCount,
		                 bool takingOverFlg,
		                 MasterVersion masterVersion,
		                 string worldEndDate,
		                 bool isWorldEndDateVisible,
		                 string reasonForDeletion,
		                 string maintenanceComment,
		                 bool? isElnotixTransferWorld,
		                 string elnotixTransferErrorMessage,
		                 bool canInvite) {
			this.WorldId = worldId;
			this.WorldName = worldName;
			this.WorldComment = worldComment;
			this.BaseUrl = baseUrl;
			this.AssetUrl = assetUrl;
			this.GameVersion = gameVersion;
			this.WorldPeriod = worldPeriod;
			this.CurrentFlg = currentFlg;
			this.BeforeRegistFlg = beforeRegistFlg;
			this.RegistFlg = registFlg;
			this.RecommendedWorldFlg = recommendedWorldFlg;
			this.IsMaxRegistCount = isMaxRegistCount;
			this.TakingOverFlg = takingOverFlg;
			this.MasterVersion = masterVersion;
			this.WorldEndDate = worldEndDate;
			this.IsWorldEndDateVisible = isWorldEndDateVisible;
			this.ReasonForDeletion = reasonForDeletion;
			this.MaintenanceComment = maintenanceComment;
			this.IsElnotixTransferWorld = isElnotixTransferWorld;
			this.ElnotixTransferErrorMessage = elnotixTransferErrorMessage;
			this.CanInvite = canInvite;
		}

		public Int32 WorldId { get; set; }
		public string WorldName { get; set; }
		public string WorldComment { get; set; }
		public string BaseUrl { get; set; }
		public string AssetUrl { get; set; }
		public string GameVersion { get; set; }
		public string WorldPeriod { get; set; }
		public bool CurrentFlg { get; set; }
		public bool BeforeRegistFlg { get; set; }
		public bool RegistFlg { get; set; }
		public bool RecommendedWorldFlg { get; set; }
		public bool IsMaxRegistCount { get; set; }
		public bool TakingOverFlg { get; set; }
		public MasterVersion MasterVersion { get; set; }
		/// <summary>
		/// WorldEndDate is kept as a string, so ToString passes it through ToJson with no date
		/// formatting of its own.
		/// </summary>
		public string WorldEndDate { get; set; }
		public bool IsWorldEndDateVisible { get; set; }
		public string ReasonForDeletion { get; set; }
		public string MaintenanceComment { get; set; }
		/// <summary>
		/// IsElnotixTransferWorld has three states (true, false or no value), and only the no-value
		/// case is written as null.
		/// </summary>
		public bool? IsElnotixTransferWorld { get; set; }
		public string ElnotixTransferErrorMessage { get; set; }
		public bool CanInvite { get; set; }

		/// <summary>
		/// Only ReasonForDeletion, MaintenanceComment, IsElnotixTransferWorld and
		/// ElnotixTransferErrorMessage are guarded and written as null when absent. The other
		/// strings and MasterVersion go straight to ToJson. The keys must match the server field
		/// names exactly, because Parse reads the same JSON shape back.
		/// </summary>
		public override string ToString() {
			// For example, a world whose ReasonForDeletion and ElnotixTransferErrorMessage are
			// null yields "reason_for_deletion":null and "elnotix_transfer_error_message":null.
			// WorldComment has no such branch and is handed to ToJson whatever its value.
			var args = new string[] {
				"\"world_id\":" + this.WorldId.ToJson(),
				"\"world_name\":" + this.WorldName.ToJson(),
				"\"world_comment\":" + this.WorldComment.ToJson(),
				"\"base_url\":" + this.BaseUrl.ToJson(),
				"\"asset_url\":" + this.AssetUrl.ToJson(),
				"\"game_version\":" + this.GameVersion.ToJson(),
				"\"world_period\":" + this.WorldPeriod.ToJson(),
				"\"current_flg\":" + this.CurrentFlg.ToJson(),
				"\"before_regist_flg\":" + this.BeforeRegistFlg.ToJson(),
				"\"regist_flg\":" + this.RegistFlg.ToJson(),
				"\"recommended_world_flg\":" + this.RecommendedWorldFlg.ToJson(),
				"\"is_max_regist_count\":" + this.IsMaxRegistCount.ToJson(),
				"\"taking_over_flg\":" + this.TakingOverFlg.ToJson(),
				"\"master_version\":" + this.MasterVersion.ToJson(),
				"\"world_end_date\":" + this.WorldEndDate.ToJson(),
				"\"is_world_end_date_visible\":" + this.IsWorldEndDateVisible.ToJson(),
				"\"reason_for_deletion\":" + (this.ReasonForDeletion != null ? this.ReasonForDeletion.ToJson() : "null"),
				"\"maintenance_comment\":" + (this.MaintenanceComment != null ? this.MaintenanceComment.ToJson() : "null"),
				"\"is_elnotix_transfer_world\":" + (this.IsElnotixTransferWorld.HasValue ? this.IsElnotixTransferWorld.ToJson() : "null"),
				"\"elnotix_transfer_error_message\":" + (this.ElnotixTransferErrorMessage != null ? this.ElnotixTransferErrorMessage.ToJson() : "null"),
				"\"can_invite\":" + this.CanInvite.ToJson()
			};
			// The 21 entries are joined with bare commas and wrapped in braces, which gives a
			// single-line object with no whitespace between members.
			return "{" + string.Join(",", args) + "}";
		}

		#region IJsonLoadable
		public GameWorld LoadJson(JsonData json) {
			return Parse(json);
		}

		public static GameWorld Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static GameWorld Parse(JsonData jsonData) {
			// The cast only gives null a static type, so that the GameWorld overload of Create is
			// chosen.
			return jsonData.Create((GameWorld) null);
		}

		public static List<GameWorld> ParseList(string json) {
			return JsonMapper.ToObject(json).Create((List<GameWorld>) null);
		}
		#endregion
	}
}
