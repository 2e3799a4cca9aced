/*
 * Turns callback-style calls on APIInterface into awaitable Solleren.IteratorTasks Task objects,
 * one extension method pair per server request. Most requests have a short overload that only
 * forwards to a fuller overload with a null progress argument. The fuller overload builds a fresh
 * CancellationTokenSource, a closure that checks its token, and an optional progress delegate. It
 * then constructs a Task whose body hands its success callback to the matching APIInterface
 * method, together with ThrowOnError and those two delegates. The token source is stored as the
 * task's Cancellation, so cancelling the task and the check the API layer calls share one token.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models.Tasks
{
	public static partial class ApiExtensions
	{
		#region ReceivePresentItem

		/// <summary>
		/// Unlike the other requests here, this one has a single overload, so callers must pass
		/// progress explicitly, and null is accepted. presentIds is handed to the API as the same
		/// enumerable, so if it is lazy it is not enumerated at this point.
		/// </summary>
		public static Task<ReceivePresentItemResponse> ReceivePresentItemAsync(this APIInterface api, IEnumerable<int> presentIds, bool isExcessResourceReceive, Solleren.IteratorTasks.IProgress<float> progress)
		{
			// A new source per call keeps cancellation of one request from affecting any other
			// request started through these helpers.
			var cts = new CancellationTokenSource();
			// Defers the check until the API layer invokes it, so a cancel issued after the task
			// is created but before the request finishes can still be observed.
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			// Binding progress.Report on a null progress would throw at delegate creation, so a
			// null progress becomes a null delegate instead.
			Action<float> report = (progress != null) ? new Action<float>(progress.Report) : null;

			// The lambda receives the task's success callback and passes it straight through, so
			// the response object the API delivers becomes the task's result without conversion.
			// Errors are routed to ThrowOnError rather than handled here.
			return new Task<ReceivePresentItemResponse>(success => api.ReceivePresentItem(presentIds, isExcessResourceReceive, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		#endregion


		#region GetWarInfo

		/// <summary>
		/// A convenience form for callers that do not track progress. It is equivalent to passing
		/// null as the progress argument.
		/// </summary>
		public static Task<GetWarInfoResponse> GetWarInfoAsync(this APIInterface api)
		{
			return GetWarInfoAsync(api, null);
		}

		/// <summary>
		/// The request takes no arguments of its own, so only the success, error, cancellation and
		/// progress delegates reach api.GetWarInfo.
		/// </summary>
		public static Task<GetWarInfoResponse> GetWarInfoAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = (progress != null) ? new Action<float>(progress.Report) : null;

			// Cancellation is set in the object initializer, so it is already attached when the
			// task is returned to the caller.
			return new Task<GetWarInfoResponse>(success => api.GetWarInfo(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		#endregion



		#region GetStrifeInfo

		/// <summary>
		/// Shorthand that supplies a null progress to the overload below.
		/// </summary>
		public static Task<GetStrifeInfoResponse> GetStrifeInfoAsync(this APIInterface api)
		{
			return GetStrifeInfoAsync(api, null);
		}

		/// <summary>
		/// Same wrapping pattern as GetWarInfoAsync, but it targets api.GetStrifeInfo and yields a
		/// GetStrifeInfoResponse.
		/// </summary>
		public static Task<GetStrifeInfoResponse> GetStrifeInfoAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = (progress != null) ? new Action<float>(progress.Report) : null;

			return new Task<GetStrifeInfoResponse>(success => api.GetStrifeInfo(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		#endregion


		#region GetCurrentStrifeMatchInfo

		/// <summary>
		/// Forwards with no progress reporting.
		/// </summary>
		public static Task<GetCurrentStrifeMatchInfoResponse> GetCurrentStrifeMatchInfoAsync(this APIInterface api)
		{
			return GetCurrentStrifeMatchInfoAsync(api, null);
		}

		/// <summary>
		/// Takes no request arguments. The task result is whatever
		/// GetCurrentStrifeMatchInfoResponse the API passes to the success callback.
		/// </summary>
		public static Task<GetCurrentStrifeMatchInfoResponse> GetCurrentStrifeMatchInfoAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = (progress != null) ? new Action<float>(progress.Report) : null;

			return new Task<GetCurrentStrifeMatchInfoResponse>(success => api.GetCurrentStrifeMatchInfo(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		#endregion


		#region RegisterStrife

		/// <summary>
		/// warMatchId is forwarded unchanged, and progress defaults to null.
		/// </summary>
		public static Task<RegisterStrifeResponse> RegisterStrifeAsync(this APIInterface api, int warMatchId)
		{
			return RegisterStrifeAsync(api, warMatchId, null);
		}

		/// <summary>
		/// The only request input, warMatchId, is passed to api.RegisterStrife ahead of the four
		/// delegates, matching the argument order used by every wrapper in this class.
		/// </summary>
		public static Task<RegisterStrifeResponse> RegisterStrifeAsync(this APIInterface api, int warMatchId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = (progress != null) ? new Action<float>(progress.Report) : null;

			// No validation of warMatchId happens here. Any range checking is left to the API call
			// and its error path through ThrowOnError.
			return new Task<RegisterStrifeResponse>(success => api.RegisterStrife(warMatchId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		#endregion


		#region DissolveStrife

		/// <summary>
		/// Short form with no progress.
		/// </summary>
		public static Task<DissolveStrifeResponse> DissolveStrifeAsync(this APIInterface api)
		{
			return DissolveStrifeAsync(api, null);
		}

		/// <summary>
		/// Sends no arguments besides the delegates. Each call builds its own token source, so two
		/// DissolveStrifeAsync tasks can be cancelled independently.
		/// </summary>
		public static Task<DissolveStrifeResponse> DissolveStrifeAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = (progress != null) ? new Action<float>(progress.Report) : null;

			return new Task<DissolveStrifeResponse>(success => api.DissolveStrife(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		#endregion
		
		#region UseWarTactics

		/// <summary>
		/// tacticsId is forwarded, and progress is left null.
		/// </summary>
		public static Task<UseWarTacticsResponse> UseWarTacticsAsync(this APIInterface api, int tacticsId)
		{
			return UseWarTacticsAsync(api, tacticsId, null);
		}

		/// <summary>
		/// Same shape as UseStrifeTacticsAsync below. The two differ only in which APIInterface
		/// method and response type they use.
		/// </summary>
		public static Task<UseWarTacticsResponse> UseWarTacticsAsync(this APIInterface api, int tacticsId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = (progress != null) ? new Action<float>(progress.Report) : null;

			return new Task<UseWarTacticsResponse>(success => api.UseWarTactics(tacticsId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		#endregion


		#region UseStrifeTactics

		/// <summary>
		/// tacticsId is forwarded, and progress is left null.
		/// </summary>
		public static Task<UseStrifeTacticsResponse> UseStrifeTacticsAsync(this APIInterface api, int tacticsId)
		{
			return UseStrifeTacticsAsync(api, tacticsId, null);
		}

		/// <summary>
		/// Wraps api.UseStrifeTactics. The tacticsId is captured by the task body and read only
		/// when that body runs.
		/// </summary>
		public static Task<UseStrifeTacticsResponse> UseStrifeTacticsAsync(this APIInterface api, int tacticsId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = (progress != null) ? new Action<float>(progress.Report) : null;

			return new Task<UseStrifeTacticsResponse>(success => api.UseStrifeTactics(tacticsId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		#endregion


		#region GetEffectualWarTactics
		/// <summary>
		/// Short form that passes a null progress.
		/// </summary>
		public static Task<GetEffectualWarTacticsResponse> GetEffectualWarTacticsAsync(this APIInterface api)
		{
			return GetEffectualWarTacticsAsync(api, null);
		}

		/// <summary>
		/// Argument-free request. The result type is GetEffectualWarTacticsResponse, taken directly
		/// from the success callback.
		/// </summary>
		public static Task<GetEffectualWarTacticsResponse> GetEffectualWarTacticsAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = (progress != null) ? new Action<float>(progress.Report) : null;

			return new Task<GetEffectualWarTacticsResponse>(success => api.GetEffectualWarTactics(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		#endregion



		#region GetWarControlRatio

		/// <summary>
		/// villageId is forwarded, and progress defaults to null.
		/// </summary>
		public static Task<GetWarControlRatioResponse> GetWarControlRatioAsync(this APIInterface api, int villageId)
		{
			return GetWarControlRatioAsync(api, villageId, null);
		}

		/// <summary>
		/// Passes villageId first and then the shared delegate set to api.GetWarControlRatio.
		/// </summary>
		public static Task<GetWarControlRatioResponse> GetWarControlRatioAsync(this APIInterface api, int villageId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = (progress != null) ? new Action<float>(progress.Report) : null;

			return new Task<GetWarControlRatioResponse>(success => api.GetWarControlRatio(villageId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		#endregion


		#region GetWarMapInfo
		/// <summary>
		/// All five sync parameters pass through unchanged. The nullable clientLatestChatId and the
		/// two string timestamps may be null here, because this method does not check them.
		/// </summary>
		public static Task<GetWarMapInfoResponse> GetWarMapInfoAsync(this APIInterface api, int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, String clientLastMapSyncTime)
		{
			return GetWarMapInfoAsync(api, clientLatestChatId, clientLastUseTacticsTime, hasTerritoryQueue, hasBattleQueue, clientLastMapSyncTime, null);
		}

		/// <summary>
		/// Parameter order on the API call mirrors this signature: chat id, tactics time, the two
		/// queue flags, then map sync time, followed by the delegates.
		/// </summary>
		public static Task<GetWarMapInfoResponse> GetWarMapInfoAsync(this APIInterface api, int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, String clientLastMapSyncTime, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = (progress != null) ? new Action<float>(progress.Report) : null;

			// The values are captured by the lambda, so they are the ones supplied at task
			// creation even if the caller's variables change later.
			return new Task<GetWarMapInfoResponse>(success => api.GetWarMapInfo(clientLatestChatId, clientLastUseTacticsTime , hasTerritoryQueue, hasBattleQueue, clientLastMapSyncTime, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		#endregion


		#region GetStrifeMapInfo
		/// <summary>
		/// Same parameter set as GetWarMapInfoAsync, with progress left null.
		/// </summary>
		public static Task<GetStrifeMapInfoResponse> GetStrifeMapInfoAsync(this APIInterface api, int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, String clientLastMapSyncTime)
		{
			return GetStrifeMapInfoAsync(api, clientLatestChatId, clientLastUseTacticsTime, hasTerritoryQueue, hasBattleQueue, clientLastMapSyncTime, null);
		}

		/// <summary>
		/// Mirrors GetWarMapInfoAsync argument for argument, but it calls api.GetStrifeMapInfo and
		/// produces a GetStrifeMapInfoResponse.
		/// </summary>
		public static Task<GetStrifeMapInfoResponse> GetStrifeMapInfoAsync(this APIInterface api, int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, String clientLastMapSyncTime, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = (progress != null) ? new Action<float>(progress.Report) : null;

			return new Task<GetStrifeMapInfoResponse>(success => api.GetStrifeMapInfo(clientLatestChatId, clientLastUseTacticsTime, hasTerritoryQueue, hasBattleQueue, clientLastMapSyncTime, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		#endregion


		#region SetWarAllianceBookmarkMap
		/// <summary>
		/// bookmarkMapId is nullable here, unlike in the delete call below, and it is forwarded as
		/// is, including null.
		/// </summary>
		public static Task<SetWarAllianceBookmarkMapResponse> SetWarAllianceBookmarkMapAsync(this APIInterface api, int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId)
		{
			return SetWarAllianceBookmarkMapAsync(api, mapX, mapY, bookmarkMapName, bookmarkMapId, null);
		}

		/// <summary>
		/// Coordinates, name and optional id are passed in that order to
		/// api.SetWarAllianceBookmarkMap, with no checks on the coordinates or name.
		/// </summary>
		public static Task<SetWarAllianceBookmarkMapResponse> SetWarAllianceBookmarkMapAsync(this APIInterface api, int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = (progress != null) ? new Action<float>(progress.Report) : null;

			return new Task<SetWarAllianceBookmarkMapResponse>(success => api.SetWarAllianceBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		#endregion

		#region SetStrifeTeamBookmarkMap
		/// <summary>
		/// Counterpart of SetWarAllianceBookmarkMapAsync for api.SetStrifeTeamBookmarkMap. It takes
		/// the same four inputs, and progress defaults to null.
		/// </summary>
		public static Task<SetStrifeTeamBookmarkMapResponse> SetStrifeTeamBookmarkMapAsync(this APIInterface api, int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId)
		{
			return SetStrifeTeamBookmarkMapAsync(api, mapX, mapY, bookmarkMapName, bookmarkMapId, null);
		}

		/// <summary>
		/// Identical argument layout to the war alliance version. Only the target method and
		/// response type change.
		/// </summary>
		public static Task<SetStrifeTeamBookmarkMapResponse> SetStrifeTeamBookmarkMapAsync(this APIInterface api, int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = (progress != null) ? new Action<float>(progress.Report) : null;

			return new Task<SetStrifeTeamBookmarkMapResponse>(success => api.SetStrifeTeamBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		#endregion

		#region DeleteWarAllianceBookmarkMap
		/// <summary>
		/// Deletion needs a concrete bookmarkMapId, so the parameter is a plain int rather than
		/// int?.
		/// </summary>
		public static Task<DeleteWarAllianceBookmarkMapResponse> DeleteWarAllianceBookmarkMapAsync(this APIInterface api, int bookmarkMapId)
		{
			return DeleteWarAllianceBookmarkMapAsync(api, bookmarkMapId, null);
		}

		/// <summary>
		/// Forwards bookmarkMapId and the delegates to api.DeleteWarAllianceBookmarkMap.
		/// </summary>
		public static Task<DeleteWarAllianceBookmarkMapResponse> DeleteWarAllianceBookmarkMapAsync(this APIInterface api, int bookmarkMapId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = (progress != null) ? new Action<float>(progress.Report) : null;

			return new Task<DeleteWarAllianceBookmarkMapResponse>(success => api.DeleteWarAllianceBookmarkMap(bookmarkMapId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		#endregion

		#region DeleteStrifeTeamBookmarkMap
		/// <summary>
		/// Counterpart of the war alliance delete for strife teams. Progress defaults to null.
		/// </summary>
		public static Task<DeleteStrifeTeamBookmarkMapResponse> DeleteStrifeTeamBookmarkMapAsync(this APIInterface api, int bookmarkMapId)
		{
			return DeleteStrifeTeamBookmarkMapAsync(api, bookmarkMapId, null);
		}

		/// <summary>
		/// Forwards bookmarkMapId and the delegates to api.DeleteStrifeTeamBookmarkMap.
		/// </summary>
		public static Task<DeleteStrifeTeamBookmarkMapResponse> DeleteStrifeTeamBookmarkMapAsync(this APIInterface api, int bookmarkMapId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = (progress != null) ? new Action<float>(progress.Report) : null;

			return new Task<DeleteStrifeTeamBookmarkMapResponse>(success => api.DeleteStrifeTeamBookmarkMap(bookmarkMapId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		#endregion


		#region GetWarMemberInfo
		/// <summary>
		/// Short form with no progress.
		/// </summary>
		public static Task<GetWarMemberInfoResponse> GetWarMemberInfoAsync(this APIInterface api)
		{
			return GetWarMemberInfoAsync(api, null);
		}

		/// <summary>
		/// Argument-free request that yields a GetWarMemberInfoResponse.
		/// </summary>
		public static Task<GetWarMemberInfoResponse> GetWarMemberInfoAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = (progress != null) ? new Action<float>(progress.Report) : null;

			return new Task<GetWarMemberInfoResponse>(success => api.GetWarMemberInfo(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		#endregion


		#region GetStrifeMemberInfo
		/// <summary>
		/// Short form with no progress.
		/// </summary>
		public static Task<GetStrifeMemberInfoResponse> GetStrifeMemberInfoAsync(this APIInterface api)
		{
			return GetStrifeMemberInfoAsync(api, null);
		}

		/// <summary>
		/// Argument-free request that yields a GetStrifeMemberInfoResponse.
		/// </summary>
		public static Task<GetStrifeMemberInfoResponse> GetStrifeMemberInfoAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = (progress != null) ? new Action<float>(progress.Report) : null;

			return new Task<GetStrifeMemberInfoResponse>(success => api.GetStrifeMemberInfo(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		#endregion


		#region GetPictureBox
		/// <summary>
		/// Short form with no progress.
		/// </summary>
		public static Task<GetPictureBoxResponse> GetPictureBoxAsync(this APIInterface api)
		{
			return GetPictureBoxAsync(api, null);
		}

		/// <summary>
		/// Argument-free request. The task completes with the GetPictureBoxResponse the API
		/// delivers to the success callback.
		/// </summary>
		public static Task<GetPictureBoxResponse> GetPictureBoxAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = (progress != null) ? new Action<float>(progress.Report) : null;

			return new Task<GetPictureBoxResponse>(success => api.GetPictureBox(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}
		#endregion


		#region AcquirePictureBoxReward
		/// <summary>
		/// Only this short form is defined here. It hands reward to an overload taking a progress
		/// argument and supplies null for progress.
		/// </summary>
		public static Task<AcquirePictureBoxRewardResponse> AcquirePictureBoxRewardAsync(this APIInterface api, PictureBoxRewardItem reward)
		{
			return AcquirePictureBoxRewardAsync(api, reward, null);
		}
		#endregion
	}
}
