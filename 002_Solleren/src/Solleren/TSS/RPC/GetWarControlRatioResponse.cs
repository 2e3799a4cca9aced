/*
 * Holds the control ratio for each alliance as a list. Parse builds it from JSON, and ToString
 * writes the list back as an array.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public class GetWarControlRatioResponse : IJsonLoadable<GetWarControlRatioResponse> {
		public GetWarControlRatioResponse() {}
		/// <summary>
		/// 同盟毎の制圧率
		/// </summary>
		public List<WarControlRatio> ControlRatio { get; set; }
		public override string ToString() {
			var parameters = new List<string>();
			// ControlRatio must be non-null here, because Select is called on it directly and
			// LINQ's Select throws ArgumentNullException for a null source.
			parameters.Add("\"control_ratio\":[" + string.Join(",", this.ControlRatio.Select(i => i.ToJson()).ToArray()) + "]");
			return "{" + string.Join(",", parameters.ToArray())	 + "}";
		}
		public GetWarControlRatioResponse LoadJson(LitJson.Solleren.JsonData json) {
			return Parse(json);
		}
		public static GetWarControlRatioResponse Parse(string json) {
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		public static GetWarControlRatioResponse Parse(LitJson.Solleren.JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (GetWarControlRatioResponse)null);
		}
	}
}
