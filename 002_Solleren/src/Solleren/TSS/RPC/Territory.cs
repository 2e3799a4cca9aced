/*
 * Holds a named map position and converts it to and from JSON. A nested enum gives names to two
 * relation codes taken from Solleren.TSS.Map.RelationType.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class Territory : IJsonLoadable<Territory>
	{
		public string Name{ get; set; }
		public Position Pos{ get; set; }

		/// <summary>
		/// Map relation codes by name (MapTileDetail.RelationType), numbered as
		/// Solleren.TSS.Map.RelationType.
		/// </summary>
		public enum RelationType
		{
			/// <summary>
			/// The explicit int casts are needed because an enum member's initializer must be a
			/// constant of this enum's underlying type, not a value of a different enum.
			/// </summary>
			MyVillage = (int)Solleren.TSS.Map.RelationType.CODE_MAP_RELATION_TYPE_OWN,
			Alliance = (int)Solleren.TSS.Map.RelationType.CODE_MAP_RELATION_TYPE_ALLIANCE,
		}

		public Territory()
		{
		}

		public Territory(string name, Position pos)
		{
			this.Name = name;
			this.Pos = pos;
		}

		/// <summary>
		/// Pos is written through its own ToJson, and neither Name nor Pos is checked for null
		/// first.
		/// </summary>
		override public string ToString() {
			string[] parameters = {
				"\"name\":"+Name.ToJson(),
				"\"pos\":"+Pos.ToJson(),
			};
			return "{" + string.Join(",", parameters) + "}";
		}

		/// <summary>
		/// Returns a new result from Parse and leaves this instance unchanged.
		/// </summary>
		public Territory LoadJson(JsonData json)
			{ return Parse(json); }
		static public Territory Parse(string json)
			{ return Parse(JsonMapper.ToObject(json)); }
		static public Territory Parse(JsonData jsonData)
			{ return jsonData.Create((Territory) null); }
		static public List<Territory> ParseList(string json)
			{ return JsonMapper.ToObject(json).Create((List<Territory>) null); }
	}
}
