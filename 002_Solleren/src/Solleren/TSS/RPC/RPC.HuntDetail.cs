/*
 * Holds one HuntDetail record: HuntTime with its HuntTimeId, a Detail text, a Double
 * AdditionalHuntRate and an IsSelectable flag. ToString writes the five members as a JSON object,
 * and the static Parse members read it back through JsonMapper.ToObject and the Create extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
	public class HuntDetail : IJsonLoadable<HuntDetail> {
		public HuntDetail() {
		}

		public HuntDetail(Int32 huntTime,
		                  Int32 huntTimeId,
		                  string detail,
		                  Double additionalHuntRate,
		                  bool isSelectable) {
			this.HuntTime = huntTime;
			this.HuntTimeId = huntTimeId;
			this.Detail = detail;
			this.AdditionalHuntRate = additionalHuntRate;
			this.IsSelectable = isSelectable;
		}

		public Int32 HuntTime { get; set; }
		public Int32 HuntTimeId { get; set; }
		public string Detail { get; set; }
		public Double AdditionalHuntRate { get; set; }
		public bool IsSelectable { get; set; }

		public override string ToString() {
			// Detail is the only reference-typed member, and it has no null branch, so its output
			// is whatever ToJson returns for it. The other members are value types and are always
			// written.
			var args = new string[] {
				"\"hunt_time\":" + this.HuntTime.ToJson(),
				"\"hunt_time_id\":" + this.HuntTimeId.ToJson(),
				"\"detail\":" + this.Detail.ToJson(),
				"\"additional_hunt_rate\":" + this.AdditionalHuntRate.ToJson(),
				"\"is_selectable\":" + this.IsSelectable.ToJson()
			};
			return "{" + string.Join(",", args) + "}";
		}

		#region IJsonLoadable
		public HuntDetail LoadJson(JsonData json) {
			return Parse(json);
		}

		public static HuntDetail Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static HuntDetail Parse(JsonData jsonData) {
			return jsonData.Create((HuntDetail) null);
		}

		public static List<HuntDetail> ParseList(string json) {
			return JsonMapper.ToObject(json).Create((List<HuntDetail>) null);
		}
		#endregion
	}
}
