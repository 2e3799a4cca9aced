/*
 * Converts a single match result between JSON and an object. Parse(string) turns the text into
 * JsonData and passes it to Parse(JsonData), whose Create call builds the instance; ParseList does
 * the same for a JSON array, and LoadJson exposes Parse through IJsonLoadable. ToString goes the
 * other way and writes the three properties as a JSON object, with keys in the order of its array.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class MatchResult : IJsonLoadable<MatchResult>
    {
        public MatchResult()
        {
        }

        public MatchResult(string ownTeamMember, string opponentTeamMember, bool isWin)
        {
            OwnTeamMember = ownTeamMember;
            OpponentTeamMember = opponentTeamMember;
            IsWin = isWin;
        }

        public string OwnTeamMember { get; set; }
        public string OpponentTeamMember { get; set; }
        public bool IsWin { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"own_team_member\":" + OwnTeamMember.ToJson(),
                "\"opponent_team_member\":" + OpponentTeamMember.ToJson(),
                "\"is_win\":" + IsWin.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        /// <summary>
        /// Returns a new object from Parse and leaves this instance unchanged, so callers must use
        /// the return value.
        /// </summary>
        public MatchResult LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static MatchResult Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static MatchResult Parse(JsonData jsonData)
        {
            return jsonData.Create((MatchResult)null);
        }

        public static List<MatchResult> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<MatchResult>)null);
        }
    }
}
