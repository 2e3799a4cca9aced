/*
 * Holds one ratio of a formation position: a ParameterName string, an integer Influence and a
 * Double Status. ToString writes them as snake_case JSON members, and the Parse overloads rebuild
 * the object through the Create extension on JsonData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
	public class FormationRatio : IJsonLoadable<FormationRatio> {
		public FormationRatio() {
		}

		public FormationRatio(string parameterName,
		                      Int32 influence,
		                      Double status) {
			this.ParameterName = parameterName;
			this.Influence = influence;
			this.Status = status;
		}

		public string ParameterName { get; set; }
		public Int32 Influence { get; set; }
		public Double Status { get; set; }

		public override string ToString() {
			// ParameterName has no null branch, unlike the guarded strings in DrawnLotCard, so its
			// output is whatever ToJson gives for it.
			var args = new string[] {
				"\"parameter_name\":" + this.ParameterName.ToJson(),
				"\"influence\":" + this.Influence.ToJson(),
				"\"status\":" + this.Status.ToJson()
			};
			return "{" + string.Join(",", args) + "}";
		}

		#region IJsonLoadable
		public FormationRatio LoadJson(JsonData json) {
			return Parse(json);
		}

		public static FormationRatio Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static FormationRatio Parse(JsonData jsonData) {
			return jsonData.Create((FormationRatio) null);
		}

		public static List<FormationRatio> ParseList(string json) {
			return JsonMapper.ToObject(json).Create((List<FormationRatio>) null);
		}
		#endregion
	}
}
