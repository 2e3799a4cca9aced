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
    public class GetStrifeMapOutlineResponse : IJsonLoadable<GetStrifeMapOutlineResponse>
    {
        public String StrifeMapTileInfoId { get; set; }
        public override String ToString()
        {
            String[] args = {
                "\"strife_map_tile_info_id\":" + JsonExtensions.ToJson(StrifeMapTileInfoId)
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
        public GetStrifeMapOutlineResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static GetStrifeMapOutlineResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static GetStrifeMapOutlineResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (GetStrifeMapOutlineResponse)null); }
    }
}
