/*
 * Wraps callback-style APIInterface calls as Solleren.IteratorTasks Task<TResponse> objects, one
 * pair of extension methods per server operation in most cases. The short overload passes a null
 * progress to the full overload. The full overload builds a fresh CancellationTokenSource, a
 * closure that checks its token, and an optional progress callback. It then creates a task whose
 * body forwards the caller's arguments, the task's success callback, ThrowOnError, the check and
 * the callback to the matching api method. No state is shared between calls, and no task is
 * started or awaited here.
 */
namespace Solleren.TSS.Models.Tasks
{
	using System;
	
	using System.Collections;
	using System.Collections.Generic;
	using Solleren.IteratorTasks;
	
	using Solleren.TSS.RPC;
	using Solleren.TSS.Users;
	using Solleren.TSS.Logical;
	using Solleren.TSS.Physical;
	using Solleren.TSS.Units;
	using Solleren.TSS.Maps;
	using Solleren.TSS.Battle;
	using Solleren.TSS.StructureObjects;
	using Solleren.TSS.SpecialMining;
	
	/// <summary>
	/// RPCResponse の Task を生成する API の拡張メソッド群。
	/// </summary>
	public static partial class ApiExtensions
	{
		/// <summary>
		/// Only the progress-taking form exists for this operation, so callers without progress
		/// must pass null explicitly; the null then flows through the same path as every other
		/// short overload.
		/// </summary>
		public static Task<GetKakaoGreetingCountResponse> GetKakaoGreetingCountAsync(this APIInterface api, int userId, int greetingType, Solleren.IteratorTasks.IProgress<float> progress)
		{
			// A new source per call keeps cancelling one request from affecting any other request
			// built by these helpers.
			var cts = new CancellationTokenSource();
			// The closure reads cts.Token each time the API invokes it rather than capturing a
			// token value, so a cancel on the source that happens after the task is created is
			// still seen on the next check.
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			// This stays null when no progress object is given, so the API receives a null
			// progress callback instead of a no-op delegate.
			Action<float> report = null;
			
			// The method group binds to this progress instance, so every value the API reports
			// goes straight to it, for example a report of 0.5f arrives as progress.Report(0.5f).
			if (progress != null)
				report = progress.Report;
			
			// The task supplies the success callback, and the API call receives it together with
			// ThrowOnError as the error handler, the cancellation check and the progress callback,
			// in that fixed trailing order.
			var task = new Task<GetKakaoGreetingCountResponse>(success => api.GetKakaoGreetingCount(userId, greetingType, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
			
			// The task is returned with its Cancellation already set to the same source the check
			// closure reads, which is what links cancelling through the task to the API's checks.
			return task;
		}
		
		/// <summary>
		/// Forwards with a null progress, so the API gets a null progress callback.
		/// </summary>
		public static Task<IsSendKakaoGreetingResponse> IsSendKakaoGreetingAsync(this APIInterface api, int userId, string toKakaoId, int greetingType)
		{
			return IsSendKakaoGreetingAsync(api, userId, toKakaoId, greetingType, null);
		}
		
		/// <summary>
		/// Same construction as GetKakaoGreetingCountAsync, with toKakaoId passed between userId
		/// and greetingType.
		/// </summary>
		public static Task<IsSendKakaoGreetingResponse> IsSendKakaoGreetingAsync(this APIInterface api, int userId, string toKakaoId, int greetingType, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = null;
			
			if (progress != null)
				report = progress.Report;
			
			// Arguments go to the API in declared order, and because toKakaoId is the only string,
			// a swap with the int parameters would not compile.
			var task = new Task<IsSendKakaoGreetingResponse>(success => api.IsSendKakaoGreeting(userId, toKakaoId, greetingType, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
			
			return task;
		}
		
		/// <summary>
		/// Takes the same userId, toKakaoId and greetingType triple as IsSendKakaoGreetingAsync, in
		/// the same order.
		/// </summary>
		public static Task<SetKakaoGreetingNoticeResponse> SetKakaoGreetingNoticeAsync(this APIInterface api, int userId, string toKakaoId, int greetingType)
		{
			return SetKakaoGreetingNoticeAsync(api, userId, toKakaoId, greetingType, null);
		}
		
		public static Task<SetKakaoGreetingNoticeResponse> SetKakaoGreetingNoticeAsync(this APIInterface api, int userId, string toKakaoId, int greetingType, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = null;
			
			if (progress != null)
				report = progress.Report;
			
			var task = new Task<SetKakaoGreetingNoticeResponse>(success => api.SetKakaoGreetingNotice(userId, toKakaoId, greetingType, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
			
			return task;
		}
		
		/// <summary>
		/// The two bool flags are positional, so passing them in the wrong order still compiles and
		/// sends the values swapped.
		/// </summary>
		public static Task<KakaoMessageBlockResponse> KakaoMessageBlockAsync(this APIInterface api, int userId, bool isMessageBlocked, bool isUpdate)
		{
			return KakaoMessageBlockAsync(api, userId, isMessageBlocked, isUpdate, null);
		}
		
		public static Task<KakaoMessageBlockResponse> KakaoMessageBlockAsync(this APIInterface api, int userId, bool isMessageBlocked, bool isUpdate, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = null;
			
			if (progress != null)
				report = progress.Report;
			
			// isMessageBlocked and isUpdate reach the API exactly as given, so a call with (7,
			// true, false) sends blocked true and update false.
			var task = new Task<KakaoMessageBlockResponse>(success => api.KakaoMessageBlock(userId, isMessageBlocked, isUpdate, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
			
			return task;
		}
		
		/// <summary>
		/// Unlike most calls here, this one takes no userId, only the two strings.
		/// </summary>
		public static Task<Get1758playLoginTokenResponse> Get1758playLoginTokenAsync(this APIInterface api, string otPassword, string userIp)
		{
			return Get1758playLoginTokenAsync(api, otPassword, userIp, null);
		}
		
		/// <summary>
		/// Both parameters are strings, so their order at the call site is not checked by the
		/// compiler.
		/// </summary>
		public static Task<Get1758playLoginTokenResponse> Get1758playLoginTokenAsync(this APIInterface api, string otPassword, string userIp, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = null;
			
			if (progress != null)
				report = progress.Report;
			
			var task = new Task<Get1758playLoginTokenResponse>(success => api.Get1758playLoginToken(otPassword, userIp, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
			
			return task;
		}
		/// <summary>
		/// Forwards userId, worldId and itemId with a null progress.
		/// </summary>
		public static Task<Create1758playTransactionIDResponse> Create1758playTransactionIDAsync(this APIInterface api, int userId, int worldId, string itemId)
		{
			return Create1758playTransactionIDAsync(api, userId, worldId, itemId, null);
		}
		
		public static Task<Create1758playTransactionIDResponse> Create1758playTransactionIDAsync(this APIInterface api, int userId, int worldId, string itemId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = null;
			
			if (progress != null)
				report = progress.Report;
			
			// userId and worldId are both int and adjacent, so a swap would compile and send the
			// wrong ids.
			var task = new Task<Create1758playTransactionIDResponse>(success => api.Create1758playTransactionID(userId, worldId, itemId, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
			
			return task;
		}
		/// <summary>
		/// A parameterless operation, so the lambda forwards only the four callbacks.
		/// </summary>
		public static Task<GetNoticeUpdateDateResponse> GetNoticeUpdateDateAsync(this APIInterface api)
		{
			return GetNoticeUpdateDateAsync(api, null);
		}
		
		public static Task<GetNoticeUpdateDateResponse> GetNoticeUpdateDateAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = null;
			
			if (progress != null)
				report = progress.Report;
			
			// With no request arguments, the API call consists solely of success, ThrowOnError,
			// the cancellation check and report.
			var task = new Task<GetNoticeUpdateDateResponse>(success => api.GetNoticeUpdateDate(success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
			
			return task;
		}
		/// <summary>
		/// Like GetNoticeUpdateDateAsync, this takes no request arguments beyond the optional
		/// progress.
		/// </summary>
		public static Task<GetRecommendedAllianceResponse> GetRecommendedAllianceAsync(this APIInterface api)
		{
			return GetRecommendedAllianceAsync(api, null);
		}
		
		public static Task<GetRecommendedAllianceResponse> GetRecommendedAllianceAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = null;
			
			if (progress != null)
				report = progress.Report;
			
			var task = new Task<GetRecommendedAllianceResponse>(success => api.GetRecommendedAlliance(success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
			
			return task;
		}
		
		/// <summary>
		/// allianceId is the single request argument.
		/// </summary>
		public static Task<RequestJoinAllianceResponse> RequestJoinAllianceAsync(this APIInterface api, int allianceId)
		{
			return RequestJoinAllianceAsync(api, allianceId, null);
		}
		
		public static Task<RequestJoinAllianceResponse> RequestJoinAllianceAsync(this APIInterface api, int allianceId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = null;
			
			if (progress != null)
				report = progress.Report;
			
			var task = new Task<RequestJoinAllianceResponse>(success => api.RequestJoinAlliance(allianceId, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
			
			return task;
		}
		
		/// <summary>
		/// loginToken comes first here, but UserLoginWorldAsync takes contractVersion before
		/// loginToken, so copying arguments between the two calls needs care.
		/// </summary>
		public static Task<GetGameWorldResponse> GetGameWorldAsync(this APIInterface api, string loginToken, string clientVersion, string contractVersion)
		{
			return GetGameWorldAsync(api, loginToken, clientVersion, contractVersion, null);
		}
		
		public static Task<GetGameWorldResponse> GetGameWorldAsync(this APIInterface api, string loginToken, string clientVersion, string contractVersion, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = null;
			
			if (progress != null)
				report = progress.Report;
			
			// All three request values are strings passed positionally, so their order must match
			// the API's declared order.
			var task = new Task<GetGameWorldResponse>(success => api.GetGameWorld(loginToken, clientVersion, contractVersion, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
			
			return task;
		}
		/// <summary>
		/// canOffer is nullable, and null is passed through to the API unchanged rather than being
		/// turned into false.
		/// </summary>
		public static Task<UserLoginWorldResponse> UserLoginWorldAsync(this APIInterface api, string contractVersion, string loginToken, int worldId, string deviceName, string deviceToken, bool? canOffer)
		{
			return UserLoginWorldAsync(api, contractVersion, loginToken, worldId, deviceName, deviceToken, canOffer, null);
		}
		
		public static Task<UserLoginWorldResponse> UserLoginWorldAsync(this APIInterface api, string contractVersion, string loginToken, int worldId, string deviceName, string deviceToken, bool? canOffer, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = null;
			
			if (progress != null)
				report = progress.Report;
			
			// Six request arguments precede the four callbacks, and canOffer stays a bool? all the
			// way to the API.
			var task = new Task<UserLoginWorldResponse>(success => api.UserLoginWorld(contractVersion, loginToken, worldId, deviceName, deviceToken, canOffer, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
			
			return task;
		}
		
		/// <summary>
		/// Parameterless apart from the optional progress.
		/// </summary>
		public static Task<GetDirectionInfoResponse> GetDirectionInfoAsync(this APIInterface api)
		{
			return GetDirectionInfoAsync(api, null);
		}
		
		public static Task<GetDirectionInfoResponse> GetDirectionInfoAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = null;
			
			if (progress != null)
				report = progress.Report;
			
			var task = new Task<GetDirectionInfoResponse>(success => api.GetDirectionInfo(success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
			
			return task;
		}
		/// <summary>
		/// The same firstOwnerId and elnotixTransferCode pair is also accepted by UserRegistAsync,
		/// so a code can be checked here before registering.
		/// </summary>
		public static Task<CheckElnotixTransferCodeResponse> CheckElnotixTransferCodeAsync(this APIInterface api, string firstOwnerId, string elnotixTransferCode)
		{
			// Forwards the transfer-code pair with a null progress.
			return CheckElnotixTransferCodeAsync(api, firstOwnerId, elnotixTransferCode, null);
		}
		
		public static Task<CheckElnotixTransferCodeResponse> CheckElnotixTransferCodeAsync(this APIInterface api, string firstOwnerId, string elnotixTransferCode, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = null;
			
			if (progress != null)
				report = progress.Report;
			
			// firstOwnerId and elnotixTransferCode are both strings, so their positional order is
			// not checked by the compiler.
			var task = new Task<CheckElnotixTransferCodeResponse>(success => api.CheckElnotixTransferCode(firstOwnerId, elnotixTransferCode, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
			
			return task;
		}
		/// <summary>
		/// The ten request parameters are forwarded in this exact order, and several neighbours
		/// share a type, such as the three int ids and the device strings.
		/// </summary>
		public static Task<UserRegistResponse> UserRegistAsync(this APIInterface api, string invitationCode, string loginToken, string userName, int cardNumber, int worldId, int directionId, string deviceName, string deviceToken, string firstOwnerId, string elnotixTransferCode)
		{
			return UserRegistAsync(api, invitationCode, loginToken, userName, cardNumber, worldId, directionId, deviceName, deviceToken, firstOwnerId, elnotixTransferCode, null);
		}
		
		public static Task<UserRegistResponse> UserRegistAsync(this APIInterface api, string invitationCode, string loginToken, string userName, int cardNumber, int worldId, int directionId, string deviceName, string deviceToken, string firstOwnerId, string elnotixTransferCode, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = null;
			
			if (progress != null)
				report = progress.Report;
			
			// Ten request arguments come before success, ThrowOnError, the cancellation check and
			// report, matching the shape of every other call in this class.
			var task = new Task<UserRegistResponse>(success => api.UserRegist(invitationCode, loginToken, userName, cardNumber, worldId, directionId, deviceName, deviceToken, firstOwnerId, elnotixTransferCode, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
			
			return task;
		}
		
		/// <summary>
		/// Takes a loginToken and a worldId, in the same order as GetSubWorldCardCharacterAsync.
		/// </summary>
		public static Task<GetTakingOverWorldResponse> GetTakingOverWorldAsync(this APIInterface api, string loginToken, int worldId)
		{
			return GetTakingOverWorldAsync(api, loginToken, worldId, null);
		}
		
		public static Task<GetTakingOverWorldResponse> GetTakingOverWorldAsync(this APIInterface api, string loginToken, int worldId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = null;
			
			if (progress != null)
				report = progress.Report;
			
			var task = new Task<GetTakingOverWorldResponse>(success => api.GetTakingOverWorld(loginToken, worldId, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
			
			return task;
		}
		
		/// <summary>
		/// subWorldId is sent as given, and the method does no validation of it.
		/// </summary>
		public static Task<GetSubWorldCardCharacterResponse> GetSubWorldCardCharacterAsync(this APIInterface api, string loginToken, int subWorldId)
		{
			return GetSubWorldCardCharacterAsync(api, loginToken, subWorldId, null);
		}
		
		public static Task<GetSubWorldCardCharacterResponse> GetSubWorldCardCharacterAsync(this APIInterface api, string loginToken, int subWorldId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = null;
			
			if (progress != null)
				report = progress.Report;
			
			var task = new Task<GetSubWorldCardCharacterResponse>(success => api.GetSubWorldCardCharacter(loginToken, subWorldId, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
			
			return task;
		}
		/// <summary>
		/// subWorldCards is passed on as the same IEnumerable reference without being enumerated
		/// here, so a lazy sequence is evaluated only when the API reads it.
		/// </summary>
		public static Task<TakeOverUserRegistResponse> TakeOverUserRegistAsync(this APIInterface api, string loginToken, string userName, int worldId, int selectWorldId, int directionId, string deviceName, string deviceToken, IEnumerable<string> subWorldCards)
		{
			return TakeOverUserRegistAsync(api, loginToken, userName, worldId, selectWorldId, directionId, deviceName, deviceToken, subWorldCards, null);
		}
		
		public static Task<TakeOverUserRegistResponse> TakeOverUserRegistAsync(this APIInterface api, string loginToken, string userName, int worldId, int selectWorldId, int directionId, string deviceName, string deviceToken, IEnumerable<string> subWorldCards, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = null;
			
			if (progress != null)
				report = progress.Report;
			
			// worldId and selectWorldId are adjacent ints, so swapping them would compile and send
			// the ids reversed.
			var task = new Task<TakeOverUserRegistResponse>(success => api.TakeOverUserRegist(loginToken, userName, worldId, selectWorldId, directionId, deviceName, deviceToken, subWorldCards, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
			
			return task;
		}
		/// <summary>
		/// birthdate is a string passed through without any parsing or format check here.
		/// </summary>
		public static Task<SetBirthdateResponse> SetBirthdateAsync(this APIInterface api, string birthdate)
		{
			return SetBirthdateAsync(api, birthdate, null);
		}
		
		public static Task<SetBirthdateResponse> SetBirthdateAsync(this APIInterface api, string birthdate, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = null;
			
			if (progress != null)
				report = progress.Report;
			
			var task = new Task<SetBirthdateResponse>(success => api.SetBirthdate(birthdate, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
			
			return task;
		}
		/// <summary>
		/// targetX and targetY are forwarded as separate ints in that order, so a target at (3, 8)
		/// must be passed as 3 then 8.
		/// </summary>
		public static Task<DispatchUnitResponse> DispatchUnitAsync(this APIInterface api, int unitId, int moveType, int targetX, int targetY)
		{
			return DispatchUnitAsync(api, unitId, moveType, targetX, targetY, null);
		}
		
		public static Task<DispatchUnitResponse> DispatchUnitAsync(this APIInterface api, int unitId, int moveType, int targetX, int targetY, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
			Action<float> report = null;
			
			if (progress != null)
				report = progress.Report;
			
			// unitId, moveType, targetX and targetY are all int, so only their position tells them
			// apart when they reach the API.
			var task = new Task<DispatchUnitResponse>(success => api.DispatchUnit(unitId, moveType, targetX, targetY, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
			
			return task;
		}
		
		/// <summary>
		/// Forwards with a null progress, so the API gets a null progress callback, as in the other
		/// short overloads.
		/// </summary>
		public static Task<DispatchWarUnitResponse> DispatchWarUnitAsync(this APIInterface api, int unitId, int moveType, int targetX, int targetY)
		{
			return DispatchWarUnitAsync(api, unitId, moveType, targetX, targetY, null);
		}
	}
}
