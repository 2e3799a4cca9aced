using System.Collections.Generic;
using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Reply holding the skill master table, serialized under the key "skill_mst".
	/// </summary>
	public class GetSkillMasterResponse : IJsonLoadable<GetSkillMasterResponse>
	{
		public List<SkillMaster> SkillMst { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// SkillMst is not null-checked, so a null list throws here instead of writing "null".
			var retJson = new string[]{
				"\"skill_mst\":" + "[" + string.Join(",", SkillMst.Select(i => i.ToJson()).ToArray()) + "]"
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public GetSkillMasterResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static GetSkillMasterResponse Parse(string json)
		{
			// Parses the text into a JsonData tree first, then maps it through the JsonData
			// overload.
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static GetSkillMasterResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetSkillMasterResponse>(null);
		}
	}
}
