using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Reply to strife registration, carrying the match that was created.
	/// </summary>
	public class RegisterStrifeResponse : IJsonLoadable<RegisterStrifeResponse>
	{
		public WarMatch WarMatch { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// WarMatch is not null-checked and must be set before calling ToString.
			var retJson = new string[]{
				"\"war_match\":" + WarMatch.ToJson()
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public RegisterStrifeResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static RegisterStrifeResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static RegisterStrifeResponse Parse(JsonData jsonData)
		{
			// Filled by the shared Create helper.
			return jsonData.Create<RegisterStrifeResponse>(null);
		}
	}
}
