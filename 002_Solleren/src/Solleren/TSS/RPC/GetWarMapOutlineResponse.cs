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
    public class GetWarMapOutlineResponse : IJsonLoadable<GetWarMapOutlineResponse>
    {
        public String WarMapTileInfoId { get; set; }
        public override String ToString()
        {
            String[] args = {
                "\"war_map_tile_info_id\":" + JsonExtensions.ToJson(WarMapTileInfoId)
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
        public GetWarMapOutlineResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static GetWarMapOutlineResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static GetWarMapOutlineResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (GetWarMapOutlineResponse)null); }
    }
}
