/*
 * Records one war result: a date string, an integer victory state, three PersonalWarScore objects
 * for attack, defence and tile, an evaluation string and a flag, and converts it to and from JSON.
 * ToString writes seven keys in declaration order, with each score nested through ToJson. The
 * Parse methods rebuild records from text or from a JsonData tree.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class WarResult : IJsonLoadable<WarResult>
	{
		public WarResult()
		{
		}
		
		/// <summary>
		/// The three scores share one type, so swapping the attack, defence and tile arguments
		/// still compiles; keep the order of the parameter list.
		/// </summary>
		public WarResult(string warDate, int victoryState, PersonalWarScore personalAttackScore, PersonalWarScore personalDefenceScore, PersonalWarScore personalTileScore, string totalEvaluation, bool exsistOpenFlag)
		{

			WarDate = warDate;

			VictoryState = victoryState;

			PersonalAttackScore = personalAttackScore;

			PersonalDefenceScore = personalDefenceScore;

			PersonalTileScore = personalTileScore;

			TotalEvaluation = totalEvaluation;

			ExsistOpenFlag = exsistOpenFlag;
		}

		public string WarDate { get; set; }
		
		public int VictoryState { get; set; }
		
		public PersonalWarScore PersonalAttackScore { get; set; }
		
		public PersonalWarScore PersonalDefenceScore { get; set; }
		
		public PersonalWarScore PersonalTileScore { get; set; }
		
		public string TotalEvaluation { get; set; }
		
		/// <summary>
		/// The key written for this flag is the literal exsist_open_flag in ToString, so renaming
		/// the property does not change the JSON key.
		/// </summary>
		public bool ExsistOpenFlag { get; set; }
		
		
		public override string ToString()
		{
			// Keys follow declaration order, and each nested score contributes its whole ToJson
			// text as a value.
			var props = new []{ 
				"\"war_date\":" + WarDate.ToJson(),
				"\"victory_state\":" + VictoryState.ToJson(),
				"\"personal_attack_score\":" + PersonalAttackScore.ToJson(),
				"\"personal_defence_score\":" + PersonalDefenceScore.ToJson(),
				"\"personal_tile_score\":" + PersonalTileScore.ToJson(),
				"\"total_evaluation\":" + TotalEvaluation.ToJson(),
				"\"exsist_open_flag\":" + ExsistOpenFlag.ToJson()
			};
			
			return "{" + string.Join(",", props) + "}";
		}
		
		public WarResult LoadJson(LitJson.Solleren.JsonData json)
		{
			return Parse(json);
		}
		
		public static WarResult Parse(string json)
		{
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		
		public static WarResult Parse(LitJson.Solleren.JsonData jsonData)
		{
			return jsonData.Create((WarResult)null);
		}

		public static List<WarResult> ParseList(string json)
		{
			return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<WarResult>)null);
		}
	}
}
