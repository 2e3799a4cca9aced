/*
 * Describes one facility level, keyed by FacilityId and Level, with a ResourceSet BuildCost,
 * Population, TimeRequired and a Bonus string. ToString writes these as snake_case JSON members
 * and embeds BuildCost through its own ToJson. Parse and ParseList rebuild objects through the
 * Create extension on JsonData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
	public class FacilityLevelMaster : IJsonLoadable<FacilityLevelMaster> {
		public FacilityLevelMaster() {
		}

		public FacilityLevelMaster(Int32 facilityId,
		                           Int32 level,
		                           ResourceSet buildCost,
		                           Int32 population,
		                           Int32 timeRequired,
		                           string bonus) {
			this.FacilityId = facilityId;
			this.Level = level;
			this.BuildCost = buildCost;
			this.Population = population;
			this.TimeRequired = timeRequired;
			this.Bonus = bonus;
		}

		public Int32 FacilityId { get; set; }
		public Int32 Level { get; set; }
		public ResourceSet BuildCost { get; set; }
		public Int32 Population { get; set; }
		public Int32 TimeRequired { get; set; }
		public string Bonus { get; set; }

		public override string ToString() {
			// None of the members has a null branch, so BuildCost and Bonus are passed to ToJson
			// as they are. The six entries are joined with commas in this order.
			var args = new string[] {
				"\"facility_id\":" + this.FacilityId.ToJson(),
				"\"level\":" + this.Level.ToJson(),
				"\"build_cost\":" + this.BuildCost.ToJson(),
				"\"population\":" + this.Population.ToJson(),
				"\"time_required\":" + this.TimeRequired.ToJson(),
				"\"bonus\":" + this.Bonus.ToJson()
			};
			return "{" + string.Join(",", args) + "}";
		}

		#region IJsonLoadable
		/// <summary>
		/// Returns what Parse builds and leaves this instance unchanged.
		/// </summary>
		public FacilityLevelMaster LoadJson(JsonData json) {
			return Parse(json);
		}

		public static FacilityLevelMaster Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static FacilityLevelMaster Parse(JsonData jsonData) {
			return jsonData.Create((FacilityLevelMaster) null);
		}

		public static List<FacilityLevelMaster> ParseList(string json) {
			return JsonMapper.ToObject(json).Create((List<FacilityLevelMaster>) null);
		}
		#endregion
	}
}
