/*
 * Wraps a list of Double coefficients, the element type of Expression.ParametersByLevel, and moves
 * it between JSON text and objects through ToString and the Parse overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
	public class ExpressionParameter : IJsonLoadable<ExpressionParameter> {
		public ExpressionParameter() {
		}

		public ExpressionParameter(List<Double> coefficients) {
			this.Coefficients = coefficients;
		}

		public List<Double> Coefficients { get; set; }

		public override string ToString() {
			// The coefficients keep their list order in the output array. The single member still
			// goes through string.Join, which returns it unchanged, so the result is
			// {"coefficients":[...]}.
			var args = new string[] {
				"\"coefficients\":[" + string.Join(",", Coefficients.Select(i => i.ToJson()).ToArray()) + "]"
			};
			return "{" + string.Join(",", args) + "}";
		}

		#region IJsonLoadable
		public ExpressionParameter LoadJson(JsonData json) {
			return Parse(json);
		}

		public static ExpressionParameter Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static ExpressionParameter Parse(JsonData jsonData) {
			return jsonData.Create((ExpressionParameter) null);
		}

		public static List<ExpressionParameter> ParseList(string json) {
			return JsonMapper.ToObject(json).Create((List<ExpressionParameter>) null);
		}
		#endregion
	}
}
