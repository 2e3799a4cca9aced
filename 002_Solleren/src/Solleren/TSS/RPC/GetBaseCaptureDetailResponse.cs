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
    public class GetBaseCaptureDetailResponse : IJsonLoadable<GetBaseCaptureDetailResponse>
    {
        public BaseCaptureDetail Detail { get; set; }
        public override String ToString()
        {
            String[] args = {
                "\"detail\":" + ((Detail != null)?(JsonExtensions.ToJson(Detail)):"null")
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
        public GetBaseCaptureDetailResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static GetBaseCaptureDetailResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static GetBaseCaptureDetailResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (GetBaseCaptureDetailResponse)null); }
    }
}
