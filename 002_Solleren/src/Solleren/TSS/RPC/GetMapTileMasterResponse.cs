using System.Collections.Generic;
using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Reply holding the map tile master table, serialized under the key "map_tile_mst".
	/// </summary>
	public class GetMapTileMasterResponse : IJsonLoadable<GetMapTileMasterResponse>
	{
		public List<MapTileMaster> MapTileMst { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// MapTileMst must be non-null; with two tiles the output reads {"map_tile_mst":[a,b]}.
			var retJson = new string[]{
				"\"map_tile_mst\":" + "[" + string.Join(",", MapTileMst.Select(i => i.ToJson()).ToArray()) + "]"
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public GetMapTileMasterResponse LoadJson(JsonData json)
		{
			// The instance method ignores this object and returns a new instance from Parse.
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static GetMapTileMasterResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static GetMapTileMasterResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetMapTileMasterResponse>(null);
		}
	}
}
