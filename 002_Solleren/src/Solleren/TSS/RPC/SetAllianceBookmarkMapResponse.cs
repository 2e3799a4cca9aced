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
    public class SetAllianceBookmarkMapResponse : IJsonLoadable<SetAllianceBookmarkMapResponse>
    {
        public BookmarkMap BookmarkMap { get; set; }
        public override String ToString()
        {
            String[] args = {
                "\"bookmark_map\":" + JsonExtensions.ToJson(this.BookmarkMap)
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
        public SetAllianceBookmarkMapResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static SetAllianceBookmarkMapResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static SetAllianceBookmarkMapResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (SetAllianceBookmarkMapResponse)null); }
    }
}
