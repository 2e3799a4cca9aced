/*
 * Describes one league duel round between the own team and an opponent: title, round number, win
 * and loss counts, per-match results, league standings and an optional reward. ToString serializes
 * it by hand to a JSON object in property order. Parse and ParseList read it back through
 * LitJson's JsonMapper and the Create extension, and LoadJson forwards to Parse.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    public class LeagueDuelReport : IJsonLoadable<LeagueDuelReport>
    {
                public LeagueDuelReport(){}
        public LeagueDuelReport(string leagueTitle,int roundNumber,string ownTeamName,string opponentTeamName,int winCount,int loseCount,List<MatchResult> matchResults,List<LeagueResult> leagueResults,RewardItem leagueReward)
        {
            LeagueTitle=leagueTitle;
            RoundNumber=roundNumber;
            OwnTeamName=ownTeamName;
            OpponentTeamName=opponentTeamName;
            WinCount=winCount;
            LoseCount=loseCount;
            MatchResults=matchResults;
            LeagueResults=leagueResults;
            LeagueReward=leagueReward;
        }

        public string LeagueTitle { get; set; }
        public int RoundNumber { get; set; }
        public string OwnTeamName { get; set; }
        public string OpponentTeamName { get; set; }
        public int WinCount { get; set; }
        public int LoseCount { get; set; }
        public List<MatchResult> MatchResults { get; set; }
        public List<LeagueResult> LeagueResults { get; set; }
        public RewardItem LeagueReward { get; set; }

        public override string ToString()
        {
            // MatchResults is the only list here with no null check, so it must be set before
            // ToString, since Select throws ArgumentNullException on a null source. An empty
            // MatchResults still gives []. A null LeagueResults or LeagueReward is written as
            // null.
            var fields = new string[] {
                 $"\"league_title\":{LeagueTitle.ToJson()}"
                 ,$"\"round_number\":{RoundNumber.ToJson()}"
                 ,$"\"own_team_name\":{OwnTeamName.ToJson()}"
                 ,$"\"opponent_team_name\":{OpponentTeamName.ToJson()}"
                 ,$"\"win_count\":{WinCount.ToJson()}"
                 ,$"\"lose_count\":{LoseCount.ToJson()}"
                 ,$"\"match_results\":[{string.Join(",", MatchResults.Select(i => i.ToJson()).ToArray())}]"
                 ,$"\"league_results\":{(LeagueResults == null ? "null" : "[" + string.Join(",", LeagueResults.Select(i => i.ToJson()).ToArray()) + "]")}"
                 ,$"\"league_reward\":{(LeagueReward == null ? "null" : LeagueReward.ToJson())}"
            };
            return "{" + string.Join(",", fields) + "}";
        }

        /// <summary>
        /// Returns a new instance from Parse rather than filling this one, so callers going through
        /// IJsonLoadable must use the return value.
        /// </summary>
        public LeagueDuelReport LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static LeagueDuelReport Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }

        public static LeagueDuelReport Parse(LitJson.Solleren.JsonData jsonData)
        {
            return jsonData.Create((LeagueDuelReport)null);
        }

        public static List<LeagueDuelReport> ParseList(string json)
        {
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<LeagueDuelReport>)null);
        }

    }
}
