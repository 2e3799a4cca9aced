/*
 * Describes one team member with id, grade, optional duel ranking, name, combat power, card
 * numbers and a leader flag. It uses the shared Parse and LoadJson path into Create, and ToString
 * writes the fields back as JSON with snake_case keys.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class TeamMember : IJsonLoadable<TeamMember>
	{
		public int UserId{ get; set; }
		public int Grade{ get; set; }
		/// <summary>
		/// Optional: ToString writes "duel_ranking":null when it has no value.
		/// </summary>
		public int? DuelRanking{ get; set; }
		public string Name{ get; set; }
		public int CombatPower{ get; set; }
		/// <summary>
		/// Read by Select in ToString without a null check, so it must be set. An empty list is
		/// written as [].
		/// </summary>
		public List<int> CardNumbers{ get; set; }
		public bool IsLeader{ get; set; }

		public TeamMember()
		{
		}

		public TeamMember(int userId, int grade, int? duelRanking, string name, int combatPower, List<int> cardNumbers, bool isLeader)
		{
			this.UserId = userId;
			this.Grade = grade;
			this.DuelRanking = duelRanking;
			this.Name = name;
			this.CombatPower = combatPower;
			this.CardNumbers = cardNumbers;
			this.IsLeader = isLeader;
		}

		override public string ToString() {
			string[] parameters = {
				"\"user_id\":"+UserId.ToJson(),
				"\"grade\":"+Grade.ToJson(),
				"\"duel_ranking\":"+(DuelRanking.HasValue ? DuelRanking.ToJson() : "null"),
				"\"name\":"+Name.ToJson(),
				"\"combat_power\":"+CombatPower.ToJson(),
				"\"card_numbers\":["+string.Join(",", CardNumbers.Select(i => i.ToJson()).ToArray())+"]",
				"\"is_leader\":"+IsLeader.ToJson(),
			};
			return "{" + string.Join(",", parameters) + "}";
		}

		/// <summary>
		/// Does not use this instance's fields; callers must keep the returned object.
		/// </summary>
		public TeamMember LoadJson(JsonData json)
			{ return Parse(json); }
		static public TeamMember Parse(string json)
			{ return Parse(JsonMapper.ToObject(json)); }
		static public TeamMember Parse(JsonData jsonData)
			{ return jsonData.Create((TeamMember) null); }
		static public List<TeamMember> ParseList(string json)
			{ return JsonMapper.ToObject(json).Create((List<TeamMember>) null); }
	}
}
