/*
 * Holds a reply that carries no fields. It can be parsed from JSON text or from parsed data
 * through the shared factory, and its text form is always an empty object.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public class AcquirePictureBoxRewardResponse : IJsonLoadable<AcquirePictureBoxRewardResponse> {
		public AcquirePictureBoxRewardResponse() {}
		public override string ToString() {
			var parameters = new List<string>();
			// The list is never filled, so Join over an empty array gives an empty string and the
			// result is exactly {}.
			return "{" + string.Join(",", parameters.ToArray())	 + "}";
		}
		public AcquirePictureBoxRewardResponse LoadJson(LitJson.Solleren.JsonData json) {
			return Parse(json);
		}
		public static AcquirePictureBoxRewardResponse Parse(string json) {
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		public static AcquirePictureBoxRewardResponse Parse(LitJson.Solleren.JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (AcquirePictureBoxRewardResponse)null);
		}
	}
}
