/*
 * Holds an OAuth token returned by a token request and converts it to and from JSON.
 */
using System.Linq;
using Solleren.Data;
using Solleren.Expression;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
    public class GetOAuthTokenMobageNativeResponse: IJsonLoadable<GetOAuthTokenMobageNativeResponse>
    {
		#region properties
		public string OauthToken
		{
			get; set;
		}
		#endregion
		#region methods
        public override string ToString()
        {
            // Writes a single-key object under oauth_token, with the value text taken from the
            // string ToJson extension.
            var parameters = new string[] {
				"\"oauth_token\":" + OauthToken.ToJson()
			};
            return "{" + string.Join(",", parameters) + "}";
        }

        public GetOAuthTokenMobageNativeResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }
        
        public static GetOAuthTokenMobageNativeResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        
        public static GetOAuthTokenMobageNativeResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetOAuthTokenMobageNativeResponse)null);
        }
        #endregion
    }
}
