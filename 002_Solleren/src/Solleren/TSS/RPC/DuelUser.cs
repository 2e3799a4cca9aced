/*
 * Describes one side of a duel: grade, optional battle type, formation, name, combat power and the
 * cards with their HP. ToString emits JSON with snake_case keys, and Parse rebuilds an instance
 * through LitJson.
 */
using LitJson.Solleren;

using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class DuelUser : IJsonLoadable<DuelUser>
	{
		public DuelUser()
		{
		}
		public DuelUser(int grade, int? battleType, int formationId, string name, int combatPower, List<CardAndHp> card)
		{
			this.Grade = grade;
			this.BattleType = battleType;
			this.FormationId = formationId;
			this.Name = name;
			this.CombatPower = combatPower;
			this.Card = card;
		}
		public int Grade { get; set; }
		/// <summary>
		/// Nullable; a missing value is written as JSON null rather than a number.
		/// </summary>
		public int? BattleType { get; set; }
		public int FormationId { get; set; }
		public string Name { get; set; }
		public int CombatPower { get; set; }
		public List<CardAndHp> Card { get; set; }
		public override string ToString()
		{
			// Each CardAndHp is written by its own ToJson inside the card array.
			string[] fields = new string[] {
"\"grade\":" + this.Grade.ToJson(),
"\"battle_type\":" + (this.BattleType != null ? this.BattleType.ToJson() : "null"),
"\"formation_id\":" + this.FormationId.ToJson(),
"\"name\":" + this.Name.ToJson(),
"\"combat_power\":" + this.CombatPower.ToJson(),
"\"card\":[" + string.Join(",", this.Card.Select(i => i.ToJson()).ToArray()) + "]",
};
			return "{" + string.Join(",", fields) + "}";
		}
		/// <summary>
		/// Returns a fresh instance and leaves this one untouched.
		/// </summary>
		public DuelUser LoadJson(JsonData json)
		{
			return DuelUser.Parse(json);
		}
		public static DuelUser Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static DuelUser Parse(JsonData jsonData)
		{
			return jsonData.Create((DuelUser)null);
		}
		public static List<DuelUser> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<DuelUser>)null);
		}
		public enum BattleTypeId
		{
			RankUp = 1,
			RankDown = 2,
		}
	}
}
