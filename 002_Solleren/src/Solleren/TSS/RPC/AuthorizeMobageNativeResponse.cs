/*
 * Holds the login token returned by an authorization call and converts it to and from JSON.
 * Parse(string) turns text into a JsonData tree and passes it to Parse(JsonData). That overload
 * hands the tree to the Create extension chosen by the typed null argument, and LoadJson lets
 * generic loaders reach the same path.
 */
using System.Linq;
using Solleren.Data;
using Solleren.Expression;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
    public class AuthorizeMobageNativeResponse: IJsonLoadable<AuthorizeMobageNativeResponse>
    {
		#region properties
		public string LoginToken
		{
			get; set;
		}
		#endregion
		#region methods
        public override string ToString()
        {
            var parameters = new string[] {
				"\"login_token\":" + LoginToken.ToJson()
			};
            return "{" + string.Join(",", parameters) + "}";
        }

        public AuthorizeMobageNativeResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }
        
        public static AuthorizeMobageNativeResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        
        public static AuthorizeMobageNativeResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((AuthorizeMobageNativeResponse)null);
        }
        #endregion
    }
}
