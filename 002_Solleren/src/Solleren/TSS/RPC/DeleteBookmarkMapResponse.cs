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
    public class DeleteBookmarkMapResponse : IJsonLoadable<DeleteBookmarkMapResponse>
    {
        public int BookmarkMapId { get; set; }
        public override String ToString()
        {
            String[] args = {
                "\"bookmark_map_id\":" + JsonExtensions.ToJson(BookmarkMapId)
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
        public DeleteBookmarkMapResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static DeleteBookmarkMapResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static DeleteBookmarkMapResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (DeleteBookmarkMapResponse)null); }
    }
}
