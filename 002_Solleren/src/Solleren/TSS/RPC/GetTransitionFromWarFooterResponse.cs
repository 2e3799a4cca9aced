/*
 * Carries one flag, read from JSON by Parse(JsonData) through Create and written back by ToString
 * under "is_transition_strife".
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class GetTransitionFromWarFooterResponse : IJsonLoadable<GetTransitionFromWarFooterResponse>
    {
        public bool IsTransitionStrife { get; set; }

        /// <summary>
        /// A bool has no null case, so the output always holds exactly one key inside the braces.
        /// </summary>
        public override string ToString()
        {
            string[] strList = {
                "\"is_transition_strife\":" + IsTransitionStrife.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        /// <summary>
        /// Returns the parsed object. It does not fill the instance it is called on.
        /// </summary>
        public GetTransitionFromWarFooterResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetTransitionFromWarFooterResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GetTransitionFromWarFooterResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetTransitionFromWarFooterResponse)null);
        }
    }
}
