/*
 * Holds Current and Total as Double values with an integer NextTime and converts them to and from
 * JSON. ToString writes the three values in a fixed order, and the Parse overloads go through
 * JsonMapper.ToObject and the Create extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
	public class Fame : IJsonLoadable<Fame> {
		public Fame() {
		}

		public Fame(Double current,
		            Double total,
		            Int32 nextTime) {
			this.Current = current;
			this.Total = total;
			this.NextTime = nextTime;
		}

		public Double Current { get; set; }
		public Double Total { get; set; }
		public Int32 NextTime { get; set; }

		public override string ToString() {
			// All three members are value types, so every member is always present in the output
			// and no null token can appear.
			var args = new string[] {
				"\"current\":" + this.Current.ToJson(),
				"\"total\":" + this.Total.ToJson(),
				"\"next_time\":" + this.NextTime.ToJson()
			};
			return "{" + string.Join(",", args) + "}";
		}

		#region IJsonLoadable
		public Fame LoadJson(JsonData json) {
			return Parse(json);
		}

		public static Fame Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static Fame Parse(JsonData jsonData) {
			return jsonData.Create((Fame) null);
		}

		public static List<Fame> ParseList(string json) {
			return JsonMapper.ToObject(json).Create((List<Fame>) null);
		}
		#endregion
	}
}
