/*
 * Holds a login token and an agreement flag returned by a game login and converts them to and from
 * JSON.
 */
using System.Linq;
using Solleren.Data;
using Solleren.Expression;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
    public class UserLoginGameOAuthDenaResponse: IJsonLoadable<UserLoginGameOAuthDenaResponse>
    {
		#region properties
		public string LoginToken
		{
			get; set;
		}

		public bool AgreementFlg
		{
			get; set;
		}
		#endregion
		#region methods
        public override string ToString()
        {
            // Writes login_token then agreement_flag, so the object always has both keys in that
            // order.
            var parameters = new string[] {
				"\"login_token\":" + LoginToken.ToJson(),
				"\"agreement_flg\":" + AgreementFlg.ToJson()
			};
            return "{" + string.Join(",", parameters) + "}";
        }

        public UserLoginGameOAuthDenaResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }
        
        public static UserLoginGameOAuthDenaResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        
        public static UserLoginGameOAuthDenaResponse Parse(JsonData jsonData)
        {
            // The typed null selects the Create extension for this type; no existing instance is
            // filled.
            return jsonData.Create((UserLoginGameOAuthDenaResponse)null);
        }
        #endregion
    }
}
