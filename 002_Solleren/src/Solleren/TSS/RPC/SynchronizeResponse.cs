/*
 * Holds the result of a sync call as the current LoginUserInfo, parsed from JSON by Parse and
 * written back under login_user_info by ToString.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class SynchronizeResponse : IJsonLoadable<SynchronizeResponse>
    {
        /// <summary>ログインユーザ情報</summary>
        public LoginUserInfo LoginUserInfo { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"login_user_info\":" + LoginUserInfo.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        /// <summary>
        /// Does not change this instance; it returns a separately parsed object, so the caller has
        /// to keep the return value.
        /// </summary>
        public SynchronizeResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static SynchronizeResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static SynchronizeResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((SynchronizeResponse)null);
        }
    }
}
