/*
 * Holds the new login token returned when login info is updated and converts it to and from JSON.
 */
using System.Linq;
using Solleren.Data;
using Solleren.Expression;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
    public class UpdateLoginInfoMobageNativeResponse: IJsonLoadable<UpdateLoginInfoMobageNativeResponse>
    {
		#region properties
		public string NewLoginToken
		{
			get; set;
		}
		#endregion
		#region methods
        public override string ToString()
        {
            // Writes one key, new_login_token, with the value text from the string ToJson
            // extension.
            var parameters = new string[] {
				"\"new_login_token\":" + NewLoginToken.ToJson()
			};
            return "{" + string.Join(",", parameters) + "}";
        }

        public UpdateLoginInfoMobageNativeResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }
        
        public static UpdateLoginInfoMobageNativeResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        
        public static UpdateLoginInfoMobageNativeResponse Parse(JsonData jsonData)
        {
            // The cast null only selects the Create overload, and LoadJson and Parse(string) both
            // end here.
            return jsonData.Create((UpdateLoginInfoMobageNativeResponse)null);
        }
        #endregion
    }
}
