/*
 * Captures one card's figures at the start of a battle: IDs, starting HP and maximum HP, plus four
 * optional values. It follows the common RPC pattern. Parse(string) parses text with JsonMapper
 * and then builds through Parse(JsonData), ParseList builds a list from one JSON text, and
 * ToString renders the object back as JSON.
 */
using System.Linq;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC {
	public class BattleReportCardInfo : IJsonLoadable<BattleReportCardInfo>
	{
		public BattleReportCardInfo(int cardId, int cardNumber, int battleStartHp, int battleStartMaxHp, int? combatPower, bool? isMaxCombatPower, int? morale, int? troopCount)
		{
			CardId = cardId;
			CardNumber = cardNumber;
			BattleStartHp = battleStartHp;
			BattleStartMaxHp = battleStartMaxHp;
			CombatPower = combatPower;
			IsMaxCombatPower = isMaxCombatPower;
			Morale = morale;
			TroopCount = troopCount;
		}

		public BattleReportCardInfo()
		{
		}

		public override string ToString()
		{
			// Each of the four nullable members is checked and written as null when empty. A card
			// with only the required values therefore still yields eight keys, with the last four
			// reading null.
			var strings = new[] {
				"\"card_id\":" + CardId.ToJson(),
				"\"card_number\":" + CardNumber.ToJson(),
				"\"battle_start_hp\":" + BattleStartHp.ToJson(),
				"\"battle_start_max_hp\":" + BattleStartMaxHp.ToJson(),
				"\"combat_power\":" + (CombatPower != null ? CombatPower.ToJson() : "null"),
				"\"is_max_combat_power\":" + (IsMaxCombatPower != null ? IsMaxCombatPower.ToJson() : "null"),
				"\"morale\":" + (Morale != null ? Morale.ToJson() : "null"),
				"\"troop_count\":" + (TroopCount != null ? TroopCount.ToJson() : "null")
			};
			return "{" + string.Join(",", strings) + "}";
		}

		/// <summary>
		/// 武将カードID
		/// </summary>
		public int CardId
		{
			get;
			set;
		}

		/// <summary>
		/// 武将カード番号
		/// </summary>
		public int CardNumber
		{
			get;
			set;
		}

		/// <summary>
		/// 戦闘開始時HP
		/// </summary>
		public int BattleStartHp
		{
			get;
			set;
		}

		/// <summary>
		/// 戦闘開始時最大HP
		/// </summary>
		public int BattleStartMaxHp
		{
			get;
			set;
		}

		/// <summary>
		/// 戦力(戦闘開始時)
		/// </summary>
		public int? CombatPower
		{
			get;
			set;
		}

		/// <summary>
		/// 戦力最大か
		/// </summary>
		public bool? IsMaxCombatPower
		{
			get;
			set;
		}

		/// <summary>
		/// 士気(攻撃の場合のみ)
		/// </summary>
		public int? Morale
		{
			get;
			set;
		}

		/// <summary>
		/// 部隊数(攻撃の場合のみ)
		/// </summary>
		public int? TroopCount
		{
			get;
			set;
		}

		/// <summary>
		/// Does not touch the current instance; it returns a fresh object from Parse(JsonData).
		/// Because no instance state is used, it works the same from any instance, including one
		/// made by the empty constructor.
		/// </summary>
		public BattleReportCardInfo LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static BattleReportCardInfo Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static BattleReportCardInfo Parse(JsonData jsonData)
		{
			return jsonData.Create((BattleReportCardInfo) null);
		}

		public static List<BattleReportCardInfo> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<BattleReportCardInfo>) null);
		}

	}
}
