/*
 * Carries an alliance's ID and name. The static Parse methods route JSON text through the
 * library's object mapper and then the shared factory, and ToString writes both fields back.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public class Alliance : IJsonLoadable<Alliance> {
		public Alliance() {}
		
		public Alliance(int allianceId, string allianceName) {
			AllianceId = allianceId;
			AllianceName = allianceName;
		}
		/// <summary>
		/// 同盟ID
		/// </summary>
		public int AllianceId { get; set; }
		/// <summary>
		/// 同盟名
		/// </summary>
		public string AllianceName { get; set; }
		public override string ToString() {
			var parameters = new List<string>();
			parameters.Add("\"alliance_id\":" + this.AllianceId.ToJson());
			// The name goes to ToJson with no null branch, unlike the nullable fields in other
			// types of this namespace, so a null name is written as whatever ToJson makes of it.
			parameters.Add("\"alliance_name\":" + this.AllianceName.ToJson());
			return "{" + string.Join(",", parameters.ToArray())	 + "}";
		}
		public Alliance LoadJson(LitJson.Solleren.JsonData json) {
			return Parse(json);
		}
		public static Alliance Parse(string json) {
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		public static Alliance Parse(LitJson.Solleren.JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (Alliance)null);
		}
		public static List<Alliance> ParseList(string json) {
			return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), (List<Alliance>)null);
		}
	}
}
