/*
 * Groups a top player with a list of ranked players, both WarRankingPlayer records, and converts
 * them to and from JSON. ToString nests each player's ToJson output, and Parse builds the whole
 * object through Create.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class WarRanking : IJsonLoadable<WarRanking>
	{
		public WarRanking()
		{
		}
		
		public WarRanking(WarRankingPlayer topPlayer, List<WarRankingPlayer> warRankingPlayers)
		{

			TopPlayer = topPlayer;

			// The caller's list reference is stored as is, so later changes to that list show
			// through this object.
			WarRankingPlayers = warRankingPlayers;
		}

		public WarRankingPlayer TopPlayer { get; set; }
		
		public List<WarRankingPlayer> WarRankingPlayers { get; set; }
		
		
		public override string ToString()
		{
			// Each player is turned to JSON, the results are comma-joined, and the whole is
			// wrapped in brackets, so an empty list gives "war_ranking_players":[].
			var props = new []{ 
				"\"top_player\":" + TopPlayer.ToJson(),
				"\"war_ranking_players\":[" + string.Join(",", WarRankingPlayers.Select(i=>i.ToJson()).ToArray()) + "]"
			};
			
			return "{" + string.Join(",", props) + "}";
		}
		
		public WarRanking LoadJson(LitJson.Solleren.JsonData json)
		{
			return Parse(json);
		}
		
		public static WarRanking Parse(string json)
		{
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		
		public static WarRanking Parse(LitJson.Solleren.JsonData jsonData)
		{
			return jsonData.Create((WarRanking)null);
		}

		public static List<WarRanking> ParseList(string json)
		{
			return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<WarRanking>)null);
		}
	}
}
