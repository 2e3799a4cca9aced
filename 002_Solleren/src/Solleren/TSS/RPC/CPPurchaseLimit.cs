/*
 * Pairs an age with a purchase limit amount and maps them to and from JSON through the shared
 * Parse and ToString pattern.
 */
using System.Linq;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC {
	public class CPPurchaseLimit : IJsonLoadable<CPPurchaseLimit>
	{
		public CPPurchaseLimit(int age, string amount)
		{
			Age = age;
			Amount = amount;
		}

		public CPPurchaseLimit()
		{
		}

		public override string ToString()
		{
			// Amount is held as a string, not a number, so it goes to ToJson as text. Age is an
			// int.
			var strings = new[] {
				"\"age\":" + Age.ToJson(),
				"\"amount\":" + Amount.ToJson()
			};
			return "{" + string.Join(",", strings) + "}";
		}

		/// <summary>
		/// 年齢
		/// </summary>
		public int Age
		{
			get;
			set;
		}

		/// <summary>
		/// 購入上限額
		/// </summary>
		public string Amount
		{
			get;
			set;
		}

		public CPPurchaseLimit LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static CPPurchaseLimit Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static CPPurchaseLimit Parse(JsonData jsonData)
		{
			return jsonData.Create((CPPurchaseLimit) null);
		}

		public static List<CPPurchaseLimit> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<CPPurchaseLimit>) null);
		}

	}
}
