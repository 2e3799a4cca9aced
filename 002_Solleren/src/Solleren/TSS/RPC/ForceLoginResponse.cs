/*
 * Holds the logged-in user info and an optional collaboration id returned by a forced login, and
 * converts them to and from JSON.
 */
using System.Linq;
using Solleren.Data;
using Solleren.Expression;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
    public class ForceLoginResponse: IJsonLoadable<ForceLoginResponse>
    {
		#region properties
		public LoginUserInfo LoginUserInfo
		{
			get; set;
		}

		public int? CollaboId
		{
			get; set;
		}
		#endregion
		#region methods
        public override string ToString()
        {
            // A CollaboId without a value is written as the literal null, so the collabo_id key
            // always appears in the output. LoginUserInfo is passed straight to its ToJson
            // extension.
            var parameters = new string[] {
				"\"login_user_info\":" + LoginUserInfo.ToJson(),
				"\"collabo_id\":" + (CollaboId.HasValue ? CollaboId.ToJson() : "null")
			};
            return "{" + string.Join(",", parameters) + "}";
        }

        public ForceLoginResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }
        
        public static ForceLoginResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        
        public static ForceLoginResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((ForceLoginResponse)null);
        }
        #endregion
    }
}
