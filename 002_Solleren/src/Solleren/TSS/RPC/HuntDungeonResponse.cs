/*
 * Wraps the single queued battle returned for a dungeon hunt. Parse(string) goes through
 * JsonMapper.ToObject to Parse(JsonData), and ToString writes the queue under "dungeon_queue".
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class HuntDungeonResponse : IJsonLoadable<HuntDungeonResponse>
    {
        public QueueBattle DungeonQueue { get; set; }

        /// <summary>
        /// DungeonQueue goes straight to ToJson with no null check here, unlike the list fields in
        /// the other responses.
        /// </summary>
        public override string ToString()
        {
            string[] strList = {
                "\"dungeon_queue\":" + DungeonQueue.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public HuntDungeonResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static HuntDungeonResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static HuntDungeonResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((HuntDungeonResponse)null);
        }
    }
}
