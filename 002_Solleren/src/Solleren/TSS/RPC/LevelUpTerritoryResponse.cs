/*
 * Holds a territory level-up reply: an action type code and the resulting territory queue. It is
 * parsed from JSON through Parse(JsonData) and printed back by ToString as a two-key object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class LevelUpTerritoryResponse : IJsonLoadable<LevelUpTerritoryResponse>
    {
        /// <summary>
        /// Kept as a raw int; this class gives its values no meaning.
        /// </summary>
        public int ActionType { get; set; }
        public QueueTerritory Queue { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"action_type\":" + ActionType.ToJson(),
                "\"queue\":" + Queue.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public LevelUpTerritoryResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static LevelUpTerritoryResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static LevelUpTerritoryResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((LevelUpTerritoryResponse)null);
        }
    }
}
