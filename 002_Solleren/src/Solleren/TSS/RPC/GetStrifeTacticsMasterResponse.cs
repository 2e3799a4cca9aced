using System.Collections.Generic;
using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Reply that reuses the WarTacticsMaster row type for strife tactics, under the key
	/// "strife_tactics_master".
	/// </summary>
	public class GetStrifeTacticsMasterResponse : IJsonLoadable<GetStrifeTacticsMasterResponse>
	{
		public List<WarTacticsMaster> StrifeTacticsMaster { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// StrifeTacticsMaster must be non-null; each row is written by WarTacticsMaster's
			// ToJson.
			var retJson = new string[]{
				"\"strife_tactics_master\":" + "[" + string.Join(",", StrifeTacticsMaster.Select(i => i.ToJson()).ToArray()) + "]"
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public GetStrifeTacticsMasterResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static GetStrifeTacticsMasterResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static GetStrifeTacticsMasterResponse Parse(JsonData jsonData)
		{
			// Row types match the war tactics reply, so both load through the same Create path.
			return jsonData.Create<GetStrifeTacticsMasterResponse>(null);
		}
	}
}
