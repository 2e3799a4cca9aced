/*
 * Keeps the player's registered capture targets in step with the server and builds the text shown
 * for a target. Each request method chains a completion handler onto the API task, starts it on
 * the game's runner and returns it. On a call without error, the handler replaces TargetInfoList
 * with the list the server sent rather than editing it. Listing and deleting raise
 * OnUpdateBaseCaptureList, while registering and deleting report the new count through
 * OnUpdateBaseCaptureNotice. Where the busy indicator is begun, the handler ends it whether or not
 * the call failed.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Map;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Solleren.TSS.Models
{
	public class BaseCaptureModel : ModelBase
	{
		public enum NotificationType
		{
			NpcExclusion,
			NpcRevival,
			Destroyed
		}

		/// <summary>
		/// A plain delegate field rather than an event, so any holder can replace it; it receives
		/// the number of registered targets after a register or delete succeeds.
		/// </summary>
		public Action<int> OnUpdateBaseCaptureNotice;

		public List<BaseCaptureInfo> TargetInfoList
		{
			get;
			private set;
		}

		public event Action<List<BaseCaptureInfo>> OnUpdateBaseCaptureList;

		public BaseCaptureModel(GameModel game) : base(game)
		{
			this.TargetInfoList = new List<BaseCaptureInfo>();
		}

		public Task<GetBaseCaptureListResponse> GetBaseCaptureList(bool requireNotification)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			Task<GetBaseCaptureListResponse> task = GameModel.Current.Api.GetBaseCaptureListAsync(requireNotification).OnComplete(delegate(Task<GetBaseCaptureListResponse> t)
			{
				GameModel.Current.IndicatorController.EndIndicator();
				if (t.Error == null)
				{
					this.TargetInfoList.Clear();
					this.TargetInfoList = t.Result.InfoList;
					if (this.OnUpdateBaseCaptureList != null)
					{
						this.OnUpdateBaseCaptureList(this.TargetInfoList);
					}
				}
			});
			GameModel.Current.StartTask(task);
			return task;
		}

		public Task<GetBaseCaptureDetailResponse> GetBaseCaptureDetail(Position mapPos, Action<BaseCaptureDetail> onComplete)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			Task<GetBaseCaptureDetailResponse> task = GameModel.Current.Api.GetBaseCaptureDetailAsync(mapPos).OnComplete(delegate(Task<GetBaseCaptureDetailResponse> t)
			{
				GameModel.Current.IndicatorController.EndIndicator();
				if (t.Error == null && onComplete != null)
				{
					onComplete(t.Result.Detail);
				}
			});
			GameModel.Current.StartTask(task);
			return task;
		}

		public Task<RegisterBaseCaptureResponse> RegisterBaseCapture(Position mapPos)
		{
			// No busy indicator and no list event here. The list is replaced on any call without
			// error, but the notice fires only when the server returns no registration error
			// message.
			Task<RegisterBaseCaptureResponse> task = GameModel.Current.Api.RegisterBaseCaptureAsync(mapPos).OnComplete(delegate(Task<RegisterBaseCaptureResponse> t)
			{
				if (t.Error == null)
				{
					this.TargetInfoList = t.Result.InfoList;
					if (string.IsNullOrEmpty(t.Result.RegisterErrorMessage) && this.OnUpdateBaseCaptureNotice != null)
					{
						this.OnUpdateBaseCaptureNotice(t.Result.InfoList.Count);
					}
				}
			});
			GameModel.Current.StartTask(task);
			return task;
		}

		public bool CheckRegistration(Point tilePos)
		{
			// Matches on X and Y only, scanning the whole list; an empty list gives false.
			return this.TargetInfoList.Exists((BaseCaptureInfo r) => r.Pos.X == tilePos.X && r.Pos.Y == tilePos.Y);
		}

		public Task<DeleteBaseCaptureResponse> DeleteBaseCapture(int baseCaptureId)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			Task<DeleteBaseCaptureResponse> task = GameModel.Current.Api.DeleteBaseCaptureAsync(baseCaptureId).OnComplete(delegate(Task<DeleteBaseCaptureResponse> t)
			{
				GameModel.Current.IndicatorController.EndIndicator();
				if (t.Error == null)
				{
					this.TargetInfoList = t.Result.InfoList;
					if (this.OnUpdateBaseCaptureNotice != null)
					{
						this.OnUpdateBaseCaptureNotice(t.Result.InfoList.Count);
					}
					if (this.OnUpdateBaseCaptureList != null)
					{
						this.OnUpdateBaseCaptureList(t.Result.InfoList);
					}
				}
			});
			GameModel.Current.StartTask(task);
			return task;
		}

		public int CalculateLandedDestroyPower(BaseCaptureDetail detailInfo)
		{
			// Subtracts the destroy power of every dispatch from the target's total, counting a
			// dispatch without a value as zero. Example: TotalDestroy 100 with dispatches 30, null
			// and 20 gives 100 - 50 = 50.
			int num = 0;
			foreach (BaseCaptureDispatchInfo current in detailInfo.DispatchInfo)
			{
				num += (current.DestroyPower ?? 0);
			}
			return detailInfo.DestroyInfo.TotalDestroy - num;
		}

		public bool CheckIfBaseCaptureTarget(MapTileData mapTileData)
		{
			// True only while the loaded scene is named Map and the tile is an NPC castle or NPC
			// fort.
			return Application.loadedLevelName == "Map" && (mapTileData.TileType == MapTileData.Type.NpcCastle || mapTileData.TileType == MapTileData.Type.NpcFort);
		}

		public string GetBaseCaptureDetailText(MapModelBase mapModel, BaseCaptureDetail detail)
		{
			List<string> list = new List<string>();
			if (detail != null)
			{
				// A non-null detail means the target is registered; NpcStaying adds nothing after
				// this line, and an unknown state logs an error but keeps it.
				list.Add(TermDefinition.Instance.BaseCaptureRegisterdTargetMessage);
				switch (detail.State)
				{
				case BaseCaptureState.NpcStaying:
					break;
				case BaseCaptureState.Destroying:
				{
					int? contributionNeedDestroy = detail.DestroyInfo.ContributionNeedDestroy;
					// With no required contribution the hide-status term is shown instead of a
					// number.
					string text = (!contributionNeedDestroy.HasValue) ? TermDefinition.Instance.BaseCaptureHideStatus : contributionNeedDestroy.ToString();
					list.Add(string.Format(TermDefinition.Instance.BaseCaptureContributionNeedDestroyMessage, text));
					list.Add(string.Format(TermDefinition.Instance.BaseCaptureTotalDestroyMessage, detail.DestroyInfo.TotalDestroy));
					if (mapModel.SortieModel.CurrentUnitTroopStatus.TotalDestroy == 0)
					{
						list.Add(TermDefinition.Instance.BaseCaptureReadyForDestroyMessage);
					}
					// Equal counts as not enough. Example: a requirement of 50 with a troop total
					// of 0 adds both the ready line and this one, while a total of 51 adds
					// neither.
					if (contributionNeedDestroy.HasValue && mapModel.SortieModel.CurrentUnitTroopStatus.TotalDestroy <= contributionNeedDestroy.Value)
					{
						list.Add(TermDefinition.Instance.BaseCaptureNotEnoughDestroyContributionMessage);
					}
					break;
				}
				default:
					Debug.LogError(string.Format("Unknown Base Capture State:{0}", detail.State));
					break;
				}
			}
			else
			{
				list.Add(TermDefinition.Instance.BaseCaptureUnRegisterdTargetMessage);
			}
			if (list.Count > 0)
			{
				// Lines are joined with newlines and one more newline is appended, so two messages
				// give the first, a newline, the second and a final newline.
				return string.Join("\n", list.ToArray()) + "\n";
			}
			return string.Empty;
		}
	}
}
