/*
 * Holds the list of war tactic IDs reported as usable. Parse builds it from JSON, and ToString
 * writes the list back as an array.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public class GetEffectualWarTacticsResponse : IJsonLoadable<GetEffectualWarTacticsResponse> {
		public GetEffectualWarTacticsResponse() {}
		/// <summary>
		/// 使用可能な戦略リスト
		/// </summary>
		public List<int?> EffectualTactics { get; set; }
		public override string ToString() {
			var parameters = new List<string>();
			// A null list becomes null. An empty list becomes [] because Join over no items yields
			// an empty string. Each item, including a null entry, goes through ToJson.
			parameters.Add("\"effectual_tactics\":" + (this.EffectualTactics != null ? "[" + string.Join(",", this.EffectualTactics.Select(i => i.ToJson()).ToArray()) + "]" : "null"));
			return "{" + string.Join(",", parameters.ToArray())	 + "}";
		}
		public GetEffectualWarTacticsResponse LoadJson(LitJson.Solleren.JsonData json) {
			return Parse(json);
		}
		public static GetEffectualWarTacticsResponse Parse(string json) {
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		public static GetEffectualWarTacticsResponse Parse(LitJson.Solleren.JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (GetEffectualWarTacticsResponse)null);
		}
	}
}
