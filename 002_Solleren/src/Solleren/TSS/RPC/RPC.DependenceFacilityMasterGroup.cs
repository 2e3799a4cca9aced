/*
 * Carries one group of DependenceFacilityMaster entries together with an integer DependenceType
 * and moves it between JSON text and objects. Parse(string) turns text into JsonData and passes it
 * to Parse(JsonData), which defers to the Create extension. ToString goes the other way and writes
 * each list element through ToJson inside brackets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
	public class DependenceFacilityMasterGroup : IJsonLoadable<DependenceFacilityMasterGroup> {
		public DependenceFacilityMasterGroup() {
		}

		public DependenceFacilityMasterGroup(List<DependenceFacilityMaster> dependenceFacilityMst,
		                                     Int32 dependenceType) {
			this.DependenceFacilityMst = dependenceFacilityMst;
			this.DependenceType = dependenceType;
		}

		public List<DependenceFacilityMaster> DependenceFacilityMst { get; set; }
		public Int32 DependenceType { get; set; }

		public override string ToString() {
			// DependenceFacilityMst must be non-null here, because Select throws
			// ArgumentNullException on a null source; an empty list is written as [].
			var args = new string[] {
				"\"dependence_facility_mst\":[" + string.Join(",", DependenceFacilityMst.Select(i => i.ToJson()).ToArray()) + "]",
				"\"dependence_type\":" + DependenceType.ToJson()
			};
			return "{" + string.Join(",", args) + "}";
		}

		#region IJsonLoadable
		public DependenceFacilityMasterGroup LoadJson(JsonData json) {
			return Parse(json);
		}

		public static DependenceFacilityMasterGroup Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static DependenceFacilityMasterGroup Parse(JsonData jsonData) {
			return jsonData.Create((DependenceFacilityMasterGroup) null);
		}

		public static List<DependenceFacilityMasterGroup> ParseList(string json) {
			return JsonMapper.ToObject(json).Create((List<DependenceFacilityMasterGroup>) null);
		}
		#endregion
	}
}
