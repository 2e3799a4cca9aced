/*
 * Pairs a count with a cost and converts the pair to and from JSON. ToString writes count then
 * cost, and Parse goes from text through JsonData to the typed object.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class UnionCostMaster : IJsonLoadable<UnionCostMaster>
	{
		public UnionCostMaster()
		{
		}
		
		public UnionCostMaster(int count, int cost)
		{

			Count = count;

			Cost = cost;
		}

		public int Count { get; set; }
		
		public int Cost { get; set; }
		
		
		public override string ToString()
		{
			var props = new []{ 
				"\"count\":" + Count.ToJson(),
				"\"cost\":" + Cost.ToJson()
			};
			
			return "{" + string.Join(",", props) + "}";
		}
		
		/// <summary>
		/// Returns a newly parsed object instead of filling this one, so callers must use the
		/// return value.
		/// </summary>
		public UnionCostMaster LoadJson(LitJson.Solleren.JsonData json)
		{
			return Parse(json);
		}
		
		public static UnionCostMaster Parse(string json)
		{
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		
		public static UnionCostMaster Parse(LitJson.Solleren.JsonData jsonData)
		{
			// The typed null only selects which type Create builds.
			return jsonData.Create((UnionCostMaster)null);
		}

		public static List<UnionCostMaster> ParseList(string json)
		{
			return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<UnionCostMaster>)null);
		}
	}
}
