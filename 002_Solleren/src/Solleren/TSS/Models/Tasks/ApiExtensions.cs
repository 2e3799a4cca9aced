/*
 * Wraps each callback-style request on APIInterface in a Task from the IteratorTasks library, so
 * callers get a task that yields the typed response object instead of wiring callbacks themselves.
 * Every operation comes as a pair of overloads: the short one forwards to the full one with a null
 * progress. The full overload builds its own CancellationTokenSource, a closure that throws once
 * that token is cancelled, and an optional progress reporter. It then returns a Task whose body
 * calls the matching APIInterface method with the request arguments, the task's success callback,
 * ThrowOnError, the cancellation check and the reporter, in that order, and stores the same token
 * source as the task's Cancellation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using UnityEngine;

namespace Solleren.TSS.Models.Tasks
{
    public static partial class ApiExtensions
    {
        /// <summary>
        /// Convenience overload for callers that do not track progress; it adds no behaviour of its
        /// own beyond choosing the null progress.
        /// </summary>
        public static Task<GetForceLoginWorldResponse> GetForceLoginWorldAsync(
            this APIInterface api)
        {
            // Passing null here makes the full overload leave its report delegate null, so
            // APIInterface receives no progress callback for this request.
            return GetForceLoginWorldAsync(api, null);
        }
        public static Task<GetForceLoginWorldResponse> GetForceLoginWorldAsync(
            this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // A fresh source is created for every call, so each returned task has its own token;
            // cancelling one task's Cancellation never affects another request built by these
            // methods.
            var cts = new CancellationTokenSource();
            // The lambda captures the source rather than a snapshot of the token state, so the
            // token is checked each time APIInterface invokes it, not when the task is built. If
            // the token has been cancelled by then, the invocation throws and the request stops at
            // that point.
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            // Starts as null so that, when no progress object is supplied, APIInterface is handed
            // null instead of a delegate that does nothing.
            Action<float> report = null;
            // The method group binds Report to this particular progress instance, so values
            // reported by APIInterface go straight to the caller's object without any wrapper.
            if (progress != null)
                report = progress.Report;
            // The lambda receives the task's completion callback as success and forwards it,
            // followed by ThrowOnError, the cancellation check and the reporter. The object
            // initializer attaches the same source the closure reads, so the token exposed on the
            // task is the one checked during the call.
            return new Task<GetForceLoginWorldResponse>(success => api.GetForceLoginWorld(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// The nullable id and the name are captured by the task body and forwarded unchanged, so a
        /// null id reaches APIInterface as null and is not converted here.
        /// </summary>
        public static Task<GetForceLoginUserResponse> GetForceLoginUserAsync(
            this APIInterface api, int? userId, string userName)
        {
            return GetForceLoginUserAsync(api, userId, userName, null);
        }
        /// <summary>
        /// Same construction as the other full overloads; only the two request arguments placed
        /// ahead of success differ.
        /// </summary>
        public static Task<GetForceLoginUserResponse> GetForceLoginUserAsync(
            this APIInterface api, int? userId, string userName, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;
            return new Task<GetForceLoginUserResponse>(success => api.GetForceLoginUser(userId, userName, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// All nine request values are forwarded positionally to the full overload. Several are
        /// strings in a row, so a swapped argument would still compile; keep the order identical to
        /// the full overload's parameter list.
        /// </summary>
        public static Task<ForceLoginResponse> ForceLoginAsync(
            this APIInterface api, string contractVersion, int userId, string deviceName, string deviceToken, bool isNotStealth, string adminName, string adminPasswd, string adminUnixtimestamp, string adminHash)
        {
            return ForceLoginAsync(api, contractVersion, userId, deviceName, deviceToken, isNotStealth, adminName, adminPasswd, adminUnixtimestamp, adminHash, null);
        }
        /// <summary>
        /// The request values are captured by the lambda when the task is created, not read again
        /// later, so changing the caller's variables afterwards does not alter what is sent.
        /// </summary>
        public static Task<ForceLoginResponse> ForceLoginAsync(
            this APIInterface api, string contractVersion, int userId, string deviceName, string deviceToken, bool isNotStealth, string adminName, string adminPasswd, string adminUnixtimestamp, string adminHash, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;
            // The argument list must match APIInterface.ForceLogin's order exactly: the nine
            // request values first, then the callback, ThrowOnError, the check and the reporter.
            return new Task<ForceLoginResponse>(success => api.ForceLogin(contractVersion, userId, deviceName, deviceToken, isNotStealth, adminName, adminPasswd, adminUnixtimestamp, adminHash, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// The nullable flag is forwarded as given; a null value is not replaced by false here.
        /// </summary>
        public static Task<UserLoginGameOAuthResponse> UserLoginGameOAuthAsync(
            this APIInterface api, string contractVersion, string loginToken, string deviceName, string deviceToken, string clientVersion, bool? isMobageSession)
        {
            return UserLoginGameOAuthAsync(api, contractVersion, loginToken, deviceName, deviceToken, clientVersion, isMobageSession, null);
        }
        /// <summary>
        /// Builds the task exactly like the other full overloads, with six request values placed
        /// before the callback arguments.
        /// </summary>
        public static Task<UserLoginGameOAuthResponse> UserLoginGameOAuthAsync(
            this APIInterface api, string contractVersion, string loginToken, string deviceName, string deviceToken, string clientVersion, bool? isMobageSession, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;
            // Request values lead and the four callback-related arguments trail, the same layout
            // used by every call in this class.
            return new Task<UserLoginGameOAuthResponse>(success => api.UserLoginGameOAuth(contractVersion, loginToken, deviceName, deviceToken, clientVersion, isMobageSession, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// Single-argument request; the token string is passed through without any check, so an
        /// empty or null value reaches APIInterface as it is.
        /// </summary>
        public static Task<GetFacebookLoginTokenResponse> GetFacebookLoginTokenAsync(
            this APIInterface api, string accessToken)
        {
            return GetFacebookLoginTokenAsync(api, accessToken, null);
        }
        /// <summary>
        /// Each call gets its own token source and reporter, so two such requests running at once
        /// can be cancelled independently.
        /// </summary>
        public static Task<GetFacebookLoginTokenResponse> GetFacebookLoginTokenAsync(
            this APIInterface api, string accessToken, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;
            return new Task<GetFacebookLoginTokenResponse>(success => api.GetFacebookLoginToken(accessToken, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// Forwards the id string unchanged to the full overload, together with a null progress.
        /// </summary>
        public static Task<GetKakaoLoginTokenResponse> GetKakaoLoginTokenAsync(
            this APIInterface api, string kakaoId)
        {
            return GetKakaoLoginTokenAsync(api, kakaoId, null);
        }
        public static Task<GetKakaoLoginTokenResponse> GetKakaoLoginTokenAsync(
            this APIInterface api, string kakaoId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;
            // Same wrapping pattern; only the id precedes the callback arguments.
            return new Task<GetKakaoLoginTokenResponse>(success => api.GetKakaoLoginToken(kakaoId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// Takes only the contract version; no other request data is sent.
        /// </summary>
        public static Task<UserLoginGameOAuthDenaResponse> UserLoginGameOAuthDenaAsync(
            this APIInterface api, string contractVersion)
        {
            return UserLoginGameOAuthDenaAsync(api, contractVersion, null);
        }
        public static Task<UserLoginGameOAuthDenaResponse> UserLoginGameOAuthDenaAsync(
            this APIInterface api, string contractVersion, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Uses a per-task source like the rest, so its Cancellation is not tied to any other
            // task built in this class.
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;
            return new Task<UserLoginGameOAuthDenaResponse>(success => api.UserLoginGameOAuthDena(contractVersion, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// The device name is the only request value and is forwarded as given.
        /// </summary>
        public static Task<GetOAuthTokenMobageNativeResponse> GetOAuthTokenMobageNativeAsync(
            this APIInterface api, string deviceName)
        {
            return GetOAuthTokenMobageNativeAsync(api, deviceName, null);
        }
        public static Task<GetOAuthTokenMobageNativeResponse> GetOAuthTokenMobageNativeAsync(
            this APIInterface api, string deviceName, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;
            return new Task<GetOAuthTokenMobageNativeResponse>(success => api.GetOAuthTokenMobageNative(deviceName, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// Two int parameters surround the string values; when editing, keep the int positions
        /// aligned with the full overload, since the strings between them can be reordered without
        /// a compile error.
        /// </summary>
        public static Task<AuthorizeMobageNativeResponse> AuthorizeMobageNativeAsync(
            this APIInterface api, int mobageUserId, string userIdHash, string verifier, string oauthToken, string loginToken, string deviceName, int mobageUserGrade)
        {
            return AuthorizeMobageNativeAsync(api, mobageUserId, userIdHash, verifier, oauthToken, loginToken, deviceName, mobageUserGrade, null);
        }
        public static Task<AuthorizeMobageNativeResponse> AuthorizeMobageNativeAsync(
            this APIInterface api, int mobageUserId, string userIdHash, string verifier, string oauthToken, string loginToken, string deviceName, int mobageUserGrade, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;
            // Seven request values are passed in declaration order before the callback,
            // ThrowOnError, the check and the reporter.
            return new Task<AuthorizeMobageNativeResponse>(success => api.AuthorizeMobageNative(mobageUserId, userIdHash, verifier, oauthToken, loginToken, deviceName, mobageUserGrade, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// The world id and item id travel with the user id and hash; all five are forwarded
        /// positionally.
        /// </summary>
        public static Task<CreateTransactionMobageNativeResponse> CreateTransactionMobageNativeAsync(
            this APIInterface api, int mobageUserId, string userIdHash, int worldId, string itemId, string deviceName)
        {
            return CreateTransactionMobageNativeAsync(api, mobageUserId, userIdHash, worldId, itemId, deviceName, null);
        }
        public static Task<CreateTransactionMobageNativeResponse> CreateTransactionMobageNativeAsync(
            this APIInterface api, int mobageUserId, string userIdHash, int worldId, string itemId, string deviceName, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;
            // The item id string and the device name string sit apart in the argument list, so the
            // int world id between them keeps the compiler from accepting a swap of those two.
            return new Task<CreateTransactionMobageNativeResponse>(success => api.CreateTransactionMobageNative(mobageUserId, userIdHash, worldId, itemId, deviceName, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// Mirrors the transaction-creation overload above, with a transaction id string in place
        /// of the item id.
        /// </summary>
        public static Task<ChargeCpMobageNativeResponse> ChargeCpMobageNativeAsync(
            this APIInterface api, int mobageUserId, string userIdHash, int worldId, string transactionId, string deviceName)
        {
            return ChargeCpMobageNativeAsync(api, mobageUserId, userIdHash, worldId, transactionId, deviceName, null);
        }
        public static Task<ChargeCpMobageNativeResponse> ChargeCpMobageNativeAsync(
            this APIInterface api, int mobageUserId, string userIdHash, int worldId, string transactionId, string deviceName, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;
            // The same trailing arguments follow the five request values, in the same order as in
            // every other call here.
            return new Task<ChargeCpMobageNativeResponse>(success => api.ChargeCpMobageNative(mobageUserId, userIdHash, worldId, transactionId, deviceName, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// The invite ids arrive as one string and are forwarded without being split or checked
        /// here.
        /// </summary>
        public static Task<SendInviteMobageNativeResponse> SendInviteMobageNativeAsync(
            this APIInterface api, int mobageUserId, string userIdHash, string inviteUserIds, string deviceName)
        {
            return SendInviteMobageNativeAsync(api, mobageUserId, userIdHash, inviteUserIds, deviceName, null);
        }
        public static Task<SendInviteMobageNativeResponse> SendInviteMobageNativeAsync(
            this APIInterface api, int mobageUserId, string userIdHash, string inviteUserIds, string deviceName, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;
            return new Task<SendInviteMobageNativeResponse>(success => api.SendInviteMobageNative(mobageUserId, userIdHash, inviteUserIds, deviceName, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// Takes only the device name, so apart from the progress choice it matches the other
        /// single-argument overloads.
        /// </summary>
        public static Task<GetBeforeExaminationMobageNativeResponse> GetBeforeExaminationMobageNativeAsync(
            this APIInterface api, string deviceName)
        {
            return GetBeforeExaminationMobageNativeAsync(api, deviceName, null);
        }
        /// <summary>
        /// The progress parameter may be null; only a non-null one produces a report delegate.
        /// </summary>
        public static Task<GetBeforeExaminationMobageNativeResponse> GetBeforeExaminationMobageNativeAsync(
            this APIInterface api, string deviceName, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;
            return new Task<GetBeforeExaminationMobageNativeResponse>(success => api.GetBeforeExaminationMobageNative(deviceName, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// Six request values, including two ints at the end, are forwarded in the order the full
        /// overload declares.
        /// </summary>
        public static Task<UpdateLoginInfoMobageNativeResponse> UpdateLoginInfoMobageNativeAsync(
            this APIInterface api, int mobageUserId, string userIdHash, string loginToken, int worldId, string deviceName, int mobageUserGrade)
        {
            return UpdateLoginInfoMobageNativeAsync(api, mobageUserId, userIdHash, loginToken, worldId, deviceName, mobageUserGrade, null);
        }
        public static Task<UpdateLoginInfoMobageNativeResponse> UpdateLoginInfoMobageNativeAsync(
            this APIInterface api, int mobageUserId, string userIdHash, string loginToken, int worldId, string deviceName, int mobageUserGrade, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;
            // The task body runs the request only through APIInterface; this method itself makes
            // no network call before returning the task.
            return new Task<UpdateLoginInfoMobageNativeResponse>(success => api.UpdateLoginInfoMobageNative(mobageUserId, userIdHash, loginToken, worldId, deviceName, mobageUserGrade, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// The three request values are forwarded unchanged with a null progress.
        /// </summary>
        public static Task<CreateTstoreTransactionIDResponse> CreateTstoreTransactionIDAsync(
            this APIInterface api, int userId, int worldId, string itemId)
        {
            return CreateTstoreTransactionIDAsync(api, userId, worldId, itemId, null);
        }
        public static Task<CreateTstoreTransactionIDResponse> CreateTstoreTransactionIDAsync(
            this APIInterface api, int userId, int worldId, string itemId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;
            return new Task<CreateTstoreTransactionIDResponse>(success => api.CreateTstoreTransactionID(userId, worldId, itemId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// The three trailing strings share one type, so their order must match the full overload
        /// exactly; a swap would compile and send wrong values.
        /// </summary>
        public static Task<ChargeCpTStoreResponse> ChargeCpTStoreAsync(
            this APIInterface api, int userId, int worldId, string tid, string txid, string signdata)
        {
            return ChargeCpTStoreAsync(api, userId, worldId, tid, txid, signdata, null);
        }
        public static Task<ChargeCpTStoreResponse> ChargeCpTStoreAsync(
            this APIInterface api, int userId, int worldId, string tid, string txid, string signdata, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;
            // Two ints and three strings lead, then the callback, ThrowOnError, the cancellation
            // check and the reporter.
            return new Task<ChargeCpTStoreResponse>(success => api.ChargeCpTStore(userId, worldId, tid, txid, signdata, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// Takes only the user and world ids; nothing else is sent with this request.
        /// </summary>
        public static Task<ChargeCpTStoreFromUnsolvedResponse> ChargeCpTStoreFromUnsolvedAsync(
            this APIInterface api, int userId, int worldId)
        {
            return ChargeCpTStoreFromUnsolvedAsync(api, userId, worldId, null);
        }
        public static Task<ChargeCpTStoreFromUnsolvedResponse> ChargeCpTStoreFromUnsolvedAsync(
            this APIInterface api, int userId, int worldId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;
            // Same per-task source and optional reporter as every full overload in this class.
            return new Task<ChargeCpTStoreFromUnsolvedResponse>(success => api.ChargeCpTStoreFromUnsolved(userId, worldId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// The sequence is passed by reference and is neither enumerated nor copied here, so a lazy
        /// sequence is only evaluated when APIInterface enumerates it.
        /// </summary>
        public static Task<GetKakaoFriendsInfoResponse> GetKakaoFriendsInfoAsync(
            this APIInterface api, int userId, int greetingType, IEnumerable<string> kakaoFriendsIdList)
        {
            return GetKakaoFriendsInfoAsync(api, userId, greetingType, kakaoFriendsIdList, null);
        }
        public static Task<GetKakaoFriendsInfoResponse> GetKakaoFriendsInfoAsync(
            this APIInterface api, int userId, int greetingType, IEnumerable<string> kakaoFriendsIdList, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
                report = progress.Report;
            // The integer type value and the id sequence are captured as given; an empty sequence
            // is forwarded unchanged.
            return new Task<GetKakaoFriendsInfoResponse>(success => api.GetKakaoFriendsInfo(userId, greetingType, kakaoFriendsIdList, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }
        /// <summary>
        /// Forwards both ints with a null progress, the same as every other short overload in this
        /// class.
        /// </summary>
        public static Task<GetKakaoGreetingCountResponse> GetKakaoGreetingCountAsync(
            this APIInterface api, int userId, int greetingType)
        {
            return GetKakaoGreetingCountAsync(api, userId, greetingType, null);
        }
    }
}
