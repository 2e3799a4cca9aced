/*
 * Wraps the team bookmark map that a set call registered. Parse fills it from JSON, and ToString
 * nests the map's own JSON form under one key.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public class SetStrifeTeamBookmarkMapResponse : IJsonLoadable<SetStrifeTeamBookmarkMapResponse> {
		public SetStrifeTeamBookmarkMapResponse() {}
		/// <summary>
		/// 登録された班ブックマークマップ
		/// </summary>
		public BookmarkMap BookmarkMap { get; set; }
		public override string ToString() {
			var parameters = new List<string>();
			// The map is handed to ToJson with no null branch, so the nested form is whatever
			// ToJson makes of the current value.
			parameters.Add("\"bookmark_map\":" + this.BookmarkMap.ToJson());
			return "{" + string.Join(",", parameters.ToArray())	 + "}";
		}
		public SetStrifeTeamBookmarkMapResponse LoadJson(LitJson.Solleren.JsonData json) {
			return Parse(json);
		}
		public static SetStrifeTeamBookmarkMapResponse Parse(string json) {
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		public static SetStrifeTeamBookmarkMapResponse Parse(LitJson.Solleren.JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (SetStrifeTeamBookmarkMapResponse)null);
		}
	}
}
