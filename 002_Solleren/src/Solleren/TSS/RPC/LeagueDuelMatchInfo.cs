/*
 * Holds one pairing of two team members and whether the first of them won, with hand-written JSON
 * output and LitJson-based parsing. The string Parse overload first builds a JsonData tree. Both
 * Parse overloads then end in JsonData.Create for this type.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    public class LeagueDuelMatchInfo : IJsonLoadable<LeagueDuelMatchInfo>
    {
                public LeagueDuelMatchInfo(){}
        public LeagueDuelMatchInfo(TeamMember member,TeamMember opponent,bool? isMemberWin)
        {
            Member=member;
            Opponent=opponent;
            IsMemberWin=isMemberWin;
        }

        public TeamMember Member { get; set; }
        public TeamMember Opponent { get; set; }
        public bool? IsMemberWin { get; set; }

        public override string ToString()
        {
            // IsMemberWin is nullable: null is written as the literal null, and true or false go
            // through ToJson. Member and Opponent have no null check, so what they produce when
            // null depends on ToJson.
            var fields = new string[] {
                 $"\"member\":{Member.ToJson()}"
                 ,$"\"opponent\":{Opponent.ToJson()}"
                 ,$"\"is_member_win\":{(IsMemberWin == null ? "null" : IsMemberWin.ToJson())}"
            };
            return "{" + string.Join(",", fields) + "}";
        }

        public LeagueDuelMatchInfo LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static LeagueDuelMatchInfo Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }

        public static LeagueDuelMatchInfo Parse(LitJson.Solleren.JsonData jsonData)
        {
            return jsonData.Create((LeagueDuelMatchInfo)null);
        }

        public static List<LeagueDuelMatchInfo> ParseList(string json)
        {
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<LeagueDuelMatchInfo>)null);
        }

    }
}
