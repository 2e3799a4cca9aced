/*
 * Describes one entry of a box lot lineup by card number, total count and a display type number,
 * and converts that entry to and from JSON.
 */
using System.Linq;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC {
	public class BoxLotLineup : IJsonLoadable<BoxLotLineup>
	{
		public BoxLotLineup(int cardNumber, int totalNum, int showType)
		{
			CardNumber = cardNumber;
			TotalNum = totalNum;
			ShowType = showType;
		}

		public BoxLotLineup()
		{
		}

		public override string ToString()
		{
			// All three members are ints with no null branch, so the output always has the keys
			// card_number, total_num and show_type in that order.
			var strings = new[] {
				"\"card_number\":" + CardNumber.ToJson(),
				"\"total_num\":" + TotalNum.ToJson(),
				"\"show_type\":" + ShowType.ToJson()
			};
			return "{" + string.Join(",", strings) + "}";
		}

		/// <summary>
		/// カード番号
		/// </summary>
		public int CardNumber
		{
			get;
			set;
		}

		/// <summary>
		/// 総数
		/// </summary>
		public int TotalNum
		{
			get;
			set;
		}

		/// <summary>
		/// 表示タイプ
		/// </summary>
		public int ShowType
		{
			get;
			set;
		}

		public BoxLotLineup LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static BoxLotLineup Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static BoxLotLineup Parse(JsonData jsonData)
		{
			return jsonData.Create((BoxLotLineup) null);
		}

		/// <summary>
		/// Builds a whole list from one JSON text in a single Create call instead of parsing items
		/// one by one.
		/// </summary>
		public static List<BoxLotLineup> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<BoxLotLineup>) null);
		}

	}
}
