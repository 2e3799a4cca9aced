/*
 * Records one opponent team name and whether the match against it was won, and converts it to and
 * from JSON. ToString emits opponent_team_name, then is_win. The Parse overloads and ParseList go
 * through JsonMapper.ToObject and JsonData.Create.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    public class LeagueResult : IJsonLoadable<LeagueResult>
    {
                public LeagueResult(){}
        public LeagueResult(string opponentTeamName,bool isWin)
        {
            OpponentTeamName=opponentTeamName;
            IsWin=isWin;
        }

        public string OpponentTeamName { get; set; }
        public bool IsWin { get; set; }

        public override string ToString()
        {
            var fields = new string[] {
                 $"\"opponent_team_name\":{OpponentTeamName.ToJson()}"
                 ,$"\"is_win\":{IsWin.ToJson()}"
            };
            return "{" + string.Join(",", fields) + "}";
        }

        public LeagueResult LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static LeagueResult Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }

        public static LeagueResult Parse(LitJson.Solleren.JsonData jsonData)
        {
            // The cast gives null the type LeagueResult, so the compiler binds the Create overload
            // or type argument for this class.
            return jsonData.Create((LeagueResult)null);
        }

        public static List<LeagueResult> ParseList(string json)
        {
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<LeagueResult>)null);
        }

    }
}
