/*
 * Holds the list of GameWorld entries from get_game_world. JSON text or JsonData is turned into
 * the object through Parse and JsonExtensions.Create, and ToString writes the list back out as a
 * JSON array.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// get_game_worldのレスポンス情報
    /// </summary>
    public class GetGameWorldResponse : IJsonLoadable<GetGameWorldResponse>
    {
        /// <summary>
        /// ワールド情報(変更に伴い。イベントワールドの情報ではなくなりました)
        /// </summary>
        public List<GameWorld> GameWorld { get; set; }

        public override string ToString()
        {
            List<string> entries = new List<string>();
            // The brackets are always written, so an empty list prints "game_world":[]; each world
            // supplies its own text through ToJson.
            entries.Add("\"game_world\":[" + string.Join(",", this.GameWorld.Select(i => i.ToJson()).ToArray()) + "]");

            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        public GetGameWorldResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetGameWorldResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetGameWorldResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (GetGameWorldResponse)null);
        }
    }
}
