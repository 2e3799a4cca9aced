/*
 * Holds the list of simple users offered for a forced login and converts it to and from JSON.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.Data;
using Solleren.Expression;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
    public class GetForceLoginUserResponse: IJsonLoadable<GetForceLoginUserResponse>
    {
		#region properties
		public List<SimpleUser> User
		{
			get; set;
		}
		#endregion
		#region methods
        public override string ToString()
        {
            // Each user is rendered by its ToJson extension and the results are joined inside
            // brackets, so two users give [u1,u2] and an empty list gives []. User must be
            // non-null before ToString is called.
            var parameters = new string[] {
				"\"user\":[" + string.Join(",", User.Select(i => i.ToJson()).ToArray()) + "]"
			};
            return "{" + string.Join(",", parameters) + "}";
        }

        public GetForceLoginUserResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }
        
        public static GetForceLoginUserResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        
        public static GetForceLoginUserResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetForceLoginUserResponse)null);
        }
        #endregion
    }
}
