/*
 * Wraps callback-style APIInterface calls as Task objects from Solleren.IteratorTasks, one pair of
 * extension methods per remote operation. Each progress overload creates its own
 * CancellationTokenSource and a closure that throws once that source is cancelled. It turns the
 * optional progress sink into a plain report delegate, then builds a Task whose body calls the
 * matching api method with the caller's arguments followed by four callbacks: success,
 * ThrowOnError, the cancellation check and report. The source is stored on the task's Cancellation
 * property, which ties cancelling the task to the check the API invokes. The shorter overloads
 * only forward a null progress.
 */
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models.Tasks
{
	public static partial class ApiExtensions
	{
		/// <summary>
		/// Takes a progress sink directly. A caller who has no progress to track passes null, which
		/// gives the API a null report delegate.
		/// </summary>
		public static Task<SetWarCardsResponse> SetWarCardsAsync(this APIInterface api, global::System.Collections.Generic.IEnumerable<global::System.Nullable<int>> cardIds, Solleren.IteratorTasks.IProgress<float> progress)
		{
			// A new source is made per call, so cancelling one returned task never affects another
			// task built by these wrappers.
			var cts = new CancellationTokenSource();
			// The token is read each time the closure runs, not when it is built. The API can call
			// it repeatedly, and it starts throwing OperationCanceledException only after the
			// source has been cancelled.
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			// The cast gives the conditional operator a delegate type that null can convert to.
			// The method group binds to this progress instance, so each report goes to the
			// caller's sink.
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			// The Task supplies success to the lambda, and the lambda hands it to the API together
			// with ThrowOnError. cardIds is captured without being enumerated here, so the API
			// reads the sequence when it runs, including any later changes the caller made to it.
			// The initializer attaches cts, so the task owns the source behind the cancellation
			// closure.
			return new Task<SetWarCardsResponse>(success => api.SetWarCards(cardIds, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Convenience overload that forwards null progress, which results in a null report
		/// callback.
		/// </summary>
		public static Task<SetStrifeCardsResponse> SetStrifeCardsAsync(this APIInterface api, global::System.Collections.Generic.IEnumerable<global::System.Nullable<int>> cardIds)
		{
			return SetStrifeCardsAsync(api, cardIds, null);
		}
		/// <summary>
		/// Same shape as SetWarCardsAsync but targets SetStrifeCards. The nullable card ids pass
		/// through unchanged, so null entries reach the API as they are.
		/// </summary>
		public static Task<SetStrifeCardsResponse> SetStrifeCardsAsync(this APIInterface api, global::System.Collections.Generic.IEnumerable<global::System.Nullable<int>> cardIds, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			// The order of the four trailing callbacks must match the APIInterface signature:
			// success, error, cancellation check, progress.
			return new Task<SetStrifeCardsResponse>(success => api.SetStrifeCards(cardIds, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Parameterless fetch; forwards null progress.
		/// </summary>
		public static Task<GetWarCardsResponse> GetWarCardsAsync(this APIInterface api)
		{
			return GetWarCardsAsync(api, null);
		}
		/// <summary>
		/// The API call takes only the four callbacks, so the returned task carries no request
		/// data.
		/// </summary>
		public static Task<GetWarCardsResponse> GetWarCardsAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			// The response type comes from the Task's type argument, which has to match what
			// api.GetWarCards passes to success.
			return new Task<GetWarCardsResponse>(success => api.GetWarCards(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Parameterless fetch; forwards null progress.
		/// </summary>
		public static Task<GetStrifeCardsResponse> GetStrifeCardsAsync(this APIInterface api)
		{
			return GetStrifeCardsAsync(api, null);
		}
		/// <summary>
		/// Mirrors GetWarCardsAsync for the strife side and uses the same callback order.
		/// </summary>
		public static Task<GetStrifeCardsResponse> GetStrifeCardsAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			return new Task<GetStrifeCardsResponse>(success => api.GetStrifeCards(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Forwards null progress to the full overload.
		/// </summary>
		public static Task<GetCardsForWarDeckBuildingResponse> GetCardsForWarDeckBuildingAsync(this APIInterface api)
		{
			return GetCardsForWarDeckBuildingAsync(api, null);
		}
		/// <summary>
		/// Builds the task for GetCardsForWarDeckBuilding with no request arguments.
		/// </summary>
		public static Task<GetCardsForWarDeckBuildingResponse> GetCardsForWarDeckBuildingAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			return new Task<GetCardsForWarDeckBuildingResponse>(success => api.GetCardsForWarDeckBuilding(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Forwards null progress to the full overload.
		/// </summary>
		public static Task<GetCardsForStrifeDeckBuildingResponse> GetCardsForStrifeDeckBuildingAsync(this APIInterface api)
		{
			return GetCardsForStrifeDeckBuildingAsync(api, null);
		}
		/// <summary>
		/// Strife counterpart of the war deck-building fetch, with identical wiring.
		/// </summary>
		public static Task<GetCardsForStrifeDeckBuildingResponse> GetCardsForStrifeDeckBuildingAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			return new Task<GetCardsForStrifeDeckBuildingResponse>(success => api.GetCardsForStrifeDeckBuilding(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Forwards null progress to the full overload.
		/// </summary>
		public static Task<GetTransitionFromWarFooterResponse> GetTransitionFromWarFooterAsync(this APIInterface api)
		{
			return GetTransitionFromWarFooterAsync(api, null);
		}
		/// <summary>
		/// Parameterless request; only the callbacks are passed to the API.
		/// </summary>
		public static Task<GetTransitionFromWarFooterResponse> GetTransitionFromWarFooterAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			return new Task<GetTransitionFromWarFooterResponse>(success => api.GetTransitionFromWarFooter(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Forwards null progress. facilityId stays nullable all the way through.
		/// </summary>
		public static Task<BuildFacilityResponse> BuildFacilityAsync(this APIInterface api, int villageId, int panelId, global::System.Nullable<int> facilityId, bool useCp)
		{
			return BuildFacilityAsync(api, villageId, panelId, facilityId, useCp, null);
		}
		/// <summary>
		/// villageId, panelId, facilityId and useCp are passed in that order before the callbacks.
		/// No value is checked here, so a null facilityId or any useCp value is left for the API to
		/// interpret.
		/// </summary>
		public static Task<BuildFacilityResponse> BuildFacilityAsync(this APIInterface api, int villageId, int panelId, global::System.Nullable<int> facilityId, bool useCp, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			// The lambda captures the four request values, so the API call uses them whenever the
			// task runs the body.
			return new Task<BuildFacilityResponse>(success => api.BuildFacility(villageId, panelId, facilityId, useCp, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Forwards null progress to the full overload.
		/// </summary>
		public static Task<RemoveFacilityResponse> RemoveFacilityAsync(this APIInterface api, int villageId, int panelId)
		{
			return RemoveFacilityAsync(api, villageId, panelId, null);
		}
		/// <summary>
		/// Passes villageId and panelId unchanged. There is no range check in this wrapper.
		/// </summary>
		public static Task<RemoveFacilityResponse> RemoveFacilityAsync(this APIInterface api, int villageId, int panelId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			return new Task<RemoveFacilityResponse>(success => api.RemoveFacility(villageId, panelId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// CancelQueueFacility is a separate remote call. It has nothing to do with the task's
		/// Cancellation source created in the overload below.
		/// </summary>
		public static Task<CancelQueueFacilityResponse> CancelQueueFacilityAsync(this APIInterface api, int queueId)
		{
			return CancelQueueFacilityAsync(api, queueId, null);
		}
		/// <summary>
		/// queueId is passed through as is. Cancelling the returned task only affects the
		/// cancellation check closure, not the queue item.
		/// </summary>
		public static Task<CancelQueueFacilityResponse> CancelQueueFacilityAsync(this APIInterface api, int queueId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			return new Task<CancelQueueFacilityResponse>(success => api.CancelQueueFacility(queueId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Forwards null progress to the full overload.
		/// </summary>
		public static Task<ReturnTroopsNowResponse> ReturnTroopsNowAsync(this APIInterface api, int queueId)
		{
			return ReturnTroopsNowAsync(api, queueId, null);
		}
		/// <summary>
		/// Sends queueId to ReturnTroopsNow with the standard four callbacks.
		/// </summary>
		public static Task<ReturnTroopsNowResponse> ReturnTroopsNowAsync(this APIInterface api, int queueId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			return new Task<ReturnTroopsNowResponse>(success => api.ReturnTroopsNow(queueId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Forwards null progress to the full overload.
		/// </summary>
		public static Task<ReturnWarTroopsNowResponse> ReturnWarTroopsNowAsync(this APIInterface api, int queueId)
		{
			return ReturnWarTroopsNowAsync(api, queueId, null);
		}
		/// <summary>
		/// War variant of ReturnTroopsNowAsync. It takes the same queueId parameter and uses the
		/// same wiring.
		/// </summary>
		public static Task<ReturnWarTroopsNowResponse> ReturnWarTroopsNowAsync(this APIInterface api, int queueId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			return new Task<ReturnWarTroopsNowResponse>(success => api.ReturnWarTroopsNow(queueId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Keyed by unitId rather than queueId. Forwards null progress.
		/// </summary>
		public static Task<ReturnReinforceTroopsWaitingResponse> ReturnReinforceTroopsWaitingAsync(this APIInterface api, int unitId)
		{
			return ReturnReinforceTroopsWaitingAsync(api, unitId, null);
		}
		/// <summary>
		/// unitId is captured by the lambda and passed unchanged to ReturnReinforceTroopsWaiting.
		/// </summary>
		public static Task<ReturnReinforceTroopsWaitingResponse> ReturnReinforceTroopsWaitingAsync(this APIInterface api, int unitId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			return new Task<ReturnReinforceTroopsWaitingResponse>(success => api.ReturnReinforceTroopsWaiting(unitId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// War variant keyed by unitId. Forwards null progress.
		/// </summary>
		public static Task<ReturnWarReinforceTroopsWaitingResponse> ReturnWarReinforceTroopsWaitingAsync(this APIInterface api, int unitId)
		{
			return ReturnWarReinforceTroopsWaitingAsync(api, unitId, null);
		}
		/// <summary>
		/// Identical wiring to ReturnReinforceTroopsWaitingAsync, but calls the war endpoint.
		/// </summary>
		public static Task<ReturnWarReinforceTroopsWaitingResponse> ReturnWarReinforceTroopsWaitingAsync(this APIInterface api, int unitId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			return new Task<ReturnWarReinforceTroopsWaitingResponse>(success => api.ReturnWarReinforceTroopsWaiting(unitId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Strife variant keyed by unitId. Forwards null progress.
		/// </summary>
		public static Task<ReturnStrifeReinforceTroopsWaitingResponse> ReturnStrifeReinforceTroopsWaitingAsync(this APIInterface api, int unitId)
		{
			return ReturnStrifeReinforceTroopsWaitingAsync(api, unitId, null);
		}
		/// <summary>
		/// Identical wiring again, aimed at ReturnStrifeReinforceTroopsWaiting.
		/// </summary>
		public static Task<ReturnStrifeReinforceTroopsWaitingResponse> ReturnStrifeReinforceTroopsWaitingAsync(this APIInterface api, int unitId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			return new Task<ReturnStrifeReinforceTroopsWaitingResponse>(success => api.ReturnStrifeReinforceTroopsWaiting(unitId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Forwards null progress to the full overload.
		/// </summary>
		public static Task<FinishConstructionNowResponse> FinishConstructionNowAsync(this APIInterface api, int villageId)
		{
			return FinishConstructionNowAsync(api, villageId, null);
		}
		/// <summary>
		/// Takes only villageId. The API receives it followed by the four callbacks.
		/// </summary>
		public static Task<FinishConstructionNowResponse> FinishConstructionNowAsync(this APIInterface api, int villageId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			return new Task<FinishConstructionNowResponse>(success => api.FinishConstructionNow(villageId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Forwards null progress. villageName is not checked for null or length here.
		/// </summary>
		public static Task<SetVillageNameResponse> SetVillageNameAsync(this APIInterface api, int villageId, string villageName)
		{
			return SetVillageNameAsync(api, villageId, villageName, null);
		}
		/// <summary>
		/// villageId and villageName go to the API unchanged, in that order, so any validation of
		/// the name happens beyond this wrapper.
		/// </summary>
		public static Task<SetVillageNameResponse> SetVillageNameAsync(this APIInterface api, int villageId, string villageName, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			return new Task<SetVillageNameResponse>(success => api.SetVillageName(villageId, villageName, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Parameterless request; forwards null progress.
		/// </summary>
		public static Task<CheckNewInfoResponse> CheckNewInfoAsync(this APIInterface api)
		{
			return CheckNewInfoAsync(api, null);
		}
		/// <summary>
		/// Wires CheckNewInfo with only the callbacks, like the other parameterless fetches.
		/// </summary>
		public static Task<CheckNewInfoResponse> CheckNewInfoAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			return new Task<CheckNewInfoResponse>(success => api.CheckNewInfo(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// messageIdC is nullable and is forwarded with null progress.
		/// </summary>
		public static Task<CheckOneLineMessageResponse> CheckOneLineMessageAsync(this APIInterface api, global::System.Nullable<int> messageIdC)
		{
			return CheckOneLineMessageAsync(api, messageIdC, null);
		}
		/// <summary>
		/// A null messageIdC reaches CheckOneLineMessage unchanged. This wrapper gives null no
		/// meaning of its own.
		/// </summary>
		public static Task<CheckOneLineMessageResponse> CheckOneLineMessageAsync(this APIInterface api, global::System.Nullable<int> messageIdC, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			return new Task<CheckOneLineMessageResponse>(success => api.CheckOneLineMessage(messageIdC, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// latestMessageId may be null, and messageCount is not bounded here. Both are forwarded
		/// with null progress.
		/// </summary>
		public static Task<GetOneLineMessagesResponse> GetOneLineMessagesAsync(this APIInterface api, global::System.Nullable<int> latestMessageId, int messageCount)
		{
			return GetOneLineMessagesAsync(api, latestMessageId, messageCount, null);
		}
		/// <summary>
		/// The two query values pass through in the order latestMessageId then messageCount. For
		/// example, (null, 20) reaches GetOneLineMessages exactly as given.
		/// </summary>
		public static Task<GetOneLineMessagesResponse> GetOneLineMessagesAsync(this APIInterface api, global::System.Nullable<int> latestMessageId, int messageCount, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = new global::System.Action(() => cts.Token.ThrowIfCancellationRequested());
			var report = progress != null ? (global::System.Action<float>)progress.Report : null;
			return new Task<GetOneLineMessagesResponse>(success => api.GetOneLineMessages(latestMessageId, messageCount, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Forwards to the progress overload with null, so the API gets no report callback. That
		/// overload sets up cancellation the same way as the ones above.
		/// </summary>
		public static Task<GetUserPrefsResponse> GetUserPrefsAsync(this APIInterface api)
		{
			return GetUserPrefsAsync(api, null);
		}
	}
}
