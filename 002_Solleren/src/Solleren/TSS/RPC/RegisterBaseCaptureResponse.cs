#if NETFX_CORE
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
#else
using IFacebook;
using Solleren.UnityOpt;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Linq;
using Solleren.TSS.RPC;
#endif

namespace Solleren.TSS.RPC
{
    public class RegisterBaseCaptureResponse : IJsonLoadable<RegisterBaseCaptureResponse>
    {
        public List<BaseCaptureInfo> InfoList { get; set; }
        public String RegisterErrorMessage { get; set; }
        public override String ToString()
        {
            String[] args = {
                "\"info_list\":" + ((InfoList != null) ? ("[" + String.Join(",", InfoList.Select<BaseCaptureInfo, string>
                (i => JsonExtensions.ToJson(i)).ToArray<string>()) + "]") : "null"),
                "\"register_error_message\":" + ((RegisterErrorMessage != null) ? JsonExtensions.ToJson(RegisterErrorMessage) : "null")
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
        public RegisterBaseCaptureResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static RegisterBaseCaptureResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static RegisterBaseCaptureResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (RegisterBaseCaptureResponse)null); }
    }
}
