/*
 * Holds one card character record and derives its displayed and computed stats from it. Base
 * values sit in the Status list, and per-parameter bonuses sit in BonusStatus, read through a
 * lazily built cache. Effective stats prefer a non-null bonus over the base value, and combat
 * power sums four of them. Limit, ability and troop figures combine the record with master data
 * looked up through GameModel.Current. The record is copied through the copy constructor, written
 * out as JSON text by ToString and read back through Parse.
 */
namespace Solleren.TSS.RPC
{
	using Solleren.TSS.Models;
	using Solleren.TSS.Models.Tasks;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public class CardCharacter : IEntityItem, IJsonLoadable<CardCharacter>
	{
		/// <summary>
		/// Bonus and tactics-effect lists are indexed by parameter value minus 2, while Status is
		/// indexed by parameter value minus 1. The bonus lists therefore have no slot for
		/// Status[0]. For example, a parameter of value 3 reads Status[2] but BonusStatusCache[1].
		/// </summary>
		private const int ParameterOffset = 2;

		/// <summary>
		/// Null until BonusStatusCache is first read with a non-null BonusStatus; nothing else
		/// resets it.
		/// </summary>
		private List<double?> bonusStatusCache;

		/// <summary>
		/// Copies every list into a new list so edits to the copy do not reach the original's
		/// lists. Skill objects themselves are shared, because only the list is new. Status, Skill,
		/// LastRecoveryHpDate and LastRecoveryMoraleDate are read without null checks, so they must
		/// be set on the original. The private cache is not copied and is rebuilt from the copied
		/// BonusStatus on first use.
		/// </summary>
		public CardCharacter(CardCharacter original)
			: this(
				original.CardNumber,
				original.CardId,
				original.Morale,
				original.UnionCount,
				original.ArousalCount,
				original.DuelRegistered,
				original.ChainDuelRegistered,
				new List<double>(original.Status),
				original.BonusStatus != null ? new List<double?>(original.BonusStatus) : null,
				original.WarIsTacticsEffect != null ? new List<bool?>(original.WarIsTacticsEffect) : null,
				original.LimitBreakLevel,
				original.ElementResistance != null ? new List<int?>(original.ElementResistance) : null,
				original.StateResistance != null ? new List<int?>(original.StateResistance) : null,
				original.AbilityId,
				original.TroopCount,
				original.LastRecoveryHpDate.Clone() as string,
				original.FullRecoveryHpDate != null ? original.FullRecoveryHpDate.Clone() as string : null,
				original.LastRecoveryMoraleDate.Clone() as string,
				original.FullRecoveryMoraleDate != null ? original.FullRecoveryMoraleDate.Clone() as string : null,
				original.LastRecoveryTroopDate != null ? original.LastRecoveryTroopDate.Clone() as string : null,
				original.FullRecoveryTroopDate != null ? original.FullRecoveryTroopDate.Clone() as string : null,
				original.IsBoostRecoveryHp,
				original.IsBoostRecoveryMorale,
				original.IsBoostRecoveryTroop,
				original.WarMaxBonusStatus != null ? new List<double?>(original.WarMaxBonusStatus) : null,
				original.ProtectFlg,
				new List<Skill>(original.Skill))
		{
		}

		/// <summary>
		/// Leaves every property at its default, with lists null, for the JSON loader to fill in.
		/// </summary>
		public CardCharacter()
		{
		}

		public CardCharacter(int cardNumber, int cardId, int morale, int unionCount, int arousalCount, bool duelRegistered, bool? chainDuelRegistered, List<double> status, List<double?> bonusStatus, List<bool?> warIsTacticsEffect, int? limitBreakLevel, List<int?> elementResistance, List<int?> stateResistance, int abilityId, int troopCount, string lastRecoveryHpDate, string fullRecoveryHpDate, string lastRecoveryMoraleDate, string fullRecoveryMoraleDate, string lastRecoveryTroopDate, string fullRecoveryTroopDate, bool? isBoostRecoveryHp, bool? isBoostRecoveryMorale, bool? isBoostRecoveryTroop, List<double?> warMaxBonusStatus, bool protectFlg, List<Skill> skill)
		{
			this.CardNumber = cardNumber;
			this.CardId = cardId;
			this.Morale = morale;
			this.UnionCount = unionCount;
			this.ArousalCount = arousalCount;
			this.DuelRegistered = duelRegistered;
			this.ChainDuelRegistered = chainDuelRegistered;
			this.Status = status;
			this.BonusStatus = bonusStatus;
			this.WarIsTacticsEffect = warIsTacticsEffect;
			this.LimitBreakLevel = limitBreakLevel;
			this.ElementResistance = elementResistance;
			this.StateResistance = stateResistance;
			this.AbilityId = abilityId;
			this.TroopCount = troopCount;
			this.LastRecoveryHpDate = lastRecoveryHpDate;
			this.FullRecoveryHpDate = fullRecoveryHpDate;
			this.LastRecoveryMoraleDate = lastRecoveryMoraleDate;
			this.FullRecoveryMoraleDate = fullRecoveryMoraleDate;
			this.LastRecoveryTroopDate = lastRecoveryTroopDate;
			this.FullRecoveryTroopDate = fullRecoveryTroopDate;
			this.IsBoostRecoveryHp = isBoostRecoveryHp;
			this.IsBoostRecoveryMorale = isBoostRecoveryMorale;
			this.IsBoostRecoveryTroop = isBoostRecoveryTroop;
			this.WarMaxBonusStatus = warMaxBonusStatus;
			this.ProtectFlg = protectFlg;
			this.Skill = skill;
		}

		/// <summary>
		/// Snapshots BonusStatus on the first read and keeps returning that snapshot. Later
		/// replacing or editing BonusStatus is not seen once the cache exists. While BonusStatus is
		/// null, nothing is cached and the check repeats on each read.
		/// </summary>
		public List<double?> BonusStatusCache
		{
			get
			{
				if (this.bonusStatusCache == null)
				{
					if (this.BonusStatus != null)
					{
						this.bonusStatusCache = this.BonusStatus.ToList<double?>();
					}
					else
					{
						this.bonusStatusCache = null;
					}
				}
				return this.bonusStatusCache;
			}
		}

		/// <summary>
		/// Current HP is stored in Status[0]. The setter writes into the shared Status list, so
		/// copies made afterwards carry the new value.
		/// </summary>
		public int Hp
		{
			get { return (int)this.Status[0]; }
			set { this.Status[0] = value; }
		}

		public int BaseMaxHp
		{
			get { return (int)this.Status[1]; }
		}

		public int BaseMaxMp
		{
			get { return (int)this.Status[2]; }
		}

		public int BaseAttack
		{
			get { return (int)this.Status[3]; }
		}

		public int BaseSpeed
		{
			get { return (int)this.Status[4]; }
		}

		public double BaseMove
		{
			get { return this.Status[5]; }
		}

		public double BaseDestroy
		{
			get { return this.Status[6]; }
		}

		/// <summary>
		/// The bonus getters convert nullable doubles to nullable ints, truncating toward zero, and
		/// keep null as "no bonus".
		/// </summary>
		private int? BonusMaxHp
		{
			get
			{
				double? ret = this.GetBonusStatus(CardCharacterMaster.CardParameter.MAX_HP);
				return ret.HasValue ? (int?)ret.Value : null;
			}
		}

		private int? BonusMaxMp
		{
			get
			{
				double? ret = this.GetBonusStatus(CardCharacterMaster.CardParameter.MAX_MP);
				return ret.HasValue ? (int?)ret.Value : null;
			}
		}

		private int? BonusAttack
		{
			get
			{
				double? ret = this.GetBonusStatus(CardCharacterMaster.CardParameter.ATTACK);
				return ret.HasValue ? (int?)ret.Value : null;
			}
		}

		private int? BonusSpeed
		{
			get
			{
				double? ret = this.GetBonusStatus(CardCharacterMaster.CardParameter.SPEED);
				return ret.HasValue ? (int?)ret.Value : null;
			}
		}

		private double? BonusMove
		{
			get { return this.GetBonusStatus(CardCharacterMaster.CardParameter.MOVE); }
		}

		private double? BonusDestroy
		{
			get { return this.GetBonusStatus(CardCharacterMaster.CardParameter.DESTROY); }
		}

		/// <summary>
		/// Offset 1: a parameter of value p reads Status[p - 1]. A value below 1 or beyond the list
		/// throws.
		/// </summary>
		public double GetBaseStatus(CardCharacterMaster.CardParameter statusParameter)
		{
			return this.Status[(int)statusParameter - 1];
		}

		/// <summary>
		/// Returns null when there is no bonus list, and also when the slot itself holds null.
		/// Callers treat both as "use the base value".
		/// </summary>
		public double? GetBonusStatus(CardCharacterMaster.CardParameter statusParameter)
		{
			return this.BonusStatusCache != null
				? this.BonusStatusCache[(int)statusParameter - ParameterOffset]
				: null;
		}

		/// <summary>
		/// Uses the same minus-2 offset as the bonus list. A null entry at the read slot throws,
		/// because .Value is taken once the list exists.
		/// </summary>
		public bool IsWarTacticsEffect(CardCharacterMaster.CardParameter statusParameter)
		{
			return this.WarIsTacticsEffect != null && this.WarIsTacticsEffect[(int)statusParameter - 2].Value;
		}

		/// <summary>
		/// True when any of the four stats that make up combat power carries a tactics effect.
		/// </summary>
		public bool IsWarTacticsEffectForCombatPower()
		{
			return this.IsWarTacticsEffect(CardCharacterMaster.CardParameter.MAX_HP)
				|| this.IsWarTacticsEffect(CardCharacterMaster.CardParameter.MAX_MP)
				|| this.IsWarTacticsEffect(CardCharacterMaster.CardParameter.ATTACK)
				|| this.IsWarTacticsEffect(CardCharacterMaster.CardParameter.SPEED);
		}

		/// <summary>
		/// Sums the four base stats without bonuses. For example, 1200 + 300 + 450 + 150 gives 1350
		/// + 750 = 2100.
		/// </summary>
		public int BaseCombatPower
		{
			get { return this.BaseMaxHp + this.BaseMaxMp + this.BaseAttack + this.BaseSpeed; }
		}

		/// <summary>
		/// The effective stats below take the bonus when its slot is non-null, and otherwise fall
		/// back to the matching Status entry.
		/// </summary>
		public int MaxHp
		{
			get { return this.BonusMaxHp ?? this.BaseMaxHp; }
		}

		public int MaxMp
		{
			get { return this.BonusMaxMp ?? this.BaseMaxMp; }
		}

		public int Attack
		{
			get { return this.BonusAttack ?? this.BaseAttack; }
		}

		public int Speed
		{
			get { return this.BonusSpeed ?? this.BaseSpeed; }
		}

		public double Move
		{
			get { return this.BonusMove ?? this.BaseMove; }
		}

		public double Destroy
		{
			get { return this.BonusDestroy ?? this.BaseDestroy; }
		}

		public string CombatPowerName
		{
			get { return TermDefinition.Instance.CombatPower; }
		}

		public string HpName
		{
			get { return TermDefinition.Instance.HP; }
		}

		public string MaxHpName
		{
			get { return TermDefinition.Instance.MaxHP; }
		}

		public string MaxMpName
		{
			get { return TermDefinition.Instance.MaxMP; }
		}

		public string AttackName
		{
			get { return TermDefinition.Instance.AttackPoint; }
		}

		public string SpeedName
		{
			get { return TermDefinition.Instance.SpeedPoint; }
		}

		public string MoveName
		{
			get { return TermDefinition.Instance.MovePoint; }
		}

		public string DestroyName
		{
			get { return TermDefinition.Instance.DestroyPower; }
		}

		public string LimitBreakName
		{
			get { return TermDefinition.Instance.LimitBreak; }
		}

		/// <summary>
		/// Eight labels. The first seven follow the Status index order used by Hp through
		/// BaseDestroy, and the limit break label is appended last.
		/// </summary>
		public List<string> StatusName
		{
			get
			{
				return new List<string>()
				{
					this.HpName, 
					this.MaxHpName, 
					this.MaxMpName, 
					this.AttackName, 
					this.SpeedName, 
					this.MoveName, 
					this.DestroyName,
					this.LimitBreakName
				};
			}
		}

		public CardCharacter Clone()
		{
			CardCharacter ret = new CardCharacter(this);
			return ret;
		}

		/// <summary>
		/// Each call looks the master up again by CardNumber; nothing is cached here.
		/// </summary>
		public CardCharacterMaster GetCardMaster()
		{
			CardCharacterMaster master = GameModel.Current.Master.GetCardMaster(this.CardNumber);
			return master;
		}

		public CardAbilityMaster GetAbilityMaster()
		{
			CardAbilityMaster master = GameModel.Current.Master.GetAbilityMaster(this.AbilityId);
			return master;
		}

		/// <summary>
		/// Counts skill ids found on only one side, but ignores this card's max-level skills
		/// entirely. Intersect and Except use set semantics, so duplicate ids count once. Example:
		/// this has skills 1 (max level), 2 and 3, and other has 3 and 4. Then values1 is {2,3},
		/// values2 is {3,4} and the shared id is 3, giving 1 + 1 = 2.
		/// </summary>
		public int GetDifferenceBySkill(CardCharacter other)
		{
			int[] values1 = this.Skill.FindAll((x) => { return x.IsMaxLevel() == false; }).Select(x => x.SkillId).ToArray();
			int[] values2 = other.Skill.Select(x => x.SkillId).ToArray();
			int[] duplicates = values1.Intersect(values2).ToArray();

			int ret = values1.Except(duplicates).Count() + values2.Except(duplicates).Count();
			return ret;
		}

		/// <summary>
		/// A missing master maximum and a missing level both count as 0. With no maximum defined,
		/// any non-negative level already reports as max.
		/// </summary>
		public bool IsLimitBreakLevelMax()
		{
			var limitBreakMaxLevel = this.GetCardMaster().LimitBreakMaxLevel;
			if (limitBreakMaxLevel == null) limitBreakMaxLevel = 0;
			return (this.LimitBreakLevel ?? 0) >= limitBreakMaxLevel;
		}

		/// <summary>
		/// Stops at the first skill whose master entry is Active; an empty skill list gives false.
		/// </summary>
		public bool HasActiveSkill()
		{

			foreach (Skill skill in this.Skill)
			{
				SkillMaster skillMaster = GameModel.Current.Master.GetSkillMaster(skill.SkillId);
				if (skillMaster.getSkillType() == SkillMaster.SkillTypeOptions.Active)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// The indicator is shown before the request and hidden on completion whether or not it
		/// failed. Only on success are the skill point cost deducted, the skill removed and the
		/// callback run; on error the callback is never called. The skill id must still be in the
		/// list at completion, since FindIndex gives -1 otherwise and RemoveAt then throws.
		/// </summary>
		public void DeleteSkill(int skillId, bool chargeFlg, System.Action callback)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			GameModel.Current.StartTask(GameModel.Current.Api.DeleteSkillAsync(skillId, this.CardId, chargeFlg).OnComplete(_ =>
				{
					GameModel.Current.IndicatorController.EndIndicator();
					if (_.Error == null)
					{
						UserModel user = GameModel.Current.User;
						user.UserPoint.Sp -= user.DeleteSkillCost;
						int index = Skill.FindIndex((x) => { return x.SkillId == skillId; });
						this.Skill.RemoveAt(index);
						callback();
					}
				}));
		}

		/// <summary>
		/// skillIndex is a position in this card's Skill list, not a skill id.
		/// </summary>
		public string GetSkillDetailText(int skillIndex)
		{
			Skill skill = this.Skill[skillIndex];
			SkillMaster skillMaster = GameModel.Current.Master.GetSkillMaster(skill.SkillId);
			return skillMaster.GetSkillDetailText(skill.SkillLevel);
		}

		/// <summary>
		/// An ability with a StatusKey of k applies only to the parameter whose value is k + 1, so
		/// k lines up with Status[k]. For example, a key of 3 matches the parameter of value 4. Any
		/// other parameter, or a null key, yields null.
		/// </summary>
		public double? GetAbilityBouns(CardCharacterMaster.CardParameter statusParameter)
		{
			double? value = null;

			CardAbilityMaster master = GameModel.Current.Master.GetAbilityMaster(this.AbilityId);
			if (master.StatusKey != null)
			{
				if (master.StatusKey.Value + 1 == (int)statusParameter)
				{
					value = master.StatusValue;
				}
			}

			return value;
		}

		/// <summary>
		/// Each parameter is truncated to int before adding, so fractional parts are dropped per
		/// stat, not on the total.
		/// </summary>
		public int GetLimitCombatPower()
		{
			int ret = 0;
			ret += (int)GetLimitCardParameter(CardCharacterMaster.CardParameter.MAX_HP);
			ret += (int)GetLimitCardParameter(CardCharacterMaster.CardParameter.MAX_MP);
			ret += (int)GetLimitCardParameter(CardCharacterMaster.CardParameter.ATTACK);
			ret += (int)GetLimitCardParameter(CardCharacterMaster.CardParameter.SPEED);
			return ret;
		}

		/// <summary>
		/// Adds the master limit, the ability bonus and the level times the per-level limit break
		/// gain, with missing parts counted as 0. Example: a limit of 1000, an ability bonus of 50,
		/// and level 2 at 30 per level give 1000 + 50 + 60 = 1110.
		/// </summary>
		public double GetLimitCardParameter(CardCharacterMaster.CardParameter statusParameter)
		{
			var master = this.GetCardMaster();
			double limit = master.GetLimitStatus(statusParameter);
			double abilityBounus = this.GetAbilityBouns(statusParameter) ?? 0;
			double limitBreak = (this.LimitBreakLevel ?? 0) * (master.GetLimitBreakStatus(statusParameter) ?? 0);
			double value = limit + abilityBounus + limitBreak;
			return value;
		}

		/// <summary>
		/// True as soon as any skill reports it can limit break; an empty list gives false.
		/// </summary>
		public bool HasSkillThatCanLimitBreak()
		{
			var skills = this.Skill;
			var result = from s in skills where s.CanLimitBreak() select s;
			return result.Count() > 0;
		}

		/// <summary>
		/// With isIncludeTroopBonus true, each stat takes its bonus when present; otherwise only
		/// base values are summed.
		/// </summary>
		internal int GetCombatPower(bool isIncludeTroopBonus)
		{
			int ret = 0;
			ret += (int)this.GetCardParameter(CardCharacterMaster.CardParameter.MAX_HP, isIncludeTroopBonus);
			ret += (int)this.GetCardParameter(CardCharacterMaster.CardParameter.MAX_MP, isIncludeTroopBonus);
			ret += (int)this.GetCardParameter(CardCharacterMaster.CardParameter.ATTACK, isIncludeTroopBonus);
			ret += (int)this.GetCardParameter(CardCharacterMaster.CardParameter.SPEED, isIncludeTroopBonus);
			return ret;
		}

		/// <summary>
		/// Despite the flag's name, "troop bonus" here means the stored bonus list; no troop count
		/// is involved.
		/// </summary>
		public double GetCardParameter(CardCharacterMaster.CardParameter statusParameter, bool isIncludeTroopBonus)
		{
			double cardParameter;
			if (isIncludeTroopBonus == true)
			{
				double? bonusParameter = this.GetBonusStatus(statusParameter);
				cardParameter = bonusParameter ?? this.GetBaseStatus(statusParameter);
			}
			else
			{
				cardParameter = this.GetBaseStatus(statusParameter);
			}
			return cardParameter;
		}

		/// <summary>
		/// Estimates combat power for a given troop count, independent of the card's own
		/// TroopCount.
		/// </summary>
		public int GetTroopBonusCombatPower(int troopCount)
		{
			int ret = 0;
			ret += (int)this.GetTroopBonusParameter(CardCharacterMaster.CardParameter.MAX_HP, troopCount);
			ret += (int)this.GetTroopBonusParameter(CardCharacterMaster.CardParameter.MAX_MP, troopCount);
			ret += (int)this.GetTroopBonusParameter(CardCharacterMaster.CardParameter.ATTACK, troopCount);
			ret += (int)this.GetTroopBonusParameter(CardCharacterMaster.CardParameter.SPEED, troopCount);
			return ret;
		}

		/// <summary>
		/// Adds a percentage of the master's stat to the base value. Example: a base of 500, a
		/// master stat of 400, 10 troops and a ratio of 5 give 400 * (10 * 5 * 0.01) = 200, for 700
		/// in all. Zero or negative troops return the base value without touching master data.
		/// </summary>
		public double GetTroopBonusParameter(CardCharacterMaster.CardParameter statusParameter, int troopCount)
		{
			double baseParameter = this.GetBaseStatus(statusParameter);
			if (troopCount <= 0)
			{
				return baseParameter;
			}

			double cardParameter = this.GetCardMaster().GetStatus(statusParameter);
			double effectRatio = GameModel.Current.Master.SmallMasters.Data.TroopEffectRatio.GetStatus(statusParameter);
			double troopBonusparameter = cardParameter * (troopCount * effectRatio * .01);
			return baseParameter + troopBonusparameter;
		}

		/// <summary>
		/// True when the cached bonus list has at least one non-null slot. A missing list or an
		/// all-null list gives false.
		/// </summary>
		public bool IsBonusStatus()
		{
			if (this.BonusStatusCache != null)
			{
				foreach (var bonus in this.BonusStatusCache)
				{
					if (bonus != null) return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The entity key is the card id, not CardNumber; CardNumber selects the master record.
		/// </summary>
		public int EntityId
		{
			get { return this.CardId; }
		}

		public int CardNumber { get; set; }

		public int CardId { get; set; }

		public int Morale { get; set; }

		public int UnionCount { get; set; }

		public int ArousalCount { get; set; }

		public bool DuelRegistered { get; set; }

		public bool? ChainDuelRegistered { get; set; }

		/// <summary>
		/// Base stats in the fixed order read by Hp through BaseDestroy: at least seven entries are
		/// needed.
		/// </summary>
		public List<double> Status { get; set; }

		public List<double?> BonusStatus { get; set; }

		public List<bool?> WarIsTacticsEffect { get; set; }

		public int? LimitBreakLevel { get; set; }

		public List<int?> ElementResistance { get; set; }

		public List<int?> StateResistance { get; set; }

		public int AbilityId { get; set; }

		public int TroopCount { get; set; }

		public string LastRecoveryHpDate { get; set; }

		public string FullRecoveryHpDate { get; set; }

		public string LastRecoveryMoraleDate { get; set; }

		public string FullRecoveryMoraleDate { get; set; }

		public string LastRecoveryTroopDate { get; set; }

		public string FullRecoveryTroopDate { get; set; }

		public bool? IsBoostRecoveryHp { get; set; }

		public bool? IsBoostRecoveryMorale { get; set; }

		public bool? IsBoostRecoveryTroop { get; set; }

		public List<double?> WarMaxBonusStatus { get; set; }

		public bool ProtectFlg { get; set; }

		public List<Skill> Skill { get; set; }

		/// <summary>
		/// Writes JSON by hand with fixed snake_case keys in a fixed order. Nullable values and
		/// optional lists are emitted as JSON null. Status and Skill are iterated without null
		/// checks, so both must be set.
		/// </summary>
		public override string ToString()
		{
			string[] members = new string[]
			{
				"\"card_number\":" + JsonExtensions.ToJson(this.CardNumber),
				"\"card_id\":" + JsonExtensions.ToJson(this.CardId),
				"\"morale\":" + JsonExtensions.ToJson(this.Morale),
				"\"union_count\":" + JsonExtensions.ToJson(this.UnionCount),
				"\"arousal_count\":" + JsonExtensions.ToJson(this.ArousalCount),
				"\"duel_registered\":" + JsonExtensions.ToJson(this.DuelRegistered),
				"\"chain_duel_registered\":" + (this.ChainDuelRegistered.HasValue ? JsonExtensions.ToJson(this.ChainDuelRegistered) : "null"),
				"\"status\":[" + string.Join(",", this.Status.Select((double i) => JsonExtensions.ToJson(i)).ToArray()) + "]",
				"\"bonus_status\":" + (this.BonusStatus != null ? "[" + string.Join(",", this.BonusStatus.Select((double? i) => JsonExtensions.ToJson(i)).ToArray()) + "]" : "null"),
				"\"war_is_tactics_effect\":" + (this.WarIsTacticsEffect != null ? "[" + string.Join(",", this.WarIsTacticsEffect.Select((bool? i) => JsonExtensions.ToJson(i)).ToArray()) + "]" : "null"),
				"\"limit_break_level\":" + (this.LimitBreakLevel.HasValue ? JsonExtensions.ToJson(this.LimitBreakLevel) : "null"),
				"\"element_resistance\":" + (this.ElementResistance != null ? "[" + string.Join(",", this.ElementResistance.Select((int? i) => JsonExtensions.ToJson(i)).ToArray()) + "]" : "null"),
				"\"state_resistance\":" + (this.StateResistance != null ? "[" + string.Join(",", this.StateResistance.Select((int? i) => JsonExtensions.ToJson(i)).ToArray()) + "]" : "null"),
				"\"ability_id\":" + JsonExtensions.ToJson(this.AbilityId),
				"\"troop_count\":" + JsonExtensions.ToJson(this.TroopCount),
				"\"last_recovery_hp_date\":" + JsonExtensions.ToJson(this.LastRecoveryHpDate),
				"\"full_recovery_hp_date\":" + (this.FullRecoveryHpDate != null ? JsonExtensions.ToJson(this.FullRecoveryHpDate) : "null"),
				"\"last_recovery_morale_date\":" + JsonExtensions.ToJson(this.LastRecoveryMoraleDate),
				"\"full_recovery_morale_date\":" + (this.FullRecoveryMoraleDate != null ? JsonExtensions.ToJson(this.FullRecoveryMoraleDate) : "null"),
				"\"last_recovery_troop_date\":" + (this.LastRecoveryTroopDate != null ? JsonExtensions.ToJson(this.LastRecoveryTroopDate) : "null"),
				"\"full_recovery_troop_date\":" + (this.FullRecoveryTroopDate != null ? JsonExtensions.ToJson(this.FullRecoveryTroopDate) : "null"),
				"\"is_boost_recovery_hp\":" + (this.IsBoostRecoveryHp.HasValue ? JsonExtensions.ToJson(this.IsBoostRecoveryHp) : "null"),
				"\"is_boost_recovery_morale\":" + (this.IsBoostRecoveryMorale.HasValue ? JsonExtensions.ToJson(this.IsBoostRecoveryMorale) : "null"),
				"\"is_boost_recovery_troop\":" + (this.IsBoostRecoveryTroop.HasValue ? JsonExtensions.ToJson(this.IsBoostRecoveryTroop) : "null"),
				"\"war_max_bonus_status\":" + (this.WarMaxBonusStatus != null ? "[" + string.Join(",", this.WarMaxBonusStatus.Select((double? i) => JsonExtensions.ToJson(i)).ToArray()) + "]" : "null"),
				"\"protect_flg\":" + JsonExtensions.ToJson(this.ProtectFlg),
				"\"skill\":[" + string.Join(",", this.Skill.Select((Skill i) => JsonExtensions.ToJson(i)).ToArray()) + "]"
			};
			return "{" + string.Join(",", members) + "}";
		}

		/// <summary>
		/// Ignores this instance's current values and returns a newly parsed object.
		/// </summary>
		public CardCharacter LoadJson(LitJson.Solleren.JsonData json)
		{
			return Parse(json);
		}

		public static CardCharacter Parse(string json)
		{
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}

		/// <summary>
		/// The typed null argument selects the CardCharacter overload of JsonExtensions.Create.
		/// </summary>
		public static CardCharacter Parse(LitJson.Solleren.JsonData jsonData)
		{
			return JsonExtensions.Create(jsonData, (CardCharacter)null);
		}

		/// <summary>
		/// The typed null list argument selects the list overload, so a JSON array yields one
		/// CardCharacter per element.
		/// </summary>
		public static List<CardCharacter> ParseList(string json)
		{
			return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), (List<CardCharacter>)null);
		}
	}
}
