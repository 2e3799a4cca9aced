/*
 * Carries the item ids and user point returned by a charge call and converts them to and from
 * JSON. Parsing goes from text to JsonData to the Create overload selected by a typed null.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.Data;
using Solleren.Expression;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
    public class ChargeCpTStoreFromUnsolvedResponse: IJsonLoadable<ChargeCpTStoreFromUnsolvedResponse>
    {
		#region properties
		public List<string> ItemIdLst
		{
			get; set;
		}

		public UserPoint UserPoint
		{
			get; set;
		}
		#endregion
		#region methods
        public override string ToString()
        {
            // A null list or null user point is written as the literal null. An empty id list
            // gives [] because joining no items yields an empty string, and ids a and b give
            // [a,b], with each id rendered by its ToJson extension.
            var parameters = new string[] {
				"\"item_id_lst\":" + (ItemIdLst != null ? "[" + string.Join(",", ItemIdLst.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
				"\"user_point\":" + (UserPoint != null ? UserPoint.ToJson() : "null")
			};
            return "{" + string.Join(",", parameters) + "}";
        }

        public ChargeCpTStoreFromUnsolvedResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }
        
        public static ChargeCpTStoreFromUnsolvedResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        
        public static ChargeCpTStoreFromUnsolvedResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((ChargeCpTStoreFromUnsolvedResponse)null);
        }
        #endregion
    }
}
