/*
 * Declares the client-side contract for a remote API: instance settings (base URL, logger, shared
 * request parameters, an interface-wide error handler and a string validator), a Responded event
 * carrying raw JSON, and then the remote operations themselves. Every operation is declared twice,
 * as a short overload taking its arguments and a typed success delegate, and as a long overload
 * that appends a per-call error handler, a parameterless cancellation hook and a float progress
 * callback, in that order. Each returns an IEnumerator instead of its response, so a caller has to
 * step it, for example as a Unity coroutine started with StartCoroutine. The typed result comes
 * back only through the success delegate.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;
using UnityEngine;
using RequestForm = System.Collections.Generic.Dictionary<string, string>;
using System;

namespace Solleren.TSS.RPC {
    /// <summary>
    /// Because this is an interface, any added or changed member forces every implementing class to
    /// change with it. Keep the two overloads of an operation in step, with the same leading
    /// parameters and the long one's extra three appended after success.
    /// </summary>
    public interface APIInterface {
        /// <summary>
        /// Subscribers get an untyped JsonData from the imported LitJson namespace, unlike the
        /// typed response objects that each operation's success delegate receives. A handler that
        /// needs a field must index the JsonData itself. Outside code can only add or remove
        /// handlers, not raise the event.
        /// </summary>
        event Action<JsonData> Responded;

        /// <summary>
        /// Read-write, so the target address can be swapped at runtime. The property type places no
        /// rule on its format, such as whether a trailing separator is expected.
        /// </summary>
        string BaseUrl{ get; set; }
        /// <summary>
        /// Logging goes through a caller-supplied delegate taking one string, so the host decides
        /// where messages land, for example UnityEngine's Debug.Log. As a delegate-typed property
        /// it can also hold null.
        /// </summary>
        Action<string> Logger { get; set; }
        /// <summary>
        /// Shared parameters are string key and value pairs kept apart from any single call's own
        /// arguments. The removal method below names an entry by its key alone, so the key is what
        /// identifies an entry.
        /// </summary>
        void AddCommonParameter(string key, string value);
        /// <summary>
        /// Takes only the key and hands a string back to the caller. The signature does not say
        /// what comes back for a key that was never added.
        /// </summary>
        string RemoveCommonParameter(string key);
        /// <summary>
        /// Has the same RpcoderErrorHandler type that every long overload accepts as its error
        /// argument, so one handler value can serve as either the instance-wide handler or a
        /// per-call one.
        /// </summary>
        RpcoderErrorHandler ErrorHandler{ get; set; }
        /// <summary>
        /// A settable function from string to string. It both receives and returns text, so an
        /// implementation can pass it a string and use what it returns. Being delegate-typed, it
        /// can also be left null.
        /// </summary>
        Func<string, string> CustomValidator{ get; set; }

        /// <summary>
        /// Takes no request arguments, so in the short overload the success delegate is the only
        /// parameter. Operations with no request arguments, such as GetDirectionInfo or GetDuel,
        /// share this bare shape.
        /// </summary>
        IEnumerator GetForceLoginWorld(Action<GetForceLoginWorldResponse> success);
        /// <summary>
        /// throwIfCancelRequested is a parameterless Action, so it can signal cancellation only
        /// through side effects, such as throwing, and never through a return value. reportProgress
        /// takes one float, and the signature fixes no range for it.
        /// </summary>
        IEnumerator GetForceLoginWorld(Action<GetForceLoginWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// userId is int? and may be null, and userName is a reference string that may be null too.
        /// A null id has to be resolved to a concrete int before it can be passed to ForceLogin,
        /// whose userId is non-nullable.
        /// </summary>
        IEnumerator GetForceLoginUser(int? userId, string userName, Action<GetForceLoginUserResponse> success);
        IEnumerator GetForceLoginUser(int? userId, string userName, Action<GetForceLoginUserResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// The user id is a required int here, and four administrator strings follow the device
        /// arguments and one bool. adminUnixtimestamp is a string rather than a number, so the
        /// caller chooses its textual form. Several neighbouring parameters are strings, so a
        /// transposed argument still compiles.
        /// </summary>
        IEnumerator ForceLogin(string contractVersion, int userId, string deviceName, string deviceToken, bool isNotStealth, string adminName, string adminPasswd, string adminUnixtimestamp, string adminHash, Action<ForceLoginResponse> success);
        IEnumerator ForceLogin(string contractVersion, int userId, string deviceName, string deviceToken, bool isNotStealth, string adminName, string adminPasswd, string adminUnixtimestamp, string adminHash, Action<ForceLoginResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// The final argument is bool? and may be left null, unlike ForceLogin's plain bool.
        /// contractVersion comes first here, as in ForceLogin and UserLoginWorld, but last in
        /// GetGameWorld.
        /// </summary>
        IEnumerator UserLoginGameOAuth(string contractVersion, string loginToken, string deviceName, string deviceToken, string clientVersion, bool? isMobageSession, Action<UserLoginGameOAuthResponse> success);
        IEnumerator UserLoginGameOAuth(string contractVersion, string loginToken, string deviceName, string deviceToken, string clientVersion, bool? isMobageSession, Action<UserLoginGameOAuthResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// A single string is the only request argument, so the caller has to obtain the access
        /// token before this call can be made.
        /// </summary>
        IEnumerator GetFacebookLoginToken(string accessToken, Action<GetFacebookLoginTokenResponse> success);
        IEnumerator GetFacebookLoginToken(string accessToken, Action<GetFacebookLoginTokenResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Same shape as the access-token lookup above, one string and the success delegate, with
        /// the id passed as text rather than a number.
        /// </summary>
        IEnumerator GetKakaoLoginToken(string kakaoId, Action<GetKakaoLoginTokenResponse> success);
        IEnumerator GetKakaoLoginToken(string kakaoId, Action<GetKakaoLoginTokenResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Only a contract version is passed, unlike UserLoginGameOAuth, which also takes a login
        /// token, device name and token, client version and an optional flag.
        /// </summary>
        IEnumerator UserLoginGameOAuthDena(string contractVersion, Action<UserLoginGameOAuthDenaResponse> success);
        IEnumerator UserLoginGameOAuthDena(string contractVersion, Action<UserLoginGameOAuthDenaResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Takes just a device name string. A deviceName parameter recurs on most of the native
        /// calls that follow.
        /// </summary>
        IEnumerator GetOAuthTokenMobageNative(string deviceName, Action<GetOAuthTokenMobageNativeResponse> success);
        IEnumerator GetOAuthTokenMobageNative(string deviceName, Action<GetOAuthTokenMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// The user id and grade are ints, while the hash, verifier, oauth token and login token
        /// are strings. The same user id and hash pair reappears on the transaction, charge, invite
        /// and login-info calls below, so both must stay available for those calls.
        /// </summary>
        IEnumerator AuthorizeMobageNative(int mobageUserId, string userIdHash, string verifier, string oauthToken, string loginToken, string deviceName, int mobageUserGrade, Action<AuthorizeMobageNativeResponse> success);
        IEnumerator AuthorizeMobageNative(int mobageUserId, string userIdHash, string verifier, string oauthToken, string loginToken, string deviceName, int mobageUserGrade, Action<AuthorizeMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Takes an itemId string and a worldId int. The charge call below takes the same user id,
        /// hash, world and device arguments but swaps itemId for a transactionId string.
        /// </summary>
        IEnumerator CreateTransactionMobageNative(int mobageUserId, string userIdHash, int worldId, string itemId, string deviceName, Action<CreateTransactionMobageNativeResponse> success);
        IEnumerator CreateTransactionMobageNative(int mobageUserId, string userIdHash, int worldId, string itemId, string deviceName, Action<CreateTransactionMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// transactionId is a plain string, so nothing in the type system links it to a particular
        /// earlier response. The caller has to pass the matching value by hand.
        /// </summary>
        IEnumerator ChargeCpMobageNative(int mobageUserId, string userIdHash, int worldId, string transactionId, string deviceName, Action<ChargeCpMobageNativeResponse> success);
        IEnumerator ChargeCpMobageNative(int mobageUserId, string userIdHash, int worldId, string transactionId, string deviceName, Action<ChargeCpMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// inviteUserIds is a single string rather than a collection, so several ids must be packed
        /// into one string by the caller. The signature fixes no separator.
        /// </summary>
        IEnumerator SendInviteMobageNative(int mobageUserId, string userIdHash, string inviteUserIds, string deviceName, Action<SendInviteMobageNativeResponse> success);
        IEnumerator SendInviteMobageNative(int mobageUserId, string userIdHash, string inviteUserIds, string deviceName, Action<SendInviteMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Takes only a device name, the same lone argument as the OAuth-token call above.
        /// </summary>
        IEnumerator GetBeforeExaminationMobageNative(string deviceName, Action<GetBeforeExaminationMobageNativeResponse> success);
        IEnumerator GetBeforeExaminationMobageNative(string deviceName, Action<GetBeforeExaminationMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Combines the login token and grade arguments of the authorize call with the worldId that
        /// the transaction and charge calls use, so a caller needs the data from both stages.
        /// </summary>
        IEnumerator UpdateLoginInfoMobageNative(int mobageUserId, string userIdHash, string loginToken, int worldId, string deviceName, int mobageUserGrade, Action<UpdateLoginInfoMobageNativeResponse> success);
        IEnumerator UpdateLoginInfoMobageNative(int mobageUserId, string userIdHash, string loginToken, int worldId, string deviceName, int mobageUserGrade, Action<UpdateLoginInfoMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Keyed by a plain int userId rather than the id and hash pair of the native calls. The
        /// charge call below takes the same userId and worldId followed by three strings.
        /// </summary>
        IEnumerator CreateTstoreTransactionID(int userId, int worldId, string itemId, Action<CreateTstoreTransactionIDResponse> success);
        IEnumerator CreateTstoreTransactionID(int userId, int worldId, string itemId, Action<CreateTstoreTransactionIDResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// tid, txid and signdata are all plain strings, so argument order is the only thing
        /// keeping them apart. A swapped pair compiles without complaint.
        /// </summary>
        IEnumerator ChargeCpTStore(int userId, int worldId, string tid, string txid, string signdata, Action<ChargeCpTStoreResponse> success);
        IEnumerator ChargeCpTStore(int userId, int worldId, string tid, string txid, string signdata, Action<ChargeCpTStoreResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Takes only userId and worldId with no transaction strings, unlike the charge call above.
        /// </summary>
        IEnumerator ChargeCpTStoreFromUnsolved(int userId, int worldId, Action<ChargeCpTStoreFromUnsolvedResponse> success);
        IEnumerator ChargeCpTStoreFromUnsolved(int userId, int worldId, Action<ChargeCpTStoreFromUnsolvedResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// The friend ids arrive as IEnumerable&lt;string&gt;, so any sequence type can be passed,
        /// and an empty sequence is a valid argument. greetingType is a plain int shared with the
        /// greeting calls that follow.
        /// </summary>
        IEnumerator GetKakaoFriendsInfo(int userId, int greetingType, IEnumerable<string> kakaoFriendsIdList, Action<GetKakaoFriendsInfoResponse> success);
        IEnumerator GetKakaoFriendsInfo(int userId, int greetingType, IEnumerable<string> kakaoFriendsIdList, Action<GetKakaoFriendsInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Takes the same userId and greetingType ints as the friends-info call, without any friend
        /// list.
        /// </summary>
        IEnumerator GetKakaoGreetingCount(int userId, int greetingType, Action<GetKakaoGreetingCountResponse> success);
        IEnumerator GetKakaoGreetingCount(int userId, int greetingType, Action<GetKakaoGreetingCountResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Adds a target id string between userId and greetingType. The notice setter below has
        /// exactly the same parameter list.
        /// </summary>
        IEnumerator IsSendKakaoGreeting(int userId, string toKakaoId, int greetingType, Action<IsSendKakaoGreetingResponse> success);
        IEnumerator IsSendKakaoGreeting(int userId, string toKakaoId, int greetingType, Action<IsSendKakaoGreetingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Identical parameters to the check above, so the two can be called with one set of
        /// values. Only the response type tells them apart at compile time.
        /// </summary>
        IEnumerator SetKakaoGreetingNotice(int userId, string toKakaoId, int greetingType, Action<SetKakaoGreetingNoticeResponse> success);
        IEnumerator SetKakaoGreetingNotice(int userId, string toKakaoId, int greetingType, Action<SetKakaoGreetingNoticeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Both flags are required bools, so neither has a null "unspecified" state. Every call
        /// must state a value for each.
        /// </summary>
        IEnumerator KakaoMessageBlock(int userId, bool isMessageBlocked, bool isUpdate, Action<KakaoMessageBlockResponse> success);
        IEnumerator KakaoMessageBlock(int userId, bool isMessageBlocked, bool isUpdate, Action<KakaoMessageBlockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// userIp is a string, so the caller supplies the address as text along with the one-time
        /// password string.
        /// </summary>
        IEnumerator Get1758playLoginToken(string otPassword, string userIp, Action<Get1758playLoginTokenResponse> success);
        IEnumerator Get1758playLoginToken(string otPassword, string userIp, Action<Get1758playLoginTokenResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Same parameter shape as CreateTstoreTransactionID: userId, worldId and itemId.
        /// </summary>
        IEnumerator Create1758playTransactionID(int userId, int worldId, string itemId, Action<Create1758playTransactionIDResponse> success);
        IEnumerator Create1758playTransactionID(int userId, int worldId, string itemId, Action<Create1758playTransactionIDResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Takes no request arguments, so only the success delegate is passed.
        /// </summary>
        IEnumerator GetNoticeUpdateDate(Action<GetNoticeUpdateDateResponse> success);
        IEnumerator GetNoticeUpdateDate(Action<GetNoticeUpdateDateResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Also argument-free. The join request below takes a single int alliance id.
        /// </summary>
        IEnumerator GetRecommendedAlliance(Action<GetRecommendedAllianceResponse> success);
        IEnumerator GetRecommendedAlliance(Action<GetRecommendedAllianceResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// The alliance is named by a non-nullable int, so a concrete id must be known before
        /// calling.
        /// </summary>
        IEnumerator RequestJoinAlliance(int allianceId, Action<RequestJoinAllianceResponse> success);
        IEnumerator RequestJoinAlliance(int allianceId, Action<RequestJoinAllianceResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Parameter order here is loginToken, clientVersion, contractVersion, whereas
        /// UserLoginWorld puts contractVersion first. All three are strings, so a misordered call
        /// still compiles.
        /// </summary>
        IEnumerator GetGameWorld(string loginToken, string clientVersion, string contractVersion, Action<GetGameWorldResponse> success);
        IEnumerator GetGameWorld(string loginToken, string clientVersion, string contractVersion, Action<GetGameWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// canOffer is bool? and may be null. worldId is a plain int, so a world has to be chosen
        /// before this call.
        /// </summary>
        IEnumerator UserLoginWorld(string contractVersion, string loginToken, int worldId, string deviceName, string deviceToken, bool? canOffer, Action<UserLoginWorldResponse> success);
        IEnumerator UserLoginWorld(string contractVersion, string loginToken, int worldId, string deviceName, string deviceToken, bool? canOffer, Action<UserLoginWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Argument-free. UserRegist and TakeOverUserRegist both take a directionId int.
        /// </summary>
        IEnumerator GetDirectionInfo(Action<GetDirectionInfoResponse> success);
        IEnumerator GetDirectionInfo(Action<GetDirectionInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Both arguments are strings. firstOwnerId also appears on TransferOfferReward, there
        /// paired with a worldId int.
        /// </summary>
        IEnumerator CheckElnotixTransferCode(string firstOwnerId, string elnotixTransferCode, Action<CheckElnotixTransferCodeResponse> success);
        IEnumerator CheckElnotixTransferCode(string firstOwnerId, string elnotixTransferCode, Action<CheckElnotixTransferCodeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Registration takes firstOwnerId and elnotixTransferCode, the same pair validated by
        /// CheckElnotixTransferCode.
        /// </summary>
        IEnumerator UserRegist(string invitationCode, string loginToken, string userName, int cardNumber, int worldId, int directionId, string deviceName, string deviceToken, string firstOwnerId, string elnotixTransferCode, Action<UserRegistResponse> success);
        /// <summary>
        /// Long overload of registration. Its leading parameters mix adjacent ints (cardNumber,
        /// worldId, directionId) with runs of adjacent strings, so transposed neighbours of the
        /// same type compile silently.
        /// </summary>
        IEnumerator UserRegist(string invitationCode, string loginToken, string userName, int cardNumber, int worldId, int directionId, string deviceName, string deviceToken, string firstOwnerId, string elnotixTransferCode, Action<UserRegistResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Takes the login token string and a world id int, the same leading pair as the sub-world
        /// card query below.
        /// </summary>
        IEnumerator GetTakingOverWorld(string loginToken, int worldId, Action<GetTakingOverWorldResponse> success);
        IEnumerator GetTakingOverWorld(string loginToken, int worldId, Action<GetTakingOverWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Names a single sub-world by an int id. TakeOverUserRegist instead takes a sequence of
        /// card strings for sub-worlds.
        /// </summary>
        IEnumerator GetSubWorldCardCharacter(string loginToken, int subWorldId, Action<GetSubWorldCardCharacterResponse> success);
        IEnumerator GetSubWorldCardCharacter(string loginToken, int subWorldId, Action<GetSubWorldCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Carries two world ids, worldId and selectWorldId, both plain ints, plus subWorldCards as
        /// IEnumerable&lt;string&gt;. An empty sequence is a valid argument for the last one.
        /// </summary>
        IEnumerator TakeOverUserRegist(string loginToken, string userName, int worldId, int selectWorldId, int directionId, string deviceName, string deviceToken, IEnumerable<string> subWorldCards, Action<TakeOverUserRegistResponse> success);
        IEnumerator TakeOverUserRegist(string loginToken, string userName, int worldId, int selectWorldId, int directionId, string deviceName, string deviceToken, IEnumerable<string> subWorldCards, Action<TakeOverUserRegistResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// birthdate is text, so its format is set entirely by the caller.
        /// </summary>
        IEnumerator SetBirthdate(string birthdate, Action<SetBirthdateResponse> success);
        IEnumerator SetBirthdate(string birthdate, Action<SetBirthdateResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// DispatchUnit, DispatchWarUnit and DispatchStrifeUnit share one parameter list and differ
        /// only in the response type that success expects, so that type is the only compile-time
        /// guard against calling the wrong variant.
        /// </summary>
        IEnumerator DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchUnitResponse> success);
        IEnumerator DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator DispatchWarUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchWarUnitResponse> success);
        IEnumerator DispatchWarUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchWarUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator DispatchStrifeUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchStrifeUnitResponse> success);
        IEnumerator DispatchStrifeUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchStrifeUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Status queries are keyed by a village id plus target coordinates rather than a unit id.
        /// The War and Strife variants below repeat the same list.
        /// </summary>
        IEnumerator GetUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetUnitTroopStatusResponse> success);
        IEnumerator GetUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetWarUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetWarUnitTroopStatusResponse> success);
        IEnumerator GetWarUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetWarUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetStrifeUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetStrifeUnitTroopStatusResponse> success);
        IEnumerator GetStrifeUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetStrifeUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Cancels by queue id. The War and Strife variants have identical parameters, so only the
        /// response type distinguishes them.
        /// </summary>
        IEnumerator CancelQueueBattle(int queueId, Action<CancelQueueBattleResponse> success);
        IEnumerator CancelQueueBattle(int queueId, Action<CancelQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator CancelWarQueueBattle(int queueId, Action<CancelWarQueueBattleResponse> success);
        IEnumerator CancelWarQueueBattle(int queueId, Action<CancelWarQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator CancelStrifeQueueBattle(int queueId, Action<CancelStrifeQueueBattleResponse> success);
        IEnumerator CancelStrifeQueueBattle(int queueId, Action<CancelStrifeQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// trainCount is a plain int, and the signature puts no lower bound on it.
        /// </summary>
        IEnumerator TrainTroop(int cardId, int trainCount, Action<TrainTroopResponse> success);
        IEnumerator TrainTroop(int cardId, int trainCount, Action<TrainTroopResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Cancels training by queue id, the same key used by the battle and facility cancels.
        /// </summary>
        IEnumerator CancelTrainTroop(int queueId, Action<CancelTrainTroopResponse> success);
        IEnumerator CancelTrainTroop(int queueId, Action<CancelTrainTroopResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// cardId is IEnumerable&lt;int?&gt;, so the sequence's elements may be null, and deckType
        /// is int? too. The sell and protect calls use IEnumerable&lt;int&gt;, which cannot hold
        /// null elements.
        /// </summary>
        IEnumerator GetCardCharacter(IEnumerable<int?> cardId, int? deckType, Action<GetCardCharacterResponse> success);
        IEnumerator GetCardCharacter(IEnumerable<int?> cardId, int? deckType, Action<GetCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Takes IEnumerable&lt;int&gt;, so every element must be a concrete id. An empty sequence
        /// still satisfies the signature.
        /// </summary>
        IEnumerator SellCardCharacter(IEnumerable<int> cardId, Action<SellCardCharacterResponse> success);
        IEnumerator SellCardCharacter(IEnumerable<int> cardId, Action<SellCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// One bool is passed alongside the whole id sequence, so a single call cannot mix
        /// protecting and unprotecting cards.
        /// </summary>
        IEnumerator ProtectCardCharacter(IEnumerable<int> cardId, bool protectFlg, Action<ProtectCardCharacterResponse> success);
        IEnumerator ProtectCardCharacter(IEnumerable<int> cardId, bool protectFlg, Action<ProtectCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Takes a card id then a skill id, the same order as CheckSkillStock. DeleteSkill reverses
        /// them, putting skillId first.
        /// </summary>
        IEnumerator ReserveSkillStock(int cardId, int skillId, Action<ReserveSkillStockResponse> success);
        IEnumerator ReserveSkillStock(int cardId, int skillId, Action<ReserveSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Addresses the stock by stockId rather than skill id. DeleteSkillStock uses the same
        /// stock key.
        /// </summary>
        IEnumerator UnionAddSkillStock(int cardId, int stockId, Action<UnionAddSkillStockResponse> success);
        IEnumerator UnionAddSkillStock(int cardId, int stockId, Action<UnionAddSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// skillId comes first, then the base and material card ids. UnionAddSkill has the same
        /// leading order and then adds a chargeFlg bool.
        /// </summary>
        IEnumerator UnionSkillLimitBreak(int skillId, int baseCardId, int materialCardId, Action<UnionSkillLimitBreakResponse> success);
        IEnumerator UnionSkillLimitBreak(int skillId, int baseCardId, int materialCardId, Action<UnionSkillLimitBreakResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Argument-free listing of the stock.
        /// </summary>
        IEnumerator GetSkillStock(Action<GetSkillStockResponse> success);
        IEnumerator GetSkillStock(Action<GetSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Same (cardId, skillId) pair as ReserveSkillStock, so the same values can be passed to
        /// both.
        /// </summary>
        IEnumerator CheckSkillStock(int cardId, int skillId, Action<CheckSkillStockResponse> success);
        IEnumerator CheckSkillStock(int cardId, int skillId, Action<CheckSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Deletes by stock id alone.
        /// </summary>
        IEnumerator DeleteSkillStock(int stockId, Action<DeleteSkillStockResponse> success);
        IEnumerator DeleteSkillStock(int stockId, Action<DeleteSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Takes skillId before cardId, the reverse of ReserveSkillStock and CheckSkillStock. Both
        /// are ints, so a swapped pair compiles.
        /// </summary>
        IEnumerator DeleteSkill(int skillId, int cardId, bool chargeFlg, Action<DeleteSkillResponse> success);
        IEnumerator DeleteSkill(int skillId, int cardId, bool chargeFlg, Action<DeleteSkillResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// cardIds is IEnumerable&lt;int?&gt;, so null entries are representable within the
        /// sequence. The Strife setter below has the same shape.
        /// </summary>
        IEnumerator SetWarCards(IEnumerable<int?> cardIds, Action<SetWarCardsResponse> success);
        IEnumerator SetWarCards(IEnumerable<int?> cardIds, Action<SetWarCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator SetStrifeCards(IEnumerable<int?> cardIds, Action<SetStrifeCardsResponse> success);
        IEnumerator SetStrifeCards(IEnumerable<int?> cardIds, Action<SetStrifeCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Argument-free. The Strife getter has the same shape with its own response type.
        /// </summary>
        IEnumerator GetWarCards(Action<GetWarCardsResponse> success);
        IEnumerator GetWarCards(Action<GetWarCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetStrifeCards(Action<GetStrifeCardsResponse> success);
        IEnumerator GetStrifeCards(Action<GetStrifeCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Argument-free fetch for war deck building, paired with a Strife counterpart of the same
        /// shape.
        /// </summary>
        IEnumerator GetCardsForWarDeckBuilding(Action<GetCardsForWarDeckBuildingResponse> success);
        IEnumerator GetCardsForWarDeckBuilding(Action<GetCardsForWarDeckBuildingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetCardsForStrifeDeckBuilding(Action<GetCardsForStrifeDeckBuildingResponse> success);
        IEnumerator GetCardsForStrifeDeckBuilding(Action<GetCardsForStrifeDeckBuildingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Argument-free, so only the success delegate is needed.
        /// </summary>
        IEnumerator GetTransitionFromWarFooter(Action<GetTransitionFromWarFooterResponse> success);
        IEnumerator GetTransitionFromWarFooter(Action<GetTransitionFromWarFooterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// facilityId is int? and may be null, while villageId and panelId are required. useCp is a
        /// required bool.
        /// </summary>
        IEnumerator BuildFacility(int villageId, int panelId, int? facilityId, bool useCp, Action<BuildFacilityResponse> success);
        IEnumerator BuildFacility(int villageId, int panelId, int? facilityId, bool useCp, Action<BuildFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Removal names a panel within a village and takes no facility id.
        /// </summary>
        IEnumerator RemoveFacility(int villageId, int panelId, Action<RemoveFacilityResponse> success);
        IEnumerator RemoveFacility(int villageId, int panelId, Action<RemoveFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Cancels by queue id, unlike CancelQueueTerritory, which takes a village id.
        /// </summary>
        IEnumerator CancelQueueFacility(int queueId, Action<CancelQueueFacilityResponse> success);
        IEnumerator CancelQueueFacility(int queueId, Action<CancelQueueFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Returns troops by queue id. The reinforcement-waiting returns below are keyed by unit id
        /// instead.
        /// </summary>
        IEnumerator ReturnTroopsNow(int queueId, Action<ReturnTroopsNowResponse> success);
        IEnumerator ReturnTroopsNow(int queueId, Action<ReturnTroopsNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator ReturnWarTroopsNow(int queueId, Action<ReturnWarTroopsNowResponse> success);
        IEnumerator ReturnWarTroopsNow(int queueId, Action<ReturnWarTroopsNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Keyed by unitId, not queueId. The War and Strife variants repeat this single-int shape.
        /// </summary>
        IEnumerator ReturnReinforceTroopsWaiting(int unitId, Action<ReturnReinforceTroopsWaitingResponse> success);
        IEnumerator ReturnReinforceTroopsWaiting(int unitId, Action<ReturnReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator ReturnWarReinforceTroopsWaiting(int unitId, Action<ReturnWarReinforceTroopsWaitingResponse> success);
        IEnumerator ReturnWarReinforceTroopsWaiting(int unitId, Action<ReturnWarReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator ReturnStrifeReinforceTroopsWaiting(int unitId, Action<ReturnStrifeReinforceTroopsWaitingResponse> success);
        IEnumerator ReturnStrifeReinforceTroopsWaiting(int unitId, Action<ReturnStrifeReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Keyed by village id, so it applies to a village rather than to one queue entry.
        /// </summary>
        IEnumerator FinishConstructionNow(int villageId, Action<FinishConstructionNowResponse> success);
        IEnumerator FinishConstructionNow(int villageId, Action<FinishConstructionNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// The new name is a plain string. Its length and character rules are not fixed by the
        /// signature.
        /// </summary>
        IEnumerator SetVillageName(int villageId, string villageName, Action<SetVillageNameResponse> success);
        IEnumerator SetVillageName(int villageId, string villageName, Action<SetVillageNameResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Argument-free poll.
        /// </summary>
        IEnumerator CheckNewInfo(Action<CheckNewInfoResponse> success);
        IEnumerator CheckNewInfo(Action<CheckNewInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// messageIdC is int? and may be null.
        /// </summary>
        IEnumerator CheckOneLineMessage(int? messageIdC, Action<CheckOneLineMessageResponse> success);
        IEnumerator CheckOneLineMessage(int? messageIdC, Action<CheckOneLineMessageResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// latestMessageId is int? and may be null, while messageCount is a required int with no
        /// bound set by the signature.
        /// </summary>
        IEnumerator GetOneLineMessages(int? latestMessageId, int messageCount, Action<GetOneLineMessagesResponse> success);
        IEnumerator GetOneLineMessages(int? latestMessageId, int messageCount, Action<GetOneLineMessagesResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Argument-free read. The setter below takes the data as one string.
        /// </summary>
        IEnumerator GetUserPrefs(Action<GetUserPrefsResponse> success);
        IEnumerator GetUserPrefs(Action<GetUserPrefsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// data is a single string, so the caller serialises the preferences. partialUpdate is
        /// bool? and may be left null.
        /// </summary>
        IEnumerator SetUserPrefs(string data, bool? partialUpdate, Action<SetUserPrefsResponse> success);
        IEnumerator SetUserPrefs(string data, bool? partialUpdate, Action<SetUserPrefsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// mapX and mapY are required, and sideLength is int? and may be null. The War and Strife
        /// map calls share this list.
        /// </summary>
        IEnumerator GetMap(int mapX, int mapY, int? sideLength, Action<GetMapResponse> success);
        IEnumerator GetMap(int mapX, int mapY, int? sideLength, Action<GetMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetWarMap(int mapX, int mapY, int? sideLength, Action<GetWarMapResponse> success);
        IEnumerator GetWarMap(int mapX, int mapY, int? sideLength, Action<GetWarMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetStrifeMap(int mapX, int mapY, int? sideLength, Action<GetStrifeMapResponse> success);
        IEnumerator GetStrifeMap(int mapX, int mapY, int? sideLength, Action<GetStrifeMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Outline coordinates are named ix and iy rather than mapX and mapY. The War and Strife
        /// outlines use the same names.
        /// </summary>
        IEnumerator GetMapOutline(int ix, int iy, Action<GetMapOutlineResponse> success);
        IEnumerator GetMapOutline(int ix, int iy, Action<GetMapOutlineResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetWarMapOutline(int ix, int iy, Action<GetWarMapOutlineResponse> success);
        IEnumerator GetWarMapOutline(int ix, int iy, Action<GetWarMapOutlineResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetStrifeMapOutline(int ix, int iy, Action<GetStrifeMapOutlineResponse> success);
        IEnumerator GetStrifeMapOutline(int ix, int iy, Action<GetStrifeMapOutlineResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// One required bool is the only request argument.
        /// </summary>
        IEnumerator GetBaseCaptureList(bool requireNotification, Action<GetBaseCaptureListResponse> success);
        IEnumerator GetBaseCaptureList(bool requireNotification, Action<GetBaseCaptureListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Takes a Position value rather than separate x and y ints, as does RegisterBaseCapture.
        /// </summary>
        IEnumerator GetBaseCaptureDetail(Position mapPos, Action<GetBaseCaptureDetailResponse> success);
        IEnumerator GetBaseCaptureDetail(Position mapPos, Action<GetBaseCaptureDetailResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator RegisterBaseCapture(Position mapPos, Action<RegisterBaseCaptureResponse> success);
        IEnumerator RegisterBaseCapture(Position mapPos, Action<RegisterBaseCaptureResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Deletion uses an int capture id, not a Position, so the id must be known from an earlier
        /// response.
        /// </summary>
        IEnumerator DeleteBaseCapture(int baseCaptureId, Action<DeleteBaseCaptureResponse> success);
        IEnumerator DeleteBaseCapture(int baseCaptureId, Action<DeleteBaseCaptureResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// bookmarkMapId is int? on the setter, while DeleteBookmarkMap requires a concrete int.
        /// </summary>
        IEnumerator SetBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetBookmarkMapResponse> success);
        IEnumerator SetBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// bookmarkMapId is int? and may be null here.
        /// </summary>
        IEnumerator GetBookmarkMap(int? bookmarkMapId, Action<GetBookmarkMapResponse> success);
        IEnumerator GetBookmarkMap(int? bookmarkMapId, Action<GetBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator DeleteBookmarkMap(int bookmarkMapId, Action<DeleteBookmarkMapResponse> success);
        IEnumerator DeleteBookmarkMap(int bookmarkMapId, Action<DeleteBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Same parameter list as SetBookmarkMap, so only the response type separates personal from
        /// alliance bookmarks.
        /// </summary>
        IEnumerator SetAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetAllianceBookmarkMapResponse> success);
        IEnumerator SetAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator DeleteAllianceBookmarkMap(int bookmarkMapId, Action<DeleteAllianceBookmarkMapResponse> success);
        IEnumerator DeleteAllianceBookmarkMap(int bookmarkMapId, Action<DeleteAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Both queue-id sequences are IEnumerable&lt;int?&gt;, so either may contain null entries.
        /// </summary>
        IEnumerator GetDelayQueue(IEnumerable<int?> cityQueueId, IEnumerable<int?> battleQueueId, Action<GetDelayQueueResponse> success);
        IEnumerator GetDelayQueue(IEnumerable<int?> cityQueueId, IEnumerable<int?> battleQueueId, Action<GetDelayQueueResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// dryRun and chargeFlg are both required bools next to each other, so swapping them
        /// compiles. materialCardId is IEnumerable&lt;int&gt; with non-null elements.
        /// </summary>
        IEnumerator UnionLevelUp(int baseCardId, IEnumerable<int> materialCardId, bool chargeFlg, bool dryRun, Action<UnionLevelUpResponse> success);
        IEnumerator UnionLevelUp(int baseCardId, IEnumerable<int> materialCardId, bool chargeFlg, bool dryRun, Action<UnionLevelUpResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// chargeFlg follows the three ints, matching the UnionSkillLimitBreak order plus the flag.
        /// </summary>
        IEnumerator UnionAddSkill(int skillId, int baseCardId, int materialCardId, bool chargeFlg, Action<UnionAddSkillResponse> success);
        IEnumerator UnionAddSkill(int skillId, int baseCardId, int materialCardId, bool chargeFlg, Action<UnionAddSkillResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// cardId is IEnumerable&lt;int?&gt;, allowing null entries. The War and Strife variants
        /// repeat this list exactly.
        /// </summary>
        IEnumerator SetUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetUnitCardCharacterResponse> success);
        IEnumerator SetUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator SetWarUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetWarUnitCardCharacterResponse> success);
        IEnumerator SetWarUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetWarUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator SetStrifeUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetStrifeUnitCardCharacterResponse> success);
        IEnumerator SetStrifeUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetStrifeUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Conversions keyed by village id. VillageToTerritory runs the other way with the same
        /// single-int shape.
        /// </summary>
        IEnumerator TerritoryToVillage(int villageId, Action<TerritoryToVillageResponse> success);
        IEnumerator TerritoryToVillage(int villageId, Action<TerritoryToVillageResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator WarTerritoryToVillage(int villageId, Action<WarTerritoryToVillageResponse> success);
        IEnumerator WarTerritoryToVillage(int villageId, Action<WarTerritoryToVillageResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Same single village-id argument as the conversion calls.
        /// </summary>
        IEnumerator LevelUpTerritory(int villageId, Action<LevelUpTerritoryResponse> success);
        IEnumerator LevelUpTerritory(int villageId, Action<LevelUpTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator RemoveTerritory(int villageId, Action<RemoveTerritoryResponse> success);
        IEnumerator RemoveTerritory(int villageId, Action<RemoveTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator VillageToTerritory(int villageId, Action<VillageToTerritoryResponse> success);
        IEnumerator VillageToTerritory(int villageId, Action<VillageToTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator WarVillageToTerritory(int villageId, Action<WarVillageToTerritoryResponse> success);
        IEnumerator WarVillageToTerritory(int villageId, Action<WarVillageToTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Takes a village id even though its name matches the queue-id cancels, so passing a queue
        /// id here compiles.
        /// </summary>
        IEnumerator CancelQueueTerritory(int villageId, Action<CancelQueueTerritoryResponse> success);
        IEnumerator CancelQueueTerritory(int villageId, Action<CancelQueueTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator CancelWarQueueTerritory(int villageId, Action<CancelWarQueueTerritoryResponse> success);
        IEnumerator CancelWarQueueTerritory(int villageId, Action<CancelWarQueueTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Argument-free.
        /// </summary>
        IEnumerator GetDungeon(Action<GetDungeonResponse> success);
        IEnumerator GetDungeon(Action<GetDungeonResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Reads one report by its int id.
        /// </summary>
        IEnumerator SeeDungeonReport(int dungeonReportId, Action<SeeDungeonReportResponse> success);
        IEnumerator SeeDungeonReport(int dungeonReportId, Action<SeeDungeonReportResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// All three ids are required ints in the order dungeon, unit, hunt time.
        /// </summary>
        IEnumerator HuntDungeon(int dungeonId, int unitId, int huntTimeId, Action<HuntDungeonResponse> success);
        IEnumerator HuntDungeon(int dungeonId, int unitId, int huntTimeId, Action<HuntDungeonResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Takes no request arguments at all.
        /// </summary>
        IEnumerator ReduceTimeDungeonHunt(Action<ReduceTimeDungeonHuntResponse> success);
        IEnumerator ReduceTimeDungeonHunt(Action<ReduceTimeDungeonHuntResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetDuel(Action<GetDuelResponse> success);
        IEnumerator GetDuel(Action<GetDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// One required bool chooses between the single and chain forms.
        /// </summary>
        IEnumerator GetDuelCardCharacter(bool isChainDuel, Action<GetDuelCardCharacterResponse> success);
        IEnumerator GetDuelCardCharacter(bool isChainDuel, Action<GetDuelCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Takes one DuelDeck. RegisterChainDuel takes IEnumerable&lt;DuelDeck&gt;.
        /// </summary>
        IEnumerator RegisterDuel(DuelDeck deck, Action<RegisterDuelResponse> success);
        IEnumerator RegisterDuel(DuelDeck deck, Action<RegisterDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator DissolveDuel(Action<DissolveDuelResponse> success);
        IEnumerator DissolveDuel(Action<DissolveDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// A sequence of decks, so an empty sequence satisfies the signature.
        /// </summary>
        IEnumerator RegisterChainDuel(IEnumerable<DuelDeck> deck, Action<RegisterChainDuelResponse> success);
        IEnumerator RegisterChainDuel(IEnumerable<DuelDeck> deck, Action<RegisterChainDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator DissolveChainDuel(Action<DissolveChainDuelResponse> success);
        IEnumerator DissolveChainDuel(Action<DissolveChainDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// duelId is IEnumerable&lt;int&gt;, so several duels can be named in one call.
        /// </summary>
        IEnumerator AcquireReward(IEnumerable<int> duelId, Action<AcquireRewardResponse> success);
        IEnumerator AcquireReward(IEnumerable<int> duelId, Action<AcquireRewardResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetLeagueDuelMemberOrderInfo(Action<GetLeagueDuelMemberOrderInfoResponse> success);
        IEnumerator GetLeagueDuelMemberOrderInfo(Action<GetLeagueDuelMemberOrderInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// userIds is IEnumerable&lt;int&gt;, with no null entries allowed by its type.
        /// </summary>
        IEnumerator RegisterLeagueDuelMemberInfo(IEnumerable<int> userIds, Action<RegisterLeagueDuelMemberInfoResponse> success);
        IEnumerator RegisterLeagueDuelMemberInfo(IEnumerable<int> userIds, Action<RegisterLeagueDuelMemberInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Reads one battle report by its int id.
        /// </summary>
        IEnumerator GetBattleReport(int reportId, Action<GetBattleReportResponse> success);
        IEnumerator GetBattleReport(int reportId, Action<GetBattleReportResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// SaveReceipt and ChargeCP take the same single receipt string, so one value fits either
        /// call.
        /// </summary>
        IEnumerator SaveReceipt(string appleReceipt, Action<SaveReceiptResponse> success);
        IEnumerator SaveReceipt(string appleReceipt, Action<SaveReceiptResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator ChargeCP(string appleReceipt, Action<ChargeCPResponse> success);
        IEnumerator ChargeCP(string appleReceipt, Action<ChargeCPResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Pairs the firstOwnerId string with a world id int.
        /// </summary>
        IEnumerator TransferOfferReward(string firstOwnerId, int worldId, Action<TransferOfferRewardResponse> success);
        IEnumerator TransferOfferReward(string firstOwnerId, int worldId, Action<TransferOfferRewardResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Both arguments are required ints in the order index, charge item id.
        /// </summary>
        IEnumerator PurchaseUpDeckCost(int upDeckCostIndex, int chargeItemId, Action<PurchaseUpDeckCostResponse> success);
        IEnumerator PurchaseUpDeckCost(int upDeckCostIndex, int chargeItemId, Action<PurchaseUpDeckCostResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Takes no request arguments.
        /// </summary>
        IEnumerator PurchaseUpMaxCardNum(Action<PurchaseUpMaxCardNumResponse> success);
        IEnumerator PurchaseUpMaxCardNum(Action<PurchaseUpMaxCardNumResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// A single charge item id.
        /// </summary>
        IEnumerator PurchaseChargeItem(int chargeItemId, Action<PurchaseChargeItemResponse> success);
        IEnumerator PurchaseChargeItem(int chargeItemId, Action<PurchaseChargeItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// signedData and signature are two separate string sequences. Nothing in their types ties
        /// their lengths or order together.
        /// </summary>
        IEnumerator ChargeCpForGooglePlay(IEnumerable<string> signedData, IEnumerable<string> signature, Action<ChargeCpForGooglePlayResponse> success);
        IEnumerator ChargeCpForGooglePlay(IEnumerable<string> signedData, IEnumerable<string> signature, Action<ChargeCpForGooglePlayResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetLotInfo(Action<GetLotInfoResponse> success);
        IEnumerator GetLotInfo(Action<GetLotInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// lotType is int? here, but TweetLotResult below requires a plain int. sellCardId is
        /// IEnumerable&lt;int?&gt;, so null entries are allowed.
        /// </summary>
        IEnumerator DrawLot(int? lotType, IEnumerable<int?> sellCardId, Action<DrawLotResponse> success);
        IEnumerator DrawLot(int? lotType, IEnumerable<int?> sellCardId, Action<DrawLotResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// lotType must be a concrete int. The cards come as IEnumerable&lt;TweetLotCard&gt;.
        /// </summary>
        IEnumerator TweetLotResult(int lotType, IEnumerable<TweetLotCard> card, Action<TweetLotResultResponse> success);
        IEnumerator TweetLotResult(int lotType, IEnumerable<TweetLotCard> card, Action<TweetLotResultResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetBoxLotCandidates(Action<GetBoxLotCandidatesResponse> success);
        IEnumerator GetBoxLotCandidates(Action<GetBoxLotCandidatesResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// changeCount is a required int with no bound set by the signature.
        /// </summary>
        IEnumerator DecideBoxLot(int changeCount, Action<DecideBoxLotResponse> success);
        IEnumerator DecideBoxLot(int changeCount, Action<DecideBoxLotResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetPushNotificationSetting(Action<GetPushNotificationSettingResponse> success);
        IEnumerator GetPushNotificationSetting(Action<GetPushNotificationSettingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Takes IEnumerable&lt;PushNotification&gt;, so settings are sent as a sequence of values.
        /// </summary>
        IEnumerator SetPushNotificationSetting(IEnumerable<PushNotification> pushNotification, Action<SetPushNotificationSettingResponse> success);
        IEnumerator SetPushNotificationSetting(IEnumerable<PushNotification> pushNotification, Action<SetPushNotificationSettingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Argument-free. WarSynchronize and StrifeSynchronize share this bare shape.
        /// </summary>
        IEnumerator Synchronize(Action<SynchronizeResponse> success);
        IEnumerator Synchronize(Action<SynchronizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator WarSynchronize(Action<WarSynchronizeResponse> success);
        IEnumerator WarSynchronize(Action<WarSynchronizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator StrifeSynchronize(Action<StrifeSynchronizeResponse> success);
        IEnumerator StrifeSynchronize(Action<StrifeSynchronizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// version, target and language are three adjacent strings, so argument order is their only
        /// safeguard.
        /// </summary>
        IEnumerator GetResourceInfo(string version, string target, string language, Action<GetResourceInfoResponse> success);
        IEnumerator GetResourceInfo(string version, string target, string language, Action<GetResourceInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// cardNumber is int? and may be null. The NPC master call below has the same shape.
        /// </summary>
        IEnumerator GetCardCharacterMaster(int? cardNumber, Action<GetCardCharacterMasterResponse> success);
        IEnumerator GetCardCharacterMaster(int? cardNumber, Action<GetCardCharacterMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetNPCCardCharacterMaster(int? cardNumber, Action<GetNPCCardCharacterMasterResponse> success);
        IEnumerator GetNPCCardCharacterMaster(int? cardNumber, Action<GetNPCCardCharacterMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetCardAbilityMaster(Action<GetCardAbilityMasterResponse> success);
        IEnumerator GetCardAbilityMaster(Action<GetCardAbilityMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// facilityId is int? and may be null, matching the optional id on the card and skill
        /// masters.
        /// </summary>
        IEnumerator GetFacilityMaster(int? facilityId, Action<GetFacilityMasterResponse> success);
        IEnumerator GetFacilityMaster(int? facilityId, Action<GetFacilityMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetSkillMaster(int? skillId, Action<GetSkillMasterResponse> success);
        IEnumerator GetSkillMaster(int? skillId, Action<GetSkillMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetSkillExclusionMaster(Action<GetSkillExclusionMasterResponse> success);
        IEnumerator GetSkillExclusionMaster(Action<GetSkillExclusionMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// The masters from here on take no arguments, except GetCpProductMaster, which needs a
        /// device name.
        /// </summary>
        IEnumerator GetMapTileMaster(Action<GetMapTileMasterResponse> success);
        IEnumerator GetMapTileMaster(Action<GetMapTileMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetChargeItemMaster(Action<GetChargeItemMasterResponse> success);
        IEnumerator GetChargeItemMaster(Action<GetChargeItemMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetSmallMasters(Action<GetSmallMastersResponse> success);
        IEnumerator GetSmallMasters(Action<GetSmallMastersResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Takes the device name string, unlike the neighbouring master calls.
        /// </summary>
        IEnumerator GetCpProductMaster(string deviceName, Action<GetCpProductMasterResponse> success);
        IEnumerator GetCpProductMaster(string deviceName, Action<GetCpProductMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetLotMaster(Action<GetLotMasterResponse> success);
        IEnumerator GetLotMaster(Action<GetLotMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetBoxLotMaster(Action<GetBoxLotMasterResponse> success);
        IEnumerator GetBoxLotMaster(Action<GetBoxLotMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetUnitUnlockMaster(Action<GetUnitUnlockMasterResponse> success);
        IEnumerator GetUnitUnlockMaster(Action<GetUnitUnlockMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetWarTacticsMaster(Action<GetWarTacticsMasterResponse> success);
        IEnumerator GetWarTacticsMaster(Action<GetWarTacticsMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetStrifeTacticsMaster(Action<GetStrifeTacticsMasterResponse> success);
        IEnumerator GetStrifeTacticsMaster(Action<GetStrifeTacticsMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Argument-free listing. The exchange below takes one prize id.
        /// </summary>
        IEnumerator GetMedalPrizeList(Action<GetMedalPrizeListResponse> success);
        IEnumerator GetMedalPrizeList(Action<GetMedalPrizeListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator ExchangeMedalPrize(int prizeId, Action<ExchangeMedalPrizeResponse> success);
        IEnumerator ExchangeMedalPrize(int prizeId, Action<ExchangeMedalPrizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetPresentItemList(Action<GetPresentItemListResponse> success);
        IEnumerator GetPresentItemList(Action<GetPresentItemListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// presentIds is IEnumerable&lt;int&gt;. isExcessResourceReceive is a required bool applied
        /// to the whole call.
        /// </summary>
        IEnumerator ReceivePresentItem(IEnumerable<int> presentIds, bool isExcessResourceReceive, Action<ReceivePresentItemResponse> success);
        IEnumerator ReceivePresentItem(IEnumerable<int> presentIds, bool isExcessResourceReceive, Action<ReceivePresentItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Argument-free. GetStrifeInfo and GetCurrentStrifeMatchInfo share this shape.
        /// </summary>
        IEnumerator GetWarInfo(Action<GetWarInfoResponse> success);
        IEnumerator GetWarInfo(Action<GetWarInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetStrifeInfo(Action<GetStrifeInfoResponse> success);
        IEnumerator GetStrifeInfo(Action<GetStrifeInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetCurrentStrifeMatchInfo(Action<GetCurrentStrifeMatchInfoResponse> success);
        IEnumerator GetCurrentStrifeMatchInfo(Action<GetCurrentStrifeMatchInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// The match is named by an int id.
        /// </summary>
        IEnumerator RegisterStrife(int warMatchId, Action<RegisterStrifeResponse> success);
        IEnumerator RegisterStrife(int warMatchId, Action<RegisterStrifeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator DissolveStrife(Action<DissolveStrifeResponse> success);
        IEnumerator DissolveStrife(Action<DissolveStrifeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Both tactics calls take one tactics id. Only the response type separates War from
        /// Strife.
        /// </summary>
        IEnumerator UseWarTactics(int tacticsId, Action<UseWarTacticsResponse> success);
        IEnumerator UseWarTactics(int tacticsId, Action<UseWarTacticsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator UseStrifeTactics(int tacticsId, Action<UseStrifeTacticsResponse> success);
        IEnumerator UseStrifeTactics(int tacticsId, Action<UseStrifeTacticsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetEffectualWarTactics(Action<GetEffectualWarTacticsResponse> success);
        IEnumerator GetEffectualWarTactics(Action<GetEffectualWarTacticsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Takes a village id.
        /// </summary>
        IEnumerator GetWarControlRatio(int villageId, Action<GetWarControlRatioResponse> success);
        IEnumerator GetWarControlRatio(int villageId, Action<GetWarControlRatioResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// clientLatestChatId is int? and may be null. The two time arguments are strings in a
        /// format the caller chooses. GetStrifeMapInfo has the identical parameter list.
        /// </summary>
        IEnumerator GetWarMapInfo(int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, string clientLastMapSyncTime, Action<GetWarMapInfoResponse> success);
        IEnumerator GetWarMapInfo(int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, string clientLastMapSyncTime, Action<GetWarMapInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetStrifeMapInfo(int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, string clientLastMapSyncTime, Action<GetStrifeMapInfoResponse> success);
        IEnumerator GetStrifeMapInfo(int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, string clientLastMapSyncTime, Action<GetStrifeMapInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Same list as the personal and alliance bookmark setters, with an optional int? id.
        /// </summary>
        IEnumerator SetWarAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetWarAllianceBookmarkMapResponse> success);
        IEnumerator SetWarAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetWarAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator SetStrifeTeamBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetStrifeTeamBookmarkMapResponse> success);
        IEnumerator SetStrifeTeamBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetStrifeTeamBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Deletion requires a concrete int id, as with the other bookmark deletes.
        /// </summary>
        IEnumerator DeleteWarAllianceBookmarkMap(int bookmarkMapId, Action<DeleteWarAllianceBookmarkMapResponse> success);
        IEnumerator DeleteWarAllianceBookmarkMap(int bookmarkMapId, Action<DeleteWarAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator DeleteStrifeTeamBookmarkMap(int bookmarkMapId, Action<DeleteStrifeTeamBookmarkMapResponse> success);
        IEnumerator DeleteStrifeTeamBookmarkMap(int bookmarkMapId, Action<DeleteStrifeTeamBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Argument-free. The Strife member query has the same shape.
        /// </summary>
        IEnumerator GetWarMemberInfo(Action<GetWarMemberInfoResponse> success);
        IEnumerator GetWarMemberInfo(Action<GetWarMemberInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetStrifeMemberInfo(Action<GetStrifeMemberInfoResponse> success);
        IEnumerator GetStrifeMemberInfo(Action<GetStrifeMemberInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        IEnumerator GetPictureBox(Action<GetPictureBoxResponse> success);
        IEnumerator GetPictureBox(Action<GetPictureBoxResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Takes one PictureBoxRewardItem value rather than an id.
        /// </summary>
        IEnumerator AcquirePictureBoxReward(PictureBoxRewardItem reward, Action<AcquirePictureBoxRewardResponse> success);
        IEnumerator AcquirePictureBoxReward(PictureBoxRewardItem reward, Action<AcquirePictureBoxRewardResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
        
        /// <summary>
        /// Argument-free, closing the list with the same short and long overload pair as every
        /// other operation.
        /// </summary>
        IEnumerator GetOperatedTerritoryInfo(Action<GetOperatedTerritoryInfoResponse> success);
        IEnumerator GetOperatedTerritoryInfo(Action<GetOperatedTerritoryInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress);
    }
}
