using System.Collections.Generic;
using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Reply holding war tactics rows under the key "war_tactics_master".
	/// </summary>
	public class GetWarTacticsMasterResponse : IJsonLoadable<GetWarTacticsMasterResponse>
	{
		public List<WarTacticsMaster> WarTacticsMaster { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// WarTacticsMaster must be non-null, because the list is written without a null check.
			var retJson = new string[]{
				"\"war_tactics_master\":" + "[" + string.Join(",", WarTacticsMaster.Select(i => i.ToJson()).ToArray()) + "]"
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public GetWarTacticsMasterResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static GetWarTacticsMasterResponse Parse(string json)
		{
			// JSON text is turned into a JsonData tree and then mapped by Create.
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static GetWarTacticsMasterResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetWarTacticsMasterResponse>(null);
		}
	}
}
