/*
 * Pairs a tactic id with an optional remaining count and converts them to and from JSON. ToString
 * writes tactics_id and remain_count, and the Parse methods build instances; WarSynchronizeInfo
 * nests a list of these.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class WarTactics : IJsonLoadable<WarTactics>
	{
		public WarTactics()
		{
		}
		
		public WarTactics(int tacticsId, Nullable<int> remainCount)
		{

			TacticsId = tacticsId;

			RemainCount = remainCount;
		}

		public int TacticsId { get; set; }
		
		/// <summary>
		/// Nullable, so an unset count is written as "remain_count":null rather than 0.
		/// </summary>
		public Nullable<int> RemainCount { get; set; }
		
		
		public override string ToString()
		{
			var props = new []{ 
				"\"tactics_id\":" + TacticsId.ToJson(),
				"\"remain_count\":" + (RemainCount != null ? RemainCount.ToJson() : "null")
			};
			
			return "{" + string.Join(",", props) + "}";
		}
		
		/// <summary>
		/// Returns the result of Parse and leaves this instance as it is.
		/// </summary>
		public WarTactics LoadJson(LitJson.Solleren.JsonData json)
		{
			return Parse(json);
		}
		
		public static WarTactics Parse(string json)
		{
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		
		public static WarTactics Parse(LitJson.Solleren.JsonData jsonData)
		{
			return jsonData.Create((WarTactics)null);
		}

		public static List<WarTactics> ParseList(string json)
		{
			return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<WarTactics>)null);
		}
	}
}
