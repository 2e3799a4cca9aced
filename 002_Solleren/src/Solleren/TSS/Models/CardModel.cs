/*
 * Sends card, unit and troop operations to the server and mirrors a successful result into the
 * base class's card, unit, queue, user point and resource state. Most operations begin the busy
 * indicator, chain a completion handler onto the API task and start it on the game's runner; that
 * handler ends the indicator whether or not the call failed. The constructor wires the card
 * collection's loader to this API, and the interval updates advance the troop and battle queues
 * only while not at war. Card-consuming operations share UpdateUnionResult to detach and delete
 * the used cards.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Framework;
using Solleren.TSS.Models.Card;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.Models
{
	public class CardModel : CardModelBase
	{
		public CardModel(GameModel game) : base(game)
		{
			// The loader sends an empty id list and null, then hands the returned cards to Loaded;
			// on error it calls OnError instead, so exactly one of the two runs per load.
			base.Cards.LoadAction = delegate(Action<IList<CardCharacter>> Loaded, Action OnError)
			{
				return base.Game.Api.GetCardCharacterAsync(new List<int?>(), null).OnComplete(delegate(Task<GetCardCharacterResponse> t)
				{
					if (t.Error == null)
					{
						Loaded(t.Result.Card);
					}
					else
					{
						OnError();
					}
				});
			};
		}

		protected override IEnumerable<IDisposable> RegisterIntervalUpdate(IUpdater updater)
		{
			// During war nothing is yielded, so no updates are registered. Otherwise three updates
			// with interval 30 move the troop queue and the battle queue to the game's current
			// time and refresh status; each yields the handle the updater returns.
			if (!((IGameModelInitializer)this.Game).IsWar())
			{
				yield return updater.RegisterIntervalUpdate(30, delegate
				{
					this.TroopQueue.Update(this.Game.Now);
				});
				yield return updater.RegisterIntervalUpdate(30, delegate
				{
					this.BattleQueue.Update(this.Game.Now);
				});
				yield return updater.RegisterIntervalUpdate(30, new Action(this.UpdateStatus));
			}
		}

		public bool IsProducingTroops(Unit unit)
		{
			// True as soon as any non-null card of the unit has an entry in the troop queue; null
			// slots are skipped.
			foreach (int? current in unit.CardIds)
			{
				if (current.HasValue && base.TroopQueue.GetByCardID(current.Value) != null)
				{
					return true;
				}
			}
			return false;
		}

		public override int GetTotalTroopCount(IEnumerable<int?> ids)
		{
			// Adds each card's troops to any troops still queued for it, skipping null ids and ids
			// with no card. Example: card A with 100 troops and 20 queued, card B with 50, and a
			// null slot give 170.
			int total = 0;
			foreach (int? current in ids)
			{
				if (current.HasValue)
				{
					CardMasterPair cardAndMaster = base.Cards.GetCardAndMaster(current.Value);
					if (cardAndMaster != null)
					{
						total += cardAndMaster.Card.TroopCount;
						QueueTroop byCardID = base.TroopQueue.GetByCardID(current.Value);
						if (byCardID != null)
						{
							total += byCardID.TroopCount;
						}
					}
				}
			}
			return total;
		}

		public override void DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<QueueBattle> callback)
		{
			base.Game.StartTask(base.Game.Api.DispatchUnitAsync(unitId, moveType, targetX, targetY).OnComplete(delegate(Task<DispatchUnitResponse> t)
			{
				// On success the response queue is handed on with the unit and callback before the
				// game synchronizes; on error the unit's move type is set to Stay.
				if (t.Error == null)
				{
					this.OnDispatchUnitComplete(t.Result.Queue, unitId, callback);
					base.Game.Synchronize();
				}
				else
				{
					base.Units.SetUnitMoveType(unitId, UnitSet.MoveType.Stay);
				}
			}));
		}

		/// <summary>
		/// The completion handler receives the task and UnitReturn as the move type in every case,
		/// so it is the one that deals with errors.
		/// </summary>
		public override void CancelQueueBattle(int queueId)
		{
			base.Game.StartTask(base.Game.Api.CancelQueueBattleAsync(queueId).OnComplete(delegate(Task<CancelQueueBattleResponse> t)
			{
				// t.Result is read only when there is no error; the completion handler checks the error.
				this.OnCancelQueueBattleComplete(t, (t.Error == null) ? t.Result.Queue : null, queueId, UnitSet.MoveType.UnitReturn);
			}));
		}

		public override void ReturnTroopsNow(int queueId)
		{
			QueueBattle byId = base.BattleQueue.GetById(queueId);
			// Only battle queues with operation kind UnitReturn can be returned immediately; any other id
			// does nothing.
			if (byId != null && byId.OperationKind == QueueOperationKind.UnitReturn)
			{
				GameModel.Current.IndicatorController.BeginIndicator();
				base.Game.StartTask(base.Game.Api.ReturnTroopsNowAsync(queueId).OnComplete(delegate(Task<ReturnTroopsNowResponse> t)
				{
					GameModel.Current.IndicatorController.EndIndicator();
					// Unit and UserPoint are passed as null when the request failed; the task
					// passed alongside lets the handler tell the cases apart.
					this.OnReturnTroopsNowComplete(t, queueId, (t.Error == null) ? t.Result.Unit : null, (t.Error == null) ? t.Result.UserPoint : null);
				}));
			}
		}

		public override void ReturnReinforce(int unitId)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			base.Game.StartTask(base.Game.Api.ReturnReinforceTroopsWaitingAsync(unitId).OnComplete(delegate(Task<ReturnReinforceTroopsWaitingResponse> t)
			{
				GameModel.Current.IndicatorController.EndIndicator();
				if (t.Error == null)
				{
					// Replaces the unit with the server's copy and adds the returned queue entry
					// to the battle queue; on error nothing local changes.
					GameModel.Current.Card.Units.Replace(t.Result.Unit);
					GameModel.Current.Card.BattleQueue.Add(t.Result.ReturnQueue);
				}
			}));
		}

		public override Task<UnionLevelUpResponse> UnionLevelUp(int baseId, IEnumerable<int> materialIds, bool isCharge)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			// The cost per material is read before the request and before the response replaces
			// the base card; Sp is then lowered locally by cost times material count. Example:
			// cost 200 with three materials lowers Sp by 600.
			int cost = base.Cards.GetUnionLevelUpCost(baseId);
			// materialIds is enumerated here, again for its count and again when removing cards,
			// so it must yield the same ids each time.
			Task<UnionLevelUpResponse> task = base.Game.Api.UnionLevelUpAsync(baseId, new List<int>(materialIds), isCharge, false).OnComplete(delegate(Task<UnionLevelUpResponse> t)
			{
				if (t.Error == null)
				{
					UnionLevelUpResponse result = t.Result;
					int materialCount = materialIds.Count();
					this.UpdateUnionResult(result.Card, materialIds);
					base.Game.User.UserPoint.Sp -= cost * materialCount;
					base.Game.City.ResourceStatus.CurrentResource = t.Result.Resource;
				}
				GameModel.Current.IndicatorController.EndIndicator();
			});
			base.Game.StartTask(task);
			return task;
		}

		public override Task<UnionLevelUpResponse> UnionCalcLevelUp(int baseId, IEnumerable<int> materialIds, bool isCharge)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			// Same API call with the last flag set to true; nothing is written back locally, so
			// the caller reads the response from the returned task.
			Task<UnionLevelUpResponse> task = base.Game.Api.UnionLevelUpAsync(baseId, new List<int>(materialIds), isCharge, true).OnComplete(delegate(Task<UnionLevelUpResponse> t)
			{
				GameModel.Current.IndicatorController.EndIndicator();
			});
			base.Game.StartTask(task);
			return task;
		}

		public override Task<UnionSkillLimitBreakResponse> UnionLimitBreakSkill(int skillId, int baseId, int materialId)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			Task<UnionSkillLimitBreakResponse> task = base.Game.Api.UnionSkillLimitBreakAsync(skillId, baseId, materialId).OnComplete(delegate(Task<UnionSkillLimitBreakResponse> t)
			{
				if (t.Error == null)
				{
					UnionSkillLimitBreakResponse result = t.Result;
					this.UpdateUnionResult(result.Card, materialId);
				}
				GameModel.Current.IndicatorController.EndIndicator();
			});
			base.Game.StartTask(task);
			return task;
		}

		public override void UnionAddSkill(int baseId, int materialId, int skillId, bool isCharge, Action<UnionAddSkillResponse> successFunc)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			base.Game.StartTask(base.Game.Api.UnionAddSkillAsync(skillId, baseId, materialId, isCharge).OnComplete(delegate(Task<UnionAddSkillResponse> t)
			{
				if (t.Error == null)
				{
					UnionAddSkillResponse result = t.Result;
					// User points are taken whole from the response rather than adjusted.
					// successFunc is called without a null check, and only on success.
					base.Game.User.UserPoint = result.UserPoint;
					this.UpdateUnionResult(result.Card, materialId);
					base.Game.City.ResourceStatus.CurrentResource = t.Result.Resource;
					successFunc(result);
				}
				GameModel.Current.IndicatorController.EndIndicator();
			}));
		}

		private void UpdateUnionResult(CardCharacter card, IEnumerable<int> materialIds)
		{
			// The base card is replaced first; each material is detached from its unit before the
			// materials are deleted from the card collection.
			base.Cards.Replace(card);
			foreach (int current in materialIds)
			{
				base.Units.RemoveCard(current);
			}
			base.Cards.RemoveByIds(materialIds);
		}

		private void UpdateUnionResult(CardCharacter card, int materialId)
		{
			int[] materialIds = new int[]
			{
				materialId
			};
			this.UpdateUnionResult(card, materialIds);
		}

		public override void SellCardCharacter(IEnumerable<int> cardIds, Action<SellCardCharacterResponse> successFunc)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			base.Game.StartTask(base.Game.Api.SellCardCharacterAsync(new List<int>(cardIds)).OnComplete(delegate(Task<SellCardCharacterResponse> t)
			{
				if (t.Error == null)
				{
					// Each sold card is detached from its unit before removal; points and
					// resources then come from the response.
					foreach (int current in cardIds)
					{
						base.Units.RemoveCard(current);
						base.Cards.RemoveById(current);
					}
					base.Game.User.UserPoint = t.Result.UserPoint;
					base.Game.City.ResourceStatus.CurrentResource = t.Result.Resource;
					successFunc(t.Result);
				}
				GameModel.Current.IndicatorController.EndIndicator();
			}));
		}

		public override Task<ProtectCardCharacterResponse> ProtectCardCharacter(IEnumerable<int> cardIds, bool protectFlg)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			Task<ProtectCardCharacterResponse> task = base.Game.Api.ProtectCardCharacterAsync(new List<int>(cardIds), protectFlg).OnComplete(delegate(Task<ProtectCardCharacterResponse> t)
			{
				if (t.Error == null)
				{
					// Each id is looked up in the local collection and its flag set to the
					// requested value.
					foreach (int current in cardIds)
					{
						CardCharacter byId = base.Cards.GetById(current);
						byId.ProtectFlg = protectFlg;
					}
				}
				GameModel.Current.IndicatorController.EndIndicator();
			});
			base.Game.StartTask(task);
			return task;
		}

		public override void SetUnitCardCharacter(int villageId, int unitId, int?[] cardIds, Action onSuccess)
		{
			// When UnitEquals reports the unit unchanged no request is sent, yet onSuccess still
			// runs, so callers get one path either way.
			if (!base.Units.UnitEquals(unitId, cardIds))
			{
				GameModel.Current.IndicatorController.BeginIndicator();
				Task<SetUnitCardCharacterResponse> task = base.Game.Api.SetUnitCardCharacterAsync(villageId, unitId, new List<int?>(cardIds));
				base.Game.StartTask(task.OnComplete(delegate(Task<SetUnitCardCharacterResponse> t)
				{
					GameModel.Current.IndicatorController.EndIndicator();
					if (t.Error == null)
					{
						base.Units.UpdateCardCharacter(unitId, cardIds, t.Result.Card, this);
						if (onSuccess != null)
						{
							onSuccess();
						}
					}
				}));
			}
			else if (onSuccess != null)
			{
				onSuccess();
			}
		}

		public override int GetTrainTroopCountMax()
		{
			return base.Game.Master.SmallMasters.Data.TrainTroopCountMax;
		}

		public override int GetNowTroops(int cardId, bool isForceCalc)
		{
			CardCharacter byId = base.Cards.GetById(cardId);
			return byId.TroopCount;
		}

		public override string GetUnitLockText(int tabNo)
		{
			// tabNo is one-based: tab 1 reads the message at index 0.
			return GameModel.Current.Master.UnitUnlockMessages.Data[tabNo - 1].Message;
		}

		public override CardDetailType GetSoriteType()
		{
			return CardDetailType.Sortie;
		}

		public override void ResetEditingUnitId()
		{
			List<Unit> byVillageId = base.Units.GetByVillageId(GameModel.Current.WorldMap.Village.CurrentVillageId);
			// Picks the first unit of the current village, or -1 when the village has none.
			this.EditingUnitId = ((byVillageId.Count <= 0) ? -1 : byVillageId[0].UnitId);
		}
	}
}
