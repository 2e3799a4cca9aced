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
    public class GetMapOutlineResponse : IJsonLoadable<GetMapOutlineResponse>
    {
        public String MapTileInfoId { get; set; }
        public override String ToString()
        {
            String[] args = {
                "\"map_tile_info_id\":" + JsonExtensions.ToJson(MapTileInfoId)
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
        public GetMapOutlineResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static GetMapOutlineResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static GetMapOutlineResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (GetMapOutlineResponse)null); }
    }
}
