/*
 * Pairs a team id with its score and converts the pair to and from JSON through Create and
 * ToString.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class TeamStrifeScore : IJsonLoadable<TeamStrifeScore>
	{
		public int TeamId{ get; set; }
		/// <summary>
		/// Non-nullable here, so ToString always writes a number for it, whereas StrifeTeamInfo
		/// keeps its TeamScore as int? and may write null.
		/// </summary>
		public int TeamScore{ get; set; }

		public TeamStrifeScore()
		{
		}

		public TeamStrifeScore(int teamId, int teamScore)
		{
			this.TeamId = teamId;
			this.TeamScore = teamScore;
		}

		/// <summary>
		/// Writes team_id and then team_score inside braces, with no spaces.
		/// </summary>
		override public string ToString() {
			string[] parameters = {
				"\"team_id\":"+TeamId.ToJson(),
				"\"team_score\":"+TeamScore.ToJson(),
			};
			return "{" + string.Join(",", parameters) + "}";
		}

		public TeamStrifeScore LoadJson(JsonData json)
			{ return Parse(json); }
		static public TeamStrifeScore Parse(string json)
			{ return Parse(JsonMapper.ToObject(json)); }
		static public TeamStrifeScore Parse(JsonData jsonData)
			{ return jsonData.Create((TeamStrifeScore) null); }
		static public List<TeamStrifeScore> ParseList(string json)
			{ return JsonMapper.ToObject(json).Create((List<TeamStrifeScore>) null); }
	}
}
