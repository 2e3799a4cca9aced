/*
 * Specialises the card model for war and strife modes, sending unit edits, dispatches, cancels and
 * returns to either the strife API or the war API, chosen by GameModel.Current.War.IsStrife. Most
 * requests begin the screen indicator before the call and end it in the completion. Troop counts
 * and bonus stats are interpolated from the card's recovery progress toward
 * War.TrainTroopCountMax, and that interpolation is bypassed for units on the move and in the
 * WarCardSelector and StrifeInformation scenes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.Models.Card;
using System.Linq;

namespace Solleren.TSS.Models
{
    public class WarCardModel : CardModelBase
    {
        /// <summary>
        /// Card ids picked in the war card selection flow.
        /// </summary>
        public List<int> SelectedCardIds = new List<int>();

        public WarCardModel(GameModel game) : base(game) { }

        /// <summary>
        /// Registers nothing outside war. In war, the battle queue and the status are both
        /// refreshed on an interval of 30.
        /// </summary>
        protected override IEnumerable<System.IDisposable> RegisterIntervalUpdate(IUpdater updater)
        {
            if (((IGameModelInitializer)Game).IsWar())
            {
                yield return updater.RegisterIntervalUpdate(30, () => BattleQueue.Update(Game.Now));
                yield return updater.RegisterIntervalUpdate(30, UpdateStatus);
            }
        }

        /// <summary>
        /// Sums each card's stored TroopCount, skipping null ids and ids with no card. For ids {3,
        /// null, 7} with troops 10 and 20 the result is 30, or 10 if card 7 is missing. Recovery is
        /// not applied here, unlike GetNowTroops.
        /// </summary>
        public override int GetTotalTroopCount(IEnumerable<int?> ids)
        {
            int totalTroopCount = 0;
            foreach (var id in ids)
            {
                if (!id.HasValue) continue;
                var pair = Cards.GetCardAndMaster(id.Value);
                if (pair == null) continue;

                totalTroopCount += pair.Card.TroopCount;
            }
            return totalTroopCount;
        }

        public override void SellCardCharacter(IEnumerable<int> cardIds, System.Action<SellCardCharacterResponse> successFunc){      
        }

        public override Task<ProtectCardCharacterResponse> ProtectCardCharacter(IEnumerable<int> cardIds, bool protectFlg)
        {
            return null;
        }

        public override void SetUnitCardCharacter(int villageId, int unitId, int?[] cardIds, System.Action onSuccess){
            // An unchanged composition sends no request and calls onSuccess right away.
            if (!Units.UnitEquals(unitId, cardIds))
            {
                // Ended inside SetWarUnitCardCharacter or SetStrifeUnitCardCharacter, whichever
                // runs.
                GameModel.Current.IndicatorController.BeginIndicator();
                var callback = new System.Action<List<CardCharacter>>((cards)=>{ 
                    // Applies the server's card list to the local unit before the caller's
                    // onSuccess runs.
                    Units.UpdateCardCharacter(unitId,cardIds, cards, this);
                    if (onSuccess != null)
                    {
                        onSuccess();
                    }
                });

                if(GameModel.Current.War.IsStrife){
                    SetStrifeUnitCardCharacter(villageId, unitId, cardIds, callback);
                }else{
                    SetWarUnitCardCharacter(villageId, unitId, cardIds, callback);
                }
            }
            else if (onSuccess != null)
            {
                onSuccess();
            }
        }

        public void SetWarUnitCardCharacter(int villageId, int unitId, int?[] cardIds, System.Action<List<CardCharacter>> onSuccess)
        {
            var task = Game.Api.SetWarUnitCardCharacterAsync(villageId, unitId, new List<int?>(cardIds))
                .OnComplete(t =>
                {
                    // Ends the indicator even on error. In that case onSuccess and the local unit
                    // update are both skipped.
                    GameModel.Current.IndicatorController.EndIndicator();
                    if(t.Error == null){
                        if (onSuccess != null)
                        {
                            onSuccess(t.Result.Card);
                        }
                    }
                });

            Game.StartTask(task);
        }

        public void SetStrifeUnitCardCharacter(int villageId, int unitId, int?[] cardIds, System.Action<List<CardCharacter>> onSuccess)
        {
            var task = Game.Api.SetStrifeUnitCardCharacterAsync(villageId, unitId, new List<int?>(cardIds))
                .OnComplete(t =>
                {
                    GameModel.Current.IndicatorController.EndIndicator();
                    if(t.Error == null){
                        // In strife mode the unit is updated here and then again by the callback
                        // that SetUnitCardCharacter passes in.
                        Units.UpdateCardCharacter(unitId, cardIds, t.Result.Card, this);
                        if (onSuccess != null)
                        {
                            onSuccess(t.Result.Card);
                        }
                    }
                });

            Game.StartTask(task);
        }

        public override void DispatchUnit(int unitId, int moveType, int targetX, int targetY, System.Action<QueueBattle> callback)
        {
            if(GameModel.Current.War.IsStrife){
                Game.StartTask(Game.Api.DispatchStrifeUnitAsync(unitId, moveType, targetX, targetY)
                    .OnComplete(t =>
                    {
                        if (t.Error == null)
                        {
                            OnDispatchUnitComplete(t.Result.Queue, unitId, callback);
                            Game.StrifeSynchronize();
                        }
                        else
                        {
                            // A failed dispatch puts the unit back to Stay, so the local move
                            // state does not stay set when the server rejected the move.
                            Units.SetUnitMoveType(unitId, UnitSet.MoveType.Stay);
                        }
                    }));
            }else{
                Game.StartTask(Game.Api.DispatchWarUnitAsync(unitId, moveType, targetX, targetY)
                    .OnComplete(t =>
                    {
                        if (t.Error == null){
                            OnDispatchUnitComplete(t.Result.Queue, unitId, callback);
                            Game.WarSynchronize();
                        }else{
                            Units.SetUnitMoveType(unitId, UnitSet.MoveType.Stay);
                        }
                    }));   
            }
        }

        public override void CancelQueueBattle(int queueId)
        {
            if(GameModel.Current.War.IsStrife)
            {
                Game.StartTask(Game.Api.CancelStrifeQueueBattleAsync(queueId)
                    .OnComplete(t => OnCancelQueueBattleComplete(t, (t.Error == null) ? t.Result.Queue : null, queueId, UnitSet.MoveType.WarUnitReturn)));
            }
            else
            {
                Game.StartTask(Game.Api.CancelWarQueueBattleAsync(queueId)
                    .OnComplete(t => OnCancelQueueBattleComplete(t, (t.Error == null) ? t.Result.Queue : null, queueId, UnitSet.MoveType.WarUnitReturn)));
            }
        }

        public override void ReturnTroopsNow(int queueId)
        {
            var queue = BattleQueue.GetById(queueId);
            // Acts only for an existing queue whose OperationKindId is 1505 and only outside
            // strife. Otherwise nothing is sent and no indicator starts.
            if(queue != null && queue.OperationKindId == 1505 && !GameModel.Current.War.IsStrife){
                GameModel.Current.IndicatorController.BeginIndicator();
                Game.StartTask(Game.Api.ReturnWarTroopsNowAsync(queueId)
                .OnComplete(t => { 
                    GameModel.Current.IndicatorController.EndIndicator();
                    // Unit and UserPoint are null when the request failed.
                    OnReturnTroopsNowComplete(t, queueId, (t.Error == null) ? t.Result.Unit : null, (t.Error == null) ? t.Result.UserPoint : null);}));
            }
        }
        public override void ReturnReinforce(int unitId)
        {
            GameModel.Current.IndicatorController.BeginIndicator();
            // Ends the indicator, replaces the local unit, and queues the return trip from the
            // response.
            var onComplete = new System.Action<Unit, QueueBattle>((unit, queue) =>
            {
                GameModel.Current.IndicatorController.EndIndicator();
                Units.Replace(unit);
                BattleQueue.Add(queue);
            });
            if(GameModel.Current.War.IsStrife){
                // The completion reads t.Result only when there is no error, and otherwise ends
                // the indicator directly.
                Game.StartTask(Game.Api.ReturnStrifeReinforceTroopsWaitingAsync(unitId)
                    .OnComplete(t => { if (t.Error == null) onComplete(t.Result.Unit, t.Result.ReturnQueue); else GameModel.Current.IndicatorController.EndIndicator(); }));
            }else{
                Game.StartTask(Game.Api.ReturnWarReinforceTroopsWaitingAsync(unitId)
                    .OnComplete(t => { if (t.Error == null) onComplete(t.Result.Unit, t.Result.ReturnQueue); else GameModel.Current.IndicatorController.EndIndicator(); }));
            }
        }

        public override int GetTrainTroopCountMax()
        {
            return Game.War.TrainTroopCountMax;
        }

        /// <summary>
        /// In the selection and strife-information scenes a card is shown at full HP. Elsewhere the
        /// current HP is computed through the two-argument overload with false.
        /// </summary>
        public override int GetNowHp(int cardId)
        {
            string sceneName = GameModel.Current.GetCurrentSceneName();
            if (sceneName == "WarCardSelector" || sceneName == "StrifeInformation")
            {
                return GetMaxHp(cardId);
            }
            else
            {
                return GetNowHp(cardId, false);
            }
        }

        public override int GetNowTroops(int cardId, bool isForceCalc)
        {
            var card = Cards.GetById(cardId);

            int result = card.TroopCount;
            int max = GetTrainTroopCountMax();
            var unit = Units.GetByCardId(card.CardId);
            // A unit with a non-zero MoveType is away, so its stored count is returned without
            // recovery.
            if (unit != null && unit.MoveType != 0)
            {
                return result;
            }

            if (result < max)
            {
                double nowRate = NowRate(cardId, card.LastRecoveryTroopDate, card.FullRecoveryTroopDate, isForceCalc);
                // Adds the recovered share of the deficit, truncated to int. With troops 40, max
                // 100 and a rate of 0.5, the result is 40 + 30 = 70.
                result += (int)((max - result) * nowRate);
            }
            return result;
        }


        public override void UpdateTroopBonus(CardMasterPair pair, int troopCount)
        {
            // Both lists are indexed in step below. BonusStatusCache must have at least as many
            // entries as BonusStatus.
            if (pair.Card.BonusStatus == null || pair.Card.WarMaxBonusStatus == null) return;

            var unit = Units.GetByCardId(pair.Card.CardId);
            if (unit != null && unit.MoveType != 0)
            {
                return;
            }

            for (int i = 0; i < pair.Card.BonusStatus.Count; i++)
            {
                if (!pair.Card.WarMaxBonusStatus[i].HasValue) continue;
                if (!pair.Card.BonusStatus[i].HasValue) continue;

                // By default the full war-max bonus applies. That holds in the selection and
                // strife-information scenes, and whenever the full-recovery date is not after the
                // last-recovery date.
                float rate = 1;
                string sceneName = GameModel.Current.GetCurrentSceneName();
                if (sceneName != "StrifeInformation" && sceneName != "WarCardSelector")
                {
                    // Cards without both recovery dates keep their previous cached value for this
                    // index.
                    if (string.IsNullOrEmpty(pair.Card.LastRecoveryTroopDate)
                        || string.IsNullOrEmpty(pair.Card.FullRecoveryTroopDate)) continue;

                    if (System.DateTime.Parse(pair.Card.FullRecoveryTroopDate)
                        > System.DateTime.Parse(pair.Card.LastRecoveryTroopDate))
                    {
                        // The recovered fraction, capped at 1. With stored 40, troopCount 70 and
                        // max 100, the rate is 30 / 60 = 0.5.
                        rate = Mathf.Min((troopCount - pair.Card.TroopCount) / (float)(GetTrainTroopCountMax() - pair.Card.TroopCount), 1);
                    }
                }
                // Interpolates between the base and war-max bonus. With base 10, max 30 and rate
                // 0.5, the cached value is 20.
                pair.Card.BonusStatusCache[i] = (pair.Card.BonusStatus[i] + rate * (pair.Card.WarMaxBonusStatus[i] - pair.Card.BonusStatus[i]));

            }
        }

        /// <summary>
        /// The same war lock message is returned for every tab.
        /// </summary>
        public override string GetUnitLockText(int tabNo)
        {
            return TermDefinition.Instance.WarUnitLockMessage;
        }

        public override CardDetailType GetSoriteType()
        {
            return CardDetailType.WarSortie;
        }

        public override void ResetEditingUnitId()
        {
            var unitList = Units.GetByVillageId(GameModel.Current.War.MapModel.Village.CurrentVillageId);
            // Selects the first unit of the current village, or -1 when the village has no units.
            this.EditingUnitId = unitList.Count > 0 ? unitList[0].UnitId : -1;
        }

    }
}
