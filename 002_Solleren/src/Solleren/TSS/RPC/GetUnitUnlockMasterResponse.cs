using System.Collections.Generic;
using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Reply holding unit unlock rows under the key "unit_unlock_master", which lacks the usual
	/// "_mst" suffix.
	/// </summary>
	public class GetUnitUnlockMasterResponse : IJsonLoadable<GetUnitUnlockMasterResponse>
	{
		/// <summary> ユニットのアンロック情報 </summary>
		public List<UnitUnlockMaster> UnitUnlockMaster { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// UnitUnlockMaster must be non-null; entries keep the list order.
			var retJson = new string[]{
				"\"unit_unlock_master\":" + "[" + string.Join(",", UnitUnlockMaster.Select(i => i.ToJson()).ToArray()) + "]"
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public GetUnitUnlockMasterResponse LoadJson(JsonData json)
		{
			// The instance method returns a new object rather than loading into this one.
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static GetUnitUnlockMasterResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static GetUnitUnlockMasterResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetUnitUnlockMasterResponse>(null);
		}
	}
}
