using System.Collections.Generic;
using LitJson;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// お気に入り地図.
	/// </summary>
	public class BookmarkMap : IJsonLoadable<BookmarkMap>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Solleren.TSS.RPC.BookmarkMap"/> class.
		/// </summary>
		public BookmarkMap()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Solleren.TSS.RPC.BookmarkMap"/> class.
		/// </summary>
		/// <param name="bookmarkMapId">お気に入り地図ID.</param>
		/// <param name="bookmarkMapName">お気に入り地図名.</param>
		/// <param name="mapX">マップの座標X.</param>
		/// <param name="mapY">マップの座標Y.</param>
		public BookmarkMap(int bookmarkMapId, string bookmarkMapName, int mapX, int mapY, string userName)
		{
			BookmarkMapId = bookmarkMapId;
			BookmarkMapName = bookmarkMapName;
			MapX = mapX;
			MapY = mapY;
			UserName = userName;
		}

		/// <summary>
		/// Determines whether UserName is set.
		/// </summary>
		public bool IsAllianceBookmark()
		{
			// Any non-null UserName, including an empty one, counts as an alliance bookmark.
			return UserName != null;
		}

		/// <summary>
		/// Gets or sets the お気に入り地図ID.
		/// </summary>
		/// <value>お気に入り地図ID.</value>
		public int BookmarkMapId {get;set;}

		/// <summary>
		/// Gets or sets the お気に入り地図名.
		/// </summary>
		/// <value>お気に入り地図名.</value>
		public string BookmarkMapName {get;set;}

		/// <summary>
		/// Gets or sets the マップの座標X.
		/// </summary>
		/// <value>マップの座標X.</value>
		public int MapX {get;set;}

		/// <summary>
		/// Gets or sets the マップの座標Y.
		/// </summary>
		/// <value>マップの座標Y.</value>
		public int MapY {get;set;}

		/// <summary>
		/// Gets or sets the UserName
		/// </summary>
		public string UserName {get;set;}

		/// <summary>
		/// Json用の文字列を返します。
		/// </summary>
		/// <returns>The json.</returns>
		public override string ToString()
		{
			// Keys use snake_case to match the server's JSON. A null UserName is written as JSON
			// null, while a null BookmarkMapName relies on ToJson.
			string[] keyValues = new []{
				"\"bookmark_map_id\":" + BookmarkMapId.ToJson(),
				"\"bookmark_map_name\":" + BookmarkMapName.ToJson(),
				"\"map_x\":" + MapX.ToJson(),
				"\"map_y\":" + MapY.ToJson(),
				"\"user_name\":" + (UserName != null ? UserName.ToJson() : "null"),
			};
			return "{" + string.Join(",", keyValues) + "}";
		}

		/// <summary>
		/// Load the specified json data.
		/// </summary>
		/// <param name="json">JSONデータ.</param>
		public BookmarkMap LoadJson(JsonData json)
		{
			return Parse(json);
		}

		/// <summary>
		/// 文字列ををパースして、BookmarkMapを生成して返します.
		/// </summary>
		/// <returns>読み込んだ、BookmarkMap.</returns>
		/// <param name="json">文字ルを含んだ、JSONデータ.</param>
		public static BookmarkMap Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary>
		/// JSONデータをパースして、BookmarkMapを生成して返します.
		/// </summary>
		/// <returns>読み込んだ、BookmarkMap.</returns>
		/// <param name="jsonData">JSONデータが含まれたデータ.</param>
		public static BookmarkMap Parse(JsonData jsonData)
		{
			// Create builds the object from JsonData through the LitJson.Solleren extension.
			return jsonData.Create<BookmarkMap>();
		}

		/// <summary>
		/// BookmarkMapリストをパースします.
		/// </summary>
		/// <returns>BookmarkMapリスト.</returns>
		/// <param name="json">JSON文字列.</param>
		public static List<BookmarkMap> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<BookmarkMap>>();
		}
	}
}
