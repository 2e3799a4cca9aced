/*
 * Holds the transaction id returned when a transaction is created and converts it to and from
 * JSON.
 */
using System.Linq;
using Solleren.Data;
using Solleren.Expression;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
    public class CreateTransactionMobageNativeResponse: IJsonLoadable<CreateTransactionMobageNativeResponse>
    {
		#region properties
		public string TransactionId
		{
			get; set;
		}
		#endregion
		#region methods
        public override string ToString()
        {
            var parameters = new string[] {
				"\"transaction_id\":" + TransactionId.ToJson()
			};
            return "{" + string.Join(",", parameters) + "}";
        }

        public CreateTransactionMobageNativeResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }
        
        /// <summary>
        /// Parses the text into a JsonData tree first, then goes through the JsonData overload.
        /// LoadJson on an instance also ends there and returns the parsed object rather than
        /// filling the instance it was called on.
        /// </summary>
        public static CreateTransactionMobageNativeResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        
        public static CreateTransactionMobageNativeResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((CreateTransactionMobageNativeResponse)null);
        }
        #endregion
    }
}
