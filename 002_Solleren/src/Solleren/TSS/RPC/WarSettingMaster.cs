/*
 * Holds three integer war settings and a list of WarTilePointMaster entries, and converts them to
 * and from JSON. ToString writes the ints and then the tile list as a JSON array, and the Parse
 * methods rebuild the object from text or from a parsed tree.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class WarSettingMaster : IJsonLoadable<WarSettingMaster>
	{
		public WarSettingMaster()
		{
		}
		
		public WarSettingMaster(int trainTroopCountMax, int mapSize, int allianceBookmarkCountMax, List<WarTilePointMaster> tilePointMaster)
		{

			TrainTroopCountMax = trainTroopCountMax;

			MapSize = mapSize;

			AllianceBookmarkCountMax = allianceBookmarkCountMax;

			// The list reference is stored as given, so later changes made by the caller show
			// through this object.
			TilePointMaster = tilePointMaster;
		}

		public int TrainTroopCountMax { get; set; }
		
		public int MapSize { get; set; }
		
		public int AllianceBookmarkCountMax { get; set; }
		
		public List<WarTilePointMaster> TilePointMaster { get; set; }
		
		
		public override string ToString()
		{
			// Each tile entry goes through ToJson and the results are comma-joined inside
			// brackets. With two entries the value reads [a,b], where a and b are their JSON
			// texts; an empty list gives [].
			var props = new []{ 
				"\"train_troop_count_max\":" + TrainTroopCountMax.ToJson(),
				"\"map_size\":" + MapSize.ToJson(),
				"\"alliance_bookmark_count_max\":" + AllianceBookmarkCountMax.ToJson(),
				"\"tile_point_master\":[" + string.Join(",", TilePointMaster.Select(i=>i.ToJson()).ToArray()) + "]"
			};
			
			return "{" + string.Join(",", props) + "}";
		}
		
		/// <summary>
		/// Returns a new object from Parse and leaves this one unchanged.
		/// </summary>
		public WarSettingMaster LoadJson(LitJson.Solleren.JsonData json)
		{
			return Parse(json);
		}
		
		public static WarSettingMaster Parse(string json)
		{
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		
		public static WarSettingMaster Parse(LitJson.Solleren.JsonData jsonData)
		{
			return jsonData.Create((WarSettingMaster)null);
		}

		public static List<WarSettingMaster> ParseList(string json)
		{
			return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<WarSettingMaster>)null);
		}
	}
}
