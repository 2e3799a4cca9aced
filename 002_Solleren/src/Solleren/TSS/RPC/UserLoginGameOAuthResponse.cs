/*
 * Holds a game login's token, agreement flag, activation flag and first owner id, and converts
 * them to and from JSON. Parsing goes from text to a JsonData tree to the Create overload picked
 * by a typed null.
 */
using System.Linq;
using Solleren.Data;
using Solleren.Expression;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
    public class UserLoginGameOAuthResponse: IJsonLoadable<UserLoginGameOAuthResponse>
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

		public bool IsActivated
		{
			get; set;
		}

		public string FirstOwnerId
		{
			get; set;
		}
		#endregion
		#region methods
        public override string ToString()
        {
            // The four keys are written in fixed order, each value rendered by its ToJson
            // extension and joined with commas inside braces.
            var parameters = new string[] {
				"\"login_token\":" + LoginToken.ToJson(),
				"\"agreement_flg\":" + AgreementFlg.ToJson(),
				"\"is_activated\":" + IsActivated.ToJson(),
				"\"first_owner_id\":" + FirstOwnerId.ToJson()
			};
            return "{" + string.Join(",", parameters) + "}";
        }

        /// <summary>
        /// Returns the parsed object rather than filling the instance this is called on.
        /// </summary>
        public UserLoginGameOAuthResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }
        
        public static UserLoginGameOAuthResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        
        public static UserLoginGameOAuthResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((UserLoginGameOAuthResponse)null);
        }
        #endregion
    }
}
