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
    public class GetKakaoLoginTokenResponse: IJsonLoadable<GetKakaoLoginTokenResponse>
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

        public GetKakaoLoginTokenResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }
        
        public static GetKakaoLoginTokenResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        
        /// <summary>
        /// The typed null argument only picks the Create extension for this type. Parse(string) and
        /// LoadJson both route through here.
        /// </summary>
        public static GetKakaoLoginTokenResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetKakaoLoginTokenResponse)null);
        }
        #endregion
    }
}
