using System.Collections.Generic;
using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Present box reply listing the pending present items.
	/// </summary>
	public class GetPresentItemListResponse : IJsonLoadable<GetPresentItemListResponse>
	{
		public List<PresentItem> PresentItems { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// A null list is written as JSON null, and an empty list as "[]".
			var retJson = new string[]{
				"\"present_items\":" + ((PresentItems == null) ?  "null" : "[" + string.Join(",", PresentItems.Select(i => i.ToJson()).ToArray()) + "]")
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public GetPresentItemListResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static GetPresentItemListResponse Parse(string json)
		{
			// Parses the text, then maps it through the JsonData overload.
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static GetPresentItemListResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetPresentItemListResponse>(null);
		}
	}
}
