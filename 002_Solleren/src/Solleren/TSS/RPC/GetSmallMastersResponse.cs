using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Reply wrapping a single SmallMasters object under the key "small_masters".
	/// </summary>
	public class GetSmallMastersResponse : IJsonLoadable<GetSmallMastersResponse>
	{
		public SmallMasters SmallMasters { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// SmallMasters is written as a nested object and is not null-checked, so it must be
			// set.
			var retJson = new string[]{
				"\"small_masters\":" + SmallMasters.ToJson()
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public GetSmallMastersResponse LoadJson(JsonData json)
		{
			// Returns a fresh object from Parse rather than filling this instance.
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static GetSmallMastersResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static GetSmallMastersResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetSmallMastersResponse>(null);
		}
	}
}
