/*
 * Wraps callback-style APIInterface requests in Task<T> objects from the IteratorTasks library as
 * extension methods. Each request has a pair of methods. The overload without a progress argument
 * forwards to the one with it, passing null. The progress overload builds a cancellation source, a
 * cancellation-check callback and an optional progress-report delegate, then creates a task whose
 * body hands the task's success callback, ThrowOnError and those two callbacks to the matching
 * APIInterface method. The returned task keeps the same cancellation source in its Cancellation
 * property, so the task and the check callback share one source.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models.Tasks {
	public static partial class ApiExtensions
	{
		/// <summary>
		/// Requires a progress argument, though null is allowed and yields a null report delegate.
		/// Every other progress overload below repeats the same four steps, so a change to this
		/// pattern has to be made in each copy.
		/// </summary>
		public static Task<WarSynchronizeResponse> WarSynchronizeAsync(this APIInterface api, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			// A new source is made on every call and captured only by this call's closure.
			// Cancelling one returned task's source therefore has no effect on tasks returned by
			// other calls.
			var cts = new CancellationTokenSource();
			// The lambda reads cts.Token each time it runs, so it sees a cancellation requested
			// after the task was created. It is passed to the API as a callback, not evaluated
			// here, so creating the task never throws for cancellation.
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			// The cast gives the conditional expression a delegate type, since a method group and
			// null alone have no common type. When progress is null the API receives null rather
			// than a no-op delegate. Otherwise the delegate stays bound to that progress instance.
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			// The lambda's success parameter is the completion callback supplied by the task.
			// ThrowOnError is passed as the error handler for every request in this class.
			// Assigning Cancellation = cts in the initializer ties the returned task to the same
			// source that the check callback reads.
			return new Task<WarSynchronizeResponse>((success) => api.WarSynchronize(success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// The null literal selects the single-parameter progress overload, the only two-argument
		/// overload with a matching parameter.
		/// </summary>
		public static Task<StrifeSynchronizeResponse> StrifeSynchronizeAsync(this APIInterface api)
		{
			return api.StrifeSynchronizeAsync(null);
		}

		/// <summary>
		/// Same construction as WarSynchronizeAsync, but with StrifeSynchronizeResponse as the
		/// result type and api.StrifeSynchronize as the call.
		/// </summary>
		public static Task<StrifeSynchronizeResponse> StrifeSynchronizeAsync(this APIInterface api, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ? (System.Action<float>) progress.Report : null;
			// The API method receives no request arguments, only the four callbacks, in the order
			// success, error handler, cancellation check, progress report.
			return new Task<StrifeSynchronizeResponse>((success) => api.StrifeSynchronize(success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}

		/// <summary>
		/// The three strings are forwarded unchanged, including null or empty values. This method
		/// does not check them.
		/// </summary>
		public static Task<GetResourceInfoResponse> GetResourceInfoAsync(this APIInterface api, string version, string target, string language)
		{
			return api.GetResourceInfoAsync(version, target, language, null);
		}

		/// <summary>
		/// version, target and language are captured by the lambda and reach api.GetResourceInfo
		/// ahead of the four callbacks, in that order.
		/// </summary>
		public static Task<GetResourceInfoResponse> GetResourceInfoAsync(this APIInterface api, string version, string target, string language, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			return new Task<GetResourceInfoResponse>((success) => api.GetResourceInfo(version, target, language, success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// cardNumber is nullable, and null is forwarded as-is to the API rather than being
		/// replaced or rejected here.
		/// </summary>
		public static Task<GetCardCharacterMasterResponse> GetCardCharacterMasterAsync(this APIInterface api, int? cardNumber)
		{
			return api.GetCardCharacterMasterAsync(cardNumber, null);
		}

		/// <summary>
		/// Trace: GetSkillMasterAsync(7) becomes GetSkillMasterAsync(7, null), so report is null
		/// and the body calls api.GetSkillMaster(7, success, ThrowOnError, check, null). This card
		/// overload follows the same shape with cardNumber in place of the skill id.
		/// </summary>
		public static Task<GetCardCharacterMasterResponse> GetCardCharacterMasterAsync(this APIInterface api, int? cardNumber, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			return new Task<GetCardCharacterMasterResponse>((success) => api.GetCardCharacterMaster(cardNumber, success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// Mirrors GetCardCharacterMasterAsync, with a nullable card number and a null progress
		/// default, but targets the NPC variant of the request.
		/// </summary>
		public static Task<GetNPCCardCharacterMasterResponse> GetNPCCardCharacterMasterAsync(this APIInterface api, int? cardNumber)
		{
			return api.GetNPCCardCharacterMasterAsync(cardNumber, null);
		}

		/// <summary>
		/// Passing 0 or a negative cardNumber is not treated specially here; the value goes
		/// straight into api.GetNPCCardCharacterMaster.
		/// </summary>
		public static Task<GetNPCCardCharacterMasterResponse> GetNPCCardCharacterMasterAsync(this APIInterface api, int? cardNumber, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			return new Task<GetNPCCardCharacterMasterResponse>((success) => api.GetNPCCardCharacterMaster(cardNumber, success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// Takes no request arguments, so only the progress default is supplied.
		/// </summary>
		public static Task<GetCardAbilityMasterResponse> GetCardAbilityMasterAsync(this APIInterface api)
		{
			return api.GetCardAbilityMasterAsync(null);
		}

		public static Task<GetCardAbilityMasterResponse> GetCardAbilityMasterAsync(this APIInterface api, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			return new Task<GetCardAbilityMasterResponse>((success) => api.GetCardAbilityMaster(success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// facilityId follows the same nullable pass-through rule as the card numbers above.
		/// </summary>
		public static Task<GetFacilityMasterResponse> GetFacilityMasterAsync(this APIInterface api, int? facilityId)
		{
			return api.GetFacilityMasterAsync(facilityId, null);
		}

		public static Task<GetFacilityMasterResponse> GetFacilityMasterAsync(this APIInterface api, int? facilityId, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			return new Task<GetFacilityMasterResponse>((success) => api.GetFacilityMaster(facilityId, success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// skillId is forwarded unchanged through both overloads.
		/// </summary>
		public static Task<GetSkillMasterResponse> GetSkillMasterAsync(this APIInterface api, int? skillId)
		{
			return api.GetSkillMasterAsync(skillId, null);
		}

		public static Task<GetSkillMasterResponse> GetSkillMasterAsync(this APIInterface api, int? skillId, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			return new Task<GetSkillMasterResponse>((success) => api.GetSkillMaster(skillId, success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// The following master-data requests take no arguments and differ only in response type
		/// and the APIInterface method called.
		/// </summary>
		public static Task<GetSkillExclusionMasterResponse> GetSkillExclusionMasterAsync(this APIInterface api)
		{
			return api.GetSkillExclusionMasterAsync(null);
		}

		public static Task<GetSkillExclusionMasterResponse> GetSkillExclusionMasterAsync(this APIInterface api, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			return new Task<GetSkillExclusionMasterResponse>((success) => api.GetSkillExclusionMaster(success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// Forwards with null progress, giving the API a null report delegate.
		/// </summary>
		public static Task<GetMapTileMasterResponse> GetMapTileMasterAsync(this APIInterface api)
		{
			return api.GetMapTileMasterAsync(null);
		}

		public static Task<GetMapTileMasterResponse> GetMapTileMasterAsync(this APIInterface api, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			return new Task<GetMapTileMasterResponse>((success) => api.GetMapTileMaster(success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// Same no-argument forwarding as the other master requests.
		/// </summary>
		public static Task<GetChargeItemMasterResponse> GetChargeItemMasterAsync(this APIInterface api)
		{
			return api.GetChargeItemMasterAsync(null);
		}

		public static Task<GetChargeItemMasterResponse> GetChargeItemMasterAsync(this APIInterface api, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			return new Task<GetChargeItemMasterResponse>((success) => api.GetChargeItemMaster(success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// Same shape again, with GetSmallMastersResponse as the result.
		/// </summary>
		public static Task<GetSmallMastersResponse> GetSmallMastersAsync(this APIInterface api)
		{
			return api.GetSmallMastersAsync(null);
		}

		public static Task<GetSmallMastersResponse> GetSmallMastersAsync(this APIInterface api, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			return new Task<GetSmallMastersResponse>((success) => api.GetSmallMasters(success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// deviceName is a string forwarded unchanged. Null or empty names are not rejected by
		/// either overload.
		/// </summary>
		public static Task<GetCpProductMasterResponse> GetCpProductMasterAsync(this APIInterface api, string deviceName)
		{
			return api.GetCpProductMasterAsync(deviceName, null);
		}

		/// <summary>
		/// deviceName precedes the success callback in the call to api.GetCpProductMaster.
		/// </summary>
		public static Task<GetCpProductMasterResponse> GetCpProductMasterAsync(this APIInterface api, string deviceName, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			return new Task<GetCpProductMasterResponse>((success) => api.GetCpProductMaster(deviceName, success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// No arguments beyond the optional progress.
		/// </summary>
		public static Task<GetLotMasterResponse> GetLotMasterAsync(this APIInterface api)
		{
			return api.GetLotMasterAsync(null);
		}

		public static Task<GetLotMasterResponse> GetLotMasterAsync(this APIInterface api, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			return new Task<GetLotMasterResponse>((success) => api.GetLotMaster(success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// Same pattern as GetLotMasterAsync, with GetBoxLotMasterResponse as the result.
		/// </summary>
		public static Task<GetBoxLotMasterResponse> GetBoxLotMasterAsync(this APIInterface api)
		{
			return api.GetBoxLotMasterAsync(null);
		}

		public static Task<GetBoxLotMasterResponse> GetBoxLotMasterAsync(this APIInterface api, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			return new Task<GetBoxLotMasterResponse>((success) => api.GetBoxLotMaster(success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// Forwards with null progress to the overload below.
		/// </summary>
		public static Task<GetUnitUnlockMasterResponse> GetUnitUnlockMasterAsync(this APIInterface api)
		{
			return api.GetUnitUnlockMasterAsync(null);
		}

		public static Task<GetUnitUnlockMasterResponse> GetUnitUnlockMasterAsync(this APIInterface api, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			return new Task<GetUnitUnlockMasterResponse>((success) => api.GetUnitUnlockMaster(success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// No request arguments. The response type is GetWarTacticsMasterResponse.
		/// </summary>
		public static Task<GetWarTacticsMasterResponse> GetWarTacticsMasterAsync(this APIInterface api)
		{
			return api.GetWarTacticsMasterAsync(null);
		}

		public static Task<GetWarTacticsMasterResponse> GetWarTacticsMasterAsync(this APIInterface api, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			return new Task<GetWarTacticsMasterResponse>((success) => api.GetWarTacticsMaster(success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// Parallel to GetWarTacticsMasterAsync, for the strife variant.
		/// </summary>
		public static Task<GetStrifeTacticsMasterResponse> GetStrifeTacticsMasterAsync(this APIInterface api)
		{
			return api.GetStrifeTacticsMasterAsync(null);
		}

		public static Task<GetStrifeTacticsMasterResponse> GetStrifeTacticsMasterAsync(this APIInterface api, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			return new Task<GetStrifeTacticsMasterResponse>((success) => api.GetStrifeTacticsMaster(success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// Forwards with null progress, the same as the master requests above.
		/// </summary>
		public static Task<GetMedalPrizeListResponse> GetMedalPrizeListAsync(this APIInterface api)
		{
			return api.GetMedalPrizeListAsync(null);
		}

		public static Task<GetMedalPrizeListResponse> GetMedalPrizeListAsync(this APIInterface api, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			return new Task<GetMedalPrizeListResponse>((success) => api.GetMedalPrizeList(success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// prizeId is a non-nullable int, so unlike the id parameters above a null cannot be
		/// passed. Any int value, including 0, is forwarded.
		/// </summary>
		public static Task<ExchangeMedalPrizeResponse> ExchangeMedalPrizeAsync(this APIInterface api, int prizeId)
		{
			return api.ExchangeMedalPrizeAsync(prizeId, null);
		}

		/// <summary>
		/// prizeId is captured by the lambda and sent to api.ExchangeMedalPrize before the
		/// callbacks. Each call builds a separate task with its own cancellation source.
		/// </summary>
		public static Task<ExchangeMedalPrizeResponse> ExchangeMedalPrizeAsync(this APIInterface api, int prizeId, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			return new Task<ExchangeMedalPrizeResponse>((success) => api.ExchangeMedalPrize(prizeId, success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// No arguments, forwarded with null progress.
		/// </summary>
		public static Task<GetPresentItemListResponse> GetPresentItemListAsync(this APIInterface api)
		{
			return api.GetPresentItemListAsync(null);
		}

		public static Task<GetPresentItemListResponse> GetPresentItemListAsync(this APIInterface api, global::Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			System.Action<float> report = progress != null ?(System.Action<float>) progress.Report : null;
			return new Task<GetPresentItemListResponse>((success) => api.GetPresentItemList(success, ThrowOnError, throwIfCancellationRequested, report)){Cancellation = cts};
		}
		/// <summary>
		/// presentIds is passed along as the same enumerable and is not enumerated in this method.
		/// A lazily built sequence is therefore evaluated only by the code that consumes it later.
		/// isExcessResourceReceive is forwarded unchanged next to it, and progress defaults to
		/// null.
		/// </summary>
		public static Task<ReceivePresentItemResponse> ReceivePresentItemAsync(this APIInterface api, System.Collections.Generic.IEnumerable<int> presentIds, bool isExcessResourceReceive)
		{
			return api.ReceivePresentItemAsync(presentIds, isExcessResourceReceive, null);
		}
	}
}
