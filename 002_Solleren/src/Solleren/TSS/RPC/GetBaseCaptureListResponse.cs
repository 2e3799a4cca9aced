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
    public class GetBaseCaptureListResponse : IJsonLoadable<GetBaseCaptureListResponse>
    {
        public List<BaseCaptureInfo> InfoList { get; set; }
        public List<string> BaseCaptureNotification { get; set; }
        public override String ToString()
        {
            String[] args = {
                "\"info_list\":" + ((InfoList != null) ? ("[" + String.Join(",", InfoList.Select<BaseCaptureInfo, string>
                (i => JsonExtensions.ToJson(i)).ToArray<string>()) + "]") : "null"),
                "\"base_capture_notification\":" + ((BaseCaptureNotification != null) ? ("[" + String.Join(",", BaseCaptureNotification.Select<string, string>
                (i => JsonExtensions.ToJson(i)).ToArray<string>()) + "]") : "null")
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
        public GetBaseCaptureListResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static GetBaseCaptureListResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static GetBaseCaptureListResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (GetBaseCaptureListResponse)null); }
    }
}
