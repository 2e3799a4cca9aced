using System.Collections.Generic;
using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Reply holding the skill exclusion master table, serialized under the key
	/// "skill_exclusion_mst".
	/// </summary>
	public class GetSkillExclusionMasterResponse : IJsonLoadable<GetSkillExclusionMasterResponse>
	{
		public List<SkillExclusionMaster> SkillExclusionMst { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// SkillExclusionMst must be non-null; each entry is written by its own ToJson and
			// joined with commas.
			var retJson = new string[]{
				"\"skill_exclusion_mst\":" + "[" + string.Join(",", SkillExclusionMst.Select(i => i.ToJson()).ToArray()) + "]"
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public GetSkillExclusionMasterResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static GetSkillExclusionMasterResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static GetSkillExclusionMasterResponse Parse(JsonData jsonData)
		{
			// All loading paths end here, so a change to field mapping belongs in Create.
			return jsonData.Create<GetSkillExclusionMasterResponse>(null);
		}
	}
}
