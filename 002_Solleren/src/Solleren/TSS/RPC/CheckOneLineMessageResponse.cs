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
    public class CheckOneLineMessageResponse : IJsonLoadable<CheckOneLineMessageResponse>
    {
        public Nullable<int> MessageIdS { get; set; }
        public int ReloadTime { get; set; }
        public override String ToString()
        {
            String[] args = {
                "\"message_id_s\":" + ((MessageIdS != null) ? JsonExtensions.ToJson(MessageIdS) : "null"),
                "\"reload_time\":" + JsonExtensions.ToJson(ReloadTime)
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
        public CheckOneLineMessageResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static CheckOneLineMessageResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static CheckOneLineMessageResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (CheckOneLineMessageResponse)null); }
    }
}
