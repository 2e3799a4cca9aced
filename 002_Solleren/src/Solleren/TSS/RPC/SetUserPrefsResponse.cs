#if NETFX_CORE
using System;
using System.IO;
#else
using IFacebook;
using Solleren.UnityOpt;
using System;
using System.IO;
using UnityEngine;
using Solleren.TSS.RPC;
#endif

namespace Solleren.TSS.RPC
{
    public class SetUserPrefsResponse : IJsonLoadable<SetUserPrefsResponse>
    {
        public override String ToString()
        {
            return "{}";
        }
        public SetUserPrefsResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static SetUserPrefsResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static SetUserPrefsResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (SetUserPrefsResponse)null); }
    }
}
