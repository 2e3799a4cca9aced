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
    public class UnionLevelUpResponse : IJsonLoadable<UnionLevelUpResponse>
    {
        public CardCharacter Card { get; set; }
		public Int32 ResultType { get; set; }
		public String HelpMessage { get; set; }
		public Int32 AllianceLevel { get; set; }
		public ResourceSet Resource { get; set; }
        public override String ToString()
        {
            String[] args = {
				"\"card\":" + JsonExtensions.ToJson(Card), 
				"\"result_type\":" + JsonExtensions.ToJson(ResultType), 
                "\"help_message\":" + JsonExtensions.ToJson(HelpMessage),
				"\"alliance_level\":" + JsonExtensions.ToJson(AllianceLevel), 
				"\"resource\":" + JsonExtensions.ToJson(Resource), 
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
        public UnionLevelUpResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
        public static UnionLevelUpResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static UnionLevelUpResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (UnionLevelUpResponse)null); }
    }
}
