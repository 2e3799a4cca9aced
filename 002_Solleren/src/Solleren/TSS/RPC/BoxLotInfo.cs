/*
 * Wraps a BoxLot together with a box change count and maps both to and from JSON. Parse turns text
 * into a JsonData tree, and Create builds the object from it.
 */
using System.Linq;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC {
	public class BoxLotInfo : IJsonLoadable<BoxLotInfo>
	{
		public BoxLotInfo(BoxLot boxLot, int boxChangeCount)
		{
			BoxLot = boxLot;
			BoxChangeCount = boxChangeCount;
		}

		public BoxLotInfo()
		{
		}

		public override string ToString()
		{
			// BoxLot is a reference and may be absent, in which case it is written as null. The
			// count is an int and is always written.
			var strings = new[] {
				"\"box_lot\":" + (BoxLot != null ? BoxLot.ToJson() : "null"),
				"\"box_change_count\":" + BoxChangeCount.ToJson()
			};
			return "{" + string.Join(",", strings) + "}";
		}

		public BoxLot BoxLot
		{
			get;
			set;
		}

		/// <summary>
		/// 箱切替カウント
		/// </summary>
		public int BoxChangeCount
		{
			get;
			set;
		}

		public BoxLotInfo LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static BoxLotInfo Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static BoxLotInfo Parse(JsonData jsonData)
		{
			return jsonData.Create((BoxLotInfo) null);
		}

		public static List<BoxLotInfo> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<BoxLotInfo>) null);
		}

	}
}
