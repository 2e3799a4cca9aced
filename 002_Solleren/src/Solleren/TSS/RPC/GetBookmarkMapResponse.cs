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
    public class GetBookmarkMapResponse : IJsonLoadable<GetBookmarkMapResponse>
    {
        public List<BookmarkMap> BookmarkMap { get; set; }
        public override String ToString()
        {
            String[] args = {
                "\"bookmark_map\":" + ((BookmarkMap != null) ? ("[" + String.Join(",", BookmarkMap.Select<BookmarkMap, string>
                (i => JsonExtensions.ToJson(i)).ToArray<string>()) + "]") : "null")
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
        public GetBookmarkMapResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static GetBookmarkMapResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static GetBookmarkMapResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (GetBookmarkMapResponse)null); }
    }
}
