/*
 * Records an alliance's id, name and integer percentage, and converts them to and from JSON in
 * both directions. ToString writes alliance_id, alliance_name and percentage, and the Parse
 * methods build instances from text or from a parsed tree.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class WarControlRatio : IJsonLoadable<WarControlRatio>
	{
		public WarControlRatio()
		{
		}
		
		public WarControlRatio(int allianceId, string allianceName, int percentage)
		{

			AllianceId = allianceId;

			AllianceName = allianceName;

			Percentage = percentage;
		}

		public int AllianceId { get; set; }
		
		public string AllianceName { get; set; }
		
		/// <summary>
		/// Stored as an int, and nothing in this class checks its range.
		/// </summary>
		public int Percentage { get; set; }
		
		
		public override string ToString()
		{
			var props = new []{ 
				"\"alliance_id\":" + AllianceId.ToJson(),
				"\"alliance_name\":" + AllianceName.ToJson(),
				"\"percentage\":" + Percentage.ToJson()
			};
			
			return "{" + string.Join(",", props) + "}";
		}
		
		/// <summary>
		/// Returns a fresh object from Parse; the receiver's properties are not changed.
		/// </summary>
		public WarControlRatio LoadJson(LitJson.Solleren.JsonData json)
		{
			return Parse(json);
		}
		
		public static WarControlRatio Parse(string json)
		{
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		
		public static WarControlRatio Parse(LitJson.Solleren.JsonData jsonData)
		{
			// The cast null carries only the target type for Create.
			return jsonData.Create((WarControlRatio)null);
		}

		public static List<WarControlRatio> ParseList(string json)
		{
			return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<WarControlRatio>)null);
		}
	}
}
