/*
 * Pairs a skill ID with its trigger probability. It builds itself from JSON text, from parsed data
 * or from a JSON array, and writes both values back as a two-key JSON-style object.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public class AddSkill : IJsonLoadable<AddSkill> {
		public AddSkill() {}
		
		/// <summary>
		/// Probability uses the 10000-per-whole scale, so a 25% chance is passed as 2500, not 0.25.
		/// </summary>
		public AddSkill(int skillId, double probability) {
			SkillId = skillId;
			Probability = probability;
		}
		/// <summary>
		/// スキルID
		/// </summary>
		public int SkillId { get; set; }
		/// <summary>
		/// 発動確率(10000 = 100%)
		/// </summary>
		public double Probability { get; set; }
		public override string ToString() {
			var parameters = new List<string>();
			parameters.Add("\"skill_id\":" + this.SkillId.ToJson());
			parameters.Add("\"probability\":" + this.Probability.ToJson());
			return "{" + string.Join(",", parameters.ToArray())	 + "}";
		}
		public AddSkill LoadJson(LitJson.Solleren.JsonData json) {
			return Parse(json);
		}
		public static AddSkill Parse(string json) {
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		/// <summary>
		/// Casting null to AddSkill only gives the argument a static type, which steers overload
		/// choice and type inference toward this type.
		/// </summary>
		public static AddSkill Parse(LitJson.Solleren.JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (AddSkill)null);
		}
		public static List<AddSkill> ParseList(string json) {
			return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), (List<AddSkill>)null);
		}
	}
}
