/*
 * Holds a login token from a token request and converts it to and from JSON.
 */
using System.Linq;
using Solleren.Data;
using Solleren.Expression;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
    public class GetFacebookLoginTokenResponse: IJsonLoadable<GetFacebookLoginTokenResponse>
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

        public GetFacebookLoginTokenResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }
        
        public static GetFacebookLoginTokenResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        
        /// <summary>
        /// The typed null picks the Create extension for this type. Parse(string) and LoadJson both
        /// end here, so any change to how this type is read belongs in that extension.
        /// </summary>
        public static GetFacebookLoginTokenResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetFacebookLoginTokenResponse)null);
        }
        #endregion
    }
}
