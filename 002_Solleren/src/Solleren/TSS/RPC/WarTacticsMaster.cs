/*
 * Holds one tactic's master data: id, kind, type, name, description, cost and four optional
 * integers for limit, level, next id and time required. It converts this data to and from JSON.
 * ToString writes ten keys in declaration order, and Parse or ParseList build instances through
 * LitJson.Solleren.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class WarTacticsMaster : IJsonLoadable<WarTacticsMaster>
	{
		public WarTacticsMaster()
		{
		}
		
		/// <summary>
		/// Takes ten arguments, with the four nullable ones last. Several int parameters sit side
		/// by side, so a swapped pair still compiles; match the parameter order.
		/// </summary>
		public WarTacticsMaster(int tacticsId, int tacticsKind, int type, string name, string description, int cost, Nullable<int> limit, Nullable<int> level, Nullable<int> nextId, Nullable<int> timeRequired)
		{

			TacticsId = tacticsId;

			TacticsKind = tacticsKind;

			Type = type;

			Name = name;

			Description = description;

			Cost = cost;

			Limit = limit;

			Level = level;

			NextId = nextId;

			TimeRequired = timeRequired;
		}

		public int TacticsId { get; set; }
		
		public int TacticsKind { get; set; }
		
		public int Type { get; set; }
		
		public string Name { get; set; }
		
		public string Description { get; set; }
		
		public int Cost { get; set; }
		
		/// <summary>
		/// Null is allowed here and on the three properties below; a null value and 0 are written
		/// differently.
		/// </summary>
		public Nullable<int> Limit { get; set; }
		
		public Nullable<int> Level { get; set; }
		
		public Nullable<int> NextId { get; set; }
		
		public Nullable<int> TimeRequired { get; set; }
		
		
		public override string ToString()
		{
			// The four nullable fields each write the literal null when unset, so with all four
			// null the object ends "limit":null,"level":null,"next_id":null,"time_required":null}.
			var props = new []{ 
				"\"tactics_id\":" + TacticsId.ToJson(),
				"\"tactics_kind\":" + TacticsKind.ToJson(),
				"\"type\":" + Type.ToJson(),
				"\"name\":" + Name.ToJson(),
				"\"description\":" + Description.ToJson(),
				"\"cost\":" + Cost.ToJson(),
				"\"limit\":" + (Limit != null ? Limit.ToJson() : "null"),
				"\"level\":" + (Level != null ? Level.ToJson() : "null"),
				"\"next_id\":" + (NextId != null ? NextId.ToJson() : "null"),
				"\"time_required\":" + (TimeRequired != null ? TimeRequired.ToJson() : "null")
			};
			
			return "{" + string.Join(",", props) + "}";
		}
		
		/// <summary>
		/// Returns a new object from Parse instead of updating this one.
		/// </summary>
		public WarTacticsMaster LoadJson(LitJson.Solleren.JsonData json)
		{
			return Parse(json);
		}
		
		public static WarTacticsMaster Parse(string json)
		{
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		
		public static WarTacticsMaster Parse(LitJson.Solleren.JsonData jsonData)
		{
			return jsonData.Create((WarTacticsMaster)null);
		}

		public static List<WarTacticsMaster> ParseList(string json)
		{
			// Parses the text once and asks Create for a list of this type from the whole tree.
			return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<WarTacticsMaster>)null);
		}
	}
}
