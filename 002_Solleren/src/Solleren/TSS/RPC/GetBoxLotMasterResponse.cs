using System.Collections.Generic;
using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Box lottery master reply holding a list under the key "box_lot_mst".
	/// </summary>
	public class GetBoxLotMasterResponse : IJsonLoadable<GetBoxLotMasterResponse>
	{
		public List<BoxLotMaster> BoxLotMst { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// BoxLotMst must be non-null; an empty list gives {"box_lot_mst":[]}.
			var retJson = new string[]{
				"\"box_lot_mst\":" + "[" + string.Join(",", BoxLotMst.Select(i => i.ToJson()).ToArray()) + "]"
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public GetBoxLotMasterResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static GetBoxLotMasterResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static GetBoxLotMasterResponse Parse(JsonData jsonData)
		{
			// Returns a new instance built by the shared Create helper.
			return jsonData.Create<GetBoxLotMasterResponse>(null);
		}
	}
}
