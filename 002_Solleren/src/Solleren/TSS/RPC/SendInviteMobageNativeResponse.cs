/*
 * Holds three counts from an invite call, invited, already invited and presents, and converts them
 * to and from JSON.
 */
using System.Linq;
using Solleren.Data;
using Solleren.Expression;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
    public class SendInviteMobageNativeResponse: IJsonLoadable<SendInviteMobageNativeResponse>
    {
		#region properties
		public int InviteCnt
		{
			get; set;
		}

		public int AlreadyCnt
		{
			get; set;
		}

		public int PresentCnt
		{
			get; set;
		}
		#endregion
		#region methods
        public override string ToString()
        {
            // All three counts are always written in fixed order under invite_cnt, already_cnt and
            // present_cnt. The three pieces join with commas inside braces into one flat object.
            var parameters = new string[] {
				"\"invite_cnt\":" + InviteCnt.ToJson(),
				"\"already_cnt\":" + AlreadyCnt.ToJson(),
				"\"present_cnt\":" + PresentCnt.ToJson()
			};
            return "{" + string.Join(",", parameters) + "}";
        }

        public SendInviteMobageNativeResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }
        
        public static SendInviteMobageNativeResponse Parse(string json)
        {
            // Text is parsed into a JsonData tree, then the JsonData overload builds the object
            // through the typed-null Create extension.
            return Parse(JsonMapper.ToObject(json));
        }
        
        public static SendInviteMobageNativeResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((SendInviteMobageNativeResponse)null);
        }
        #endregion
    }
}
