/*
 * Tracks queued items whose remaining time runs out, removes them and notifies listeners through
 * RaiseUpdated, which fires BeforeUpdated and then Updated. Update(now) drives the queue, and it
 * reads Game, so a subclass must set Game (and QueueType) before Update is first called. An item
 * past its time whose ReloadTime is null or 0 is finished at once. A positive ReloadTime puts the
 * queue in delay mode instead: CheckDelay polls the server with GetDelayQueueAsync and finishes
 * items only once the server stops listing them. Subclasses react to each finished item in
 * OnOperationFinished, which runs before the item leaves the list.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// 派遣待機時間の追跡を行うキュー.
	/// </summary>
	public abstract class Queue<T> : IEnumerable, IEnumerable<T> where T : IQueueItem
	{
		/// <summary>
		/// The list.
		/// </summary>
		readonly List<T> _list = new List<T>();

		/// <summary>
		/// 次に遅延情報を取得する時間.
		/// </summary>
		private DateTime _reloadTime;

		/// <summary>
		/// 遅延状態かどうか.
		/// </summary>
		private bool _isDelayed;

		/// <summary>
		/// Queue{T}を初期化します。.
		/// </summary>
		protected Queue()
		{
		}

		/// <summary>
		/// IEnumerable#GetEnumerator
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// リストが更新された時に発生する.
		/// </summary>
		public event Action<QueueUpdateType, IEnumerable<T>> Updated;

		/// <summary>
		/// リストが更新される前に発生する.
		/// </summary>
		protected event Action<QueueUpdateType, IEnumerable<T>> BeforeUpdated;

		/// <summary>
		/// キューのタイプを指定します.
		/// </summary>        
		public QueueType QueueType { get; protected set; }

		/// <summary>
		/// ゲームのモデルへの参照を指定します.
		/// </summary>
		protected GameModel Game { get; set; }

		/// <summary>
		/// 派遣待機時間の追跡を行うキューを更新します.
		/// </summary>
		/// <param name="now"></param>
		private void CheckDelay(DateTime now) 
		{
			// Outside delay mode there is nothing to poll; Update is what switches this mode on.
			if (_isDelayed == false) 
			{
				return;
			}

			var offset = now - _reloadTime;
			// Polls only once now is strictly past _reloadTime; e.g. _reloadTime 12:00:30 and now
			// 12:00:31 gives 1 second of positive ticks.
			if (offset.Ticks > 0)
			{
				//派遣遅延情報を取得する.
				bool isWarQueue;

				var delayedList = new List<T>();
				foreach (var item in _list)
				{
					// Candidates are items that are past their time and carry a ReloadTime, which
					// are the ones Update keeps back from finishing.
					if (item.ReloadTime.HasValue && item.GetRemainingTime(now).Ticks < 0)
					{
						delayedList.Add(item);
					}
				}
				if (delayedList.Count > 0)
				{
					// The next poll time moves forward before the request is sent, so a failed
					// request is simply retried after this interval; e.g. a first item with
					// ReloadTime 30 schedules the retry 30 seconds later, and with no candidates
					// the wait is 10 seconds.
					_reloadTime = now.AddSeconds(delayedList[0].ReloadTime.Value);
				}
				else
				{
					_reloadTime = now.AddSeconds(10);
				}

				List<int?> idList = new List<int?>();
				foreach (var item in delayedList)
				{
					idList.Add(item.QueueId);
				}

				isWarQueue = (this.QueueType == QueueType.Battle);
				// A Battle queue sends its ids in the second list argument and an empty first
				// list; every other queue type does the reverse.
				Game.StartTask(Game.Api.GetDelayQueueAsync(isWarQueue ? new List<int?>() : idList, isWarQueue ? idList : new List<int?>())
				.OnComplete(t => 
				{
					// On error the callback does nothing, so delay mode stays on and the poll
					// repeats at the _reloadTime already set.
					if (t.Error == null)
					{
						var result = t.Result;
						var idsOfDelayed = result.Queue;
						// An empty or null server list means none of the polled items are still
						// delayed, so all of them are finished and delay mode ends.
						if (idsOfDelayed == null || idsOfDelayed.Count == 0)
						{
							// 遅延が終了したのでイベント発火し、遅延処理を終了する
							_isDelayed = false;
							FinishQueueItems(delayedList);
						}
						else
						{
							// 時間間隔で再実行
							_reloadTime = Game.Now.AddSeconds(t.Result.ReloadTime.Value);

							// 遅延が終了したものだけを派遣完了処理する
							var toBeRemoved = new List<T>();
							// Any polled item whose QueueId is missing from the server's list is
							// treated as finished; the ones still listed stay queued for the next
							// poll.
							foreach (var item in delayedList)
							{
								bool found = false;
								foreach (DelayQueue dq in idsOfDelayed)
								{
									if (dq.QueueId == item.QueueId)
									{
										found = true;
									}
								}
								if (!found)
								{
									toBeRemoved.Add(item);
								}
							}
							FinishQueueItems(toBeRemoved);
						}
					}
				}));
			}
		}

		/// <summary>
		/// 派遣が完了したアイテムを処理する
		/// </summary>
		/// <param name="toBeRemoved">削除アイテムリスト.</param>
		private void FinishQueueItems(List<T> toBeRemoved)
		{
			// Drops items no longer in _list, since one may have been removed while the server
			// request was in flight; this edits the caller's list in place.
			toBeRemoved.RemoveAll(item => !_list.Contains(item));
			if (toBeRemoved.Count > 0)
			{
				foreach (var item in toBeRemoved)
				{
					// The subclass hook runs while the item is still in _list, so it can still see
					// its queued siblings, for example through FindNearQueue.
					OnOperationFinished(item);

					_list.Remove(item);
				}

				// One Remove event covers the whole batch, and no event is raised when nothing was
				// left to finish.
				RaiseUpdated(QueueUpdateType.Remove, toBeRemoved);
			}
		}

		/// <summary>
		/// キューを更新する.
		/// </summary>
		public void Update(DateTime now)
		{
			// While logged out nothing is checked or finished, and delay mode does not advance.
			if (Game.LoginInfo.IsLogin == false)
			{
				return;
			}

			// 派遣待機時間をチェックして派遣済み遅延状態かどうか判定する
			CheckDelay(now);

			// 派遣待機時間をチェックする
			var toBeRemoved = new List<T>();
			int? reloadTime = null;
			foreach (T gh in _list)
			{
				var span = gh.GetRemainingTime(now);
				if (span.Ticks < 0)
				{
					// Only items without a positive ReloadTime are finished here; a past-due item
					// with a positive ReloadTime is left for CheckDelay.
					if (gh.ReloadTime.GetValueOrDefault() == 0 || gh.ReloadTime == null)
					{
						toBeRemoved.Add(gh);
					}
				}
				if (gh.ReloadTime != null && gh.ReloadTime > 0)
				{
					// Ends up holding the ReloadTime of the last item in the list that has a
					// positive one.
					reloadTime = gh.ReloadTime;
				}
			}

			// Delay mode starts only once; while it is active, later values found here do not move
			// _reloadTime. For example, ReloadTime 20 at 10:00:00 schedules the first poll for
			// 10:00:20.
			if(reloadTime.HasValue && _isDelayed == false)
			{
				_isDelayed = true;
				_reloadTime = now.AddSeconds((double)reloadTime);
			}
	
			// 派遣が完了したアイテムを処理する			
			FinishQueueItems(toBeRemoved);
		}

		/// <summary>
		/// 派遣が完了した時に呼び出される.
		/// </summary>
		/// <param name="finishedItem">派遣が終了したアイテム.</param>
		protected abstract void OnOperationFinished(T finishedItem);

		/// <summary>
		/// Gets the specified queueId.
		/// </summary>
		/// <returns>指定されたアイテム.</returns>
		public T Get(int queueId)
		{
			foreach (T queueItem in _list)
			{
				if (queueItem.QueueId == queueId)
				{
					return queueItem;
				}
			}
			// Returns the first match by QueueId, or default(T) (null for reference types) when
			// none matches.
			return default(T);
		}

		/// <summary>
		/// 項目を初期化する。
		/// </summary>
		/// <param name="items">初期化項目.</param>
		public void Init(IEnumerable<T> items)
		{
			// Cleared items raise no Remove event; listeners get only the Add event raised by
			// AddRange.
			_list.Clear();
			AddRange(items);
		}
		
		
		/// <summary>
		/// リストを空にする.
		/// </summary>
		public void Clear()
		{
			// Raises no event, unlike Remove.
			_list.Clear();
		}

		/// <summary>
		/// アイテムを追加する.
		/// </summary>
		/// <param name="item">追加する項目.</param>
		public void Add(T item)
		{
			_list.Add(item);
			RaiseUpdated(QueueUpdateType.Add, new T[] { item });
		}

		/// <summary>
		/// 複数のアイテムを追加する.
		/// </summary>
		/// <param name="items">追加する項目.</param>
		public void AddRange(IEnumerable<T> items)
		{
			foreach (T item in items)
			{
				_list.Add(item);
			}
		    // Raises a single Add event with the caller's own sequence, which listeners may
		    // enumerate again.
		    RaiseUpdated(QueueUpdateType.Add, items);
		}

		/// <summary>
		/// アイテムを常設置する
		/// </summary>
		/// <param name="item">置換するアイテム.</param>
		public void Replace(T item)
		{
			for (int i = 0; i < _list.Count; i++)
			{
				// Replaces the first entry with the same QueueId and raises Replace; if no entry
				// matches, it falls back to Add, which raises Add instead.
				if (_list[i].QueueId == item.QueueId)
				{
					_list[i] = item;
					RaiseUpdated(QueueUpdateType.Replace, new T[] { item });
					return;
				}
			}
			Add(item);
		}

		/// <summary>
		/// 複数のアイテムを常設置する.
		/// </summary>
		/// <param name="items">置換する項目.</param>
		public void ReplaceRange(IEnumerable<T> items)
		{
			foreach (T item in items)
			{
				Replace(item);
			}
		}

		/// <summary>
		/// アイテムを削除する。
		/// </summary>
		/// <param name="queueId">削除する項目id.</param>
		public void Remove(int? queueId)
		{
			// A null id is ignored.
			if (queueId != null)
			{
				Remove((int)queueId);
			}
		}

		/// <summary>
		/// アイテムを削除する。
		/// </summary>
		/// <param name="queueId">削除する項目id.</param>
		public void Remove(int queueId)
		{
			T item = Get(queueId);
			// An unknown id is ignored and raises no event.
			if (item == null)
			{
				return;
			}
			_list.Remove(item);
			RaiseUpdated(QueueUpdateType.Remove, new T[] { item });
		}

		public T GetById(int? queueId)
		{
			foreach (var item in this)
			{
				// A null id never matches, so it always returns default(T).
				if (item.QueueId == queueId && queueId != null)
				{
					return item;
				}
			}

			return default(T);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		private void RaiseUpdated(QueueUpdateType type, IEnumerable<T> items)
		{
			// BeforeUpdated is protected, so subclass handlers run before public subscribers.
			if(BeforeUpdated != null)
			{
				BeforeUpdated(type, items);
			}
			if(Updated != null)
			{
				Updated(type, items);	
			}
		}

		/// <summary>
		/// 完了時間前のデータを取得するかどうか
		/// </summary>
		/// <returns> 取得する場合は true.</returns>
		/// <param name="item">アイテム.</param>
		protected bool FindNearQueue(T item)
		{
			// Uses a 5-second window.
			return FindNearQueue(item, 5f);
		}
		
		/// <summary>
		/// 完了時間前のデータを取得するかどうか
		/// </summary>
		/// <returns> 取得する場合は true.</returns>
		/// <param name="item">アイテム.</param>			
        /// <param name="standbyTime">前後差の時間(秒指定).</param>			
		protected bool FindNearQueue(T item, float standbyTime)
		{
			var isNearTime = this.Any(x => 
			{ 
				// This checks the argument item, not the candidate x, so a false result makes the
				// whole search return false.
				if(IsSynchronizeItem(item) == false)
				{
					return false;
				}
				var sec = (x.GetReserveDate() - item.GetReserveDate()).TotalSeconds;
				// A sec of 0 excludes entries with the same reserve date, which includes item
				// itself. Any candidate reserved earlier gives a negative sec and matches. A later
				// one matches only when less than standbyTime after, e.g. 3 seconds after matches
				// with the 5-second window and 7 seconds after does not.
				return (sec != 0 && sec < standbyTime);
			});
			return isNearTime;
		}

		/// <summary>
		/// 完了時間前のデータを取得するかどうか
		/// </summary>
		/// <returns> 取得する場合は true.</returns>
		/// <param name="item">アイテム.</param>
		protected virtual bool IsSynchronizeItem(T item)
		{
			// Subclasses may override this to exclude items from the nearby-queue check.
			return true;
		}
	}
}
