/*
 * Wraps callback-style RPC calls on APIInterface as Solleren.IteratorTasks Task objects, one
 * method pair per call. The overload without a progress argument forwards null to the overload
 * that takes one. That overload builds a fresh CancellationTokenSource, a cancellation check that
 * reads its token, and an optional progress reporter. It then returns a Task whose delegate calls
 * the matching api method with the caller's arguments, the task's success callback, ThrowOnError,
 * the check and the reporter. The same source is set as the task's Cancellation, so the check the
 * api receives reads the token of the source that task holds.
 */
using System;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models.Tasks
{
	public static partial class ApiExtensions
	{
		/// <summary>
		/// DissolveChainDuel has only this overload, which takes a progress argument. Callers
		/// without a progress object must pass null explicitly, and that gives the same behaviour
		/// as the single-argument overloads elsewhere in this file.
		/// </summary>
		public static Task<DissolveChainDuelResponse> DissolveChainDuelAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			// A new source is made on every call, so each returned task has its own token.
			// Cancelling one task's source leaves tasks from earlier or later calls unaffected.
			var cts = new CancellationTokenSource();
			// The lambda reads cts.Token each time it is invoked rather than copying the token
			// now. The api therefore sees a cancellation requested at any point after this method
			// returns.
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			// This stays null when no progress object is given, and the api method then receives
			// null as its reporter.
			Action<float> report = null;
			if (progress != null)
			{
				// The method group binds to this progress instance, so later calls to report go to
				// the object passed in here.
				report = progress.Report;
			}

			// The api call sits inside the delegate handed to the Task constructor, not in this
			// method body. It runs when the task invokes the delegate and supplies its success
			// callback. Arguments are captured by the closure, so they are used as they stand at
			// that moment.
			return new Task<DissolveChainDuelResponse>(
						(Action<DissolveChainDuelResponse> success) =>
							api.DissolveChainDuel(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Passes no progress reporter. It otherwise behaves like the two-argument overload below.
		/// </summary>
		public static Task<AcquireRewardResponse> AcquireRewardAsync(this APIInterface api, IEnumerable<int> duelId)
		{
			return api.AcquireRewardAsync(duelId, null);
		}

		/// <summary>
		/// The duelId sequence is captured by the closure and handed to AcquireReward unchanged;
		/// this method neither copies nor enumerates it.
		/// </summary>
		public static Task<AcquireRewardResponse> AcquireRewardAsync(this APIInterface api, IEnumerable<int> duelId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}

			return new Task<AcquireRewardResponse>(
						(Action<AcquireRewardResponse> success) =>
							api.AcquireReward(duelId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Takes no request arguments apart from the optional progress, which is forwarded as null
		/// here.
		/// </summary>
		public static Task<GetLeagueDuelMemberOrderInfoResponse> GetLeagueDuelMemberOrderInfoAsync(this APIInterface api)
		{
			return api.GetLeagueDuelMemberOrderInfoAsync(null);
		}

		public static Task<GetLeagueDuelMemberOrderInfoResponse> GetLeagueDuelMemberOrderInfoAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}

			return new Task<GetLeagueDuelMemberOrderInfoResponse>(
						(Action<GetLeagueDuelMemberOrderInfoResponse> success) =>
							api.GetLeagueDuelMemberOrderInfo(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Forwards the userIds sequence with a null progress.
		/// </summary>
		public static Task<RegisterLeagueDuelMemberInfoResponse> RegisterLeagueDuelMemberInfoAsync(this APIInterface api, IEnumerable<int> userIds)
		{
			return api.RegisterLeagueDuelMemberInfoAsync(userIds, null);
		}

		/// <summary>
		/// As with AcquireReward, userIds is captured as given. Any change the caller makes to the
		/// underlying collection before the task runs is visible to RegisterLeagueDuelMemberInfo.
		/// </summary>
		public static Task<RegisterLeagueDuelMemberInfoResponse> RegisterLeagueDuelMemberInfoAsync(this APIInterface api, IEnumerable<int> userIds, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}

			return new Task<RegisterLeagueDuelMemberInfoResponse>(
						(Action<RegisterLeagueDuelMemberInfoResponse> success) =>
							api.RegisterLeagueDuelMemberInfo(userIds, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		public static Task<GetBattleReportResponse> GetBattleReportAsync(this APIInterface api, int reportId)
		{
			return api.GetBattleReportAsync(reportId, null);
		}

		/// <summary>
		/// The reportId passes through untouched. This wrapper does no range or validity check, so
		/// zero or negative ids reach GetBattleReport as they are.
		/// </summary>
		public static Task<GetBattleReportResponse> GetBattleReportAsync(this APIInterface api, int reportId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}

			return new Task<GetBattleReportResponse>(
						(Action<GetBattleReportResponse> success) =>
							api.GetBattleReport(reportId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		public static Task<SaveReceiptResponse> SaveReceiptAsync(this APIInterface api, string appleReceipt)
		{
			// Forwards the receipt string with a null progress. The string is not checked for null
			// or empty here.
			return api.SaveReceiptAsync(appleReceipt, null);
		}

		public static Task<SaveReceiptResponse> SaveReceiptAsync(this APIInterface api, string appleReceipt, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}

			return new Task<SaveReceiptResponse>(
						(Action<SaveReceiptResponse> success) =>
							api.SaveReceipt(appleReceipt, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		public static Task<ChargeCPResponse> ChargeCPAsync(this APIInterface api, string appleReceipt)
		{
			return api.ChargeCPAsync(appleReceipt, null);
		}

		/// <summary>
		/// Shares the argument shape of SaveReceiptAsync, a single receipt string, but calls
		/// ChargeCP instead. Each pair maps to exactly one api method, so the two cannot be
		/// swapped.
		/// </summary>
		public static Task<ChargeCPResponse> ChargeCPAsync(this APIInterface api, string appleReceipt, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}

			return new Task<ChargeCPResponse>(
						(Action<ChargeCPResponse> success) =>
							api.ChargeCP(appleReceipt, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		public static Task<TransferOfferRewardResponse> TransferOfferRewardAsync(this APIInterface api, string firstOwnerId, int worldId)
		{
			return api.TransferOfferRewardAsync(firstOwnerId, worldId, null);
		}

		/// <summary>
		/// The firstOwnerId string comes before worldId, matching the argument order of
		/// TransferOfferReward.
		/// </summary>
		public static Task<TransferOfferRewardResponse> TransferOfferRewardAsync(this APIInterface api, string firstOwnerId, int worldId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}

			return new Task<TransferOfferRewardResponse>(
						(Action<TransferOfferRewardResponse> success) =>
							api.TransferOfferReward(firstOwnerId, worldId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		public static Task<PurchaseUpDeckCostResponse> PurchaseUpDeckCostAsync(this APIInterface api, int upDeckCostIndex, int chargeItemId)
		{
			// Both arguments are int, so swapping them still compiles. For example,
			// PurchaseUpDeckCostAsync(2, 7) sends 2 as upDeckCostIndex and 7 as chargeItemId, and
			// the reverse call would send them the other way round without any error.
			return api.PurchaseUpDeckCostAsync(upDeckCostIndex, chargeItemId, null);
		}

		public static Task<PurchaseUpDeckCostResponse> PurchaseUpDeckCostAsync(this APIInterface api, int upDeckCostIndex, int chargeItemId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}

			return new Task<PurchaseUpDeckCostResponse>(
						(Action<PurchaseUpDeckCostResponse> success) =>
							api.PurchaseUpDeckCost(upDeckCostIndex, chargeItemId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		public static Task<PurchaseUpMaxCardNumResponse> PurchaseUpMaxCardNumAsync(this APIInterface api)
		{
			return api.PurchaseUpMaxCardNumAsync(null);
		}

		/// <summary>
		/// Takes no request arguments, only the optional progress.
		/// </summary>
		public static Task<PurchaseUpMaxCardNumResponse> PurchaseUpMaxCardNumAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}

			return new Task<PurchaseUpMaxCardNumResponse>(
						(Action<PurchaseUpMaxCardNumResponse> success) =>
							api.PurchaseUpMaxCardNum(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		public static Task<PurchaseChargeItemResponse> PurchaseChargeItemAsync(this APIInterface api, int chargeItemId)
		{
			return api.PurchaseChargeItemAsync(chargeItemId, null);
		}

		/// <summary>
		/// Forwards chargeItemId unchanged to PurchaseChargeItem.
		/// </summary>
		public static Task<PurchaseChargeItemResponse> PurchaseChargeItemAsync(this APIInterface api, int chargeItemId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}

			return new Task<PurchaseChargeItemResponse>(
						(Action<PurchaseChargeItemResponse> success) =>
							api.PurchaseChargeItem(chargeItemId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Forwards both sequences with a null progress.
		/// </summary>
		public static Task<ChargeCpForGooglePlayResponse> ChargeCpForGooglePlayAsync(this APIInterface api, IEnumerable<string> signedData, IEnumerable<string> signature)
		{
			return api.ChargeCpForGooglePlayAsync(signedData, signature, null);
		}

		/// <summary>
		/// signedData and signature have the same type IEnumerable&lt;string&gt;, so a swapped call
		/// compiles. They are passed to ChargeCpForGooglePlay in declaration order: signedData
		/// first, then signature.
		/// </summary>
		public static Task<ChargeCpForGooglePlayResponse> ChargeCpForGooglePlayAsync(this APIInterface api, IEnumerable<string> signedData, IEnumerable<string> signature, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}

			return new Task<ChargeCpForGooglePlayResponse>(
						(Action<ChargeCpForGooglePlayResponse> success) =>
							api.ChargeCpForGooglePlay(signedData, signature, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		public static Task<GetLotInfoResponse> GetLotInfoAsync(this APIInterface api)
		{
			return api.GetLotInfoAsync(null);
		}

		/// <summary>
		/// Takes no request arguments, only the optional progress.
		/// </summary>
		public static Task<GetLotInfoResponse> GetLotInfoAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}

			return new Task<GetLotInfoResponse>(
						(Action<GetLotInfoResponse> success) =>
							api.GetLotInfo(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// lotType is int? and sellCardId holds int? elements here, so null is accepted at the type
		/// level. This wrapper passes any such nulls through unchanged.
		/// </summary>
		public static Task<DrawLotResponse> DrawLotAsync(this APIInterface api, int? lotType, IEnumerable<int?> sellCardId)
		{
			return api.DrawLotAsync(lotType, sellCardId, null);
		}

		public static Task<DrawLotResponse> DrawLotAsync(this APIInterface api, int? lotType, IEnumerable<int?> sellCardId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}

			return new Task<DrawLotResponse>(
						(Action<DrawLotResponse> success) =>
							api.DrawLot(lotType, sellCardId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		public static Task<TweetLotResultResponse> TweetLotResultAsync(this APIInterface api, int lotType, IEnumerable<TweetLotCard> card)
		{
			return api.TweetLotResultAsync(lotType, card, null);
		}

		/// <summary>
		/// Unlike DrawLotAsync, lotType here is a plain int, so a nullable lot type from DrawLot
		/// must be given a value before it is passed in.
		/// </summary>
		public static Task<TweetLotResultResponse> TweetLotResultAsync(this APIInterface api, int lotType, IEnumerable<TweetLotCard> card, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}

			return new Task<TweetLotResultResponse>(
						(Action<TweetLotResultResponse> success) =>
							api.TweetLotResult(lotType, card, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		public static Task<GetBoxLotCandidatesResponse> GetBoxLotCandidatesAsync(this APIInterface api)
		{
			return api.GetBoxLotCandidatesAsync(null);
		}

		/// <summary>
		/// Takes no request arguments, only the optional progress.
		/// </summary>
		public static Task<GetBoxLotCandidatesResponse> GetBoxLotCandidatesAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}

			return new Task<GetBoxLotCandidatesResponse>(
						(Action<GetBoxLotCandidatesResponse> success) =>
							api.GetBoxLotCandidates(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		public static Task<DecideBoxLotResponse> DecideBoxLotAsync(this APIInterface api, int changeCount)
		{
			return api.DecideBoxLotAsync(changeCount, null);
		}

		/// <summary>
		/// changeCount passes through with no bounds check. A value of zero, for example, reaches
		/// DecideBoxLot as zero.
		/// </summary>
		public static Task<DecideBoxLotResponse> DecideBoxLotAsync(this APIInterface api, int changeCount, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}

			return new Task<DecideBoxLotResponse>(
						(Action<DecideBoxLotResponse> success) =>
							api.DecideBoxLot(changeCount, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		public static Task<GetPushNotificationSettingResponse> GetPushNotificationSettingAsync(this APIInterface api)
		{
			return api.GetPushNotificationSettingAsync(null);
		}

		/// <summary>
		/// Takes no request arguments, only the optional progress.
		/// </summary>
		public static Task<GetPushNotificationSettingResponse> GetPushNotificationSettingAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}

			return new Task<GetPushNotificationSettingResponse>(
						(Action<GetPushNotificationSettingResponse> success) =>
							api.GetPushNotificationSetting(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		public static Task<SetPushNotificationSettingResponse> SetPushNotificationSettingAsync(this APIInterface api, IEnumerable<PushNotification> pushNotification)
		{
			return api.SetPushNotificationSettingAsync(pushNotification, null);
		}

		/// <summary>
		/// The pushNotification sequence is captured and passed to SetPushNotificationSetting as
		/// given.
		/// </summary>
		public static Task<SetPushNotificationSettingResponse> SetPushNotificationSettingAsync(this APIInterface api, IEnumerable<PushNotification> pushNotification, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}

			return new Task<SetPushNotificationSettingResponse>(
						(Action<SetPushNotificationSettingResponse> success) =>
							api.SetPushNotificationSetting(pushNotification, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		public static Task<SynchronizeResponse> SynchronizeAsync(this APIInterface api)
		{
			return api.SynchronizeAsync(null);
		}

		/// <summary>
		/// Built the same way as the other wrappers: its own cancellation source, an optional
		/// reporter, and a deferred call to Synchronize.
		/// </summary>
		public static Task<SynchronizeResponse> SynchronizeAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = 
				new Action(() => cts.Token.ThrowIfCancellationRequested());
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}

			return new Task<SynchronizeResponse>(
						(Action<SynchronizeResponse> success) =>
							api.Synchronize(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Forwards a null progress to the WarSynchronizeAsync overload that accepts a progress
		/// argument. That overload is expected to follow the same pattern as the methods above.
		/// </summary>
		public static Task<WarSynchronizeResponse> WarSynchronizeAsync(this APIInterface api)
		{
			return api.WarSynchronizeAsync(null);
		}
	}
}
