/*
 * Decides, for a base card and material cards, whether the materials can limit-break or awaken the
 * base, and whether a material meant only for one of those uses is wrong for it. It also builds
 * limit-break level text and a recommended material list. Id-based overloads resolve ids to master
 * records and delegate to the overloads that take masters, where the rules are checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using UnityEngine;

namespace Solleren.TSS.Models
{
	public class UnionModel : ModelBase
	{
		public enum LimitBreakability
		{
			Disabled = 0,
			Possible = 1,
			IsMax = 2,
		}

		public UnionModel (GameModel game) : base(game) { }

		CardModel Card {
			get { return Game.Card; }
		}

		public bool CheckLimitBreak(int baseCardId, int materialCardId, bool checkMaxValid)
		{
			var materialCardIds = new List<int> { materialCardId };
			return CheckLimitBreak(baseCardId, materialCardIds, checkMaxValid);
		}

		public bool CheckLimitBreak(int baseCardId, IEnumerable<int> materialCardIds, bool checkMaxValid)
		{
			var materialCards = materialCardIds.Select(x => Card.Cards.GetCardAndMaster(x).Master);
			return CheckLimitBreak(baseCardId, materialCards, checkMaxValid);
		}

		/// <summary>
		/// True on the first material whose target rarities include the base rarity, whose cost is
		/// at least the base cost and whose element rule passes; e.g. base cost 5 accepts material
		/// cost 5 or 6 but not 4. A missing base card, or one whose master disables limit break,
		/// never qualifies.
		/// </summary>
		public bool CheckLimitBreak(int baseCardId, IEnumerable<CardCharacterMaster> materialCards, bool checkMaxValid)
		{
			var baseCardPair = GameModel.Current.Card.Cards.GetCardAndMaster(baseCardId);
			if (baseCardPair == null || !baseCardPair.Master.LimitBreakEnabled) return false;

			if (checkMaxValid && baseCardPair.Card.IsLimitBreakLevelMax()) return false;

			foreach (var m in materialCards)
			{
				// Materials without a target rarity list cannot serve for limit break and are
				// skipped.
				if (m == null || m.LimitBreakTargetRarity == null) continue;

				var isRarirityMatching = m.LimitBreakTargetRarity.Any(x => (x == baseCardPair.Master.Rarity));
				var isCostMatching = m.Cost >= baseCardPair.Master.Cost;
				var isElementMatching = CheckLimitBreakElementMatching(baseCardPair.Master, m);

				if (isRarirityMatching && isCostMatching && isElementMatching) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Current level 2, max 3 and a passing check give 3, so Possible; current level 3 with a
		/// passing check gives 4, so IsMax. Without a max level the result is Disabled.
		/// </summary>
		public UnionModel.LimitBreakability IsLimitBreakMaxValid(int baseCardId, IEnumerable<int> materialCardIds)
		{
			var baseCPair = GameModel.Current.Card.Cards.GetCardAndMaster(baseCardId);
			if (baseCPair == null || baseCPair.Master.LimitBreakMaxLevel.HasValue == false) {
				return UnionModel.LimitBreakability.Disabled;
			}

			var success = CheckLimitBreak(baseCardId, materialCardIds, false);
			var lbLevel = (baseCPair.Card.LimitBreakLevel ?? 0) + (success ? 1 : 0);
			return lbLevel <= baseCPair.Master.LimitBreakMaxLevel.Value ?
				UnionModel.LimitBreakability.Possible : UnionModel.LimitBreakability.IsMax;
		}

		/// <summary>
		/// E.g. a null level and max 4 give the label followed by 0/4; a null or non-positive max
		/// yields an empty string.
		/// </summary>
		public string GetLimitBreakLevelText(CardMasterPair pair)
		{
			var limitBreakLevelText = string.Empty;
			var limitBreakLevel = pair.Card.LimitBreakLevel ?? 0;
			var limitBreakMaxLevel = pair.Master.LimitBreakMaxLevel;

			if (limitBreakMaxLevel != null && limitBreakMaxLevel > 0) {
				limitBreakLevelText = TermDefinition.Instance.UnionInPossessionLimitBreakCount + limitBreakLevel + "/" + limitBreakMaxLevel;
			}

			return limitBreakLevelText;
		}

		public bool CheckLimitBreakElementMatching(CardCharacterMaster baseCardMaster, CardCharacterMaster materialCardMaster)
		{
			// A material with no target element accepts any base element; otherwise its target
			// element must equal the base card's.
			var targetElement = materialCardMaster.LimitBreakTargetElement ?? baseCardMaster.Element;
			return targetElement == baseCardMaster.Element;
		}

		/// <summary> 限界突破にしか使用できない素材カードか調べる </summary>
		public bool IsMismatchedLimitBreakWithMaterialOnlyCard(int baseCardId, CardCharacterMaster materialCardMaster)
		{
			// Only limit-break-only materials with a non-empty target rarity list can mismatch;
			// checkMaxValid is passed, so a base already at max also counts as a mismatch.
			if (!materialCardMaster.IsLimitBreakMaterial) return false;
			if (materialCardMaster.LimitBreakTargetRarity == null || !materialCardMaster.LimitBreakTargetRarity.Any()) return false;

			var materialCards = new List<CardCharacterMaster>() { materialCardMaster };
			return !CheckLimitBreak(baseCardId, materialCards, true);
		}

		public bool CheckArousal(int baseCardId, int materialCardId)
		{
			var materialCardIds = new List<int> { materialCardId };
			return CheckArousal(baseCardId, materialCardIds);
		}

		public bool CheckArousal(int baseCardId, IEnumerable<int> materialCardIds)
		{
			var materialCards = materialCardIds.Select(x => Card.Cards.GetCardAndMaster(x).Master);
			return CheckArousal(baseCardId, materialCards);
		}

		public bool CheckArousal(int baseCardId, IEnumerable<CardCharacterMaster> materialCards)
		{
			var baseCardPair = GameModel.Current.Card.Cards.GetCardAndMaster(baseCardId);
			// A base without an arousal card number cannot awaken; otherwise any non-null material
			// of type ARO suffices, with no rarity, cost or element check.
			if (baseCardPair == null || baseCardPair.Master.ArousalCardNumber == null) return false;

			foreach (var m in materialCards)
			{
				if (m == null) continue;

				if (m.CardType == CardType.ARO) return true;
			}
			return false;
		}
		
		/// <summary> 覚醒にしか使用できない素材カードか調べる </summary>
		public bool IsMismatchedArousalWithMaterialOnlyCard(int baseCardId, CardCharacterMaster materialCardMaster)
		{
			if (!materialCardMaster.IsArousalMaterial) return false;

			var materialCards = new List<CardCharacterMaster>() { materialCardMaster };
			return !CheckArousal(baseCardId, materialCards);
		}

		/// <summary> スキル覚醒にしか使用できない素材カードか調べる </summary>
		public bool IsMismatchedSkillLimitBreakWithMaterialOnlyCard(int baseCardId, CardCharacterMaster materialCardMaster)
		{
			// Skill limit-break materials mismatch when the base card has no skill that can
			// limit-break; other card types never do.
			if (materialCardMaster.CardType == CardType.SKILL_LIMIT) {
				var baseCardPair = GameModel.Current.Card.Cards.GetCardAndMaster(baseCardId);
				return !baseCardPair.Card.HasSkillThatCanLimitBreak();
			}
			return false;
		}

		public List<AddSkill> GetOddsAddSkill(CardCharacter baseCard,CardCharacter materialCard){
			// Only the material's first skill decides which skills can be added to the base card.
			SkillMaster sMaster = materialCard.Skill[0].GetSkillMaster();
			return sMaster.GetAddableSkills(baseCard);
		}

		public List<CardCharacter> BuildRecommendCards(CardCharacter baseCard, int materialStackSize, IEnumerable<int> cardIdList)
		{
			var baseMaster = baseCard.GetCardMaster();
			// Candidates share the base skill or element, pass isBaseStatus, rank below UR by enum
			// value, are not the base card, are not training, protected or registered for duel or
			// chain duel, and have no unit or one with MoveType 0.
			var cards = Card.Cards.Where(card => {
				var unit = this.Card.Units.GetByCardId(card.CardId);
				var master = card.GetCardMaster();
				if ((master.SkillId == baseMaster.SkillId || master.Element == baseMaster.Element) &&
				     isBaseStatus(card) &&
				    (int)master.Rarity < (int)Rarity.UR &&
					card.CardId != baseCard.CardId &&
					!this.Card.TroopQueue.CheckTraining(card.CardId) &&
					card.ProtectFlg == false &&
					card.DuelRegistered == false &&
					card.ChainDuelRegistered == false &&
					(unit == null || unit.MoveType == 0)
				) {
					return true;
				}
				return false;
			}).ToList();

			// Each key breaks ties of the one before: CompareBaseValue on card numbers against the
			// base's, reversed; rarity ascending; skill difference descending; element against the
			// base element; ability rank; element; master card number; card id descending.
			cards.Sort((a, b) => {
				var ma = a.GetCardMaster();
				var mb = b.GetCardMaster();

				{
					var result = -Constants.CompareBaseValue(
					a.CardNumber,b.CardNumber,baseCard.CardNumber);
					if (result != 0) return result;
				}

				{
					var result = ma.Rarity.CompareTo(mb.Rarity);
					if (result != 0) return result;
				}

				{
					var aaa = baseCard.GetDifferenceBySkill(a);
					var bbb = baseCard.GetDifferenceBySkill(b);
					var result = -aaa.CompareTo(bbb);
					if (result != 0) return result;
				}

				{
					var result = Constants.CompareBaseValue(ma.Element, mb.Element,
						baseMaster.Element);
					if (result != 0) return result;
				}

				{
					var result = a.GetAbilityMaster().AbilityRank.CompareTo(b.GetAbilityMaster().AbilityRank);
					if (result != 0) return result;
				}

				{
					var result = ma.Element.CompareTo(mb.Element);
					if (result != 0) return result;
				}

				{
					var result = ma.CardNumber.CompareTo(mb.CardNumber);
					if (result != 0) return result;
				}

				{
					var result = -a.CardId.CompareTo(b.CardId);
					return result;
				}
			});


			// Cards whose ids appear in cardIdList are removed while iterating a copy, since
			// removing from the list being enumerated would throw.
			List<CardCharacter> cards2 = new List<CardCharacter>(cards);
			foreach (var hoge in cardIdList){
				foreach (var fuga in cards2) {
					if (hoge.CompareTo(fuga.CardId) == 0 ){
						cards.Remove(fuga);
					}
				}
			}

			// E.g. 12 candidates with a stack size of 10 keep the first 10 in the sorted order.
			if (cards.Count() > materialStackSize) cards = cards.GetRange(0, materialStackSize);

			return cards;
		}

		/// <summary>
		/// True only with a UnionCount of zero, no limit-break level, base HP, MP, attack, speed
		/// and destroy equal to the master values, exactly one skill and a TroopCount of zero.
		/// </summary>
		private bool isBaseStatus( CardCharacter card){
			var master = card.GetCardMaster();
			return (card.UnionCount == 0 &&
				((card.LimitBreakLevel == null || card.LimitBreakLevel == 0) &&
					card.BaseMaxHp == master.BaseMaxHp &&
					card.BaseMaxMp == master.BaseMaxMp &&
					card.BaseAttack == master.BaseAttack &&
					card.BaseSpeed == master.BaseSpeed &&
					card.BaseDestroy == master.BaseDestroy &&
					card.Skill.Count == 1 && 
					card.TroopCount == 0));
		}
	}
}
