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
    public class GetWarMapResponse : IJsonLoadable<GetWarMapResponse>
    {
        public List<WarMapTile> MapTile { get; set; }
        public List<AllianceWarScore> AllianceWarScoreList { get; set; }
        public override String ToString()
        {
            String[] args = {
                "\"map_tile\":" + ((MapTile != null) ? ("[" + String.Join(",", MapTile.Select<WarMapTile, string>
                (i => JsonExtensions.ToJson(i)).ToArray<string>()) + "]") : "null"),
                "\"alliance_war_score_list\":" + ((AllianceWarScoreList != null) ? ("[" + String.Join(",", AllianceWarScoreList.Select<AllianceWarScore, string>
                (i => JsonExtensions.ToJson(i)).ToArray<string>()) + "]") : "null")
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
        public GetWarMapResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static GetWarMapResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static GetWarMapResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (GetWarMapResponse)null); }
    }
}
