using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// 施設建設キュー: the facility works (build, level up, rebuild, removal) queued in the
	/// player's villages, finished when their reserve time passes.
	/// </summary>
	public class FacilityQueue : Queue<QueueFacility>
	{
		private readonly VillageSet _villages;

		/// <summary>
		/// Removals sent to the server whose queue item has not come back yet, per village. The
		/// login data replaces them.
		/// </summary>
		private readonly Dictionary<int, int> _temporaryDestroyItemNum = new Dictionary<int, int>();

		public FacilityQueue(VillageSet villages, GameModel game)
		{
			_villages = villages;
			Game = game;
			QueueType = RPC.QueueType.Facility;
		}

		/// <summary>
		/// A finished work changes the village, so the game is synchronized; when another item of
		/// the queue finishes within 5 seconds, its finish does that instead.
		/// </summary>
		protected override void OnOperationFinished(QueueFacility finishedItem)
		{
			if (FindNearQueue(finishedItem))
			{
				return;
			}
			Game.Synchronize();
		}

		#region Requests

		/// <summary>
		/// 施設を建設する.
		/// </summary>
		public void Build(int villageId, int panelId, int facilityId, bool charge)
		{
			RequestBuild(villageId, panelId, facilityId, charge);
		}

		/// <summary>
		/// 施設を増築する: the facility on the panel goes up one level.
		/// </summary>
		public void Extend(int villageId, int panelId, bool charge)
		{
			RequestBuild(villageId, panelId, null, charge);
		}

		/// <summary>
		/// 施設を再建築する: the facility on the panel becomes the given one.
		/// </summary>
		public void Rebuild(int villageId, int panelId, int facilityId, bool charge)
		{
			RequestBuild(villageId, panelId, facilityId, charge);
		}

		private void RequestBuild(int villageId, int panelId, int? facilityId, bool charge)
		{
			Game.IndicatorController.BeginIndicator();
			Game.StartTask(Game.Api.BuildFacilityAsync(villageId, panelId, facilityId, charge)
				.OnComplete(t =>
				{
					Game.IndicatorController.EndIndicator();
					if (t.Error != null)
					{
						return;
					}
					var result = t.Result;
					Game.City.UpdateResource(result.ResourceStatus);
					if (result.UserPoint != null)
					{
						Game.User.UserPoint = result.UserPoint;
					}
					Add(result.Queue);
					CheckStartRebuid();
				}));
		}

		/// <summary>
		/// 施設を撤去する.
		/// </summary>
		public void Destroy(int villageId, int panelId)
		{
			ChangeTemporaryDestroyItemNum(villageId, 1);
			Game.IndicatorController.BeginIndicator();
			Game.StartTask(Game.Api.RemoveFacilityAsync(villageId, panelId)
				.OnComplete(t =>
				{
					Game.IndicatorController.EndIndicator();
					ChangeTemporaryDestroyItemNum(villageId, -1);
					if (t.Error != null)
					{
						return;
					}
					Add(t.Result.Queue);
				}));
		}

		/// <summary>
		/// 即時完成: every work queued in the village finishes now; the server answers with the
		/// whole login data.
		/// </summary>
		public void FinishConstructionNow(int villageId)
		{
			Game.IndicatorController.BeginIndicator();
			Game.StartTask(Game.Api.FinishConstructionNowAsync(villageId)
				.OnComplete(t =>
				{
					Game.IndicatorController.EndIndicator();
					if (t.Error != null)
					{
						return;
					}
					Game.SetLoginUserInfo(t.Result.LoginUserInfo, t.StartTime, t.EndTime);
				}));
		}

		private void ChangeTemporaryDestroyItemNum(int villageId, int change)
		{
			int num;
			_temporaryDestroyItemNum.TryGetValue(villageId, out num);
			_temporaryDestroyItemNum[villageId] = Math.Max(0, num + change);
		}

		public void ClearTemporaryDestroyItemNum()
		{
			_temporaryDestroyItemNum.Clear();
		}

		/// <summary>
		/// Marks each facility that a queued rebuild will replace as in preparation for it, and
		/// clears the mark on the others.
		/// </summary>
		public void CheckStartRebuid()
		{
			foreach (var village in _villages.GetList<Village>())
			{
				if (village.Facility == null)
				{
					continue;
				}
				foreach (var facility in village.Facility)
				{
					facility.IsRebuildPreparation = this.Any(x =>
						x.VillageId == facility.VillageId && x.PanelId == facility.PanelId
						&& x.OperationKindId == (int)QueueOperationKind.Rebuild);
				}
			}
		}

		#endregion

		#region Queries

		/// <summary>
		/// The village's queued works in order of their reserve time.
		/// </summary>
		public List<QueueFacility> GetOrderedItems(int villageId)
		{
			return this.Where(x => x.VillageId == villageId).OrderBy(x => x.GetReserveDate()).ToList();
		}

		/// <summary>
		/// The village's queued builds, level ups and rebuilds.
		/// </summary>
		public List<QueueFacility> GetBuildItem(int villageId)
		{
			return this.Where(x => x.VillageId == villageId && x.IsBuildItem).ToList();
		}

		/// <summary>
		/// The level the panel's facility reaches once its queued level ups are done.
		/// </summary>
		public int GetCurrentLevel(int villageId, int panelId)
		{
			var village = _villages.GetById<Village>(villageId);
			var facility = village == null ? null : village.GetFacility(panelId);
			var level = facility == null ? 0 : facility.FacilityLevel;
			return level + this.Count(x => x.VillageId == villageId && x.PanelId == panelId
				&& x.OperationKindId == (int)QueueOperationKind.LevelUp);
		}

		public bool CheckBuilding(int villageId, int panelId)
		{
			return this.Any(x => x.VillageId == villageId && x.PanelId == panelId && x.IsBuildItem);
		}

		public bool CheckBuildingByVillageId(int villageId)
		{
			return this.Any(x => x.VillageId == villageId && x.IsBuildItem);
		}

		public bool CheckDestroying(int villageId, int panelId)
		{
			return this.Any(x => x.VillageId == villageId && x.PanelId == panelId
				&& x.OperationKindId == (int)QueueOperationKind.Remove);
		}

		public bool CheckDestroyingByVillageId(int villageId)
		{
			int num;
			_temporaryDestroyItemNum.TryGetValue(villageId, out num);
			return num > 0 || this.Any(x => x.VillageId == villageId
				&& x.OperationKindId == (int)QueueOperationKind.Remove);
		}

		#endregion
	}
}
