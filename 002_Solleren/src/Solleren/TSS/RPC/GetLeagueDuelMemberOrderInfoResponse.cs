/*
 * Gives the member order state of a league duel: the match entries against the opponent, the
 * opponent team's name and how many matches have finished. Parse reads these from JSON text or a
 * JsonData tree, and ToString writes them back out as one JSON object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class GetLeagueDuelMemberOrderInfoResponse : IJsonLoadable<GetLeagueDuelMemberOrderInfoResponse>
    {
        /// <summary>対戦相手情報</summary>
        public List<LeagueDuelMatchInfo> LeagueDuelMatchInfo { get; set; }
        /// <summary>相手のチーム名</summary>
        public string OpponentTeamName { get; set; }
        /// <summary>対戦終了件数</summary>
        public int FinishedMatchCount { get; set; }

        public override string ToString()
        {
            // The key for the match list is written exactly as spelled here, including its capital
            // letter, and each entry goes through its own ToJson.
            string[] strList = {
                "\"league_duel_match_Info\":[" + string.Join(",", LeagueDuelMatchInfo.Select(i => i.ToJson()).ToArray()) + "]",
                "\"opponent_team_name\":" + OpponentTeamName.ToJson(),
                "\"finished_match_count\":" + FinishedMatchCount.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public GetLeagueDuelMemberOrderInfoResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetLeagueDuelMemberOrderInfoResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GetLeagueDuelMemberOrderInfoResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetLeagueDuelMemberOrderInfoResponse)null);
        }
    }
}
