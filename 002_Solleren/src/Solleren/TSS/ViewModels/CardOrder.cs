/*
 * Sorts lists of card view models by one of a fixed set of rules keyed by CardOrderType, and
 * supplies the display names for those rules. The static constructor fills _desc with one
 * CardOrderDescription per type, each holding an optional filter, a rule-specific comparison and
 * names for the two directions. Get picks an entry and binds it to an optional base card and a
 * direction, and Sort runs it. CardComparer wraps each rule with an optional material step and
 * CardNumber and CardId tiebreaks, looking up master records through GameModel.Current.Master.
 * OrderSettings and FillSettingName turn the same table into named setting entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.Extensions;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

namespace Solleren.TSS.ViewModels
{
    public class CardOrder
    {
        /// <summary>
        /// Result of GetMaxElementResistance: the largest resistance value after capping, and the
        /// position in the resistance list where it was found.
        /// </summary>
        private struct MaxIndex
        {
            public int Max { get; set; }
            public int Index { get; set; }
        }

        /// <summary>
        /// Builds the full ordering for List.Sort from one rule: an optional material step, then
        /// the rule's Comparer, then CardNumber and CardId as tiebreaks.
        /// </summary>
        private class CardComparer : IComparer<CardViewModel>
        {
            public CardCharacter BaseCard { get; set; }
            public Comparer Comparer { get; set; }
            public bool MaterialToLast { get; set; }

            /// <summary>
            /// Looks up both cards' master records once per comparison and hands them to the rule,
            /// so the rule delegates do not repeat the lookup.
            /// </summary>
            public int Compare(CardViewModel vmx, CardViewModel vmy)
            {
                var x = vmx.Card;
                var y = vmy.Card;
                var mx = Master(x);
                var my = Master(y);
                // Null when there is no base card, so rule delegates can test either b or mb for
                // the no-base case.
                var mb = BaseCard != null ? Master(BaseCard) : null;

                int r = 0;

                // bool compares false before true, so negating it places materials before
                // non-materials in the comparer's order; Sort then reverses the list unless
                // descending, which moves them to the end.
                if (MaterialToLast)
                {
                    r = -mx.IsMaterial.CompareTo(my.IsMaterial);
                    if (r != 0)
                        return r;
                }

                r = Comparer(x, mx, y, my, BaseCard, mb);
                if (r != 0) return r;
                // List.Sort is not stable, so these final comparisons are what settle cards the
                // rule treats as equal.
                r = mx.CardNumber.CompareTo(my.CardNumber);
                if (r != 0) return r;
                return x.CardId.CompareTo(y.CardId);
            }
        }

        /// <summary>
        /// 並べ替えルール定義
        /// </summary>
        private class CardOrderDescription
        {
            public string UpName { get; set; }
            public string DownName { get; set; }

            public Selector Selector { get; set; }
            public Comparer Comparer { get; set; }

            public bool MaterialToLast { get; set; }

            /// <summary>
            /// Filters with Selector when one is set, sorts a fresh list in the comparer's order,
            /// then reverses it when descending is false. So with descending false the comparer's
            /// largest values come first: costs 1, 2, 3 sort to 1, 2, 3 and are returned as 3, 2,
            /// 1.
            /// </summary>
            public IEnumerable<CardViewModel> Sort(IEnumerable<CardViewModel> list, CardCharacter baseCard, bool descending)
            {
                var cc = new CardComparer()
                {
                    BaseCard = baseCard,
                    Comparer = Comparer,
                    MaterialToLast = MaterialToLast,
                };

                if (Selector != null)
                {
                    // The filter sees the same base card as the comparer, and may be null when no
                    // base card was given.
                    list = from x in list where Selector(x.Card, baseCard) select x;
                }
                var l = list.ToList();
                l.Sort(cc);
                if (!descending)
                    l.Reverse();

                return l;
            }
        }

        /// <summary>
        /// Receives each card with its master record and the base card with its master; b and mb
        /// are both null when no base card is set.
        /// </summary>
        private delegate int Comparer(CardCharacter x, CardCharacterMaster mx, CardCharacter y, CardCharacterMaster my, CardCharacter baseCard, CardCharacterMaster mb);
        private delegate bool Selector(CardCharacter x, CardCharacter baseCard);

        /// <summary>
        /// Filled once by the static constructor and read-only afterwards; every lookup by type
        /// goes through this table.
        /// </summary>
        private static readonly Dictionary<CardOrderType, CardOrderDescription> _desc;

        /// <summary>
        /// Display names are read from TermDefinition.Instance here, when the type is first used,
        /// and kept for the life of the process.
        /// </summary>
        static CardOrder()
        {
            var l = new Dictionary<CardOrderType, CardOrderDescription>();

            l.Add(
                CardOrderType.Rarity,
                new CardOrderDescription()
                {
                    UpName = TermDefinition.Instance.SortOrderRarityTextUp,
                    DownName = TermDefinition.Instance.SortOrderRarityTextDown,
                    Comparer = (x, mx, y, my, b, mb) =>
                    {
                        // Cost only decides between cards of equal rarity.
                        var r = mx.Rarity.CompareTo(my.Rarity);
                        if (r != 0)
                            return r;
                        r = mx.Cost.CompareTo(my.Cost);
                        return r;
                    },
                });

            // No DownName is set, so OrderSettings lists this rule only in the non-descending
            // direction.
            l.Add(
                CardOrderType.Acquisition,
                new CardOrderDescription()
                {
                    UpName = TermDefinition.Instance.SortOrderAcquisitionText,
                    Comparer = (x, mx, y, my, b, mb) => x.CardId.CompareTo(y.CardId),
                });

            l.Add(
                CardOrderType.UnionCount,
                new CardOrderDescription()
                {
                    UpName = TermDefinition.Instance.SortOrderUnionCountTextUp,
                    DownName = TermDefinition.Instance.SortOrderUnionCountTextDown,
                    Comparer = (x, mx, y, my, b, mb) => x.UnionCount.CompareTo(y.UnionCount),

                });

            l.Add(
                CardOrderType.Cost,
                new CardOrderDescription()
                {
                    UpName = TermDefinition.Instance.SortOrderCostTextUp,
                    DownName = TermDefinition.Instance.SortOrderCostTextDown,
                    Comparer = (x, mx, y, my, b, mb) => mx.Cost.CompareTo(my.Cost),
                });

            // Both directions share the same display text; within an element, rarity decides.
            l.Add(
                CardOrderType.Element,
                new CardOrderDescription()
                {
                    UpName = TermDefinition.Instance.SortOrderElementText,
                    DownName = TermDefinition.Instance.SortOrderElementText,
                    Comparer = (x, mx, y, my, b, mb) =>
                    {
                        var r = mx.Element.CompareTo(my.Element);
                        if (r != 0)
                            return r;
                        r = mx.Rarity.CompareTo(my.Rarity);
                        return r;
                    },
                });

            l.Add(
                CardOrderType.TroopCount,
                new CardOrderDescription()
                {
                    UpName = TermDefinition.Instance.SortOrderTroopCountTextUp,
                    DownName = TermDefinition.Instance.SortOrderTroopCountTextDown,
                    Comparer = (x, mx, y, my, b, mb) => x.TroopCount.CompareTo(y.TroopCount),

                });

            // The Of Original rules further down are the same comparisons with false passed
            // instead of true.
            l.Add(
                CardOrderType.CombatPower,
                new CardOrderDescription()
                {
                    UpName = TermDefinition.Instance.SortOrderCombatPowerTextUp,
                    DownName = TermDefinition.Instance.SortOrderCombatPowerTextDown,
                    Comparer = (x, mx, y, my, b, mb) =>
                    {
                        var cpx = x.GetCombatPower(true);
                        var cpy = y.GetCombatPower(true);
                        return cpx.CompareTo(cpy);
                    },
                    MaterialToLast = true,
                });

            l.Add(
                CardOrderType.Attack,
                new CardOrderDescription()
                {
                    UpName = TermDefinition.Instance.SortOrderAttackTextUp,
                    DownName = TermDefinition.Instance.SortOrderAttackTextDown,
                    Comparer = (x, mx, y, my, b, mb) =>
                    {
                        // CardModel must be assigned before this rule runs, as it is read here
                        // without a check.
                        var ox = CardModel.GetCardParameter(x.CardId, CardCharacterMaster.CardParameter.ATTACK, true);
                        var oy = CardModel.GetCardParameter(y.CardId, CardCharacterMaster.CardParameter.ATTACK, true);
                        return ox.CompareTo(oy);
                    },
                    MaterialToLast = true,
                });

            l.Add(
                CardOrderType.Move,
                new CardOrderDescription()
                {
                    UpName = TermDefinition.Instance.SortOrderMoveTextUp,
                    DownName = TermDefinition.Instance.SortOrderMoveTextDown,
                    Comparer = (x, mx, y, my, b, mb) => x.Move.CompareTo(y.Move),
                    MaterialToLast = true,
                });

            l.Add(
                CardOrderType.Destroy,
                new CardOrderDescription()
                {
                    UpName = TermDefinition.Instance.SortOrderDestroyUp,
                    DownName = TermDefinition.Instance.SortOrderDestroyDown,
                    Comparer = (x, mx, y, my, b, mb) =>
                    {
                        var ox = CardModel.GetCardParameter(x.CardId, CardCharacterMaster.CardParameter.DESTROY, true);
                        var oy = CardModel.GetCardParameter(y.CardId, CardCharacterMaster.CardParameter.DESTROY, true);
                        return ox.CompareTo(oy);
                    },
                    MaterialToLast = true,
                });

            l.Add(
                CardOrderType.Morale,
                new CardOrderDescription()
                {
                    UpName = TermDefinition.Instance.SortOrderMoraleUp,
                    DownName = TermDefinition.Instance.SortOrderMoraleDown,
                    Comparer = (x, mx, y, my, b, mb) => x.Morale.CompareTo(y.Morale),
                    MaterialToLast = true,
                });

            // Two separate chains of keys: one for when a base card is given and one for when it
            // is not; both end with Cost.
            l.Add(
                CardOrderType.Recommend,
                new CardOrderDescription()
                {
                    UpName = TermDefinition.Instance.SortOrderRecommendText,
                    Comparer = (x, mx, y, my, b, mb) =>
                    {
                        int r;

                        if (b != null)
                        {
                            // CompareBaseValue compares each card relative to the base card's
                            // value; the negation flips the sense of its result for CardId only,
                            // not for the later CardNumber and Element calls.
                            r = -Constants.CompareBaseValue(x.CardId, y.CardId, b.CardId);
                            if (r != 0) return r;
                            // Arguments are swapped here and on the TroopCount line, reversing
                            // those keys compared with the no-base branch below.
                            r = y.ProtectFlg.CompareTo(x.ProtectFlg);
                            if (r != 0) return r;
                            r = y.TroopCount.CompareTo(x.TroopCount);
                            if (r != 0) return r;
                            // The base card measures its difference to each card; the negation
                            // reverses the plain order of those differences.
                            int dx = b.GetDifferenceBySkill(x);
                            int dy = b.GetDifferenceBySkill(y);
                            r = -dx.CompareTo(dy);
                            if (r != 0) return r;
                            // mb is non-null in this branch because CardComparer derives it from
                            // the same base card as b.
                            r = Constants.CompareBaseValue(mx.CardNumber, my.CardNumber, mb.CardNumber);
                            if (r != 0) return r;
                            r = Constants.CompareBaseValue(mx.Element, my.Element, mb.Element); // 属性
                            if (r != 0) return r;
                            r = mx.Element.CompareTo(my.Element);
                            if (r != 0) return r;
                            r = my.Rarity.CompareTo(mx.Rarity);
                            if (r != 0) return r;
                            // First() throws on an empty skill list, so this key needs both cards
                            // to have at least one skill.
                            r = x.Skill.First().SkillId.CompareTo(y.Skill.First().SkillId);
                            if (r != 0) return r;
                        }
                        else
                        {
                            // Without a base card every key is compared in plain x-then-y order.
                            r = x.ProtectFlg.CompareTo(y.ProtectFlg);
                            if (r != 0) return r;
                            r = mx.Rarity.CompareTo(my.Rarity);
                            if (r != 0) return r;
                            r = mx.Cost.CompareTo(my.Cost);
                            if (r != 0) return r;
                            r = x.Skill.Count.CompareTo(y.Skill.Count);
                            if (r != 0) return r;

                            // Sums SkillLevel over the card's skills, skipping null entries; a
                            // total of exactly 30 is counted as 0, so levels 10, 10, 10 compare
                            // below a single skill at level 1.
                            int sx = 0;
                            foreach (var s in x.Skill)
                            {
                                if (s == null) continue;
                                sx += s.SkillLevel;
                            }
                            if (sx == 30)
                            {
                                sx = 0;
                            }

                            int sy = 0;
                            foreach (var s in y.Skill)
                            {
                                if (s == null) continue;
                                sy += s.SkillLevel;
                            }
                            if (sy == 30)
                            {
                                sy = 0;
                            }

                            r = sx.CompareTo(sy);
                            if (r != 0) return r;
                            r = x.UnionCount.CompareTo(y.UnionCount);
                            if (r != 0) return r;
                            r = x.TroopCount.CompareTo(y.TroopCount);
                            if (r != 0) return r;
                            r = mx.Element.CompareTo(my.Element);
                            if (r != 0) return r;
                        }

                        // Reached only when every earlier key in the chosen branch was equal.
                        r = mx.Cost.CompareTo(my.Cost);
                        return r;
                    }
                });

            l.Add(CardOrderType.SkillId,
                new CardOrderDescription()
                {
                    UpName = TermDefinition.Instance.SortOrderSkillIdUp,
                    DownName = TermDefinition.Instance.SortOrderSkillIdDown,
                    Comparer = (x, mx, y, my, b, mb) =>
                    {
                        // A card that shares the base card's master SkillId is ranked before any
                        // card that does not. If both cards match, or neither does, they are
                        // compared by SkillId.
                        if (b != null)
                        {
                            bool bx = mx.SkillId == Master(b).SkillId;
                            bool by = my.SkillId == Master(b).SkillId;
                            if (bx != by)
                                return bx ? -1 : 1;
                        }
                        return mx.SkillId.CompareTo(my.SkillId);
                    },
                    Selector = (x, baseCard) =>
                    {
                        // Keeps a card only if it shares at least one SkillId with the base card:
                        // with base skills 5 and 7, a card with skill 7 stays and a card with only
                        // skill 3 is dropped. Without a base card every card is kept.
                        if (baseCard != null)
                        {
                            var s1 = baseCard.Skill.Select((s) => s.SkillId);
                            var s2 = x.Skill.Select((s) => s.SkillId);
                            return s1.Intersect(s2).Any();
                        }
                        return true;
                    },
                    MaterialToLast = true,
                });

            // Same as CombatPower, passing false to GetCombatPower.
            l.Add(CardOrderType.CombatPowerOfOriginal,
                new CardOrderDescription()
                {
                    UpName = TermDefinition.Instance.SortOrderCombatPowerOfOriginalTextUp,
                    DownName = TermDefinition.Instance.SortOrderCombatPowerOfOriginalTextDown,
                    Comparer = (x, mx, y, my, b, mb) =>
                    {
                        var cpx = x.GetCombatPower(false);
                        var cpy = y.GetCombatPower(false);
                        return cpx.CompareTo(cpy);
                    },
                    MaterialToLast = true,
                });

            l.Add(CardOrderType.AttackOfOriginal,
                new CardOrderDescription()
                {
                    UpName = TermDefinition.Instance.SortOrderAttackOfOriginalTextUp,
                    DownName = TermDefinition.Instance.SortOrderAttackOfOriginalTextDown,
                    Comparer = (x, mx, y, my, b, mb) =>
                    {
                        var ox = CardModel.GetCardParameter(x.CardId, CardCharacterMaster.CardParameter.ATTACK, false);
                        var oy = CardModel.GetCardParameter(y.CardId, CardCharacterMaster.CardParameter.ATTACK, false);
                        return ox.CompareTo(oy);
                    },
                    MaterialToLast = true,
                });

            // Unlike the other parameter-based rules, MaterialToLast is not set, so materials are
            // ordered among the other cards.
            l.Add(CardOrderType.DestroyOfOriginal,
                new CardOrderDescription()
                {
                    UpName = TermDefinition.Instance.SortOrderDestroyOfOriginalUp,
                    DownName = TermDefinition.Instance.SortOrderDestroyOfOriginalDown,
                    Comparer = (x, mx, y, my, b, mb) =>
                    {
                        var ox = CardModel.GetCardParameter(x.CardId, CardCharacterMaster.CardParameter.DESTROY, false);
                        var oy = CardModel.GetCardParameter(y.CardId, CardCharacterMaster.CardParameter.DESTROY, false);
                        return ox.CompareTo(oy);
                    },
                });

            // Orders by the rank in each card's ability master, then ability id, then card number;
            // mb2 is named so to avoid the lambda parameter mb.
            l.Add(CardOrderType.AbilityRank,
                new CardOrderDescription()
                {
                    UpName = TermDefinition.Instance.SortOrderAbilityRankUp,
                    DownName = TermDefinition.Instance.SortOrderAbilityRankDown,
                    Comparer = (x, mx, y, my, b, mb) =>
                    {
                        // The ability master is fetched on every comparison, so a sort of n cards
                        // performs on the order of n log n lookups here.
                        var ma = GameModel.Current.Master.GetAbilityMaster(x.AbilityId);
                        var mb2 = GameModel.Current.Master.GetAbilityMaster(y.AbilityId);

                        int r1 = ma.AbilityRank.CompareTo(mb2.AbilityRank);
                        if (r1 != 0)
                            return r1;

                        int r2 = ma.AbilityId.CompareTo(mb2.AbilityId);
                        if (r2 != 0)
                            return r2;

                        int r = mx.CardNumber.CompareTo(my.CardNumber);
                        if (r != 0)
                            return r;
                        return r;
                    },
                    MaterialToLast = true,
                });

            l.Add(CardOrderType.ElementResistance,
                new CardOrderDescription()
                {
                    UpName = TermDefinition.Instance.SortOrderElementResistanceUp,
                    DownName = TermDefinition.Instance.SortOrderElementResistanceDown,
                    Comparer = (x, mx, y, my, b, mb) =>
                    {
                        // Each card's highest capped resistance decides first; the list position
                        // of that maximum then breaks ties, followed by AbilityId and CardNumber.
                        var rx = GetMaxElementResistance(x, mx);
                        var ry = GetMaxElementResistance(y, my);

                        int r1 = rx.Max.CompareTo(ry.Max);
                        if (r1 != 0)
                            return r1;

                        int r2 = rx.Index.CompareTo(ry.Index);
                        if (r2 != 0)
                            return r2;

                        int r3 = x.AbilityId.CompareTo(y.AbilityId);
                        if (r3 != 0)
                            return r3;

                        int r = mx.CardNumber.CompareTo(my.CardNumber);
                        if (r != 0)
                            return r;

                        return r;
                    },
                    MaterialToLast = true,
                });

            // Only UpName is set, so this rule has no descending entry in OrderSettings.
            l.Add(CardOrderType.Speed,
                new CardOrderDescription()
                {
                    UpName = TermDefinition.Instance.SortOrderSpeedUp,
                    Comparer = (x, mx, y, my, b, mb) =>
                    {
                        var ox = CardModel.GetCardParameter(x.CardId, CardCharacterMaster.CardParameter.SPEED, false);
                        var oy = CardModel.GetCardParameter(y.CardId, CardCharacterMaster.CardParameter.SPEED, false);
                        return ox.CompareTo(oy);
                    },
                    MaterialToLast = true,
                });
            _desc = l;
        }

        /// <summary>
        /// Shared by every comparer that calls GetCardParameter; must be set before sorting by
        /// those rules.
        /// </summary>
        public static CardModelBase CardModel { get; set; }

        private CardCharacter BaseCard { get; set; }

        private bool Descending { get; set; }

        private CardOrderDescription Description { get; set; }

        /// <summary>
        /// Returns a new list; the input sequence is only enumerated, and may be filtered down by
        /// the rule's Selector.
        /// </summary>
        public IEnumerable<CardViewModel> Sort(IEnumerable<CardViewModel> list)
        {
            return Description.Sort(list, BaseCard, Descending);
        }

        /// <summary>
        /// Picks the direction-specific display text; for rules without a DownName the descending
        /// case yields null.
        /// </summary>
        public string Name
        {
            get
            {
                if (Descending)
                    return Description.DownName;

                return Description.UpName;
            }
        }

        /// <summary>
        /// Indexes _desc directly, so a type with no entry throws KeyNotFoundException instead of
        /// returning a default order.
        /// </summary>
        public static CardOrder Get(CardOrderType type, CardCharacter baseCard, bool descending)
        {
            var d = _desc[type];
            return new CardOrder()
            {
                Description = d,
                BaseCard = baseCard,
                Descending = descending,
            };
        }

        /// <summary>
        /// Single point for master lookups used by the comparer and by the SkillId rule.
        /// </summary>
        private static CardCharacterMaster Master(CardCharacter c)
        {
            return GameModel.Current.Master.GetCardMaster(c);
        }

        /// <summary>
        /// Converts the stored int Type back to CardOrderType and fills Name from the matching
        /// direction, overwriting any existing Name.
        /// </summary>
        public static void FillSettingName(OrderSetting s)
        {
            var d = _desc[(CardOrderType)s.Type];

            if (s.Descending)
            {
                s.Name = d.DownName;
            }
            else
            {
                s.Name = d.UpName;
            }
        }

        public static void FillSettingName(IEnumerable<OrderSetting> settings)
        {
            foreach (var s in settings)
            {
                FillSettingName(s);
            }
        }

        /// <summary>
        /// Builds new OrderSetting objects on every enumeration: one non-descending entry per table
        /// entry, plus a descending one only when DownName is set.
        /// </summary>
        public static IEnumerable<OrderSetting> OrderSettings
        {
            get
            {
                foreach (var d in _desc)
                {
                    var s = new OrderSetting();
                    s.Name = d.Value.UpName;
                    s.Type = (int)d.Key;
                    s.Descending = false;
                    yield return s;

                    if (d.Value.DownName != null)
                    {
                        s = new OrderSetting();
                        s.Name = d.Value.DownName;
                        s.Type = (int)d.Key;
                        s.Descending = true;
                        yield return s;
                    }
                }

            }
        }

        /// <summary>
        /// Sums the card's own resistances onto the master's base values entry by entry, with null
        /// counted as 0, and finds the largest. Base 10, null, 40 with card 5, 60, null gives 15,
        /// 60, 40, so Max 60 and Index 1.
        /// </summary>
        private static MaxIndex GetMaxElementResistance(CardCharacter card, CardCharacterMaster cardMaster)
        {
            IEnumerable<int> zip_list = null;
            // With no per-card values, the base values alone are used, nulls again read as 0.
            if (card.ElementResistance == null)
            {
                zip_list = from x1 in cardMaster.BaseElementResistance select x1.HasValue ? x1.Value : 0;
            }
            else
            {
                zip_list = IEnumerableExtensions.Zip(cardMaster.BaseElementResistance, card.ElementResistance,
                    (int? x1, int? y1) => (x1.HasValue ? x1.Value : 0) + (y1.HasValue ? y1.Value : 0));
            }

            int max = 0;
            int indexMax = 0;
            int index = 0;
            // max starts at 0 and the test is strict, so the first position reaching the maximum
            // wins, and a list with no positive value returns Max 0 and Index 0.
            foreach (var n in zip_list)
            {
                if (max < n)
                {
                    max = n;
                    indexMax = index;
                }
                ++index;
            }
            // The cap applies after the search, so cards at 120 and 150 both report Max 100 and
            // are then told apart by Index.
            return new MaxIndex()
            {
                Max = Math.Min(max, 100),
                Index = indexMax,
            };
        }
    }
}
