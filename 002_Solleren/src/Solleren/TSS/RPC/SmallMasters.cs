/*
 * Holds a bundle of game-wide master tables and numeric limits as one object, built either from
 * JSON or through the all-argument constructor, and written back to JSON by ToString. Parsing runs
 * Parse(string) to JsonMapper.ToObject to Parse(JsonData) to Create, and LoadJson and ParseList
 * reuse the same path. ToString writes each property under a snake_case key in declaration order.
 * Lists become JSON arrays built element by element, and nested masters are written through their
 * own ToJson. Only two properties are checked for null before they are written.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class SmallMasters : IJsonLoadable<SmallMasters>
	{
		/// <summary>
		/// ToString reads every list property through Select with no null check, except
		/// VoiceMaster, so each of these lists must be non-null before ToString runs.
		/// </summary>
		public List<TerritoryLevelMaster> TerritoryLevelMaster{ get; set; }
		public List<CombatPowerRankMaster> CombatPowerRankMaster{ get; set; }
		public List<UnionCostMaster> UnionCostMaster{ get; set; }
		public List<CardRarityMaster> CardRarityMaster{ get; set; }
		public List<FormationMaster> FormationMaster{ get; set; }
		/// <summary>
		/// Plain int lists such as this one and StrifeRankWinCount are written element by element
		/// through ToJson, the same way the scalar int fields are written.
		/// </summary>
		public List<int> RequireFameForVillageMaster{ get; set; }
		public List<ElementCompatibility> ElementCompatibilityMaster{ get; set; }
		public int TrainTroopCountMax{ get; set; }
		public int WarTrainTroopCountMax{ get; set; }
		public ReduceTimeDungeonHuntMaster ReduceTimeDungeonHuntMaster{ get; set; }
		public int SkillStockLimit{ get; set; }
		public int CardExtendMax{ get; set; }
		public int WorldMapSize{ get; set; }
		public int WarMapSize{ get; set; }
		public int BaseCaptureRegistrationMax{ get; set; }
		public int BaseCaptureShowDispatchMax{ get; set; }
		public int BookmarkCountMax{ get; set; }
		public int AllianceBookmarkCountMax{ get; set; }
		public int UpDeckCostNum{ get; set; }
		public int WarAllianceBookmarkCountMax{ get; set; }
		public List<WarTilePointMaster> WarTilePointMaster{ get; set; }
		/// <summary>
		/// The property type is WarSettingMaster but the name and JSON key use "strife", so search
		/// by the key strife_setting_master when tracing this value.
		/// </summary>
		public WarSettingMaster StrifeSettingMaster{ get; set; }
		/// <summary>
		/// May be null: ToString writes the literal null for it instead of calling ToJson.
		/// </summary>
		public ImportantInstallationsMaster ImportantInstallationsMaster{ get; set; }
		public TroopEffectRatio TroopEffectRatio{ get; set; }
		public int DefaultSkillMaxLevel{ get; set; }
		public List<int> StrifeRankWinCount{ get; set; }
		public List<CollaboMaster> CollaboMaster{ get; set; }
		/// <summary>
		/// The one list that may be null: ToString then writes null instead of an empty array.
		/// </summary>
		public List<VoiceMaster> VoiceMaster{ get; set; }

		/// <summary>
		/// Leaves every list and object null and every int zero, so the object must be filled
		/// before ToString is called.
		/// </summary>
		public SmallMasters()
		{
		}

		/// <summary>
		/// Stores the passed references as they are, so a list handed in here is shared with the
		/// caller and later changes to it show up in this object.
		/// </summary>
		public SmallMasters(List<TerritoryLevelMaster> territoryLevelMaster, List<CombatPowerRankMaster> combatPowerRankMaster, List<UnionCostMaster> unionCostMaster, List<CardRarityMaster> cardRarityMaster, List<FormationMaster> formationMaster, List<int> requireFameForVillageMaster, List<ElementCompatibility> elementCompatibilityMaster, int trainTroopCountMax, int warTrainTroopCountMax, ReduceTimeDungeonHuntMaster reduceTimeDungeonHuntMaster, int skillStockLimit, int cardExtendMax, int worldMapSize, int warMapSize, int baseCaptureRegistrationMax, int baseCaptureShowDispatchMax, int bookmarkCountMax, int allianceBookmarkCountMax, int upDeckCostNum, int warAllianceBookmarkCountMax, List<WarTilePointMaster> warTilePointMaster, WarSettingMaster strifeSettingMaster, ImportantInstallationsMaster importantInstallationsMaster, TroopEffectRatio troopEffectRatio, int defaultSkillMaxLevel, List<int> strifeRankWinCount, List<CollaboMaster> collaboMaster, List<VoiceMaster> voiceMaster)
		{
			this.TerritoryLevelMaster = territoryLevelMaster;
			this.CombatPowerRankMaster = combatPowerRankMaster;
			this.UnionCostMaster = unionCostMaster;
			this.CardRarityMaster = cardRarityMaster;
			this.FormationMaster = formationMaster;
			this.RequireFameForVillageMaster = requireFameForVillageMaster;
			this.ElementCompatibilityMaster = elementCompatibilityMaster;
			this.TrainTroopCountMax = trainTroopCountMax;
			this.WarTrainTroopCountMax = warTrainTroopCountMax;
			this.ReduceTimeDungeonHuntMaster = reduceTimeDungeonHuntMaster;
			this.SkillStockLimit = skillStockLimit;
			this.CardExtendMax = cardExtendMax;
			this.WorldMapSize = worldMapSize;
			this.WarMapSize = warMapSize;
			this.BaseCaptureRegistrationMax = baseCaptureRegistrationMax;
			this.BaseCaptureShowDispatchMax = baseCaptureShowDispatchMax;
			this.BookmarkCountMax = bookmarkCountMax;
			this.AllianceBookmarkCountMax = allianceBookmarkCountMax;
			this.UpDeckCostNum = upDeckCostNum;
			this.WarAllianceBookmarkCountMax = warAllianceBookmarkCountMax;
			this.WarTilePointMaster = warTilePointMaster;
			this.StrifeSettingMaster = strifeSettingMaster;
			this.ImportantInstallationsMaster = importantInstallationsMaster;
			this.TroopEffectRatio = troopEffectRatio;
			this.DefaultSkillMaxLevel = defaultSkillMaxLevel;
			this.StrifeRankWinCount = strifeRankWinCount;
			this.CollaboMaster = collaboMaster;
			this.VoiceMaster = voiceMaster;
		}

		/// <summary>
		/// Builds one "key":value fragment per property. For example, an empty CollaboMaster gives
		/// "collabo_master":[] because string.Join over an empty array returns an empty string.
		/// </summary>
		override public string ToString() {
			string[] parameters = {
				"\"territory_level_master\":["+string.Join(",", TerritoryLevelMaster.Select(i => i.ToJson()).ToArray())+"]",
				"\"combat_power_rank_master\":["+string.Join(",", CombatPowerRankMaster.Select(i => i.ToJson()).ToArray())+"]",
				"\"union_cost_master\":["+string.Join(",", UnionCostMaster.Select(i => i.ToJson()).ToArray())+"]",
				"\"card_rarity_master\":["+string.Join(",", CardRarityMaster.Select(i => i.ToJson()).ToArray())+"]",
				"\"formation_master\":["+string.Join(",", FormationMaster.Select(i => i.ToJson()).ToArray())+"]",
				"\"require_fame_for_village_master\":["+string.Join(",", RequireFameForVillageMaster.Select(i => i.ToJson()).ToArray())+"]",
				"\"element_compatibility_master\":["+string.Join(",", ElementCompatibilityMaster.Select(i => i.ToJson()).ToArray())+"]",
				"\"train_troop_count_max\":"+TrainTroopCountMax.ToJson(),
				"\"war_train_troop_count_max\":"+WarTrainTroopCountMax.ToJson(),
				"\"reduce_time_dungeon_hunt_master\":"+ReduceTimeDungeonHuntMaster.ToJson(),
				"\"skill_stock_limit\":"+SkillStockLimit.ToJson(),
				"\"card_extend_max\":"+CardExtendMax.ToJson(),
				"\"world_map_size\":"+WorldMapSize.ToJson(),
				"\"war_map_size\":"+WarMapSize.ToJson(),
				"\"base_capture_registration_max\":"+BaseCaptureRegistrationMax.ToJson(),
				"\"base_capture_show_dispatch_max\":"+BaseCaptureShowDispatchMax.ToJson(),
				"\"bookmark_count_max\":"+BookmarkCountMax.ToJson(),
				"\"alliance_bookmark_count_max\":"+AllianceBookmarkCountMax.ToJson(),
				"\"up_deck_cost_num\":"+UpDeckCostNum.ToJson(),
				"\"war_alliance_bookmark_count_max\":"+WarAllianceBookmarkCountMax.ToJson(),
				"\"war_tile_point_master\":["+string.Join(",", WarTilePointMaster.Select(i => i.ToJson()).ToArray())+"]",
				"\"strife_setting_master\":"+StrifeSettingMaster.ToJson(),
				"\"important_installations_master\":"+(ImportantInstallationsMaster != null ? ImportantInstallationsMaster.ToJson() : "null"),
				"\"troop_effect_ratio\":"+TroopEffectRatio.ToJson(),
				"\"default_skill_max_level\":"+DefaultSkillMaxLevel.ToJson(),
				"\"strife_rank_win_count\":["+string.Join(",", StrifeRankWinCount.Select(i => i.ToJson()).ToArray())+"]",
				"\"collabo_master\":["+string.Join(",", CollaboMaster.Select(i => i.ToJson()).ToArray())+"]",
				"\"voice_master\":"+(VoiceMaster != null ? "["+string.Join(",", VoiceMaster.Select(i => i.ToJson()).ToArray())+"]" : "null"),
			};
			// The fragments are joined with bare commas inside braces and no whitespace, so the
			// order of the array above fixes the key order of the output.
			return "{" + string.Join(",", parameters) + "}";
		}

		/// <summary>
		/// Returns Parse's result and never touches this instance, so callers must use the returned
		/// object.
		/// </summary>
		public SmallMasters LoadJson(JsonData json)
			{ return Parse(json); }
		static public SmallMasters Parse(string json)
			{ return Parse(JsonMapper.ToObject(json)); }
		/// <summary>
		/// The typed null only selects the target type of Create; it carries no data.
		/// </summary>
		static public SmallMasters Parse(JsonData jsonData)
			{ return jsonData.Create((SmallMasters) null); }
		/// <summary>
		/// Converts the whole text once, straight into List&lt;SmallMasters&gt;, rather than
		/// parsing the items one by one.
		/// </summary>
		static public List<SmallMasters> ParseList(string json)
			{ return JsonMapper.ToObject(json).Create((List<SmallMasters>) null); }
	}
}
