#if NETFX_CORE
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
#else
using IFacebook;
using Solleren.UnityOpt;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Linq;
using Solleren.TSS.RPC;
#endif

namespace Solleren.TSS.RPC
{
    public class GetDelayQueueResponse : IJsonLoadable<GetDelayQueueResponse>
    {
        public List<DelayQueue> Queue { get; set; }
        public Nullable<int> ReloadTime { get; set; }

        public override String ToString()
        {
            String[] args = {
                "\"queue\":" + ((Queue != null) ? ("[" + String.Join(",", Queue.Select<DelayQueue, string>
                (i => JsonExtensions.ToJson(i)).ToArray<string>()) + "]") : "null"),
                "\"reload_time\":" + ((ReloadTime != null) ? JsonExtensions.ToJson(ReloadTime) : "null")
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
        public GetDelayQueueResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static GetDelayQueueResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static GetDelayQueueResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (GetDelayQueueResponse)null); }
    }
}
