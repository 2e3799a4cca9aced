/*
 * Wraps a list of MiniMapIconInfo entries and converts it to and from JSON. Unlike the other list
 * holders in this namespace, its ToString handles an unset list.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
	public class ImportantInstallationsMaster : IJsonLoadable<ImportantInstallationsMaster> {
		public ImportantInstallationsMaster() {
		}

		public ImportantInstallationsMaster(List<MiniMapIconInfo> miniMapIconInfo) {
			this.MiniMapIconInfo = miniMapIconInfo;
		}

		public List<MiniMapIconInfo> MiniMapIconInfo { get; set; }

		public override string ToString() {
			var args = new string[] {
				"\"mini_map_icon_info\":" + ((this.MiniMapIconInfo != null) ? "[" + string.Join(",", MiniMapIconInfo.Select(i => i.ToJson()).ToArray()) + "]" : "null")
			};
			return "{" + string.Join(",", args) + "}";
		}

		#region IJsonLoadable
		public ImportantInstallationsMaster LoadJson(JsonData json) {
			return Parse(json);
		}

		public static ImportantInstallationsMaster Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary>
		/// Create receives the typed null only to select its ImportantInstallationsMaster overload.
		/// </summary>
		public static ImportantInstallationsMaster Parse(JsonData jsonData) {
			return jsonData.Create((ImportantInstallationsMaster) null);
		}

		public static List<ImportantInstallationsMaster> ParseList(string json) {
			return JsonMapper.ToObject(json).Create((List<ImportantInstallationsMaster>) null);
		}
		#endregion
	}
}
