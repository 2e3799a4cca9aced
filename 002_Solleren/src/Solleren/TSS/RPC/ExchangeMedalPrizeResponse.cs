using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Result of a medal prize exchange: the user's points after it and the prize that was
	/// exchanged.
	/// </summary>
	public class ExchangeMedalPrizeResponse : IJsonLoadable<ExchangeMedalPrizeResponse>
	{
		public UserPoint UserPoint { get; set; }
		public MedalPrizeItem MedalPrize { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// Neither UserPoint nor MedalPrize is null-checked, so both must be set before calling
			// ToString.
			var retJson = new string[]{
				"\"user_point\":" + UserPoint.ToJson(),
				"\"medal_prize\":" + MedalPrize.ToJson()
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public ExchangeMedalPrizeResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static ExchangeMedalPrizeResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static ExchangeMedalPrizeResponse Parse(JsonData jsonData)
		{
			// Both objects are filled by the shared Create helper.
			return jsonData.Create<ExchangeMedalPrizeResponse>(null);
		}
	}
}
