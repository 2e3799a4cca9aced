/*
 * Holds the friend entries from get_kakao_friends_info. Parse goes from text to JsonData to
 * JsonExtensions.Create, and ToString writes the list as a JSON array or as null.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// get_kakao_friends_infoのレスポンス情報
    /// </summary>
    public class GetKakaoFriendsInfoResponse : IJsonLoadable<GetKakaoFriendsInfoResponse>
    {
        /// <summary>
        /// Kakao 友達情報
        /// </summary>
        public List<KakaoFriendInfo> FriendsInfoList { get; set; }

        public override string ToString()
        {
            List<string> entries = new List<string>();
            // A null list prints null and an empty list prints [], so the two cases stay distinct
            // in the output.
            entries.Add("\"friends_info_list\":" + (FriendsInfoList != null ? "[" + string.Join(",", FriendsInfoList.Select(i => i.ToJson()).ToArray()) + "]" : "null"));

            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        public GetKakaoFriendsInfoResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetKakaoFriendsInfoResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetKakaoFriendsInfoResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (GetKakaoFriendsInfoResponse)null);
        }
    }
}
