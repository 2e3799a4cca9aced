/*
 * Holds a single transaction id, written under the key tid, and converts it to and from JSON.
 */
using System.Linq;
using Solleren.Data;
using Solleren.Expression;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
    public class CreateTstoreTransactionIDResponse: IJsonLoadable<CreateTstoreTransactionIDResponse>
    {
		#region properties
		public string Tid
		{
			get; set;
		}
		#endregion
		#region methods
        public override string ToString()
        {
            var parameters = new string[] {
				"\"tid\":" + Tid.ToJson()
			};
            return "{" + string.Join(",", parameters) + "}";
        }

        public CreateTstoreTransactionIDResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }
        
        public static CreateTstoreTransactionIDResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        
        /// <summary>
        /// The cast null only selects the Create overload for this type. No instance is passed in,
        /// so the result comes entirely from that extension.
        /// </summary>
        public static CreateTstoreTransactionIDResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((CreateTstoreTransactionIDResponse)null);
        }
        #endregion
    }
}
