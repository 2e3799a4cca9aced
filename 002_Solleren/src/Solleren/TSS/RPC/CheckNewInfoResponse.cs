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
    public class CheckNewInfoResponse : IJsonLoadable<CheckNewInfoResponse>
    {
        public NewInfoNotification Notification { get; set; }
        public ResourceStatus ResourceStatus { get; set; }
        public UserPoint UserPoint { get; set; }
		public List<QueueBattle> DungeonQueues { get; set; }
        public override String ToString()
        {
            String[] args = {
                "\"notification\":" + JsonExtensions.ToJson(Notification),
                "\"resource_status\":" + JsonExtensions.ToJson(this.ResourceStatus),
                "\"user_point\":" + JsonExtensions.ToJson(this.UserPoint),
				"\"dungeon_queues\":" + (DungeonQueues != null ? ("[" + string.Join(",", DungeonQueues.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]") : "null"),
            };
            return "{" + String.Join(",", args.ToArray<global::System.String>()) + "}";
        }
		public CheckNewInfoResponse LoadJson(LitJson.Solleren.JsonData json) { return Parse(json); }
		public static CheckNewInfoResponse Parse(String json) { return Parse(LitJson.Solleren.JsonMapper.ToObject(json)); }
        public static CheckNewInfoResponse Parse(LitJson.Solleren.JsonData jsonData) { return JsonExtensions.Create(jsonData, (CheckNewInfoResponse)null); }
    }
}
