/*
 * Wraps the alliance bookmark map that was registered. Parse reads it from JSON through the
 * library mapper and the shared factory, and ToString writes it back as one nested key.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public class SetWarAllianceBookmarkMapResponse : IJsonLoadable<SetWarAllianceBookmarkMapResponse> {
		public SetWarAllianceBookmarkMapResponse() {}
		/// <summary>
		/// 登録された同盟ブックマークマップ
		/// </summary>
		public BookmarkMap BookmarkMap { get; set; }
		public override string ToString() {
			var parameters = new List<string>();
			parameters.Add("\"bookmark_map\":" + this.BookmarkMap.ToJson());
			return "{" + string.Join(",", parameters.ToArray())	 + "}";
		}
		/// <summary>
		/// Leaves this instance untouched and returns the result of Parse on the given data.
		/// </summary>
		public SetWarAllianceBookmarkMapResponse LoadJson(LitJson.Solleren.JsonData json) {
			return Parse(json);
		}
		public static SetWarAllianceBookmarkMapResponse Parse(string json) {
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		public static SetWarAllianceBookmarkMapResponse Parse(LitJson.Solleren.JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (SetWarAllianceBookmarkMapResponse)null);
		}
	}
}
