/*
 * Applies the result of each finished territory queue item to the client: operation kind 202
 * raises a village level, 204 and 208 remove a map tile and return fame, and 205/206 and 1501/1502
 * start a game resync followed by a map reload. The resync handlers skip the resync when
 * FindNearQueue finds another item near in time. The isSynchronizing flag allows only one resync
 * at a time. The lookup helpers filter the items by VillageId or by the same pairs of operation
 * kinds.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.RPC;
using UnityEngine;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// 領地派遣終了を監視するクラス.
	/// </summary>
	public class TerritoryQueue : Queue<QueueTerritory>
	{
		/// <summary>
		/// Map model whose tiles and villages are edited directly when items finish.
		/// </summary>
		private MapModelBase mapModel;
		/// <summary>
		/// True from the start of a resync until its completion callback runs; meanwhile further
		/// resync requests are dropped, not queued.
		/// </summary>
		private bool isSynchronizing = false;

		/// <summary>
		/// 派遣を監視しているクラスを初期化します.
		/// </summary>
		public TerritoryQueue(GameModel gameModel, MapModelBase mapModel)
		{
			Game = gameModel;
			this.mapModel = mapModel;
			QueueType = RPC.QueueType.Territory;
		}

		/// <summary>
		/// 完了した派遣を処理します.
		/// </summary>
		/// <param name="item">派遣.</param>
		protected override void OnOperationFinished(RPC.QueueTerritory item)
		{
			// Operation kinds not listed here are removed from the queue with no further action.
			switch (item.OperationKindId)
			{
				case 202:
					LevelUpVillageFinished(item);
					break;
				case 204:
				case 208:
					RemoveTerritoryFinished(item);
					break;
				case 205:
				case 206:
					ReloadVillageAndMap(item);
					break;
				case 1501:
				case 1502:
					WarReloadVillageAndMap(item);
					break;
			}
		}

		/// <summary>
		/// 領地派遣と領地→城派遣の派遣終了時の処理.
		/// </summary>
		/// <param name="item">派遣.</param>
		private void ReloadVillageAndMap(RPC.QueueTerritory item)
		{
			// 派遣待機状態の場合は、派遣終了すのると何度も実行されてしまうため
			// 前後5秒以内に他の派遣がある場合は実行しない
			if (FindNearQueue(item))
			{
				return;
			}

			// ロード状態の場合は何もしない
			if (!isSynchronizing)
			{
				isSynchronizing = true;

				Game.Synchronize().OnComplete(t =>
				{
                    // The map is fetched again only when the Unity scene named "Map" is loaded;
                    // the flag is cleared either way.
                    if (UnityEngine.Application.loadedLevelName == "Map")
                    {
                        mapModel.GetMap(false);
                    }
					isSynchronizing = false;
				});
			}
		}

		/// <summary>
		/// 戦略マップから戻る派遣の派遣終了時の処理.
		/// </summary>
		/// <param name="item">派遣.</param>
		private void WarReloadVillageAndMap(QueueTerritory item)
		{
			// 前後5秒以内に他の派遣がある場合は実行しない
			if (FindNearQueue(item))
			{
				return;
			}

			// ロード状態の場合は何もしない
			if (!isSynchronizing)
			{
				isSynchronizing = true;

				Game.WarSynchronize().OnComplete(t =>
				{
					// Same as the non-war handler, but it calls WarSynchronize and checks for the
					// "WarMap" scene.
					if (UnityEngine.Application.loadedLevelName == "WarMap")
					{
						mapModel.GetMap(false);
					}
					isSynchronizing = false;
				});
			}
		}

		/// <summary>
		/// 領地派遣終了時の処理.
		/// </summary>
		/// <param name="item">派遣.</param>
		private void RemoveTerritoryFinished(QueueTerritory item)
		{
			mapModel.MapData.RemoveMapTile(item.VillageId);
			// Fame is added to the current value only when ReturnFame is present.
			if (item.ReturnFame != null)
			{
				var resource = Game.City.ResourceStatus;
				resource.Fame.Current += ((int)item.ReturnFame);
			}
		}

		/// <summary>
		/// 領地派遣終了時の村のレベルアップ処理.
		/// </summary>
		/// <param name="item">派遣.</param>
		private void LevelUpVillageFinished(QueueTerritory item)
		{
			var mapTile = mapModel.MapData.GetByVillageId(item.VillageId);

			// 村のレベルアップ
			if (mapTile != null)
			{
				// Raises the level of the village on the tile by one, in the client-side map data
				// only.
				var village = mapTile.SimpleVillage as SimpleVillage;
				village.VillageLevel = village.VillageLevel + 1;
			}
		}

		public QueueTerritory GetByVillageID(int villageId)
		{
			// Returns the first item with this VillageId, or null when none matches.
			foreach (var item in this)
			{
				if (item.VillageId == villageId)
				{
					return item;
				}
			}

			return null;
		}

        public List<QueueTerritory> GetOwnTerritoryToVillageQueue() 
        {
			// Like GetAllTerritoryToVillageQueue, but limited to items whose UserId matches the
			// current user from GameModel.Current.
			return this.ToList().FindAll(x => (x.OperationKindId == 206 || x.OperationKindId == 1502) && x.UserId == GameModel.Current.User.SimpleUser.UserId);
        }

        public List<QueueTerritory> GetAllTerritoryToVillageQueue()
        {
            return this.ToList().FindAll(x => x.OperationKindId == 206 || x.OperationKindId == 1502);
        }

        public List<QueueTerritory> GetVillageToTerritoryQueue()
        {
			return this.ToList().FindAll(x => x.OperationKindId == 205 || x.OperationKindId == 1501);
        }

        public QueueTerritory GetVillageToTerritoryQueue(int villageId)
        {
            // Returns the first matching item for the village, or null when none matches.
            return this.ToList().Find(x => (x.VillageId == villageId) && (x.OperationKindId == 205 || x.OperationKindId == 1501));
        }
	}
}
