/*
 * Wraps the user point state returned by a charge call. ToString writes it as a one-key JSON
 * object under user_point, taking the value text from the UserPoint ToJson extension. Parsing runs
 * from text to a JsonData tree to the Create overload picked by the typed null, and LoadJson
 * forwards to that same path.
 */
using System.Linq;
using Solleren.Data;
using Solleren.Expression;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
    public class ChargeCpMobageNativeResponse: IJsonLoadable<ChargeCpMobageNativeResponse>
    {
		#region properties
		public UserPoint UserPoint
		{
			get; set;
		}
		#endregion
		#region methods
        public override string ToString()
        {
            var parameters = new string[] {
				"\"user_point\":" + UserPoint.ToJson()
			};
            return "{" + string.Join(",", parameters) + "}";
        }

        public ChargeCpMobageNativeResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }
        
        public static ChargeCpMobageNativeResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        
        public static ChargeCpMobageNativeResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((ChargeCpMobageNativeResponse)null);
        }
        #endregion
    }
}
