/*
 * Ties an ExpressionId to a list of ExpressionParameter entries, ParametersByLevel, and converts
 * it to and from JSON. ToString nests each parameter's ToJson output inside a JSON array, and the
 * Parse overloads hand JsonData to the Create extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
	public class Expression : IJsonLoadable<Expression> {
		public Expression() {
		}

		public Expression(Int32 expressionId,
		                  List<ExpressionParameter> parametersByLevel) {
			this.ExpressionId = expressionId;
			this.ParametersByLevel = parametersByLevel;
		}

		public Int32 ExpressionId { get; set; }
		public List<ExpressionParameter> ParametersByLevel { get; set; }

		public override string ToString() {
			// ParametersByLevel must be non-null. With two entries the array reads [a,b], where a
			// and b are the elements' ToJson texts, and an empty list gives [].
			var args = new string[] {
				"\"expression_id\":" + this.ExpressionId.ToJson(),
				"\"parameters_by_level\":[" + string.Join(",", ParametersByLevel.Select(i => i.ToJson()).ToArray()) + "]"
			};
			return "{" + string.Join(",", args) + "}";
		}

		#region IJsonLoadable
		public Expression LoadJson(JsonData json) {
			return Parse(json);
		}

		public static Expression Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static Expression Parse(JsonData jsonData) {
			return jsonData.Create((Expression) null);
		}

		public static List<Expression> ParseList(string json) {
			return JsonMapper.ToObject(json).Create((List<Expression>) null);
		}
		#endregion
	}
}
