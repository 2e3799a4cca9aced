/*
 * Holds the fields of a product-list reply and turns them back into a single JSON object whose
 * snake_case keys mirror each property. Loading goes the other way: from a string through
 * JsonMapper.ToObject to a JsonData tree, and then to Create, which builds the instance.
 */
using System.Collections.Generic;
using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	public class GetCpProductMasterResponse : IJsonLoadable<GetCpProductMasterResponse>
	{
		public bool? SollerenSmartictUnregistered { get; set; }
		public List<CpProductMaster> CpProductMst { get; set; }
		public string CampaignMessage { get; set; }
		public string MaintenanceMessage { get; set; }
		public List<CPPurchaseLimit> CpPurchaseLimits { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// CpProductMst is joined without a null check, so it must be set before ToString is
			// called; an empty list gives [], and the four other fields print the literal null
			// when unset.
			var retJson = new string[]{
				"\"solleren_smartict_unregistered\":" + (SollerenSmartictUnregistered == null ? "null" : SollerenSmartictUnregistered.ToJson()),
				"\"cp_product_mst\":" + "[" + string.Join(",", CpProductMst.Select(i => i.ToJson()).ToArray()) + "]",
				"\"campaign_message\":" + (CampaignMessage == null ? "null" : CampaignMessage.ToJson()),
				"\"maintenance_message\":" + (MaintenanceMessage == null ? "null" : MaintenanceMessage.ToJson()),
				"\"cp_purchase_limits\":" + ((CpPurchaseLimits == null) ?  "null" : "[" + string.Join(",", CpPurchaseLimits.Select(i => i.ToJson()).ToArray()) + "]")
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public GetCpProductMasterResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static GetCpProductMasterResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static GetCpProductMasterResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetCpProductMasterResponse>(null);
		}
	}
}
