/*
 * Keeps in-memory collections of game entities. EntitySet<T> holds a list cache that is filled by
 * Init or by an asynchronous Load routine supplied by a subclass, and its Add, Replace and Remove
 * methods stamp GameModel.Current.Now into UpdateTime and raise Updated. CardSet takes its load
 * routine from the LoadAction delegate and pairs cards with master data for cost lookups. UnitSet
 * refuses loading and instead edits units in place: it clears card slots, finds units by village
 * or card, and reads troop counts and morale through a CardModelBase. Lookups scan the cache
 * linearly, and the cache stays null until Init or a finished Load sets it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.RPC;
using System.Collections;
using UnityEngine;

namespace Solleren.TSS.Models
{
    public class CardSet : EntitySet<CardCharacter>
    {
        /// <summary>
        /// Must be assigned before Load runs, because Load invokes it directly; a null delegate
        /// makes that call throw.
        /// </summary>
        public Func<Action<IList<CardCharacter>>, Action, IEnumerator> LoadAction;
        /// <summary>
        /// Source of the UnionCosts master table used by the two union cost methods.
        /// </summary>
        private GameModel _game;
        public CardSet(GameModel game)
        {
            _game = game;
        }

        public enum UnionResultType
        {
            /// <summary> 失敗 </summary>
            Failure,
            /// <summary> 成功 </summary>
            Success,
            /// <summary> 大成功 </summary>
            GreatSuccess
        }

        /// <summary>
        /// Hands the base class's success and error callbacks to LoadAction unchanged, so the
        /// caching and _isLoading handling stay in EntitySet.
        /// </summary>
        protected override IEnumerator Load(Action<IList<CardCharacter>> Loaded, Action OnError)
        {
            return LoadAction(Loaded, OnError);
        }

        /// <summary>
        /// Returns null for an id that is not cached; otherwise pairs the card with the master row
        /// that GameModel.Current.Master resolves for it.
        /// </summary>
        public CardMasterPair GetCardAndMaster(int cardId)
        {
            var card = GetById(cardId);
            if (card == null)
            {
                return null;
            }
            var cardMaster = GameModel.Current.Master.GetCardMaster(card);

            return new CardMasterPair(card, cardMaster);
        }

        /// <summary>
        /// Twice the master Cost, so a master cost of 15 gives 30. The id must belong to a cached
        /// card, because a null pair from GetCardAndMaster is dereferenced here.
        /// </summary>
        public double GetTroopProductCost(int cardId)
        {
            var model = GetCardAndMaster(cardId);
            return model.Master.Cost * 2;
        }

        /// <summary>
        /// Walks UnionCosts in master order, keeping each row's Cost, and stops at the first row
        /// whose Count exceeds the card's UnionCount. With rows (1,100), (3,200), (5,400) as
        /// (Count,Cost) and UnionCount 3, the first two rows do not stop the loop and the third row
        /// does, so the result is 400. If no row stops the loop, the last row's cost is returned,
        /// and an empty table gives 0. The card must be cached, because card.UnionCount is read
        /// without a null check.
        /// </summary>
        public int GetUnionLevelUpCost(int cardId)
        {
            var cost = 0;
            var card = GetById(cardId);
            foreach (var unionCost in _game.Master.UnionCosts)
            {
                cost = unionCost.Cost;
                if (unionCost.Count > card.UnionCount)
                {
                    break;
                }
            }
            return cost;
        }

        /// <summary>
        /// Returns false for an unknown id or a card without master data, so callers need no null
        /// checks.
        /// </summary>
        public bool IsMaterialExclusiveCard(int cardId)
        {
            var cardMaster = GetCardAndMaster(cardId);
            if (cardMaster != null && cardMaster.Master != null)
            {
                return cardMaster.Master.IsMaterial;
            }
            return false;
        }

        /// <summary>
        /// Applies exactly the same row selection as GetUnionLevelUpCost, so both return the same
        /// value for the same card.
        /// </summary>
        public int GetUnionCost(int cardId)
        {
            var cost = 0;
            var card = GetById(cardId);
            foreach (var unionCost in _game.Master.UnionCosts)
            {
                cost = unionCost.Cost;
                if (unionCost.Count > card.UnionCount)
                {
                    break;
                }
            }
            return cost;
        }

        /// <summary>
        /// Null entries and ids that are not cached are skipped, so an unfilled slot array can be
        /// passed as it is.
        /// </summary>
        public void SetDuelRegister(IEnumerable<int?> duelCards, bool isRegister)
        {
            foreach (var cardId in duelCards)
            {
                if (cardId == null)
                {
                    continue;
                }

                var card = GetById((int)cardId);
                if (card != null)
                {
                    card.DuelRegistered = isRegister;
                }
            }
        }

        /// <summary>
        /// Works like SetDuelRegister but sets the chain duel flag. The cards are changed in place
        /// and no Updated event is raised.
        /// </summary>
        public void SetChainDuelRegister(IEnumerable<int?> duelCards, bool isRegister)
        {
            foreach (var cardId in duelCards)
            {
                if (cardId == null)
                {
                    continue;
                }

                var card = GetById((int)cardId);
                if (card != null)
                {
                    card.ChainDuelRegistered = isRegister;
                }
            }
        }
    }

    /// <summary>
    /// T must expose EntityId, because every lookup matches on it. Enumerating the set yields
    /// nothing rather than throwing while the cache is still null.
    /// </summary>
    public abstract class EntitySet<T> : IEnumerable, IEnumerable<T> where T : IEntityItem
    {
        /// <summary>
        /// Raised with the whole new list by Init and by a successful Load, never by single-item
        /// edits.
        /// </summary>
        public event Action<IEnumerable<T>> Loaded;

        /// <summary>
        /// Null until the first Init or Load. Load replaces the whole list, while the edit methods
        /// change it in place.
        /// </summary>
        protected IList<T> _cache;

        /// <summary>
        /// Set when Load starts and cleared by either Load callback, so a second Load during a
        /// pending one gets an empty routine.
        /// </summary>
        bool _isLoading = false;
        /// <summary>
        /// Stays at DateTime.MinValue until the first Init, Load or edit, which lets callers tell
        /// whether the set was ever filled.
        /// </summary>
        protected DateTime updateTime = DateTime.MinValue;
        /// <summary>
        /// Set by Invalidate and consumed by LoadIfInvalid, which turns the next LoadIfInvalid call
        /// into a real reload.
        /// </summary>
        private bool isInvalid = false;

        public enum EntitySetUpdateType
        {
            Add,
            Remove,
            Replace
        }

        /// <summary>
        /// Raised by Add, Replace, Remove and RemoveRange with the change kind and the affected
        /// items. Init, Load and Clear do not raise it.
        /// </summary>
        public event Action<EntitySetUpdateType, IEnumerable<T>> Updated;

        public IEnumerable<T> Cache { get { return this._cache; } }
        public DateTime UpdateTime { get { return this.updateTime; } }

        protected EntitySet()
        {
        }

        protected abstract IEnumerator Load(Action<IList<T>> Loaded, Action OnError);

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public void Init(IEnumerable<T> items)
        {
            // Copies the items into a new list, so later changes to the caller's sequence do not
            // reach the cache.
            this._cache = new List<T>(items);
            this.updateTime = GameModel.Current.Now;
            if (Loaded != null)
            {
                Loaded(this._cache);
            }
        }

        /// <summary>
        /// Empties the list in place without stamping UpdateTime or raising any event. A set that
        /// was never loaded stays null.
        /// </summary>
        public void Clear()
        {
            if (this._cache != null)
            {
                this._cache.Clear();
            }
        }

        /// <summary>
        /// The flag is set when Load is called and cleared only by one of the two callbacks. The
        /// success callback adopts the supplied list, stamps the time and raises Loaded.
        /// </summary>
        public IEnumerator Load()
        {
            if (this._isLoading)
            {
                return Solleren.IteratorTasks.Util.EmptyRoutine();
            }
            this._isLoading = true;

            return this.Load(delegate(IList<T> list)
                             {
                                 // Takes the supplied list itself as the cache, unlike Init, which
                                 // builds a new list.
                                 this._cache = list;
                                 this.updateTime = GameModel.Current.Now;
                                 if (Loaded != null)
                                 {
                                     Loaded(list);
                                 }
                                 // Cleared after Loaded runs, so a handler that calls Load from
                                 // inside Loaded gets an empty routine.
                                 this._isLoading = false;
                             }, () => { this._isLoading = false; });
        }

        /// <summary>
        /// Performs no duplicate check and needs a loaded cache, because _cache is used directly.
        /// </summary>
        public void Add(T item)
        {
            this._cache.Add(item);
            var items = new[] { item };
            this.updateTime = GameModel.Current.Now;
            this.RaiseUpdated(EntitySetUpdateType.Add, items);
        }

        /// <summary>
        /// Finds the position of the first item with the same EntityId. With cached ids [4, 7, 9],
        /// replacing id 7 stops the count at 1 and overwrites that slot. Replacing id 5 runs the
        /// count up to 3, which equals Count, so the item is appended through Add and an Add event
        /// is raised instead of Replace.
        /// </summary>
        public void Replace(T item)
        {
            var count = 0;
            foreach (var i in _cache)
            {
                if (i.EntityId == item.EntityId)
                {
                    break;
                }
                count++;
            }
            if (count == _cache.Count)
            {
                Add(item);
                return;
            }
            else
            {
                _cache[count] = item;
            }
            this.updateTime = GameModel.Current.Now;
            var items = new[] { item };
            this.RaiseUpdated(EntitySetUpdateType.Replace, items);
        }

        /// <summary>
        /// Matches by T's equality rather than by EntityId. The Remove event is raised even when
        /// the item was not in the cache.
        /// </summary>
        public void Remove(T item)
        {
            this._cache.Remove(item);
            var items = new[] { item };
            this.updateTime = GameModel.Current.Now;
            this.RaiseUpdated(EntitySetUpdateType.Remove, items);
        }

        public void RemoveRange(IEnumerable<T> items)
        {
            // Materialises the sequence once, so a lazy source such as Find is not enumerated
            // again when the event passes the same items to listeners.
            items = items.ToList();
            foreach (var item in items)
            {
                this._cache.Remove(item);
            }
            this.updateTime = GameModel.Current.Now;
            this.RaiseUpdated(EntitySetUpdateType.Remove, items);
        }

        public void RemoveById(int id)
        {
            var card = GetById(id);
            if (card != null)
            {
                Remove(card);
            }
        }

        /// <summary>
        /// Find yields one entry per id, with default(T) for ids that are not cached, so the count
        /// check skips only an empty id list.
        /// </summary>
        public void RemoveByIds(IEnumerable<int> ids)
        {
            var datas = Find(ids);
            if (datas.Count() > 0)
            {
                RemoveRange(datas);
            }
        }

        /// <summary>
        /// Lazy: each GetById runs only when the result is enumerated, which the ToList call in
        /// RemoveRange does exactly once.
        /// </summary>
        private IEnumerable<T> Find(IEnumerable<int> ids)
        {
            foreach (var id in ids)
            {
                yield return GetById(id);
            }
        }

        /// <summary>
        /// Returns an empty enumerator while the cache is null, so foreach over an unloaded set
        /// does nothing.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            if (Cache == null)
            {
                return Enumerable.Empty<T>().GetEnumerator();
            }
            return Cache.GetEnumerator();
        }

        /// <summary>
        /// Returns 0 for an unloaded set. Calls on the set itself bind to this method instead of
        /// the LINQ Count.
        /// </summary>
        public int Count()
        {
            return this._cache == null ? 0 : this._cache.Count;
        }

        /// <summary>
        /// Returns default(T) only when the set is unloaded. A loaded but empty list makes the
        /// indexer throw.
        /// </summary>
        public T First()
        {
            if (this._cache == null)
            {
                return default(T);
            }
            return this._cache[0];

        }

        /// <summary>
        /// Only marks the set as stale. The reload waits for the next LoadIfInvalid call.
        /// </summary>
        public void Invalidate()
        {
            this.isInvalid = true;
        }

        public IEnumerator LoadIfInvalid()
        {
            if (this.isInvalid)
            {
                // The flag is cleared before Load, so it is consumed even when Load returns an
                // empty routine because another load is pending.
                this.isInvalid = false;
                return this.Load();
            }
            return Solleren.IteratorTasks.Util.EmptyRoutine();
        }

        /// <summary>
        /// Linear scan over the null-safe enumerator that returns the first match. It returns
        /// default(T) when nothing matches or the set is unloaded.
        /// </summary>
        public T GetById(int id)
        {
            foreach (var card in this)
            {
                if (card.EntityId == id)
                    return card;
            }
            return default(T);
        }

        /// <summary>
        /// Copies the event into no local before calling it, so the null check and the call each
        /// read the field.
        /// </summary>
        private void RaiseUpdated(EntitySetUpdateType type, IEnumerable<T> items)
        {
            if (this.Updated != null)
            {
                this.Updated(type, items);
            }
        }
    }

    public class UnitSet : EntitySet<Unit>
    {
        /// <summary>
        /// Source of troop counts, morale values and the card set used by IsAllUnitMemberMoralMax.
        /// </summary>
        private CardModelBase cardModel;

        public enum CanDispatchFlg
        {
            Possible,
            ImpossibleAllianceVillage,
            ImpossibleProtect,
            ImpossibleHoliday,
            ImpossibleBeginner,
            ImpossibleNonaggression,
            ImpossibleAdjoin,
            ImpossibleEnemyUserFall,
            ImpossibleEnemyAllianceFall,
            ImpossibleMyUserFall,
            ImpossibleAllianceFall,
            ImpossibleMorale,
            ImpossibleWarTheirTerritory
        }

        public enum CanReinforceFlg
        {
            Possible,
            ImpossibleVacant,
            ImpossibleAlliance,
            ImpossibleLimit
        }

        /// <summary>
        /// The numeric values are the integers stored in Unit.MoveType, which the code converts in
        /// both directions with int casts.
        /// </summary>
        public enum MoveType
        {
            Stay = 0,
            ReInforcement = 301,
            Attack = 302,
            UnitReturn = 304,
            StayOther = 305,
            Dungeon = 307,
            WarReInforcement = 1503,
            WarAttack = 1504,
            WarUnitReturn = 1505,
            WarStayOther = 1506
        }

        public UnitSet(CardModelBase cardModel)
        {
            this.cardModel = cardModel;
        }

        /// <summary>
        /// Units cannot come in through Load. They enter the set through Init, Add or Replace.
        /// </summary>
        protected override IEnumerator Load(Action<IList<Unit>> Loaded, Action OnError)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A unit that is moving but has no entry with its UnitId in the given queue is reset.
        /// Reinforcement becomes StayOther, war reinforcement becomes WarStayOther, and every other
        /// move type becomes Stay. Units are changed in place and no Updated event is raised.
        /// </summary>
        public void Validate(IEnumerable<QueueBattle> queue)
        {
            foreach (var item in this)
            {
                var unit = item;
                if (unit.IsMoving() && !queue.Any(x => x.UnitId == unit.UnitId))
                {
                    switch (unit.MoveType)
                    {
                        case (int)MoveType.ReInforcement:
                        {
                            unit.MoveType = (int)MoveType.StayOther;
                        }
                            break;
                        case (int)MoveType.WarReInforcement:
                        {
                            unit.MoveType = (int)MoveType.WarStayOther;
                        }
                            break;
                        default:
                        {
                            unit.MoveType = (int)MoveType.Stay;
                        }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the card from every slot of every unit, so a card held in several slots is
        /// removed from all of them. No Updated event is raised.
        /// </summary>
        public void RemoveCard(int cardId)
        {
            // Uses Cache directly instead of the null-safe enumerator, so the set must be loaded.
            var units = Cache;
            foreach (var unit in units)
            {
                if (unit.FrontCardId == cardId)
                {
                    unit.FrontCardId = null;
                }
                if (unit.MiddleCardId == cardId)
                {
                    unit.MiddleCardId = null;
                }
                if (unit.BackCardId == cardId)
                {
                    unit.BackCardId = null;
                }
            }
        }

        /// <summary>
        /// Keeps cache order, which GetIndex relies on for its positions.
        /// </summary>
        public List<Unit> GetByVillageId(int villageId)
        {
            var list = new List<Unit>();
            foreach (var item in this)
            {
                if (item.VillageId == villageId)
                {
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Matches on UnitId, whereas GetById matches on EntityId.
        /// </summary>
        private Unit GetByUnitId(int unitId)
        {
            foreach (var item in this)
            {
                if (item.UnitId == unitId)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first unit that holds the card in any of its three slots, or null.
        /// </summary>
        public Unit GetByCardId(int cardId)
        {
            foreach (var item in this)
            {
                if (item.FrontCardId == cardId || item.MiddleCardId == cardId || item.BackCardId == cardId)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Looks the unit up by EntityId. The Replace call stamps UpdateTime and raises a Replace
        /// event for the changed unit.
        /// </summary>
        public void SetUnitMoveType(int unitId, MoveType moveType)
        {
            var unit = GetById(unitId);
            if (unit != null)
            {
                unit.MoveType = (int)moveType;

                Replace(unit);
            }
        }

        public bool CheckCostAndTroopCount(int unitId)
        {     
            return true;
        }

        /// <summary>
        /// Sums cardModel.GetTotalTroopCount over each unit's card ids in the village. A village
        /// with no units gives 0.
        /// </summary>
        public int GetTotalVillageTroopCount(int villageId)
        {
            var unitList = GetByVillageId(villageId);
            var count = 0;
            foreach (var unit in unitList)
            {
            	count += cardModel.GetTotalTroopCount(unit.CardIds);
            }
            return count;
        }

        /// <summary>
        /// First strips each new card id from every unit, so a card moved in from another unit
        /// leaves its old slot. It then writes the new slot array and finally replaces or adds each
        /// card in cardModel.Cards.
        /// </summary>
        public void UpdateCardCharacter(int unitId, int?[] cardIds, List<CardCharacter> cards, CardModelBase cardModel)
        {
            var unit = GetByUnitId(unitId);
            foreach (var cardId in cardIds)
            {
                if (cardId != null)
                {
                    // Goes through the cardModel parameter rather than this set. When
                    // cardModel.Units is this set, this removal must come before the assignment
                    // below, or it would clear the slots just written.
                    cardModel.Units.RemoveCard(cardId.Value);
                }
            }
            if (unit != null)
            {
                unit.CardIds = cardIds;
            }
            foreach (var card in cards)
            {
                cardModel.Cards.Replace(card);
            }
        }

        /// <summary>
        /// Returns false for an unknown unit.
        /// </summary>
        public bool UnitEquals(int unitId, int?[] cardIds)
        {
            var unit = GetByUnitId(unitId);
            if (unit != null)
            {
                return UnitEquals(unit.CardIds, cardIds);
            }
            return false;
        }

        /// <summary>
        /// Compares slots 0 to 2 by position, so both arrays need at least three entries. Two nulls
        /// count as equal. [5, null, 8] matches [5, null, 8], but [5, 8, null] does not.
        /// </summary>
        public bool UnitEquals(int?[] srcCardIds, int?[] dstCardIds)
        {
            return srcCardIds[0] == dstCardIds[0] &&
                   srcCardIds[1] == dstCardIds[1] &&
                   srcCardIds[2] == dstCardIds[2];
        }

        /// <summary>
        /// Returns the unit's 1-based position among its village's units in cache order. For
        /// village units U10, U12 and U15, unit 12 gives 2. An unknown unit gives 0.
        /// </summary>
        public int GetIndex(int unitId)
        {
            var unit = GetByUnitId(unitId);
            if (unit == null)
            {
                return 0;
            }
            var list = GetByVillageId(unit.VillageId);
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].UnitId == unitId)
                {
                    return i + 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// すべてのカードのモラルが最大かを返します。
        /// </summary>
        public bool IsAllUnitMemberMoralMax(int unitId)
        {
            // Returns true for an unknown unit, for null CardIds and for cards that are not
            // cached. Only a cached card whose current morale is below 100 makes the result false.
            var unit = GetByUnitId(unitId);
            if (unit != null)
            {
                if (unit.CardIds != null)
                {
                    foreach (int? cardId in unit.CardIds)
                    {
                        if (cardId != null)
                        {
                            var card = cardModel.Cards.GetById((int)cardId);
                            if (card != null)
                            {
                                var moral = cardModel.GetNowMorale(card.CardId);
                                if (moral < 100)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
    }
}
