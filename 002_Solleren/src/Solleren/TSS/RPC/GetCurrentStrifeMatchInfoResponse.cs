using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Reply wrapping the current strife match info, which may be absent.
	/// </summary>
	public class GetCurrentStrifeMatchInfoResponse : IJsonLoadable<GetCurrentStrifeMatchInfoResponse>
	{
		public CurrentWarMatchInfo StrifeMatchInfo { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// A null StrifeMatchInfo is written as {"strife_match_info":null}.
			var retJson = new string[]{
				"\"strife_match_info\":" + (StrifeMatchInfo == null ? "null" : StrifeMatchInfo.ToJson())
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public GetCurrentStrifeMatchInfoResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static GetCurrentStrifeMatchInfoResponse Parse(string json)
		{
			// Parses the text, then maps it through the JsonData overload.
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static GetCurrentStrifeMatchInfoResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetCurrentStrifeMatchInfoResponse>(null);
		}
	}
}
