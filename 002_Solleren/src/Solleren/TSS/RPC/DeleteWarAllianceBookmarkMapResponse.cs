/*
 * Carries the ID of the deleted alliance bookmark map. It is parsed from JSON text or data through
 * the shared factory and written back by ToString as a single-key object.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public class DeleteWarAllianceBookmarkMapResponse : IJsonLoadable<DeleteWarAllianceBookmarkMapResponse> {
		public DeleteWarAllianceBookmarkMapResponse() {}
		/// <summary>
		/// 削除された同盟ブックマークマップID
		/// </summary>
		public int BookmarkMapId { get; set; }
		public override string ToString() {
			var parameters = new List<string>();
			parameters.Add("\"bookmark_map_id\":" + this.BookmarkMapId.ToJson());
			return "{" + string.Join(",", parameters.ToArray())	 + "}";
		}
		/// <summary>
		/// Does not fill the instance it is called on; it returns the object Parse builds from the
		/// given data.
		/// </summary>
		public DeleteWarAllianceBookmarkMapResponse LoadJson(LitJson.Solleren.JsonData json) {
			return Parse(json);
		}
		public static DeleteWarAllianceBookmarkMapResponse Parse(string json) {
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		public static DeleteWarAllianceBookmarkMapResponse Parse(LitJson.Solleren.JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (DeleteWarAllianceBookmarkMapResponse)null);
		}
	}
}
