/*
 * Holds a status code, detail and message text, and the user point from a charge call, and
 * converts them to and from JSON through the shared Parse path.
 */
using System.Linq;
using Solleren.Data;
using Solleren.Expression;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
    public class ChargeCpTStoreResponse: IJsonLoadable<ChargeCpTStoreResponse>
    {
		#region properties
		public int Status
		{
			get; set;
		}

		public string Detail
		{
			get; set;
		}

		public string Message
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
            // Keys are written in the fixed order status, detail, message, user_point, and each
            // value's text comes from its ToJson extension. The four pieces join with commas into
            // one flat object.
            var parameters = new string[] {
				"\"status\":" + Status.ToJson(),
				"\"detail\":" + Detail.ToJson(),
				"\"message\":" + Message.ToJson(),
				"\"user_point\":" + UserPoint.ToJson()
			};
            return "{" + string.Join(",", parameters) + "}";
        }

        public ChargeCpTStoreResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }
        
        public static ChargeCpTStoreResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        
        public static ChargeCpTStoreResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((ChargeCpTStoreResponse)null);
        }
        #endregion
    }
}
