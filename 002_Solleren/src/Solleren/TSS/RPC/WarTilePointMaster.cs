/*
 * Holds one tile rank and its point value and converts it to and from JSON. ToString writes the
 * two properties under the keys tile_rank and tile_point. The Parse overloads go from a string
 * through JsonMapper.ToObject to JsonExtensions.Create, and LoadJson lets the JSON loader reuse
 * that same path.
 */
using System;
using LitJson.Solleren;
using System.Collections.Generic; // List<T>

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// WarTilePointMaster
	/// </summary>
	public class WarTilePointMaster : IJsonLoadable<WarTilePointMaster>
	{ 
		/// <summary>
		/// Parameterless constructor, available to code that builds the object before filling its
		/// properties.
		/// </summary>
		public WarTilePointMaster() {}
    	
		public WarTilePointMaster(int tileRank, int tilePoint)
		{
			this.TileRank = tileRank;
			this.TilePoint = tilePoint;
		}
    	
		public int TileRank { get; set; }
    	
		public int TilePoint { get; set; }
    	
		/// <summary>
		/// JSONデータとしての文字列を取得します
		/// </summary>
		/// <returns>JSONデータとしての文字列</returns>
		public override string ToString()
		{
			var elements = new string[]
			{
				"\"tile_rank\":" + this.TileRank.ToJson(),
				"\"tile_point\":" + this.TilePoint.ToJson()
			};

			// Joins the two key/value pairs with a comma inside braces, giving a single JSON
			// object.
			return "{" + String.Join(",", elements) + "}";
		}
		/// <summary>
		/// 記歴によるデシリアライズ後に、自動的に呼び出されるイベントを実行します
		/// </summary>
		public WarTilePointMaster LoadJson(JsonData json)
		{
			return Parse(json);
		}
		/// <summary>
		/// 文字列からオブジェクトを生成します
		/// </summary>
		/// <param name="json">文字列</param>
		/// <returns>WarTilePointMasterオブジェクト</returns>
		public static WarTilePointMaster Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		/// <summary>
		/// JSONオブジェクトからオブジェクトを生成します
		/// </summary>
		/// <param name="jsonData">JSONオブジェクト</param>
		/// <returns>WarTilePointMasterオブジェクト</returns>
		public static WarTilePointMaster Parse(JsonData jsonData)
		{
			// The typed null argument selects which result type JsonExtensions.Create builds.
			return JsonExtensions.Create(jsonData, (WarTilePointMaster) null);
		}
		/// <summary>
		/// 文字列からリストにオブジェクトを格納します
		/// </summary>
		/// <param name="json">文字列</param>
		/// <returns>WarTilePointMasterオブジェクトリスト</returns>
		public static List<WarTilePointMaster> ParseList(string json)
		{
			// Same route as Parse(string), but the typed null selects a list of this type.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<WarTilePointMaster>) null);
		}
	}
}
