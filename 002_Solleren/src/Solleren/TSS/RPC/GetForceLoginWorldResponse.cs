/*
 * Holds the list of game worlds offered for a forced login and converts it to and from JSON.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.Data;
using Solleren.Expression;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
    public class GetForceLoginWorldResponse: IJsonLoadable<GetForceLoginWorldResponse>
    {
		#region properties
		public List<GameWorld> GameWorld
		{
			get; set;
		}
		#endregion
		#region methods
        public override string ToString()
        {
            // Each world is rendered by its ToJson extension and joined inside brackets, so an
            // empty list gives [] and three worlds give three comma-separated entries. GameWorld
            // must be non-null before ToString is called.
            var parameters = new string[] {
				"\"game_world\":[" + string.Join(",", GameWorld.Select(i => i.ToJson()).ToArray()) + "]"
			};
            return "{" + string.Join(",", parameters) + "}";
        }

        public GetForceLoginWorldResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }
        
        public static GetForceLoginWorldResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        
        public static GetForceLoginWorldResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetForceLoginWorldResponse)null);
        }
        #endregion
    }
}
