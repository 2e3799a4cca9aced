/*
 * Carries one team's strife entry: id, name, rate, whether it is the user's own team, and optional
 * score and member count. The class round-trips through JSON with the same Parse, LoadJson and
 * ToString pattern as its sibling RPC types.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class StrifeTeamInfo : IJsonLoadable<StrifeTeamInfo>
	{
		public int TeamId{ get; set; }
		public string TeamName{ get; set; }
		public int TeamRate{ get; set; }
		public bool IsOwn{ get; set; }
		/// <summary>
		/// TeamScore and MemberNum are optional. ToString checks HasValue and writes null when it
		/// is false, so a team with no score yet gives "team_score":null.
		/// </summary>
		public int? TeamScore{ get; set; }
		public int? MemberNum{ get; set; }

		public StrifeTeamInfo()
		{
		}

		public StrifeTeamInfo(int teamId, string teamName, int teamRate, bool isOwn, int? teamScore, int? memberNum)
		{
			this.TeamId = teamId;
			this.TeamName = teamName;
			this.TeamRate = teamRate;
			this.IsOwn = isOwn;
			this.TeamScore = teamScore;
			this.MemberNum = memberNum;
		}

		/// <summary>
		/// Keys appear in declaration order, joined by commas with no whitespace.
		/// </summary>
		override public string ToString() {
			string[] parameters = {
				"\"team_id\":"+TeamId.ToJson(),
				"\"team_name\":"+TeamName.ToJson(),
				"\"team_rate\":"+TeamRate.ToJson(),
				"\"is_own\":"+IsOwn.ToJson(),
				"\"team_score\":"+(TeamScore.HasValue ? TeamScore.ToJson() : "null"),
				"\"member_num\":"+(MemberNum.HasValue ? MemberNum.ToJson() : "null"),
			};
			return "{" + string.Join(",", parameters) + "}";
		}

		/// <summary>
		/// Returns the parsed object rather than filling this one.
		/// </summary>
		public StrifeTeamInfo LoadJson(JsonData json)
			{ return Parse(json); }
		static public StrifeTeamInfo Parse(string json)
			{ return Parse(JsonMapper.ToObject(json)); }
		static public StrifeTeamInfo Parse(JsonData jsonData)
			{ return jsonData.Create((StrifeTeamInfo) null); }
		static public List<StrifeTeamInfo> ParseList(string json)
			{ return JsonMapper.ToObject(json).Create((List<StrifeTeamInfo>) null); }
	}
}
