/*
 * Holds the time a war tactic was used, kept as a string rather than a parsed date. Parse reads it
 * from JSON, and ToString writes it back as a one-key object.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public class UseWarTacticsResponse : IJsonLoadable<UseWarTacticsResponse> {
		public UseWarTacticsResponse() {}
		/// <summary>
		/// 戦略を使用した時刻
		/// </summary>
		public string UseTime { get; set; }
		public override string ToString() {
			var parameters = new List<string>();
			// Unlike the nullable fields in the map responses, this string goes to ToJson with no
			// null branch.
			parameters.Add("\"use_time\":" + this.UseTime.ToJson());
			return "{" + string.Join(",", parameters.ToArray())	 + "}";
		}
		public UseWarTacticsResponse LoadJson(LitJson.Solleren.JsonData json) {
			return Parse(json);
		}
		public static UseWarTacticsResponse Parse(string json) {
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		public static UseWarTacticsResponse Parse(LitJson.Solleren.JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (UseWarTacticsResponse)null);
		}
	}
}
