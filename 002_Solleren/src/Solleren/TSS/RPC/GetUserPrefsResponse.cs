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
    public class GetUserPrefsResponse : IJsonLoadable<GetUserPrefsResponse>
    {
        public String Data { get; set; }
        public override String ToString()
        {
            String[] args = {
                "\"data\":" + JsonExtensions.ToJson(Data)
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
        public GetUserPrefsResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static GetUserPrefsResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static GetUserPrefsResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (GetUserPrefsResponse)null); }
    }
}
