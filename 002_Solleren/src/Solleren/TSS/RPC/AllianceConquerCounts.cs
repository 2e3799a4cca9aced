/*
 * Records how many forts, citadels and castles one alliance has taken, split three ways: from
 * NPCs, from NPCs on first conquest, and from the alliance's enemies. Only the alliance ID is
 * required; each of the nine counts is an int? that stays null when not given. Parse turns JSON
 * text or parsed data into an instance through the shared factory, ParseList does the same for a
 * whole list, and ToString writes the ten fields back as a flat JSON-style object.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC {
	public class AllianceConquerCounts : IJsonLoadable<AllianceConquerCounts> {
		public AllianceConquerCounts() {}
		
		/// <summary>
		/// All nine count parameters share the type int?, so the compiler cannot catch two of them
		/// passed in the wrong order; the order is NPC, first-conquest NPC, then others, each as
		/// fort, citadel, castle.
		/// </summary>
		public AllianceConquerCounts(int allianceId, int? conqueredNpcFortCount, int? conqueredNpcCitadelCount, int? conqueredNpcCastleCount, int? firstConqueredNpcFortCount, int? firstConqueredNpcCitadelCount, int? firstConqueredNpcCastleCount, int? conqueredOthersFortCount, int? conqueredOthersCitadelCount, int? conqueredOthersCastleCount) {
			AllianceId = allianceId;
			ConqueredNpcFortCount = conqueredNpcFortCount;
			ConqueredNpcCitadelCount = conqueredNpcCitadelCount;
			ConqueredNpcCastleCount = conqueredNpcCastleCount;
			FirstConqueredNpcFortCount = firstConqueredNpcFortCount;
			FirstConqueredNpcCitadelCount = firstConqueredNpcCitadelCount;
			FirstConqueredNpcCastleCount = firstConqueredNpcCastleCount;
			ConqueredOthersFortCount = conqueredOthersFortCount;
			ConqueredOthersCitadelCount = conqueredOthersCitadelCount;
			ConqueredOthersCastleCount = conqueredOthersCastleCount;
		}
		/// <summary>
		/// 同盟ID
		/// </summary>
		public int AllianceId { get; set; }
		/// <summary>
		/// NPCが所有する砦の占領数(野戦)
		/// </summary>
		public int? ConqueredNpcFortCount { get; set; }
		/// <summary>
		/// NPCが所有する稲葉山城の占領数(野戦)
		/// </summary>
		public int? ConqueredNpcCitadelCount { get; set; }
		/// <summary>
		/// NPCが所有する岐阜城の占領数(攻城戦)
		/// </summary>
		public int? ConqueredNpcCastleCount { get; set; }
		/// <summary>
		/// 初制圧したNPCが所有する砦の占領数(野戦)
		/// </summary>
		public int? FirstConqueredNpcFortCount { get; set; }
		/// <summary>
		/// 初制圧したNPCが所有する稲葉山城の占領数(野戦)
		/// </summary>
		public int? FirstConqueredNpcCitadelCount { get; set; }
		/// <summary>
		/// 初制圧したNPCが所有する岐阜城の占領数(攻城戦)
		/// </summary>
		public int? FirstConqueredNpcCastleCount { get; set; }
		/// <summary>
		/// 自同盟の敵が所有する砦の占領数(野戦)
		/// </summary>
		public int? ConqueredOthersFortCount { get; set; }
		/// <summary>
		/// 自同盟の敵が所有する稲葉山城の占領数(野戦)
		/// </summary>
		public int? ConqueredOthersCitadelCount { get; set; }
		/// <summary>
		/// 自同盟の敵が所有する岐阜城の占領数(攻城戦)
		/// </summary>
		public int? ConqueredOthersCastleCount { get; set; }
		/// <summary>
		/// Keys are written in declaration order, and each nullable count takes the literal null
		/// when unset, so an instance with only AllianceId set yields alliance_id followed by nine
		/// keys whose value is null.
		/// </summary>
		public override string ToString() {
			var parameters = new List<string>();
			parameters.Add("\"alliance_id\":" + this.AllianceId.ToJson());
			// The null test is on the nullable itself, so a count of 0 is still written through
			// ToJson and only a missing count becomes null.
			parameters.Add("\"conquered_npc_fort_count\":" + (this.ConqueredNpcFortCount != null ? this.ConqueredNpcFortCount.ToJson() : "null"));
			parameters.Add("\"conquered_npc_citadel_count\":" + (this.ConqueredNpcCitadelCount != null ? this.ConqueredNpcCitadelCount.ToJson() : "null"));
			parameters.Add("\"conquered_npc_castle_count\":" + (this.ConqueredNpcCastleCount != null ? this.ConqueredNpcCastleCount.ToJson() : "null"));
			parameters.Add("\"first_conquered_npc_fort_count\":" + (this.FirstConqueredNpcFortCount != null ? this.FirstConqueredNpcFortCount.ToJson() : "null"));
			parameters.Add("\"first_conquered_npc_citadel_count\":" + (this.FirstConqueredNpcCitadelCount != null ? this.FirstConqueredNpcCitadelCount.ToJson() : "null"));
			parameters.Add("\"first_conquered_npc_castle_count\":" + (this.FirstConqueredNpcCastleCount != null ? this.FirstConqueredNpcCastleCount.ToJson() : "null"));
			parameters.Add("\"conquered_others_fort_count\":" + (this.ConqueredOthersFortCount != null ? this.ConqueredOthersFortCount.ToJson() : "null"));
			parameters.Add("\"conquered_others_citadel_count\":" + (this.ConqueredOthersCitadelCount != null ? this.ConqueredOthersCitadelCount.ToJson() : "null"));
			parameters.Add("\"conquered_others_castle_count\":" + (this.ConqueredOthersCastleCount != null ? this.ConqueredOthersCastleCount.ToJson() : "null"));
			return "{" + string.Join(",", parameters.ToArray())	 + "}";
		}
		/// <summary>
		/// Ignores this instance's own properties and returns what Parse builds from the data, so
		/// callers must use the return value.
		/// </summary>
		public AllianceConquerCounts LoadJson(LitJson.Solleren.JsonData json) {
			return Parse(json);
		}
		public static AllianceConquerCounts Parse(string json) {
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		public static AllianceConquerCounts Parse(LitJson.Solleren.JsonData jsonData) {
			return JsonExtensions.Create(jsonData, (AllianceConquerCounts)null);
		}
		/// <summary>
		/// Uses the same mapper and factory as Parse, with the null typed as a list so Create is
		/// asked for List&lt;AllianceConquerCounts&gt; rather than a single object.
		/// </summary>
		public static List<AllianceConquerCounts> ParseList(string json) {
			return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), (List<AllianceConquerCounts>)null);
		}
	}
}
