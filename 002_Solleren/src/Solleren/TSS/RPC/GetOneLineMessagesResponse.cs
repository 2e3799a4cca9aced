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
    public class GetOneLineMessagesResponse : IJsonLoadable<GetOneLineMessagesResponse>
    {
        public List<OneLineMessage> Messages { get; set; }
        public int ReloadTime { get; set; }
        public override String ToString()
        {
            String[] args = {
                "\"messages\":" + ((Messages != null) ? ("[" + String.Join(",", Messages.Select<OneLineMessage, string>
                (i => JsonExtensions.ToJson(i)).ToArray<string>()) + "]") : "null"),
                "\"reload_time\":" + JsonExtensions.ToJson(ReloadTime)
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
		public GetOneLineMessagesResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
		public static GetOneLineMessagesResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
		public static GetOneLineMessagesResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (GetOneLineMessagesResponse)null); }
    }
}
