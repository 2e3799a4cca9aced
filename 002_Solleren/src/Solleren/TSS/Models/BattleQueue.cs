/*
 * Keeps battle queue entries and, when one finishes, runs at most one game synchronization at a
 * time. OnOperationFinished sends exploration, trade, company-accompany and corps kinds to the
 * normal sync path with a standby time of 5, and war kinds to the war sync path with 0; any other
 * kind does nothing. The private three-argument BattleQueueFinished guards with isSynchronizing
 * and parks a finished item in a single waiting slot, which RunItemWaitForSync replays once the
 * running sync calls back.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using Solleren.TSS.TssObject;

namespace Solleren.TSS.Models
{
	public class BattleQueue : Queue<QueueBattle>
	{
		/// <summary>
		/// True from the start of a synchronize call until its onComplete callback runs; while set,
		/// further finished items go to the waiting slot instead.
		/// </summary>
		private bool isSynchronizing;
		/// <summary>
		/// Holds only one item, so a second item finishing during the same sync replaces the first.
		/// </summary>
		private QueueBattle ItemWaitForSync;

		public BattleQueue(GameModel game)
		{
			this.Game = game;
			this.QueueType = QueueType.Battle;
		}

		protected override void OnOperationFinished(QueueBattle finishedItem)
		{
			switch ((QueueOperationKind)finishedItem.OperationKindId)
			{
			case QueueOperationKind.Explore:
			case QueueOperationKind.Trade:
			case QueueOperationKind.CompanyAccompany:
			case QueueOperationKind.Corps:
				BattleQueueFinished(finishedItem, 5);
				break;
			case QueueOperationKind.WarPlayerBattle:
			case QueueOperationKind.WarEnemyBattle:
			case QueueOperationKind.WarAlly:
				WarBattleQueueFinished(finishedItem, 0);
				break;
			}
		}

		public bool HasItem()
		{
			return this.Any();
		}

		public IEnumerable<QueueBattle> GetOrderedItems(QueueOperationKind operationKindId)
		{
			return this.Where(x => x.OperationKindId == (int)operationKindId).OrderBy(x => x.ReserveDate);
		}

		public IEnumerable<QueueBattle> GetOrderedItems(QueueDispatchState state)
		{
			return this.Where(x => x.DispatchState == (int)state).OrderBy(x => x.ReserveDate);
		}

		public IEnumerable<QueueBattle> GetOrderedItems(QueueDispatchState state, QueueOperationKind operationKindId)
		{
			return this.Where(x => x.DispatchState == (int)state && x.OperationKindId == (int)operationKindId).OrderBy(x => x.ReserveDate);
		}

		/// <summary>
		/// Linear scan in enumeration order; returns the first entry whose UnitId matches, or null
		/// when none does.
		/// </summary>
		public QueueBattle GetByUnitID(int unitId)
		{
			foreach (var item in this)
			{
				if (unitId == item.UnitId) return item;
			}
			return null;
		}

		private void BattleQueueFinished(QueueBattle item, float standbyTime)
		{
			BattleQueueFinished(item, (onComplete) =>
			{
				Game.Synchronize().OnComplete(t =>
				{
					if (item.OperationKindId == (int)QueueOperationKind.CompanyAccompany)
					{
						Game.Dungeon.DungeonClearDelay();
					}
					else if (UnityEngine.Application.loadedLevelName == "Map")
					{
						Game.WorldMap.GetMap();
					}
					// Called on both branches; without it isSynchronizing would stay true and
					// every later item would only be parked.
					onComplete();
				});
			}, standbyTime);
		}

		private void WarBattleQueueFinished(QueueBattle item, float standbyTime)
		{
			BattleQueueFinished(item, (onComplete) =>
			{
				Game.WarSynchronize().OnComplete(t =>
				{
					if (UnityEngine.Application.loadedLevelName == "WarMap")
					{
						Game.War.MapModel.GetMap();
					}
					onComplete();
				});
			}, standbyTime);
		}

		private void BattleQueueFinished(QueueBattle item, System.Action<System.Action> synchronize, float standbyTime)
		{
			// Items whose dispatch state is not Complete, Mine or Enemy, or for which
			// FindNearQueue returns true with this standby time, start no sync here.
			if (!IsSynchronizeItem(item) || FindNearQueue(item, standbyTime)) return;
			if (isSynchronizing)
			{
				SetItemWaitForSync(item);
			}
			else
			{
				isSynchronizing = true;
				System.Action onComplete = () =>
				{
					isSynchronizing = false;
					RunItemWaitForSync();
				};
				synchronize(onComplete);
			}
		}

		protected override bool IsSynchronizeItem(QueueBattle item)
		{
			var state = item.QueueDispatchState;
			bool ret = state == QueueDispatchState.Complete || state == QueueDispatchState.Mine || state == QueueDispatchState.Enemy;
			return ret;
		}

		private void SetItemWaitForSync(QueueBattle item)
		{
			this.ItemWaitForSync = item;
		}

		private void RunItemWaitForSync()
		{
			if (ItemWaitForSync != null)
			{
				// Replays the parked item through the normal dispatch, which can start the next
				// sync now that the flag is clear.
				OnOperationFinished(ItemWaitForSync);
				ItemWaitForSync = null;
			}
		}
	}
}
