using System.Collections.Generic;
using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Reply holding the facility master table, read from JSON and written back as JSON under the
	/// key "facility_mst".
	/// </summary>
	public class GetFacilityMasterResponse : IJsonLoadable<GetFacilityMasterResponse>
	{
		public List<FacilityMaster> FacilityMst { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// FacilityMst must be non-null here; an empty list is written as "[]".
			var retJson = new string[]{
				"\"facility_mst\":" + "[" + string.Join(",", FacilityMst.Select(i => i.ToJson()).ToArray()) + "]"
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public GetFacilityMasterResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static GetFacilityMasterResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static GetFacilityMasterResponse Parse(JsonData jsonData)
		{
			// Fields are filled by the shared JsonData.Create helper, not by this class.
			return jsonData.Create<GetFacilityMasterResponse>(null);
		}
	}
}
