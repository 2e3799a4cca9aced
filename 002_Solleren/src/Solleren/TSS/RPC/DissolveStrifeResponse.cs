using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Reply with no fields, so only success matters to the caller.
	/// </summary>
	public class DissolveStrifeResponse : IJsonLoadable<DissolveStrifeResponse>
	{
		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// The empty array always serializes to "{}".
			var retJson = new string[]{
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public DissolveStrifeResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static DissolveStrifeResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static DissolveStrifeResponse Parse(JsonData jsonData)
		{
			// Create still runs, so the JSON must parse even though no fields are read.
			return jsonData.Create<DissolveStrifeResponse>(null);
		}
	}
}
