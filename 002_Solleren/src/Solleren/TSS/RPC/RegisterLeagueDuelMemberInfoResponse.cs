/*
 * Stands for a league duel member registration result that has no fields, so reading it yields an
 * instance with nothing to fill and writing it yields an empty object.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class RegisterLeagueDuelMemberInfoResponse : IJsonLoadable<RegisterLeagueDuelMemberInfoResponse>
    {
        public override string ToString()
        {
            // With no entries, string.Join gives an empty string, so ToString always returns {}.
            string[] strList = {};
            return "{" + string.Join(",", strList) + "}";
        }

        public RegisterLeagueDuelMemberInfoResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static RegisterLeagueDuelMemberInfoResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static RegisterLeagueDuelMemberInfoResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((RegisterLeagueDuelMemberInfoResponse)null);
        }
    }
}
