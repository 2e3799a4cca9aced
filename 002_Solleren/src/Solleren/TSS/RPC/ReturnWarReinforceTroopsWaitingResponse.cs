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
    public class ReturnWarReinforceTroopsWaitingResponse : IJsonLoadable<ReturnWarReinforceTroopsWaitingResponse>
    {
        public Unit Unit { get; set; }
        public QueueBattle ReturnQueue { get; set; }
        public override String ToString()
        {
            String[] args = {
                "\"unit\":" + JsonExtensions.ToJson(this.Unit),
                "\"return_queue\":" + JsonExtensions.ToJson(ReturnQueue)
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
        public ReturnWarReinforceTroopsWaitingResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static ReturnWarReinforceTroopsWaitingResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static ReturnWarReinforceTroopsWaitingResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (ReturnWarReinforceTroopsWaitingResponse)null); }
    }
}
