/*
 * Holds a card number with its remaining count and converts it to and from JSON. It uses the same
 * Parse, ParseList and ToString structure as the other RPC types.
 */
using System.Linq;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC {
	public class BoxLotCard : IJsonLoadable<BoxLotCard>
	{
		public BoxLotCard(int cardNumber, int remainNum)
		{
			CardNumber = cardNumber;
			RemainNum = remainNum;
		}

		public BoxLotCard()
		{
		}

		public override string ToString()
		{
			// Both values are plain ints, so the object always renders as two keys, card_number
			// then remain_num, with no null handling.
			var strings = new[] {
				"\"card_number\":" + CardNumber.ToJson(),
				"\"remain_num\":" + RemainNum.ToJson()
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
		/// 残り個数
		/// </summary>
		public int RemainNum
		{
			get;
			set;
		}

		public BoxLotCard LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static BoxLotCard Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static BoxLotCard Parse(JsonData jsonData)
		{
			return jsonData.Create((BoxLotCard) null);
		}

		public static List<BoxLotCard> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<BoxLotCard>) null);
		}

	}
}
