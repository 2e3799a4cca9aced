using System.Collections.Generic;
using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Reply holding the charge item master table, serialized under the key "charge_item_mst".
	/// </summary>
	public class GetChargeItemMasterResponse : IJsonLoadable<GetChargeItemMasterResponse>
	{
		public List<ChargeItemMaster> ChargeItemMst { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// ChargeItemMst must be non-null, unlike lists in other replies that fall back to
			// "null".
			var retJson = new string[]{
				"\"charge_item_mst\":" + "[" + string.Join(",", ChargeItemMst.Select(i => i.ToJson()).ToArray()) + "]"
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public GetChargeItemMasterResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static GetChargeItemMasterResponse Parse(string json)
		{
			// Invalid JSON text fails inside JsonMapper.ToObject before any field is set.
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static GetChargeItemMasterResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetChargeItemMasterResponse>(null);
		}
	}
}
