#if NETFX_CORE
using System;
using System.IO;
using System.Linq;
#else
using IFacebook;
using Solleren.UnityOpt;
using System;
using System.IO;
using UnityEngine;
using System.Linq;
using Solleren.TSS.RPC;
#endif

namespace Solleren.TSS.RPC
{
    public class FinishConstructionNowResponse : IJsonLoadable<FinishConstructionNowResponse>
    {
        public LoginUserInfo LoginUserInfo { get; set; }
        public override String ToString()
        {
            String[] args = {
                "\"login_user_info\":" + JsonExtensions.ToJson(this.LoginUserInfo)
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
        public FinishConstructionNowResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static FinishConstructionNowResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static FinishConstructionNowResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (FinishConstructionNowResponse)null); }
    }
}
