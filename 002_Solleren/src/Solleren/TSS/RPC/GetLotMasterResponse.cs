using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Lottery master reply holding one LotMaster object under the key "lot_mst".
	/// </summary>
	public class GetLotMasterResponse : IJsonLoadable<GetLotMasterResponse>
	{
		public LotMaster LotMst { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// LotMst is not null-checked and must be set before calling ToString.
			var retJson = new string[]{
				"\"lot_mst\":" + LotMst.ToJson()
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public GetLotMasterResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static GetLotMasterResponse Parse(string json)
		{
			// Parses the text, then maps it through the JsonData overload.
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static GetLotMasterResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetLotMasterResponse>(null);
		}
	}
}
