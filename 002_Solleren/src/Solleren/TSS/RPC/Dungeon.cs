/*
 * Holds a dungeon's id, type, level, name, hunt rates, bonus effects and hunt details, plus a list
 * of per-rarity collabo point bonuses. The collabo members compute nothing themselves. They pass
 * that list, and for the percentage a unit's card ids, to GameModel.Current.Collabo, so their
 * results follow that global model's current state. ToString and Parse convert to and from JSON in
 * the same shape as the other RPC models.
 */
using LitJson.Solleren;
using Solleren.TSS.Models;

using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class Dungeon : IJsonLoadable<Dungeon>
	{
		public Dungeon()
		{
		}
		public Dungeon(int dungeonId, int dungeonType, int dungeonLevel, string dungeonName, double huntRate, List<string> parameterBonusEffect, List<HuntDetail> huntDetail, string campaignExpiredDate, double? huntRateForAdding, bool isMolaleFree, List<CardRarityCollaboPointBonus> cardRarityCollaboPointBonusList)
		{
			this.DungeonId = dungeonId;
			this.DungeonType = dungeonType;
			this.DungeonLevel = dungeonLevel;
			this.DungeonName = dungeonName;
			this.HuntRate = huntRate;
			this.ParameterBonusEffect = parameterBonusEffect;
			this.HuntDetail = huntDetail;
			this.CampaignExpiredDate = campaignExpiredDate;
			this.HuntRateForAdding = huntRateForAdding;
			this.IsMolaleFree = isMolaleFree;
			this.CardRarityCollaboPointBonusList = cardRarityCollaboPointBonusList;
		}

		/// <summary>
		/// コラボボーナスが有効か
		/// </summary>
		public bool IsCollaboBonusEnabled
		{
			// Recomputed from the global model on every read, so two reads can differ if that
			// model changes in between.
			get
			{
				return GameModel.Current.Collabo.IsCollaboBonusEnabled(CardRarityCollaboPointBonusList);
			}
		}

		/// <summary>
		/// コラボボーナスの割合を取得
		/// </summary>
		public int GetCollaboBunusPercent(Unit unit)
		{
			// unit must be non-null, because unit.CardIds is read before the call.
			return GameModel.Current.Collabo.GetCollboBonusPercent(unit.CardIds, CardRarityCollaboPointBonusList);
		}

		public int DungeonId { get; set; }
		public int DungeonType { get; set; }
		public int DungeonLevel { get; set; }
		public string DungeonName { get; set; }
		public double HuntRate { get; set; }
		public List<string> ParameterBonusEffect { get; set; }
		public List<HuntDetail> HuntDetail { get; set; }
		public string CampaignExpiredDate { get; set; }
		/// <summary>
		/// Optional; null is serialized as JSON null, unlike HuntRate, which is always written.
		/// </summary>
		public double? HuntRateForAdding { get; set; }
		public bool IsMolaleFree { get; set; }
		public List<CardRarityCollaboPointBonus> CardRarityCollaboPointBonusList { get; set; }
		public override string ToString()
		{
			// ParameterBonusEffect, CampaignExpiredDate, HuntRateForAdding and the collabo bonus
			// list are the fields written as null when absent.
			string[] fields = new string[] {
"\"dungeon_id\":" + this.DungeonId.ToJson(),
"\"dungeon_type\":" + this.DungeonType.ToJson(),
"\"dungeon_level\":" + this.DungeonLevel.ToJson(),
"\"dungeon_name\":" + this.DungeonName.ToJson(),
"\"hunt_rate\":" + this.HuntRate.ToJson(),
"\"parameter_bonus_effect\":" + (this.ParameterBonusEffect != null ? "[" + string.Join(",", this.ParameterBonusEffect.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
"\"hunt_detail\":" + "[" + string.Join(",", this.HuntDetail.Select(i => i.ToJson()).ToArray()) + "]",
"\"campaign_expired_date\":" + (this.CampaignExpiredDate != null ? this.CampaignExpiredDate.ToJson() : "null"),
"\"hunt_rate_for_adding\":" + (this.HuntRateForAdding != null ? this.HuntRateForAdding.ToJson() : "null"),
"\"is_molale_free\":" + this.IsMolaleFree.ToJson(),
"\"card_rarity_collabo_point_bonus_list\":" + (this.CardRarityCollaboPointBonusList != null ? "[" + string.Join(",", this.CardRarityCollaboPointBonusList.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
};
			return "{" + string.Join(",", fields) + "}";
		}
		public Dungeon LoadJson(JsonData json)
		{
			return Dungeon.Parse(json);
		}
		public static Dungeon Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static Dungeon Parse(JsonData jsonData)
		{
			// Create builds the Dungeon from the parsed JSON value, and the cast null supplies the
			// target type.
			return jsonData.Create((Dungeon)null);
		}
		public static List<Dungeon> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<Dungeon>)null);
		}
		public enum AdvantageType
		{
			None = 0,
			Advantage = 1,
			Disadvantage = 2,
		}
		public enum DungeonType_Id
		{
			/// <summary>
			/// A Dungeon from the parameterless constructor has DungeonType 0, the same number as
			/// EXP.
			/// </summary>
			EXP = 0,
			Resource = 1,
			EventCampaign = 2,
		}
	}
}
