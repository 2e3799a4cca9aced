/*
 * Queues advice ids for display and remembers which ones the player has already seen, separately
 * for each user and world. Each Unlock method builds an id and passes it to EnqueueAdvice.
 * EnqueueAdvice drops ids that have no advice master entry, loads the checked set, and then
 * appends the id to the waiting list and raises AdviceUpdated, but only if the id is neither
 * recorded nor already queued. ReadAndSave takes a shown id off the waiting list and, depending on
 * the master's repeat setting, records it. Only entries marked true are persisted through
 * CheckedAdviceSerializer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using System.Linq;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.Models;

/// <summary>
/// アドバイスモデル
/// </summary>
public class AdviceModel : ModelBase
{
	/// <summary>
	/// 内容が更新されたらよびだされるイベント
	/// </summary>
	public event System.Action<string> AdviceUpdated;

	/// <summary>
	/// 表示済み情報をキャッシュ
	/// </summary>
	public WritableCache<Dictionary<string, bool>> CheckedAdvices { get; private set; }
	
	string _dataPath;
	string UserId { get{return Game.User.SimpleUser.UserId.ToString();} }
	string WorldId { get{return Game.GetWorldId();} }
	/// <summary>
	/// Both the cache file name and Version combine the current user id and world id, so each user
	/// and world pair keeps its own checked set.
	/// </summary>
	string GetFileName()
	{
		return "Advice_" + UserId + "_" + WorldId;
	}

	/// <summary>
	/// Version文字列
	/// </summary>
	public string Version { get { return "Advice_" + UserId + "_" + WorldId; } }
	
	string GetWorldId ()
	{
		return WorldId;
	}
	List<string> _waitingList = new List<string>();
	
	public AdviceModel (GameModel game) : base(game)
	{
		CheckedAdvices = new WritableCache<Dictionary<string, bool>> (
			new WritableCacheLoader<Dictionary<string, bool>> (
				() => Game.DataPath, () => Game.GetWorldId (), GetFileName,
				() => AdviceLoader (), new CheckedAdviceSerializer ()));
	}
	
	/// <summary>
	/// This task is the loader passed to the cache in the constructor. It is started on the game
	/// and completes with an empty dictionary.
	/// </summary>
	Task<Dictionary<string, bool>> AdviceLoader()
	{
		var task = new Task<Dictionary<string, bool>> (success => InitializeAdvice (success));
		Game.StartTask (task);
		return task;
	}
	
	IEnumerator InitializeAdvice (System.Action<Dictionary<string, bool>> success)
	{
		success (new Dictionary<string, bool> ());
		yield return null;
	}
	
	/// <summary>
	/// データをLoad
	/// </summary>
	public Task Load ()
	{
		return CheckedAdvices.Load (Version);
	}
	
	void Save ()
	{
		// Only entries with value true are persisted. For example, Data {A:true, B:false} saves
		// {A:true}, which the serializer writes as "A".
		var saveData = CheckedAdvices
			.Data.Where (d =>
				d.Value == true)
			.ToDictionary(x => x.Key, x => x.Value);

		CheckedAdvices.Save (Version, saveData);
	}
	
	public List<string> WaitingList {
		get { return _waitingList; } 
	}
	
	public bool HasWaitingQueue ()
	{
		return _waitingList.Count > 0;
	}

	/// <summary>
	/// 新施設開放アドバイス
	/// </summary>
	/// <param name="facilityId">施設ID</param>
	public void UnlockNewFacility (int facilityId)
	{
		EnqueueAdvice ("UNLOCKED_NEW_FACILITY_" + facilityId);
	}
	
	/// <summary>
	/// 村拡張機能開放アドバイス
	/// </summary>
	public void UnlockVillageExtension ()
	{
		EnqueueAdvice ("UNLOCKED_VILLAGE_EXTENSION");
	}

	/// <summary>
	/// TSS拠点解放アドバイス
	/// </summary>
	/// <param name="number">拠点番号</param>
	public void UnlockNewVillage (int number)
	{
		EnqueueAdvice ("UNLOCKED_NEW_VILLAGE_" + number);
	}

	/// <summary>
	/// アドバイスを追加
	/// </summary>
	/// <param name="advice">アドバイス文字列</param>
	void EnqueueAdvice (string advice)
	{
		Game.Master.GetAdviceMaster(advice, (master) => {
			if (null == master) {
				return;
			}
			
			Load ().OnComplete ((t) => {
				bool hasChecked = false;
				// Any recorded id suppresses the advice whatever its bool value, and so does an id
				// that is already waiting. This keeps duplicates out of the queue and stops the
				// event from firing twice for one id.
				var valid = CheckedAdvices.Data.TryGetValue (advice, out hasChecked);
				
				var hasQueue = _waitingList.Any(x => x == advice);

				if(valid || hasQueue) {
					return;
				}
					
				_waitingList.Add (advice);

				if (null != AdviceUpdated) {
					AdviceUpdated (advice);
				}
			});
		});
	}
	
	
	/// <summary>
	/// 待ちリストをクリア
	/// </summary>
	public void ClearWaitingList ()
	{
		_waitingList.Clear ();
	}
	
	
	/// <summary>
	/// 表示済みに更新して、保存する
	/// </summary>
	public void ReadAndSave (string adviceId)
	{
		var hasChecked = true;
		// When the id is missing, TryGetValue sets hasChecked to false, so only ids stored as true
		// return early below.
		CheckedAdvices.Data.TryGetValue (adviceId, out hasChecked);
		
		// すでに表示済みならば何もしない
		if (hasChecked) {
			return;
		}
		
		Game.Master.GetAdviceMaster (adviceId, (mst) => {
			_waitingList.Remove (adviceId);

			// MANY advice is never recorded, so it can be queued again. Other kinds are added with
			// the value true only for ONECE, and true is the only value Save keeps.
			if (null != mst && !hasChecked && mst.Repeated != AdviceMaster.REPEATED.MANY) {
				CheckedAdvices.Data.Add (adviceId, mst.Repeated == AdviceMaster.REPEATED.ONECE);
				Save ();
			}
		});
	}


	public class CheckedAdviceSerializer : IToStringSerializer<Dictionary<string, bool>>
	{
		public string ToString(Dictionary<string, bool> value)
		{
			// Only the keys are written, joined by commas. Parse sets every id back to true, which
			// matches Save dropping the false entries.
			return string.Join(",", value.Keys.ToArray());
		}
		
		public Dictionary<string, bool> Parse(string serialized)
		{
			var ids = serialized.Split(',');
			var data = new Dictionary<string, bool>();
			foreach(var id in ids) {
				data[id] = true;
			}
			
			return data;
		}
	}
}


public class AdviceLoaderResponce
{
	public Dictionary<string, bool> UsedAdvices;
}
