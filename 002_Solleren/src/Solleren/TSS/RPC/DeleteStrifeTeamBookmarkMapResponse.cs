/*
 * Wraps the ID of the team bookmark map that a delete removed. The ID is read from JSON through
 * Parse and written back by ToString as a one-key object.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public class DeleteStrifeTeamBookmarkMapResponse : IJsonLoadable<DeleteStrifeTeamBookmarkMapResponse> {
		public DeleteStrifeTeamBookmarkMapResponse() {}
		/// <summary>
		/// 削除された班ブックマークマップID
		/// </summary>
		public int BookmarkMapId { get; set; }
		public override string ToString() {
			var parameters = new List<string>();
			// BookmarkMapId is a plain int, so an instance that was never filled writes its
			// default 0 rather than null.
			parameters.Add("\"bookmark_map_id\":" + this.BookmarkMapId.ToJson());
			return "{" + string.Join(",", parameters.ToArray())	 + "}";
		}
		public DeleteStrifeTeamBookmarkMapResponse LoadJson(LitJson.Solleren.JsonData json) {
			return Parse(json);
		}
		public static DeleteStrifeTeamBookmarkMapResponse Parse(string json) {
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		public static DeleteStrifeTeamBookmarkMapResponse Parse(LitJson.Solleren.JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (DeleteStrifeTeamBookmarkMapResponse)null);
		}
	}
}
