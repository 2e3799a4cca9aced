/*
 * Wraps a single operated-territory record. Parse fills it from JSON, and ToString nests the
 * record's own JSON form under one key.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public class GetOperatedTerritoryInfoResponse : IJsonLoadable<GetOperatedTerritoryInfoResponse> {
		public GetOperatedTerritoryInfoResponse() {}
		/// <summary>
		/// 運営領地情報
		/// </summary>
		public OperatedTerritoryInfo OperatedTerritoryInfo { get; set; }
		public override string ToString() {
			var parameters = new List<string>();
			// The nested record goes to ToJson without a null branch, so an unset record is passed
			// to ToJson as null.
			parameters.Add("\"operated_territory_info\":" + this.OperatedTerritoryInfo.ToJson());
			return "{" + string.Join(",", parameters.ToArray())	 + "}";
		}
		public GetOperatedTerritoryInfoResponse LoadJson(LitJson.Solleren.JsonData json) {
			return Parse(json);
		}
		public static GetOperatedTerritoryInfoResponse Parse(string json) {
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		public static GetOperatedTerritoryInfoResponse Parse(LitJson.Solleren.JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (GetOperatedTerritoryInfoResponse)null);
		}
	}
}
