#if NETFX_CORE
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
#else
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
    public class GetStrifeMapResponse : IJsonLoadable<GetStrifeMapResponse>
    {
        public List<WarMapTile> MapTile { get; set; }
		public List<TeamStrifeScore> TeamStrifeScoreList { get; set; }
        public override String ToString()
        {
            String[] args = {
                "\"map_tile\":" + ((MapTile != null) ? ("[" + String.Join(",", MapTile.Select<WarMapTile, string>
                (i => JsonExtensions.ToJson(i)).ToArray<string>()) + "]") : "null"),
                "\"team_strife_score_list\":" + ((TeamStrifeScoreList != null) ? ("[" + String.Join(",", TeamStrifeScoreList.Select<TeamStrifeScore, string>
                (i => JsonExtensions.ToJson(i)).ToArray<string>()) + "]") : "null")
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
        public GetStrifeMapResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static GetStrifeMapResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static GetStrifeMapResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (GetStrifeMapResponse)null); }
    }
}
