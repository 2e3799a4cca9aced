/*
 * Troop queue in which operation kind 505 marks a card in training. A finished 505 item triggers a
 * game resync. CanTrain allows a card only when it is not already training and fewer than 10
 * trainings are queued. TrainTroop and CancelTrainTroop call the API and change the queue and city
 * resources only when the call succeeds.
 */
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Tasks;
using LitJson.Solleren;

namespace Solleren.TSS.Models
{
	public class TroopQueue : Queue<QueueTroop>
	{
		public TroopQueue(GameModel game)
		{
			Game = game;
			QueueType = RPC.QueueType.Troop;
		}
		
		protected override void OnOperationFinished(QueueTroop finishedItem)
		{
			switch (finishedItem.OperationKindId)
			{
				case 505:
					TrainFinished(finishedItem);
					break;
			}
		}
		
		private void TrainFinished(QueueTroop item)
		{
			// Only starts the resync; its result is not awaited here.
			Game.Synchronize();
		}
		
		public bool CanTrain(int cardId)
		{
			int num = 0;
			foreach (var item in this)
			{
				// カードが訓練中の場合
				if(item.CardId == cardId && item.OperationKindId == 505)
				{
					num++;
				}
			}
			// A card that is already training is refused, whatever the queue size.
			if(num > 0)
			{
				return false;
			}
			
			num = 0;
			foreach (var item in this)
			{
				// カードが訓練中の場合
				if (item.OperationKindId == 505)
				{
					num++;
				}
			}
			
			// トループのキューが10未満であること
			return (num < 10);			
		}

		public bool CheckTraining(int cardId)
		{
			foreach (var queue in this)
			{
				// カードが訓練中の場合
				if(queue.CardId == cardId && queue.OperationKindId == 505)
				{
					return true;
				}
			}
			return false;
		}

		public QueueTroop GetByCardID(int cardId)
		{
			foreach (var item in this)
			{
				if (item.CardId == cardId && item.OperationKindId == 505)
				{
					return item;
				}
			}
			return null;
		}

		public Solleren.IteratorTasks.Task<TrainTroopResponse> TrainTroop(int cardID, int productNum, int useMana)
		{
			// Mana is deducted locally and the returned queue item is added only on success. The
			// task is started here and also returned so the caller can observe it.
			var task = Game.Api.TrainTroopAsync(
				cardID, productNum)
				.OnComplete(t =>
				{
					if(t.Error == null)
					{
						GameModel.Current.City.AddMana(-useMana);
						Add(t.Result.Queue);
					}
				});
				
			Game.StartTask(task);
			return task;
		}

		public void CancelTrainTroop(int queueId)
		{
			// The indicator ends in the callback before the error check, so it is closed whether
			// the call fails or succeeds.
			GameModel.Current.IndicatorController.BeginIndicator();
			
			Game.StartTask(Game.Api.CancelTrainTroopAsync(queueId)
				.OnComplete(t =>
				{
					GameModel.Current.IndicatorController.EndIndicator();
					
					if(t.Error == null)
					{
						Remove(queueId);
						GameModel.Current.City.UpdateResource(t.Result.ResourceStatus);
					}
				})
			);
		}
	}
}
