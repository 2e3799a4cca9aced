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
    public class SetVillageNameResponse : IJsonLoadable<SetVillageNameResponse>
    {
        public Village Village { get; set; }
        public override String ToString()
        {
            String[] args = {
                "\"village\":" + JsonExtensions.ToJson(this.Village)
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
        public SetVillageNameResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static SetVillageNameResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static SetVillageNameResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (SetVillageNameResponse)null); }
    }
}
