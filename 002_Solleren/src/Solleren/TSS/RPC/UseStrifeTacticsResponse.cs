/*
 * Holds the time a strife tactic was used, as a string. Parse reads it from JSON, and ToString
 * writes it back under the use_time key.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public class UseStrifeTacticsResponse : IJsonLoadable<UseStrifeTacticsResponse> {
		public UseStrifeTacticsResponse() {}
		/// <summary>
		/// 戦略を使用した時刻
		/// </summary>
		public string UseTime { get; set; }
		public override string ToString() {
			var parameters = new List<string>();
			// UseTime has no null branch, so it goes to ToJson as is.
			parameters.Add("\"use_time\":" + this.UseTime.ToJson());
			return "{" + string.Join(",", parameters.ToArray())	 + "}";
		}
		public UseStrifeTacticsResponse LoadJson(LitJson.Solleren.JsonData json) {
			return Parse(json);
		}
		public static UseStrifeTacticsResponse Parse(string json) {
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		public static UseStrifeTacticsResponse Parse(LitJson.Solleren.JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (UseStrifeTacticsResponse)null);
		}
	}
}
