using System.Collections.Generic;
using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Medal prize list reply, under the key "medal_prizes".
	/// </summary>
	public class GetMedalPrizeListResponse : IJsonLoadable<GetMedalPrizeListResponse>
	{
		public List<MedalPrizeItem> MedalPrizes { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// A null list is written as JSON null rather than "[]", so null and empty stay
			// distinct.
			var retJson = new string[]{
				"\"medal_prizes\":" + ((MedalPrizes == null) ?  "null" : "[" + string.Join(",", MedalPrizes.Select(i => i.ToJson()).ToArray()) + "]")
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public GetMedalPrizeListResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static GetMedalPrizeListResponse Parse(string json)
		{
			// Parses the text, then maps it through the JsonData overload.
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static GetMedalPrizeListResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetMedalPrizeListResponse>(null);
		}
	}
}
