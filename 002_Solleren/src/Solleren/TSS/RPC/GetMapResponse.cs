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
    public class GetMapResponse : IJsonLoadable<GetMapResponse>
    {
        public List<MapTile> MapTile { get; set; }
        public List<QueueTerritory> QueueTerritory { get; set; }
        public override String ToString()
        {
            String[] args = {
                "\"map_tile\":" + ((MapTile != null) ? ("[" + String.Join(",", MapTile.Select<MapTile, string>
                (i => JsonExtensions.ToJson(i)).ToArray<string>()) + "]") : "null"),
                "\"queue_territory\":" + ((QueueTerritory != null) ? ("[" + String.Join(",", QueueTerritory.Select<QueueTerritory, string>
                (i => JsonExtensions.ToJson(i)).ToArray<string>()) + "]") : "null")
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
        public GetMapResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static GetMapResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static GetMapResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (GetMapResponse)null); }
    }
}
