/*
 * Answers each API call from values registered in advance instead of from a server. A test sets
 * one shared error with SetDummyError, or registers a positional value list per call name with
 * SetDummySuccess. Each full overload is an iterator: on its first MoveNext it asks HandleError
 * whether an error is stored. If one is, the error goes to a handler; if not, the entries of the
 * list registered under the call's own name are cast into a response and passed to the success
 * callback. Each short overload forwards to the full one with null for the handler, cancel check
 * and progress callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// Implements APIInterface with canned answers. Its state is one optional error shared by all
    /// calls and a map from call name to positional values. Neither is reset by a call, so a stored
    /// error makes every later call fail until SetDummyError replaces it.
    /// </summary>
    public class APIDummy : APIInterface
    {
        /// <summary>
        /// The error every call reports while this is non-null. It starts null, so calls succeed
        /// until SetDummyError stores one. HandleError reads this field but does not reset it.
        /// </summary>
        private RpcoderError error = null;
        /// <summary>
        /// Keyed by the exact name each method passes to GetDummySuccess, such as "GetMap". Each
        /// ArrayList holds the response values in the order the method reads them by index, so
        /// element 0 feeds the first property assigned in that method's initializer.
        /// </summary>
        private Dictionary<string, ArrayList> dummySuccess = new Dictionary<string, ArrayList>();

        public event Action<JsonData> Responded;

        /// <summary>
        /// Fallback target for HandleError when a call has no error handler of its own. That covers
        /// every call made through a short overload, since those pass null for the handler.
        /// </summary>
        public RpcoderErrorHandler ErrorHandler { get; set; }

        public string BaseUrl { get; set; }

        public Action<string> Logger { get; set; }

        public Func<string, string> CustomValidator { get; set; }

        public void AddCommonParameter(string key, string value)
        {
        }

        public string RemoveCommonParameter(string key)
        {
            return string.Empty;
        }

        /// <summary>
        /// Registers the values a call will return. Dictionary.Add throws ArgumentException if the
        /// name is already registered, so each call name can be registered once per instance. The
        /// list is stored by reference, so editing it after registration changes every later
        /// response built from it.
        /// </summary>
        public void SetDummySuccess(string functionName, ArrayList success)
        {
            this.dummySuccess.Add(functionName, success);
        }

        /// <summary>
        /// Looks up by exact, case-sensitive name. An unregistered name throws KeyNotFoundException
        /// from the dictionary indexer. That exception surfaces from the iterator's first MoveNext,
        /// not from the call that created the iterator.
        /// </summary>
        private ArrayList GetDummySuccess(string functionName)
        {
            return this.dummySuccess[functionName];
        }

        /// <summary>
        /// Stores the error that every later call will report. Passing null switches calls back to
        /// the success path; only the last value set counts.
        /// </summary>
        public void SetDummyError(RpcoderError error)
        {
            this.error = error;
        }

        /// <summary>
        /// True while an error is stored. HandleError tests this before any method reads its
        /// success values.
        /// </summary>
        private bool IsError
        {
            get
            {
                return this.error != null;
            }
        }

        /// <summary>
        /// Short overloads like this one return the full overload's iterator with no per-call
        /// handler, so errors go to ErrorHandler. Because the full overload contains yield, nothing
        /// runs here. The error check, the lookup and the callback all wait for the first MoveNext.
        /// </summary>
        public IEnumerator GetForceLoginWorld(Action<GetForceLoginWorldResponse> success)
        {
            return GetForceLoginWorld(success, null, null, null);
        }

        /// <summary>
        /// Needs a List&lt;GameWorld&gt; at index 0 of the "GetForceLoginWorld" list. An entry of
        /// another type throws InvalidCastException, while a null entry passes through as a null
        /// GameWorld list.
        /// </summary>
        public IEnumerator GetForceLoginWorld(Action<GetForceLoginWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // When HandleError returns true it has already reported the stored error, so the
            // lookup and the success callback are skipped. A call that is meant to fail therefore
            // needs no SetDummySuccess registration.
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetForceLoginWorld");

                // The initializer evaluates its casts in order. If one throws, no response is
                // built, success is not called, and the exception leaves MoveNext.
                var res = new GetForceLoginWorldResponse()
                    {
                        GameWorld = (List<GameWorld>)arguments[0],
                    };

                // success runs synchronously inside the first MoveNext. An exception from the
                // callback propagates out of MoveNext, and the yield below is not reached.
                success(res);
            }
            // Yields once after the callback, so a coroutine runner finishes this call in its
            // first step. The response has already been delivered by the time that step returns
            // true.
            yield return null;
        }

        /// <summary>
        /// Forwards userId and userName unchanged to the full overload with null for the three
        /// trailing parameters.
        /// </summary>
        public IEnumerator GetForceLoginUser(int? userId, string userName, Action<GetForceLoginUserResponse> success)
        {
            return GetForceLoginUser(userId, userName, success, null, null, null);
        }

        /// <summary>
        /// Only the registered list decides the result; userId and userName do not change it. Index
        /// 0 must be a List&lt;SimpleUser&gt; or null.
        /// </summary>
        public IEnumerator GetForceLoginUser(int? userId, string userName, Action<GetForceLoginUserResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetForceLoginUser");

                var res = new GetForceLoginUserResponse()
                {
                    User = (List<SimpleUser>)arguments[0],
                };

                success(res);
            }
            yield return null;
        }

        /// <summary>
        /// All nine request values are handed to the full overload in the same order.
        /// </summary>
        public IEnumerator ForceLogin(string contractVersion, int userId, string deviceName, string deviceToken, bool isNotStealth, string adminName, string adminPasswd, string adminUnixtimestamp, string adminHash, Action<ForceLoginResponse> success)
        {
            return ForceLogin(contractVersion, userId, deviceName, deviceToken, isNotStealth, adminName, adminPasswd, adminUnixtimestamp, adminHash, success, null, null, null);
        }

        /// <summary>
        /// Example: registering new ArrayList { info, null } under "ForceLogin" yields
        /// LoginUserInfo = info and CollaboId = null, because casting null to int? gives null. A
        /// boxed 3 gives CollaboId 3. A boxed 3L throws InvalidCastException, because unboxing
        /// needs the exact type int.
        /// </summary>
        public IEnumerator ForceLogin(string contractVersion, int userId, string deviceName, string deviceToken, bool isNotStealth, string adminName, string adminPasswd, string adminUnixtimestamp, string adminHash, Action<ForceLoginResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("ForceLogin");

                var res = new ForceLoginResponse()
                    {
                        LoginUserInfo = (LoginUserInfo)arguments[0],
                        CollaboId = (int?)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator UserLoginGameOAuth(string contractVersion, string loginToken, string deviceName, string deviceToken, string clientVersion, bool? isMobageSession, Action<UserLoginGameOAuthResponse> success)
        {
            return UserLoginGameOAuth(contractVersion, loginToken, deviceName, deviceToken, clientVersion, isMobageSession, success, null, null, null);
        }

        /// <summary>
        /// Needs four entries in this order: string, bool, bool, string. The two bool slots cannot
        /// hold null, since unboxing null to bool throws NullReferenceException. The string slots
        /// accept null.
        /// </summary>
        public IEnumerator UserLoginGameOAuth(string contractVersion, string loginToken, string deviceName, string deviceToken, string clientVersion, bool? isMobageSession, Action<UserLoginGameOAuthResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("UserLoginGameOAuth");

                // AgreementFlg and IsActivated are read from indices 1 and 2. Swapping them in the
                // registered list swaps the flags with no error, because both are bools.
                var res = new UserLoginGameOAuthResponse()
                    {
                        LoginToken = (string)arguments[0],
						AgreementFlg = (bool)arguments[1],
						IsActivated = (bool)arguments[2],
						FirstOwnerId = (string)arguments[3],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetFacebookLoginToken(string accessToken, Action<GetFacebookLoginTokenResponse> success)
        {
            return GetFacebookLoginToken(accessToken, success, null, null, null);
        }

        /// <summary>
        /// One entry is enough, and entries beyond index 0 are ignored. An empty list throws
        /// ArgumentOutOfRangeException from the ArrayList indexer when index 0 is read.
        /// </summary>
        public IEnumerator GetFacebookLoginToken(string accessToken, Action<GetFacebookLoginTokenResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetFacebookLoginToken");

                var res = new GetFacebookLoginTokenResponse()
                {
                    LoginToken = (string)arguments[0],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetKakaoLoginToken(string kakaoId, Action<GetKakaoLoginTokenResponse> success)
        {
            return GetKakaoLoginToken(kakaoId, success, null, null, null);
        }

        /// <summary>
        /// Looks up its own key, so a list registered for GetFacebookLoginToken does not answer
        /// this call, even though both fill one LoginToken string.
        /// </summary>
        public IEnumerator GetKakaoLoginToken(string kakaoId, Action<GetKakaoLoginTokenResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetKakaoLoginToken");

                var res = new GetKakaoLoginTokenResponse()
                {
                    LoginToken = (string)arguments[0],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator UserLoginGameOAuthDena(string contractVersion, Action<UserLoginGameOAuthDenaResponse> success)
        {
            return UserLoginGameOAuthDena(contractVersion, success, null, null, null);
        }

        /// <summary>
        /// Reads two entries, a string and then a bool. A list registered for UserLoginGameOAuth
        /// starts with the same order, but it must still be added again under this call's key.
        /// </summary>
        public IEnumerator UserLoginGameOAuthDena(string contractVersion, Action<UserLoginGameOAuthDenaResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("UserLoginGameOAuthDena");

                var res = new UserLoginGameOAuthDenaResponse()
                {
                    LoginToken = (string)arguments[0],
					AgreementFlg = (bool)arguments[1],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetOAuthTokenMobageNative(string deviceName, Action<GetOAuthTokenMobageNativeResponse> success)
        {
            return GetOAuthTokenMobageNative(deviceName, success, null, null, null);
        }

        /// <summary>
        /// Fills OauthToken from the string at index 0; deviceName does not affect the outcome.
        /// </summary>
        public IEnumerator GetOAuthTokenMobageNative(string deviceName, Action<GetOAuthTokenMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetOAuthTokenMobageNative");

                var res = new GetOAuthTokenMobageNativeResponse()
                    {
                        OauthToken = (string)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator AuthorizeMobageNative(int mobageUserId, string userIdHash, string verifier, string oauthToken, string loginToken, string deviceName, int mobageUserGrade, Action<AuthorizeMobageNativeResponse> success)
        {
            return AuthorizeMobageNative(mobageUserId, userIdHash, verifier, oauthToken, loginToken, deviceName, mobageUserGrade, success, null, null, null);
        }

        /// <summary>
        /// None of the seven request values reaches the response. LoginToken is the string at index
        /// 0 of the "AuthorizeMobageNative" list.
        /// </summary>
        public IEnumerator AuthorizeMobageNative(int mobageUserId, string userIdHash, string verifier, string oauthToken, string loginToken, string deviceName, int mobageUserGrade, Action<AuthorizeMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("AuthorizeMobageNative");

                var res = new AuthorizeMobageNativeResponse()
                    {
                        LoginToken = (string)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator CreateTransactionMobageNative(int mobageUserId, string userIdHash, int worldId, string itemId, string deviceName, Action<CreateTransactionMobageNativeResponse> success)
        {
            return CreateTransactionMobageNative(mobageUserId, userIdHash, worldId, itemId, deviceName, success, null, null, null);
        }

        /// <summary>
        /// TransactionId comes straight from index 0. A test that passes it on to
        /// ChargeCpMobageNative must register matching data for that call too, because this class
        /// does not link the two calls.
        /// </summary>
        public IEnumerator CreateTransactionMobageNative(int mobageUserId, string userIdHash, int worldId, string itemId, string deviceName, Action<CreateTransactionMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("CreateTransactionMobageNative");

                var res = new CreateTransactionMobageNativeResponse()
                    {
                        TransactionId = (string)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator ChargeCpMobageNative(int mobageUserId, string userIdHash, int worldId, string transactionId, string deviceName, Action<ChargeCpMobageNativeResponse> success)
        {
            return ChargeCpMobageNative(mobageUserId, userIdHash, worldId, transactionId, deviceName, success, null, null, null);
        }

        /// <summary>
        /// Index 0 must be a UserPoint or null; any other type throws InvalidCastException when the
        /// iterator first runs.
        /// </summary>
        public IEnumerator ChargeCpMobageNative(int mobageUserId, string userIdHash, int worldId, string transactionId, string deviceName, Action<ChargeCpMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("ChargeCpMobageNative");

                var res = new ChargeCpMobageNativeResponse()
                    {
                        UserPoint = (UserPoint)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator SendInviteMobageNative(int mobageUserId, string userIdHash, string inviteUserIds, string deviceName, Action<SendInviteMobageNativeResponse> success)
        {
            return SendInviteMobageNative(mobageUserId, userIdHash, inviteUserIds, deviceName, success, null, null, null);
        }

        /// <summary>
        /// Three int slots in the order invite, already, present. For example, { 2, 1, 0 } gives
        /// InviteCnt 2, AlreadyCnt 1 and PresentCnt 0. A null in any slot throws
        /// NullReferenceException on unboxing.
        /// </summary>
        public IEnumerator SendInviteMobageNative(int mobageUserId, string userIdHash, string inviteUserIds, string deviceName, Action<SendInviteMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("SendInviteMobageNative");

                var res = new SendInviteMobageNativeResponse()
                    {
                        InviteCnt = (int)arguments[0],
                        AlreadyCnt = (int)arguments[1],
                        PresentCnt = (int)arguments[2],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetBeforeExaminationMobageNative(string deviceName, Action<GetBeforeExaminationMobageNativeResponse> success)
        {
            return GetBeforeExaminationMobageNative(deviceName, success, null, null, null);
        }

        /// <summary>
        /// Two non-nullable bools, the sandbox flag first. Their position in the list is the only
        /// thing that tells them apart.
        /// </summary>
        public IEnumerator GetBeforeExaminationMobageNative(string deviceName, Action<GetBeforeExaminationMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetBeforeExaminationMobageNative");

                var res = new GetBeforeExaminationMobageNativeResponse()
                    {
                        IsIosSandboxMode = (bool)arguments[0],
                        IsBeforeExamination = (bool)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator UpdateLoginInfoMobageNative(int mobageUserId, string userIdHash, string loginToken, int worldId, string deviceName, int mobageUserGrade, Action<UpdateLoginInfoMobageNativeResponse> success)
        {
            return UpdateLoginInfoMobageNative(mobageUserId, userIdHash, loginToken, worldId, deviceName, mobageUserGrade, success, null, null, null);
        }

        /// <summary>
        /// Returns NewLoginToken from index 0 rather than echoing the loginToken argument, so a
        /// test controls the replacement token directly.
        /// </summary>
        public IEnumerator UpdateLoginInfoMobageNative(int mobageUserId, string userIdHash, string loginToken, int worldId, string deviceName, int mobageUserGrade, Action<UpdateLoginInfoMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("UpdateLoginInfoMobageNative");
                var res = new UpdateLoginInfoMobageNativeResponse()
                {
                    NewLoginToken = (string)arguments[0],
                };
                success(res);
            }

            yield return null;
        }

        /// <summary>
        /// Passes userId, worldId and itemId through with null handler, cancel check and progress
        /// callback.
        /// </summary>
        public IEnumerator CreateTstoreTransactionID(int userId, int worldId, string itemId, Action<CreateTstoreTransactionIDResponse> success)
        {
            return CreateTstoreTransactionID(userId, worldId, itemId, success, null, null, null);
        }

        /// <summary>
        /// Tid is read as a string from index 0. A non-string entry throws InvalidCastException on
        /// the first MoveNext.
        /// </summary>
        public IEnumerator CreateTstoreTransactionID(int userId, int worldId, string itemId, Action<CreateTstoreTransactionIDResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("CreateTstoreTransactionID");

                var res = new CreateTstoreTransactionIDResponse()
                    {
                        Tid = (string)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator ChargeCpTStore(int userId, int worldId, string tid, string txid, string signdata, Action<ChargeCpTStoreResponse> success)
        {
            return ChargeCpTStore(userId, worldId, tid, txid, signdata, success, null, null, null);
        }

        /// <summary>
        /// Reads four entries: int status, string detail, string message and a UserPoint. For
        /// example, { 0, null, "ok", point } sets Status 0, leaves Detail null, and sets Message to
        /// "ok" and UserPoint to point.
        /// </summary>
        public IEnumerator ChargeCpTStore(int userId, int worldId, string tid, string txid, string signdata, Action<ChargeCpTStoreResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("ChargeCpTStore");

                var res = new ChargeCpTStoreResponse()
                    {
                        Status = (int)arguments[0],
                        Detail = (string)arguments[1],
                        Message = (string)arguments[2],
                        UserPoint = (UserPoint)arguments[3],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator ChargeCpTStoreFromUnsolved(int userId, int worldId, Action<ChargeCpTStoreFromUnsolvedResponse> success)
        {
            return ChargeCpTStoreFromUnsolved(userId, worldId, success, null, null, null);
        }

        /// <summary>
        /// Index 0 must be exactly a List&lt;string&gt;. A string[] or another
        /// IEnumerable&lt;string&gt; holding the same items fails the cast.
        /// </summary>
        public IEnumerator ChargeCpTStoreFromUnsolved(int userId, int worldId, Action<ChargeCpTStoreFromUnsolvedResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("ChargeCpTStoreFromUnsolved");

                var res = new ChargeCpTStoreFromUnsolvedResponse()
                    {
                        ItemIdLst = (List<string>)arguments[0],
                        UserPoint = (UserPoint)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetKakaoFriendsInfo(int userId, int greetingType, IEnumerable<string> kakaoFriendsIdList, Action<GetKakaoFriendsInfoResponse> success)
        {
            return GetKakaoFriendsInfo(userId, greetingType, kakaoFriendsIdList, success, null, null, null);
        }

        /// <summary>
        /// kakaoFriendsIdList is not enumerated here, so a lazy sequence passed in is not iterated
        /// by this call. The friends list comes from index 0.
        /// </summary>
        public IEnumerator GetKakaoFriendsInfo(int userId, int greetingType, IEnumerable<string> kakaoFriendsIdList, Action<GetKakaoFriendsInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetKakaoFriendsInfo");

                var res = new GetKakaoFriendsInfoResponse()
                    {
                        FriendsInfoList = (List<KakaoFriendInfo>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetKakaoGreetingCount(int userId, int greetingType, Action<GetKakaoGreetingCountResponse> success)
        {
            return GetKakaoGreetingCount(userId, greetingType, success, null, null, null);
        }

        /// <summary>
        /// Reads eight entries: int, int, string, int?, int?, string, int?, bool?. Only the first
        /// two cannot be null. For example, { 3, 5, "t", null, null, null, null, null } sets the
        /// counts 3 and 5 and leaves the monthly fields, FriendUpdateCount and HasPresent null.
        /// </summary>
        public IEnumerator GetKakaoGreetingCount(int userId, int greetingType, Action<GetKakaoGreetingCountResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetKakaoGreetingCount");

                var res = new GetKakaoGreetingCountResponse()
                    {
                        GreetingCount = (int)arguments[0],
                        GreetingMaxCount = (int)arguments[1],
                        GreetingResetTime = (string)arguments[2],
                        MonthlyGreetingCount = (int?)arguments[3],
                        MonthlyGreetingMaxCount = (int?)arguments[4],
                        MonthlyGreetingResetTime = (string)arguments[5],
                        FriendUpdateCount = (int?)arguments[6],
                        HasPresent = (bool?)arguments[7],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator IsSendKakaoGreeting(int userId, string toKakaoId, int greetingType, Action<IsSendKakaoGreetingResponse> success)
        {
            return IsSendKakaoGreeting(userId, toKakaoId, greetingType, success, null, null, null);
        }

        /// <summary>
        /// IsSendGreeting is a plain bool, so index 0 must be a boxed bool; null makes the unboxing
        /// throw NullReferenceException.
        /// </summary>
        public IEnumerator IsSendKakaoGreeting(int userId, string toKakaoId, int greetingType, Action<IsSendKakaoGreetingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("IsSendKakaoGreeting");

                var res = new IsSendKakaoGreetingResponse()
                    {
                        IsSendGreeting = (bool)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator SetKakaoGreetingNotice(int userId, string toKakaoId, int greetingType, Action<SetKakaoGreetingNoticeResponse> success)
        {
            return SetKakaoGreetingNotice(userId, toKakaoId, greetingType, success, null, null, null);
        }

        /// <summary>
        /// Assigns the registered List&lt;RewardItem&gt; by reference. Every run hands the same
        /// list object to its callback, so a callback that edits it changes what later calls
        /// return.
        /// </summary>
        public IEnumerator SetKakaoGreetingNotice(int userId, string toKakaoId, int greetingType, Action<SetKakaoGreetingNoticeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("SetKakaoGreetingNotice");

                var res = new SetKakaoGreetingNoticeResponse()
                    {
                        GreetingReward = (List<RewardItem>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator KakaoMessageBlock(int userId, bool isMessageBlocked, bool isUpdate, Action<KakaoMessageBlockResponse> success)
        {
            return KakaoMessageBlock(userId, isMessageBlocked, isUpdate, success, null, null, null);
        }

        /// <summary>
        /// IsMessageBlocked comes from the registered list, not from the isMessageBlocked argument.
        /// The response can therefore differ from the request whenever the test registers a
        /// different value.
        /// </summary>
        public IEnumerator KakaoMessageBlock(int userId, bool isMessageBlocked, bool isUpdate, Action<KakaoMessageBlockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("KakaoMessageBlock");

                var res = new KakaoMessageBlockResponse()
                    {
                        IsMessageBlocked = (bool)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator Get1758playLoginToken(string otPassword, string userIp, Action<Get1758playLoginTokenResponse> success)
        {
            return Get1758playLoginToken(otPassword, userIp, success, null, null, null);
        }

        /// <summary>
        /// Order is string, int, string. HagameUserid at index 1 must be a boxed int, while the two
        /// string slots accept null.
        /// </summary>
        public IEnumerator Get1758playLoginToken(string otPassword, string userIp, Action<Get1758playLoginTokenResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("Get1758playLoginToken");

                var res = new Get1758playLoginTokenResponse()
                    {
                        LoginToken = (string)arguments[0],
                        HagameUserid = (int)arguments[1],
                        HagameAccountId = (string)arguments[2],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator Create1758playTransactionID(int userId, int worldId, string itemId, Action<Create1758playTransactionIDResponse> success)
        {
            return Create1758playTransactionID(userId, worldId, itemId, success, null, null, null);
        }

        /// <summary>
        /// Fills only Tid, like CreateTstoreTransactionID, but from the
        /// "Create1758playTransactionID" key.
        /// </summary>
        public IEnumerator Create1758playTransactionID(int userId, int worldId, string itemId, Action<Create1758playTransactionIDResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("Create1758playTransactionID");

                var res = new Create1758playTransactionIDResponse()
                    {
                        Tid = (string)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetNoticeUpdateDate(Action<GetNoticeUpdateDateResponse> success)
        {
            return GetNoticeUpdateDate(success, null, null, null);
        }

        /// <summary>
        /// UpdateDate is the registered string as is, with no parsing, so any text or null passes
        /// through.
        /// </summary>
        public IEnumerator GetNoticeUpdateDate(Action<GetNoticeUpdateDateResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetNoticeUpdateDate");

                var res = new GetNoticeUpdateDateResponse()
                    {
                        UpdateDate = (string)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetRecommendedAlliance(Action<GetRecommendedAllianceResponse> success)
        {
            return GetRecommendedAlliance(success, null, null, null);
        }

        /// <summary>
        /// Reads a List&lt;RecommendedAlliance&gt; at index 0 and a WarningText string at index 1.
        /// Both slots may be null.
        /// </summary>
        public IEnumerator GetRecommendedAlliance(Action<GetRecommendedAllianceResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetRecommendedAlliance");

                var res = new GetRecommendedAllianceResponse()
                    {
                        RecommendedAlliance = (List<RecommendedAlliance>)arguments[0],
                        WarningText = (string)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator RequestJoinAlliance(int allianceId, Action<RequestJoinAllianceResponse> success)
        {
            return RequestJoinAlliance(allianceId, success, null, null, null);
        }

        /// <summary>
        /// Builds an empty response without reading dummySuccess. This call needs no registration,
        /// and only the stored error changes its outcome.
        /// </summary>
        public IEnumerator RequestJoinAlliance(int allianceId, Action<RequestJoinAllianceResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var res = new RequestJoinAllianceResponse();

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetGameWorld(string loginToken, string clientVersion, string contractVersion, Action<GetGameWorldResponse> success)
        {
            return GetGameWorld(loginToken, clientVersion, contractVersion, success, null, null, null);
        }

        /// <summary>
        /// Same single List&lt;GameWorld&gt; shape as GetForceLoginWorld, read from the
        /// "GetGameWorld" key. The login token and both versions do not affect it.
        /// </summary>
        public IEnumerator GetGameWorld(string loginToken, string clientVersion, string contractVersion, Action<GetGameWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetGameWorld");

                var res = new GetGameWorldResponse()
                    {
                        GameWorld = (List<GameWorld>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator UserLoginWorld(string contractVersion, string loginToken, int worldId, string deviceName, string deviceToken, bool? canOffer, Action<UserLoginWorldResponse> success)
        {
            return UserLoginWorld(contractVersion, loginToken, worldId, deviceName, deviceToken, canOffer, success, null, null, null);
        }

        /// <summary>
        /// Reads eight entries: bool, LoginUserInfo, five strings, then int?. Only IsHistoryMode at
        /// index 0 must be non-null. CollaboId at index 7 may be null or a boxed int.
        /// </summary>
        public IEnumerator UserLoginWorld(string contractVersion, string loginToken, int worldId, string deviceName, string deviceToken, bool? canOffer, Action<UserLoginWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("UserLoginWorld");

                var res = new UserLoginWorldResponse()
                {
                    IsHistoryMode = (bool)arguments[0],
                    LoginUserInfo = (LoginUserInfo)arguments[1],
                    Birthdate = (string)arguments[2],
                    TotalPurchaseAmount = (string)arguments[3],
                    WarMatchingTime = (string)arguments[4],
                    WarStartTime = (string)arguments[5],
                    WarEndTime = (string)arguments[6],
                    CollaboId = (int?)arguments[7],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetDirectionInfo(Action<GetDirectionInfoResponse> success)
        {
            return GetDirectionInfo(success, null, null, null);
        }

        /// <summary>
        /// EnabledDirectionIds needs a List&lt;int&gt;. A List&lt;int?&gt;, as other calls here
        /// use, does not convert and throws InvalidCastException.
        /// </summary>
        public IEnumerator GetDirectionInfo(Action<GetDirectionInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetDirectionInfo");

                var res = new GetDirectionInfoResponse()
                {
                    EnabledDirectionIds = (List<int>)arguments[0],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator CheckElnotixTransferCode(string firstOwnerId, string elnotixTransferCode, Action<CheckElnotixTransferCodeResponse> success)
        {
            return CheckElnotixTransferCode(firstOwnerId, elnotixTransferCode, success, null, null, null);
        }

        /// <summary>
        /// Returns the ElnotixUserName string at index 0 whatever owner id or code is passed, so a
        /// test chooses the success data without a real code.
        /// </summary>
        public IEnumerator CheckElnotixTransferCode(string firstOwnerId, string elnotixTransferCode, Action<CheckElnotixTransferCodeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("CheckElnotixTransferCode");

                var res = new CheckElnotixTransferCodeResponse()
                {
                    ElnotixUserName = (string)arguments[0],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator UserRegist(string invitationCode, string loginToken, string userName, int cardNumber, int worldId, int directionId, string deviceName, string deviceToken, string firstOwnerId, string elnotixTransferCode, Action<UserRegistResponse> success)
        {
            return UserRegist(invitationCode, loginToken, userName, cardNumber, worldId, directionId, deviceName, deviceToken, firstOwnerId, elnotixTransferCode, success, null, null, null);
        }

        /// <summary>
        /// Reads three entries: a LoginUserInfo, then Birthdate and TotalPurchaseAmount as strings.
        /// The ten request values do not reach the response.
        /// </summary>
        public IEnumerator UserRegist(string invitationCode, string loginToken, string userName, int cardNumber, int worldId, int directionId, string deviceName, string deviceToken, string firstOwnerId, string elnotixTransferCode, Action<UserRegistResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("UserRegist");

                var res = new UserRegistResponse()
                    {
                        LoginUserInfo = (LoginUserInfo)arguments[0],
                        Birthdate = (string)arguments[1],
                        TotalPurchaseAmount = (string)arguments[2],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetTakingOverWorld(string loginToken, int worldId, Action<GetTakingOverWorldResponse> success)
        {
            return GetTakingOverWorld(loginToken, worldId, success, null, null, null);
        }

        /// <summary>
        /// Reads four entries that alternate list and int: List&lt;TakingOverWorldInfo&gt;, int Cp,
        /// List&lt;TakingOverWorldItem&gt;, int card count. The two int slots must hold boxed ints.
        /// </summary>
        public IEnumerator GetTakingOverWorld(string loginToken, int worldId, Action<GetTakingOverWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetTakingOverWorld");

                var res = new GetTakingOverWorldResponse()
                {
                    TakingOverWorld = (List<TakingOverWorldInfo>)arguments[0],
                    Cp = (int)arguments[1],
					TakingOverItems = (List<TakingOverWorldItem>)arguments[2],
					TakingOverCardNum = (int)arguments[3],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetSubWorldCardCharacter(string loginToken, int subWorldId, Action<GetSubWorldCardCharacterResponse> success)
        {
            return GetSubWorldCardCharacter(loginToken, subWorldId, success, null, null, null);
        }

        /// <summary>
        /// Card is a List&lt;CardCharacter&gt; from index 0. GetCardCharacter uses the same shape
        /// under a different key.
        /// </summary>
        public IEnumerator GetSubWorldCardCharacter(string loginToken, int subWorldId, Action<GetSubWorldCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetSubWorldCardCharacter");

                var res = new GetSubWorldCardCharacterResponse()
                {
                    Card = (List<CardCharacter>)arguments[0],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator TakeOverUserRegist(string loginToken, string userName, int worldId, int selectWorldId, int directionId, string deviceName, string deviceToken, IEnumerable<string> subWorldCards, Action<TakeOverUserRegistResponse> success)
        {
            return TakeOverUserRegist(loginToken, userName, worldId, selectWorldId, directionId, deviceName, deviceToken, subWorldCards, success, null, null, null);
        }

        /// <summary>
        /// Uses the same three-entry shape as UserRegist, looked up under "TakeOverUserRegist";
        /// subWorldCards is not enumerated.
        /// </summary>
        public IEnumerator TakeOverUserRegist(string loginToken, string userName, int worldId, int selectWorldId, int directionId, string deviceName, string deviceToken, IEnumerable<string> subWorldCards, Action<TakeOverUserRegistResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("TakeOverUserRegist");

                var res = new TakeOverUserRegistResponse()
                {
                    LoginUserInfo = (LoginUserInfo)arguments[0],
                    Birthdate = (string)arguments[1],
                    TotalPurchaseAmount = (string)arguments[2],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator SetBirthdate(string birthdate, Action<SetBirthdateResponse> success)
        {
            return SetBirthdate(birthdate, success, null, null, null);
        }

        /// <summary>
        /// Reads no registration; each run creates a new, empty response for the callback.
        /// </summary>
        public IEnumerator SetBirthdate(string birthdate, Action<SetBirthdateResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var res = new SetBirthdateResponse();

                success(res);
            }
            yield return null;
        }

        public IEnumerator DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchUnitResponse> success)
        {
            return DispatchUnit(unitId, moveType, targetX, targetY, success, null, null, null);
        }

        /// <summary>
        /// Entry 0 is an int action type and entry 1 a QueueBattle. For example, { 1, queue } gives
        /// ActionType 1 and Queue queue, whatever unit, move type or target coordinates were
        /// requested.
        /// </summary>
        public IEnumerator DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("DispatchUnit");

                var res = new DispatchUnitResponse()
                    {
                        ActionType = (int)arguments[0],
                        Queue = (QueueBattle)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator DispatchWarUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchWarUnitResponse> success)
        {
            return DispatchWarUnit(unitId, moveType, targetX, targetY, success, null, null, null);
        }

        /// <summary>
        /// Same two-entry shape as DispatchUnit, looked up under "DispatchWarUnit", so plain and
        /// war dispatches can return different queues in one test.
        /// </summary>
        public IEnumerator DispatchWarUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchWarUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("DispatchWarUnit");

                var res = new DispatchWarUnitResponse()
                    {
                        ActionType = (int)arguments[0],
                        Queue = (QueueBattle)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator DispatchStrifeUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchStrifeUnitResponse> success)
        {
            return DispatchStrifeUnit(unitId, moveType, targetX, targetY, success, null, null, null);
        }

        /// <summary>
        /// Third dispatch variant, with the same int and QueueBattle pair under the
        /// "DispatchStrifeUnit" key.
        /// </summary>
        public IEnumerator DispatchStrifeUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchStrifeUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("DispatchStrifeUnit");

                var res = new DispatchStrifeUnitResponse()
                    {
                        ActionType = (int)arguments[0],
                        Queue = (QueueBattle)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetUnitTroopStatusResponse> success)
        {
            return GetUnitTroopStatus(villageId, targetX, targetY, success, null, null, null);
        }

        /// <summary>
        /// Reads four entries: List&lt;UnitTroopStatus&gt;, int? enemy power, BaseCaptureDetail,
        /// List&lt;CardRarityCollaboPointBonus&gt;. The war and strife variants below read only the
        /// first two slots of this shape.
        /// </summary>
        public IEnumerator GetUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetUnitTroopStatus");

                var res = new GetUnitTroopStatusResponse()
                    {
                        UnitTroopStatus = (List<UnitTroopStatus>)arguments[0],
                        EnemyCombatPower = (int?)arguments[1],
                        BaseCaptureDetail = (BaseCaptureDetail)arguments[2],
                        CardRarityCollaboPointBonusList = (List<CardRarityCollaboPointBonus>)arguments[3],
                    };
                success(res);
            }
            yield return null;
        }

        public IEnumerator GetWarUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetWarUnitTroopStatusResponse> success)
        {
            return GetWarUnitTroopStatus(villageId, targetX, targetY, success, null, null, null);
        }

        /// <summary>
        /// Reads two entries. EnemyCombatPower accepts null because its cast is to int?.
        /// </summary>
        public IEnumerator GetWarUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetWarUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetWarUnitTroopStatus");

                var res = new GetWarUnitTroopStatusResponse()
                    {
                        UnitTroopStatus = (List<UnitTroopStatus>)arguments[0],
                        EnemyCombatPower = (int?)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetStrifeUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetStrifeUnitTroopStatusResponse> success)
        {
            return GetStrifeUnitTroopStatus(villageId, targetX, targetY, success, null, null, null);
        }

        /// <summary>
        /// Same two entries as the war variant, read under "GetStrifeUnitTroopStatus".
        /// </summary>
        public IEnumerator GetStrifeUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetStrifeUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetStrifeUnitTroopStatus");

                var res = new GetStrifeUnitTroopStatusResponse()
                    {
                        UnitTroopStatus = (List<UnitTroopStatus>)arguments[0],
                        EnemyCombatPower = (int?)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator CancelQueueBattle(int queueId, Action<CancelQueueBattleResponse> success)
        {
            return CancelQueueBattle(queueId, success, null, null, null);
        }

        /// <summary>
        /// Returns an action type and a QueueBattle like the dispatch calls; queueId does not
        /// select which queue comes back.
        /// </summary>
        public IEnumerator CancelQueueBattle(int queueId, Action<CancelQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("CancelQueueBattle");

                var res = new CancelQueueBattleResponse()
                    {
                        ActionType = (int)arguments[0],
                        Queue = (QueueBattle)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator CancelWarQueueBattle(int queueId, Action<CancelWarQueueBattleResponse> success)
        {
            return CancelWarQueueBattle(queueId, success, null, null, null);
        }

        /// <summary>
        /// War counterpart of CancelQueueBattle with the same int and QueueBattle pair under its
        /// own key.
        /// </summary>
        public IEnumerator CancelWarQueueBattle(int queueId, Action<CancelWarQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("CancelWarQueueBattle");

                var res = new CancelWarQueueBattleResponse()
                    {
                        ActionType = (int)arguments[0],
                        Queue = (QueueBattle)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator CancelStrifeQueueBattle(int queueId, Action<CancelStrifeQueueBattleResponse> success)
        {
            return CancelStrifeQueueBattle(queueId, success, null, null, null);
        }

        /// <summary>
        /// Strife counterpart of CancelQueueBattle; register under "CancelStrifeQueueBattle".
        /// </summary>
        public IEnumerator CancelStrifeQueueBattle(int queueId, Action<CancelStrifeQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("CancelStrifeQueueBattle");

                var res = new CancelStrifeQueueBattleResponse()
                    {
                        ActionType = (int)arguments[0],
                        Queue = (QueueBattle)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator TrainTroop(int cardId, int trainCount, Action<TrainTroopResponse> success)
        {
            return TrainTroop(cardId, trainCount, success, null, null, null);
        }

        /// <summary>
        /// Index 1 must be a QueueTroop, not a QueueBattle as in the dispatch calls. A queue of the
        /// wrong type throws InvalidCastException.
        /// </summary>
        public IEnumerator TrainTroop(int cardId, int trainCount, Action<TrainTroopResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("TrainTroop");

                var res = new TrainTroopResponse()
                    {
                        ActionType = (int)arguments[0],
                        Queue = (QueueTroop)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator CancelTrainTroop(int queueId, Action<CancelTrainTroopResponse> success)
        {
            return CancelTrainTroop(queueId, success, null, null, null);
        }

        /// <summary>
        /// Returns an int action type and a ResourceStatus rather than a queue.
        /// </summary>
        public IEnumerator CancelTrainTroop(int queueId, Action<CancelTrainTroopResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("CancelTrainTroop");

                var res = new CancelTrainTroopResponse()
                    {
                        ActionType = (int)arguments[0],
                        ResourceStatus = (ResourceStatus)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetCardCharacter(IEnumerable<int?> cardId, int? deckType, Action<GetCardCharacterResponse> success)
        {
            return GetCardCharacter(cardId, deckType, success, null, null, null);
        }

        /// <summary>
        /// Returns the registered card list for any cardId sequence or deckType, including a null
        /// deckType.
        /// </summary>
        public IEnumerator GetCardCharacter(IEnumerable<int?> cardId, int? deckType, Action<GetCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetCardCharacter");

                var res = new GetCardCharacterResponse()
                    {
                        Card = (List<CardCharacter>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator SellCardCharacter(IEnumerable<int> cardId, Action<SellCardCharacterResponse> success)
        {
            return SellCardCharacter(cardId, success, null, null, null);
        }

        /// <summary>
        /// Reads a UserPoint at index 0 and a ResourceSet at index 1. The sold ids do not shape
        /// either value.
        /// </summary>
        public IEnumerator SellCardCharacter(IEnumerable<int> cardId, Action<SellCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("SellCardCharacter");

                var res = new SellCardCharacterResponse()
                    {
                        UserPoint = (UserPoint)arguments[0],
                        Resource = (ResourceSet)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator ProtectCardCharacter(IEnumerable<int> cardId, bool protectFlg, Action<ProtectCardCharacterResponse> success)
        {
            return ProtectCardCharacter(cardId, protectFlg, success, null, null, null);
        }

        /// <summary>
        /// Empty response with no lookup; the card ids and protectFlg have no effect.
        /// </summary>
        public IEnumerator ProtectCardCharacter(IEnumerable<int> cardId, bool protectFlg, Action<ProtectCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var res = new ProtectCardCharacterResponse();

                success(res);
            }
            yield return null;
        }

        public IEnumerator ReserveSkillStock(int cardId, int skillId, Action<ReserveSkillStockResponse> success)
        {
            return ReserveSkillStock(cardId, skillId, success, null, null, null);
        }

        /// <summary>
        /// Reads a UserPoint, then a List&lt;CardCharacter&gt; that fills the plural Cards property
        /// from index 1.
        /// </summary>
        public IEnumerator ReserveSkillStock(int cardId, int skillId, Action<ReserveSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("ReserveSkillStock");

                var res = new ReserveSkillStockResponse()
                    {
                        UserPoint = (UserPoint)arguments[0],
                        Cards = (List<CardCharacter>)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator UnionAddSkillStock(int cardId, int stockId, Action<UnionAddSkillStockResponse> success)
        {
            return UnionAddSkillStock(cardId, stockId, success, null, null, null);
        }

        /// <summary>
        /// Needs one List&lt;CardCharacter&gt; at index 0; stockId does not choose which cards come
        /// back.
        /// </summary>
        public IEnumerator UnionAddSkillStock(int cardId, int stockId, Action<UnionAddSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("UnionAddSkillStock");

                var res = new UnionAddSkillStockResponse()
                    {
                        Cards = (List<CardCharacter>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator UnionSkillLimitBreak(int skillId, int baseCardId, int materialCardId, Action<UnionSkillLimitBreakResponse> success)
        {
            return UnionSkillLimitBreak(skillId, baseCardId, materialCardId, success, null, null, null);
        }

        /// <summary>
        /// Card here is a single CardCharacter, not a list, so a List&lt;CardCharacter&gt; at index
        /// 0 throws InvalidCastException. HelpMessage is the string at index 1.
        /// </summary>
        public IEnumerator UnionSkillLimitBreak(int skillId, int baseCardId, int materialCardId, Action<UnionSkillLimitBreakResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("UnionSkillLimitBreak");

                var res = new UnionSkillLimitBreakResponse()
                    {
                        Card = (CardCharacter)arguments[0],
                        HelpMessage = (string)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetSkillStock(Action<GetSkillStockResponse> success)
        {
            return GetSkillStock(success, null, null, null);
        }

        /// <summary>
        /// Reads a List&lt;SkillStock&gt; at index 0.
        /// </summary>
        public IEnumerator GetSkillStock(Action<GetSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetSkillStock");

                var res = new GetSkillStockResponse()
                    {
                        SkillStock = (List<SkillStock>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator CheckSkillStock(int cardId, int skillId, Action<CheckSkillStockResponse> success)
        {
            return CheckSkillStock(cardId, skillId, success, null, null, null);
        }

        /// <summary>
        /// Reads a Skill, a warning string and an int quantity. StockQuantity at index 2 must be a
        /// boxed int.
        /// </summary>
        public IEnumerator CheckSkillStock(int cardId, int skillId, Action<CheckSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("CheckSkillStock");

                var res = new CheckSkillStockResponse()
                    {
                        Skill = (Skill)arguments[0],
                        WarningMessage = (string)arguments[1],
                        StockQuantity = (int)arguments[2],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator DeleteSkillStock(int stockId, Action<DeleteSkillStockResponse> success)
        {
            return DeleteSkillStock(stockId, success, null, null, null);
        }

        /// <summary>
        /// Returns the list registered under "DeleteSkillStock", not the GetSkillStock one. A test
        /// shows a removal by registering a shorter list here.
        /// </summary>
        public IEnumerator DeleteSkillStock(int stockId, Action<DeleteSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("DeleteSkillStock");

                var res = new DeleteSkillStockResponse()
                    {
                        SkillStock = (List<SkillStock>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator DeleteSkill(int skillId, int cardId, bool chargeFlg, Action<DeleteSkillResponse> success)
        {
            return DeleteSkill(skillId, cardId, chargeFlg, success, null, null, null);
        }

        /// <summary>
        /// No lookup; the empty response reaches success unless an error is stored.
        /// </summary>
        public IEnumerator DeleteSkill(int skillId, int cardId, bool chargeFlg, Action<DeleteSkillResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var res = new DeleteSkillResponse();

                success(res);
            }
            yield return null;
        }

        public IEnumerator SetWarCards(IEnumerable<int?> cardIds, Action<SetWarCardsResponse> success)
        {
            return SetWarCards(cardIds, success, null, null, null);
        }

        /// <summary>
        /// cardIds is neither stored nor echoed. A later GetWarCards answers from its own
        /// registration.
        /// </summary>
        public IEnumerator SetWarCards(IEnumerable<int?> cardIds, Action<SetWarCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var res = new SetWarCardsResponse();

                success(res);
            }
            yield return null;
        }

        public IEnumerator SetStrifeCards(IEnumerable<int?> cardIds, Action<SetStrifeCardsResponse> success)
        {
            return SetStrifeCards(cardIds, success, null, null, null);
        }

        /// <summary>
        /// Like SetWarCards, this builds an empty response and keeps nothing from cardIds.
        /// </summary>
        public IEnumerator SetStrifeCards(IEnumerable<int?> cardIds, Action<SetStrifeCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var res = new SetStrifeCardsResponse();

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetWarCards(Action<GetWarCardsResponse> success)
        {
            return GetWarCards(success, null, null, null);
        }

        /// <summary>
        /// CardIds needs a List&lt;int?&gt;; a List&lt;int&gt; throws InvalidCastException.
        /// </summary>
        public IEnumerator GetWarCards(Action<GetWarCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetWarCards");

                var res = new GetWarCardsResponse()
                    {
                        CardIds = (List<int?>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetStrifeCards(Action<GetStrifeCardsResponse> success)
        {
            return GetStrifeCards(success, null, null, null);
        }

        /// <summary>
        /// Same List&lt;int?&gt; requirement as GetWarCards, under "GetStrifeCards".
        /// </summary>
        public IEnumerator GetStrifeCards(Action<GetStrifeCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetStrifeCards");

                var res = new GetStrifeCardsResponse()
                    {
                        CardIds = (List<int?>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetCardsForWarDeckBuilding(Action<GetCardsForWarDeckBuildingResponse> success)
        {
            return GetCardsForWarDeckBuilding(success, null, null, null);
        }

        /// <summary>
        /// Reads one List&lt;CardCharacter&gt; into Cards.
        /// </summary>
        public IEnumerator GetCardsForWarDeckBuilding(Action<GetCardsForWarDeckBuildingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetCardsForWarDeckBuilding");

                var res = new GetCardsForWarDeckBuildingResponse()
                    {
                        Cards = (List<CardCharacter>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetCardsForStrifeDeckBuilding(Action<GetCardsForStrifeDeckBuildingResponse> success)
        {
            return GetCardsForStrifeDeckBuilding(success, null, null, null);
        }

        /// <summary>
        /// Strife counterpart of the war deck-building call, with its own key.
        /// </summary>
        public IEnumerator GetCardsForStrifeDeckBuilding(Action<GetCardsForStrifeDeckBuildingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetCardsForStrifeDeckBuilding");

                var res = new GetCardsForStrifeDeckBuildingResponse()
                    {
                        Cards = (List<CardCharacter>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetTransitionFromWarFooter(Action<GetTransitionFromWarFooterResponse> success)
        {
            return GetTransitionFromWarFooter(success, null, null, null);
        }

        /// <summary>
        /// IsTransitionStrife unboxes index 0 as bool, so a null there throws.
        /// </summary>
        public IEnumerator GetTransitionFromWarFooter(Action<GetTransitionFromWarFooterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetTransitionFromWarFooter");

                var res = new GetTransitionFromWarFooterResponse()
                    {
                        IsTransitionStrife = (bool)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator BuildFacility(int villageId, int panelId, int? facilityId, bool useCp, Action<BuildFacilityResponse> success)
        {
            return BuildFacility(villageId, panelId, facilityId, useCp, success, null, null, null);
        }

        /// <summary>
        /// Reads four entries: int, QueueFacility, ResourceStatus, UserPoint. useCp does not decide
        /// whether UserPoint is filled; whatever sits at index 3 is used.
        /// </summary>
        public IEnumerator BuildFacility(int villageId, int panelId, int? facilityId, bool useCp, Action<BuildFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("BuildFacility");

                var res = new BuildFacilityResponse()
                    {
                        ActionType = (int)arguments[0],
                        Queue = (QueueFacility)arguments[1],
                        ResourceStatus = (ResourceStatus)arguments[2],
                        UserPoint = (UserPoint)arguments[3],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator RemoveFacility(int villageId, int panelId, Action<RemoveFacilityResponse> success)
        {
            return RemoveFacility(villageId, panelId, success, null, null, null);
        }

        /// <summary>
        /// Reads two entries, an int and a QueueFacility.
        /// </summary>
        public IEnumerator RemoveFacility(int villageId, int panelId, Action<RemoveFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("RemoveFacility");

                var res = new RemoveFacilityResponse()
                    {
                        ActionType = (int)arguments[0],
                        Queue = (QueueFacility)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator CancelQueueFacility(int queueId, Action<CancelQueueFacilityResponse> success)
        {
            return CancelQueueFacility(queueId, success, null, null, null);
        }

        /// <summary>
        /// Reads an int action type and a ResourceStatus, the same pair that CancelTrainTroop
        /// reads.
        /// </summary>
        public IEnumerator CancelQueueFacility(int queueId, Action<CancelQueueFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("CancelQueueFacility");

                var res = new CancelQueueFacilityResponse()
                    {
                        ActionType = (int)arguments[0],
                        ResourceStatus = (ResourceStatus)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator ReturnTroopsNow(int queueId, Action<ReturnTroopsNowResponse> success)
        {
            return ReturnTroopsNow(queueId, success, null, null, null);
        }

        /// <summary>
        /// Reads a Unit, then a UserPoint.
        /// </summary>
        public IEnumerator ReturnTroopsNow(int queueId, Action<ReturnTroopsNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("ReturnTroopsNow");

                var res = new ReturnTroopsNowResponse()
                    {
                        Unit = (Unit)arguments[0],
                        UserPoint = (UserPoint)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator ReturnWarTroopsNow(int queueId, Action<ReturnWarTroopsNowResponse> success)
        {
            return ReturnWarTroopsNow(queueId, success, null, null, null);
        }

        /// <summary>
        /// Same Unit and UserPoint pair as ReturnTroopsNow, under the war key.
        /// </summary>
        public IEnumerator ReturnWarTroopsNow(int queueId, Action<ReturnWarTroopsNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("ReturnWarTroopsNow");

                var res = new ReturnWarTroopsNowResponse()
                    {
                        Unit = (Unit)arguments[0],
                        UserPoint = (UserPoint)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator ReturnReinforceTroopsWaiting(int unitId, Action<ReturnReinforceTroopsWaitingResponse> success)
        {
            return ReturnReinforceTroopsWaiting(unitId, success, null, null, null);
        }

        /// <summary>
        /// Reads a Unit, then a QueueBattle that fills ReturnQueue.
        /// </summary>
        public IEnumerator ReturnReinforceTroopsWaiting(int unitId, Action<ReturnReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("ReturnReinforceTroopsWaiting");

                var res = new ReturnReinforceTroopsWaitingResponse()
                    {
                        Unit = (Unit)arguments[0],
                        ReturnQueue = (QueueBattle)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator ReturnWarReinforceTroopsWaiting(int unitId, Action<ReturnWarReinforceTroopsWaitingResponse> success)
        {
            return ReturnWarReinforceTroopsWaiting(unitId, success, null, null, null);
        }

        /// <summary>
        /// War variant of the reinforce return, with the same Unit and QueueBattle pair.
        /// </summary>
        public IEnumerator ReturnWarReinforceTroopsWaiting(int unitId, Action<ReturnWarReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("ReturnWarReinforceTroopsWaiting");

                var res = new ReturnWarReinforceTroopsWaitingResponse()
                    {
                        Unit = (Unit)arguments[0],
                        ReturnQueue = (QueueBattle)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator ReturnStrifeReinforceTroopsWaiting(int unitId, Action<ReturnStrifeReinforceTroopsWaitingResponse> success)
        {
            return ReturnStrifeReinforceTroopsWaiting(unitId, success, null, null, null);
        }

        /// <summary>
        /// Strife variant, with the same pair under "ReturnStrifeReinforceTroopsWaiting".
        /// </summary>
        public IEnumerator ReturnStrifeReinforceTroopsWaiting(int unitId, Action<ReturnStrifeReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("ReturnStrifeReinforceTroopsWaiting");

                var res = new ReturnStrifeReinforceTroopsWaitingResponse()
                    {
                        Unit = (Unit)arguments[0],
                        ReturnQueue = (QueueBattle)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator FinishConstructionNow(int villageId, Action<FinishConstructionNowResponse> success)
        {
            return FinishConstructionNow(villageId, success, null, null, null);
        }

        /// <summary>
        /// Returns a whole LoginUserInfo from index 0 for any villageId.
        /// </summary>
        public IEnumerator FinishConstructionNow(int villageId, Action<FinishConstructionNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("FinishConstructionNow");

                var res = new FinishConstructionNowResponse()
                    {
                        LoginUserInfo = (LoginUserInfo)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator SetVillageName(int villageId, string villageName, Action<SetVillageNameResponse> success)
        {
            return SetVillageName(villageId, villageName, success, null, null, null);
        }

        /// <summary>
        /// Village comes from index 0; villageName is not written into it.
        /// </summary>
        public IEnumerator SetVillageName(int villageId, string villageName, Action<SetVillageNameResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("SetVillageName");

                var res = new SetVillageNameResponse()
                    {
                        Village = (Village)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator CheckNewInfo(Action<CheckNewInfoResponse> success)
        {
            return CheckNewInfo(success, null, null, null);
        }

        /// <summary>
        /// Reads four entries: NewInfoNotification, ResourceStatus, UserPoint,
        /// List&lt;QueueBattle&gt;.
        /// </summary>
        public IEnumerator CheckNewInfo(Action<CheckNewInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("CheckNewInfo");

                var res = new CheckNewInfoResponse()
                    {
                        Notification = (NewInfoNotification)arguments[0],
                        ResourceStatus = (ResourceStatus)arguments[1],
                        UserPoint = (UserPoint)arguments[2],
                        DungeonQueues = (List<QueueBattle>)arguments[3],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator CheckOneLineMessage(int? messageIdC, Action<CheckOneLineMessageResponse> success)
        {
            return CheckOneLineMessage(messageIdC, success, null, null, null);
        }

        /// <summary>
        /// MessageIdS is int? and may be null. ReloadTime at index 1 must be a boxed int.
        /// </summary>
        public IEnumerator CheckOneLineMessage(int? messageIdC, Action<CheckOneLineMessageResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("CheckOneLineMessage");

                var res = new CheckOneLineMessageResponse()
                    {
                        MessageIdS = (int?)arguments[0],
                        ReloadTime = (int)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetOneLineMessages(int? latestMessageId, int messageCount, Action<GetOneLineMessagesResponse> success)
        {
            return GetOneLineMessages(latestMessageId, messageCount, success, null, null, null);
        }

        /// <summary>
        /// messageCount does not limit the list; every registered message is returned. ReloadTime
        /// must be a boxed int.
        /// </summary>
        public IEnumerator GetOneLineMessages(int? latestMessageId, int messageCount, Action<GetOneLineMessagesResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetOneLineMessages");

                var res = new GetOneLineMessagesResponse()
                    {
                        Messages = (List<OneLineMessage>)arguments[0],
                        ReloadTime = (int)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetUserPrefs(Action<GetUserPrefsResponse> success)
        {
            return GetUserPrefs(success, null, null, null);
        }

        /// <summary>
        /// Data is the registered string. SetUserPrefs does not update it, so a get after a set
        /// still returns the registered text.
        /// </summary>
        public IEnumerator GetUserPrefs(Action<GetUserPrefsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetUserPrefs");

                var res = new GetUserPrefsResponse()
                    {
                        Data = (string)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator SetUserPrefs(string data, bool? partialUpdate, Action<SetUserPrefsResponse> success)
        {
            return SetUserPrefs(data, partialUpdate, success, null, null, null);
        }

        /// <summary>
        /// Builds an empty response; the data string is not kept.
        /// </summary>
        public IEnumerator SetUserPrefs(string data, bool? partialUpdate, Action<SetUserPrefsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var res = new SetUserPrefsResponse();

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetMap(int mapX, int mapY, int? sideLength, Action<GetMapResponse> success)
        {
            return GetMap(mapX, mapY, sideLength, success, null, null, null);
        }

        /// <summary>
        /// Returns the same two lists for any mapX, mapY or sideLength, including a null
        /// sideLength.
        /// </summary>
        public IEnumerator GetMap(int mapX, int mapY, int? sideLength, Action<GetMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetMap");

                var res = new GetMapResponse()
                    {
                        MapTile = (List<MapTile>)arguments[0],
                        QueueTerritory = (List<QueueTerritory>)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetWarMap(int mapX, int mapY, int? sideLength, Action<GetWarMapResponse> success)
        {
            return GetWarMap(mapX, mapY, sideLength, success, null, null, null);
        }

        /// <summary>
        /// MapTile here is a List&lt;WarMapTile&gt;, unlike the List&lt;MapTile&gt; in GetMap.
        /// Index 1 holds the alliance score list.
        /// </summary>
        public IEnumerator GetWarMap(int mapX, int mapY, int? sideLength, Action<GetWarMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetWarMap");

                var res = new GetWarMapResponse()
                    {
                        MapTile = (List<WarMapTile>)arguments[0],
                        AllianceWarScoreList = (List<AllianceWarScore>)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetStrifeMap(int mapX, int mapY, int? sideLength, Action<GetStrifeMapResponse> success)
        {
            return GetStrifeMap(mapX, mapY, sideLength, success, null, null, null);
        }

        /// <summary>
        /// Reads a List&lt;WarMapTile&gt; and a List&lt;TeamStrifeScore&gt;.
        /// </summary>
        public IEnumerator GetStrifeMap(int mapX, int mapY, int? sideLength, Action<GetStrifeMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetStrifeMap");

                var res = new GetStrifeMapResponse()
                    {
                        MapTile = (List<WarMapTile>)arguments[0],
                        TeamStrifeScoreList = (List<TeamStrifeScore>)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetMapOutline(int ix, int iy, Action<GetMapOutlineResponse> success)
        {
            return GetMapOutline(ix, iy, success, null, null, null);
        }

        /// <summary>
        /// Returns the string at index 0 as MapTileInfoId whatever ix and iy are.
        /// </summary>
        public IEnumerator GetMapOutline(int ix, int iy, Action<GetMapOutlineResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetMapOutline");

                var res = new GetMapOutlineResponse()
                    {
                        MapTileInfoId = (string)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetWarMapOutline(int ix, int iy, Action<GetWarMapOutlineResponse> success)
        {
            return GetWarMapOutline(ix, iy, success, null, null, null);
        }

        /// <summary>
        /// Same single-string shape under the war key.
        /// </summary>
        public IEnumerator GetWarMapOutline(int ix, int iy, Action<GetWarMapOutlineResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetWarMapOutline");

                var res = new GetWarMapOutlineResponse()
                    {
                        WarMapTileInfoId = (string)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetStrifeMapOutline(int ix, int iy, Action<GetStrifeMapOutlineResponse> success)
        {
            return GetStrifeMapOutline(ix, iy, success, null, null, null);
        }

        /// <summary>
        /// Same single-string shape under the strife key.
        /// </summary>
        public IEnumerator GetStrifeMapOutline(int ix, int iy, Action<GetStrifeMapOutlineResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetStrifeMapOutline");

                var res = new GetStrifeMapOutlineResponse()
                    {
                        StrifeMapTileInfoId = (string)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetBaseCaptureList(bool requireNotification, Action<GetBaseCaptureListResponse> success)
        {
            return GetBaseCaptureList(requireNotification, success, null, null, null);
        }

        /// <summary>
        /// Reads a List&lt;BaseCaptureInfo&gt; and a List&lt;string&gt; of notifications.
        /// requireNotification does not empty the second list.
        /// </summary>
        public IEnumerator GetBaseCaptureList(bool requireNotification, Action<GetBaseCaptureListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetBaseCaptureList");

                var res = new GetBaseCaptureListResponse()
                    {
                        InfoList = (List<BaseCaptureInfo>)arguments[0],
                        BaseCaptureNotification = (List<string>)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetBaseCaptureDetail(Position mapPos, Action<GetBaseCaptureDetailResponse> success)
        {
            return GetBaseCaptureDetail(mapPos, success, null, null, null);
        }

        /// <summary>
        /// Reads one BaseCaptureDetail regardless of mapPos.
        /// </summary>
        public IEnumerator GetBaseCaptureDetail(Position mapPos, Action<GetBaseCaptureDetailResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetBaseCaptureDetail");

                var res = new GetBaseCaptureDetailResponse()
                    {
                        Detail = (BaseCaptureDetail)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator RegisterBaseCapture(Position mapPos, Action<RegisterBaseCaptureResponse> success)
        {
            return RegisterBaseCapture(mapPos, success, null, null, null);
        }

        /// <summary>
        /// A non-null RegisterErrorMessage still arrives through success, not the error handler,
        /// because HandleError checks only the stored error.
        /// </summary>
        public IEnumerator RegisterBaseCapture(Position mapPos, Action<RegisterBaseCaptureResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("RegisterBaseCapture");

                var res = new RegisterBaseCaptureResponse()
                    {
                        InfoList = (List<BaseCaptureInfo>)arguments[0],
                        RegisterErrorMessage = (string)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator DeleteBaseCapture(int baseCaptureId, Action<DeleteBaseCaptureResponse> success)
        {
            return DeleteBaseCapture(baseCaptureId, success, null, null, null);
        }

        /// <summary>
        /// Returns the registered info list, so a test shows the deletion by registering the list
        /// without the removed entry.
        /// </summary>
        public IEnumerator DeleteBaseCapture(int baseCaptureId, Action<DeleteBaseCaptureResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("DeleteBaseCapture");

                var res = new DeleteBaseCaptureResponse()
                    {
                        InfoList = (List<BaseCaptureInfo>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator SetBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetBookmarkMapResponse> success)
        {
            return SetBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null);
        }

        /// <summary>
        /// Returns a single BookmarkMap, while GetBookmarkMap expects a list.
        /// </summary>
        public IEnumerator SetBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("SetBookmarkMap");

                var res = new SetBookmarkMapResponse()
                    {
                        BookmarkMap = (BookmarkMap)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetBookmarkMap(int? bookmarkMapId, Action<GetBookmarkMapResponse> success)
        {
            return GetBookmarkMap(bookmarkMapId, success, null, null, null);
        }

        /// <summary>
        /// Reads a List&lt;BookmarkMap&gt;; a null bookmarkMapId returns the same list as any id.
        /// </summary>
        public IEnumerator GetBookmarkMap(int? bookmarkMapId, Action<GetBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetBookmarkMap");

                var res = new GetBookmarkMapResponse()
                    {
                        BookmarkMap = (List<BookmarkMap>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator DeleteBookmarkMap(int bookmarkMapId, Action<DeleteBookmarkMapResponse> success)
        {
            return DeleteBookmarkMap(bookmarkMapId, success, null, null, null);
        }

        /// <summary>
        /// BookmarkMapId comes from index 0, not from the argument, so the echoed id is whatever
        /// the test registered.
        /// </summary>
        public IEnumerator DeleteBookmarkMap(int bookmarkMapId, Action<DeleteBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("DeleteBookmarkMap");

                var res = new DeleteBookmarkMapResponse()
                    {
                        BookmarkMapId = (int)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator SetAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetAllianceBookmarkMapResponse> success)
        {
            return SetAllianceBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null);
        }

        /// <summary>
        /// Same single BookmarkMap shape as SetBookmarkMap, under the alliance key.
        /// </summary>
        public IEnumerator SetAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("SetAllianceBookmarkMap");

                var res = new SetAllianceBookmarkMapResponse()
                    {
                        BookmarkMap = (BookmarkMap)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator DeleteAllianceBookmarkMap(int bookmarkMapId, Action<DeleteAllianceBookmarkMapResponse> success)
        {
            return DeleteAllianceBookmarkMap(bookmarkMapId, success, null, null, null);
        }

        /// <summary>
        /// Echoes the registered int at index 0 rather than the argument.
        /// </summary>
        public IEnumerator DeleteAllianceBookmarkMap(int bookmarkMapId, Action<DeleteAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("DeleteAllianceBookmarkMap");

                var res = new DeleteAllianceBookmarkMapResponse()
                    {
                        BookmarkMapId = (int)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetDelayQueue(IEnumerable<int?> cityQueueId, IEnumerable<int?> battleQueueId, Action<GetDelayQueueResponse> success)
        {
            return GetDelayQueue(cityQueueId, battleQueueId, success, null, null, null);
        }

        /// <summary>
        /// ReloadTime is int? here, so null is allowed, unlike the int ReloadTime of the one-line
        /// message calls.
        /// </summary>
        public IEnumerator GetDelayQueue(IEnumerable<int?> cityQueueId, IEnumerable<int?> battleQueueId, Action<GetDelayQueueResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetDelayQueue");

                var res = new GetDelayQueueResponse()
                    {
                        Queue = (List<DelayQueue>)arguments[0],
                        ReloadTime = (int?)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator UnionLevelUp(int baseCardId, IEnumerable<int> materialCardId, bool chargeFlg, bool dryRun, Action<UnionLevelUpResponse> success)
        {
            return UnionLevelUp(baseCardId, materialCardId, chargeFlg, dryRun, success, null, null, null);
        }

        /// <summary>
        /// Reads five entries: CardCharacter, int, string, int, ResourceSet. dryRun and chargeFlg
        /// change nothing, so one registration answers both trial and real runs.
        /// </summary>
        public IEnumerator UnionLevelUp(int baseCardId, IEnumerable<int> materialCardId, bool chargeFlg, bool dryRun, Action<UnionLevelUpResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("UnionLevelUp");

                var res = new UnionLevelUpResponse()
                    {
                        Card = (CardCharacter)arguments[0],
                        ResultType = (int)arguments[1],
                        HelpMessage = (string)arguments[2],
                        AllianceLevel = (int)arguments[3],
                        Resource = (ResourceSet)arguments[4],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator UnionAddSkill(int skillId, int baseCardId, int materialCardId, bool chargeFlg, Action<UnionAddSkillResponse> success)
        {
            return UnionAddSkill(skillId, baseCardId, materialCardId, chargeFlg, success, null, null, null);
        }

        /// <summary>
        /// Reads five entries: CardCharacter, int result type, string, ResourceSet, UserPoint.
        /// Compared with UnionLevelUp, a UserPoint takes the last slot and there is no alliance
        /// level.
        /// </summary>
        public IEnumerator UnionAddSkill(int skillId, int baseCardId, int materialCardId, bool chargeFlg, Action<UnionAddSkillResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("UnionAddSkill");

                var res = new UnionAddSkillResponse()
                    {
                        Card = (CardCharacter)arguments[0],
                        ResultType = (int)arguments[1],
                        HelpMessage = (string)arguments[2],
                        Resource = (ResourceSet)arguments[3],
                        UserPoint = (UserPoint)arguments[4],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator SetUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetUnitCardCharacterResponse> success)
        {
            return SetUnitCardCharacter(villageId, unitId, cardId, success, null, null, null);
        }

        /// <summary>
        /// Reads a List&lt;CardCharacter&gt; into Card; the nullable card ids are not enumerated.
        /// </summary>
        public IEnumerator SetUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("SetUnitCardCharacter");

                var res = new SetUnitCardCharacterResponse()
                    {
                        Card = (List<CardCharacter>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator SetWarUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetWarUnitCardCharacterResponse> success)
        {
            return SetWarUnitCardCharacter(villageId, unitId, cardId, success, null, null, null);
        }

        /// <summary>
        /// War counterpart with the same card list shape.
        /// </summary>
        public IEnumerator SetWarUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetWarUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("SetWarUnitCardCharacter");

                var res = new SetWarUnitCardCharacterResponse()
                    {
                        Card = (List<CardCharacter>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator SetStrifeUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetStrifeUnitCardCharacterResponse> success)
        {
            return SetStrifeUnitCardCharacter(villageId, unitId, cardId, success, null, null, null);
        }

        /// <summary>
        /// Strife counterpart, looked up under "SetStrifeUnitCardCharacter".
        /// </summary>
        public IEnumerator SetStrifeUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetStrifeUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("SetStrifeUnitCardCharacter");

                var res = new SetStrifeUnitCardCharacterResponse()
                    {
                        Card = (List<CardCharacter>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator TerritoryToVillage(int villageId, Action<TerritoryToVillageResponse> success)
        {
            return TerritoryToVillage(villageId, success, null, null, null);
        }

        /// <summary>
        /// Reads an int action type and a QueueTerritory.
        /// </summary>
        public IEnumerator TerritoryToVillage(int villageId, Action<TerritoryToVillageResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("TerritoryToVillage");

                var res = new TerritoryToVillageResponse()
                    {
                        ActionType = (int)arguments[0],
                        Queue = (QueueTerritory)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator WarTerritoryToVillage(int villageId, Action<WarTerritoryToVillageResponse> success)
        {
            return WarTerritoryToVillage(villageId, success, null, null, null);
        }

        /// <summary>
        /// Adds a third entry, an int TacticsPoint, that the plain variant lacks. A two-entry list
        /// throws ArgumentOutOfRangeException when index 2 is read.
        /// </summary>
        public IEnumerator WarTerritoryToVillage(int villageId, Action<WarTerritoryToVillageResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("WarTerritoryToVillage");

                var res = new WarTerritoryToVillageResponse()
                    {
                        ActionType = (int)arguments[0],
                        Queue = (QueueTerritory)arguments[1],
                        TacticsPoint = (int)arguments[2],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator LevelUpTerritory(int villageId, Action<LevelUpTerritoryResponse> success)
        {
            return LevelUpTerritory(villageId, success, null, null, null);
        }

        /// <summary>
        /// Reads two entries: int and QueueTerritory.
        /// </summary>
        public IEnumerator LevelUpTerritory(int villageId, Action<LevelUpTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("LevelUpTerritory");

                var res = new LevelUpTerritoryResponse()
                    {
                        ActionType = (int)arguments[0],
                        Queue = (QueueTerritory)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator RemoveTerritory(int villageId, Action<RemoveTerritoryResponse> success)
        {
            return RemoveTerritory(villageId, success, null, null, null);
        }

        /// <summary>
        /// Same int and QueueTerritory pair under "RemoveTerritory".
        /// </summary>
        public IEnumerator RemoveTerritory(int villageId, Action<RemoveTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("RemoveTerritory");

                var res = new RemoveTerritoryResponse()
                    {
                        ActionType = (int)arguments[0],
                        Queue = (QueueTerritory)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator VillageToTerritory(int villageId, Action<VillageToTerritoryResponse> success)
        {
            return VillageToTerritory(villageId, success, null, null, null);
        }

        /// <summary>
        /// Same pair under "VillageToTerritory".
        /// </summary>
        public IEnumerator VillageToTerritory(int villageId, Action<VillageToTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("VillageToTerritory");

                var res = new VillageToTerritoryResponse()
                    {
                        ActionType = (int)arguments[0],
                        Queue = (QueueTerritory)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator WarVillageToTerritory(int villageId, Action<WarVillageToTerritoryResponse> success)
        {
            return WarVillageToTerritory(villageId, success, null, null, null);
        }

        /// <summary>
        /// Unlike WarTerritoryToVillage, this war variant reads only two entries and has no
        /// TacticsPoint.
        /// </summary>
        public IEnumerator WarVillageToTerritory(int villageId, Action<WarVillageToTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("WarVillageToTerritory");

                var res = new WarVillageToTerritoryResponse()
                    {
                        ActionType = (int)arguments[0],
                        Queue = (QueueTerritory)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator CancelQueueTerritory(int villageId, Action<CancelQueueTerritoryResponse> success)
        {
            return CancelQueueTerritory(villageId, success, null, null, null);
        }

        /// <summary>
        /// Reads an int and a ResourceStatus.
        /// </summary>
        public IEnumerator CancelQueueTerritory(int villageId, Action<CancelQueueTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("CancelQueueTerritory");

                var res = new CancelQueueTerritoryResponse()
                    {
                        ActionType = (int)arguments[0],
                        ResourceStatus = (ResourceStatus)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator CancelWarQueueTerritory(int villageId, Action<CancelWarQueueTerritoryResponse> success)
        {
            return CancelWarQueueTerritory(villageId, success, null, null, null);
        }

        /// <summary>
        /// Adds an int TacticsPoint at index 2 to the plain cancel's two entries.
        /// </summary>
        public IEnumerator CancelWarQueueTerritory(int villageId, Action<CancelWarQueueTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("CancelWarQueueTerritory");

                var res = new CancelWarQueueTerritoryResponse()
                    {
                        ActionType = (int)arguments[0],
                        ResourceStatus = (ResourceStatus)arguments[1],
                        TacticsPoint = (int)arguments[2],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetDungeon(Action<GetDungeonResponse> success)
        {
            return GetDungeon(success, null, null, null);
        }

        /// <summary>
        /// Reads six entries: List&lt;Dungeon&gt;, int max, int current, string,
        /// List&lt;DungeonReport&gt;, List&lt;QueueBattle&gt;. The two ints at indices 1 and 2
        /// cannot be null.
        /// </summary>
        public IEnumerator GetDungeon(Action<GetDungeonResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetDungeon");

                var res = new GetDungeonResponse()
                    {
                        Dungeon = (List<Dungeon>)arguments[0],
                        HuntingUnitMaxNum = (int)arguments[1],
                        HuntingUnitNum = (int)arguments[2],
                        Message = (string)arguments[3],
                        Results = (List<DungeonReport>)arguments[4],
                        DungeonQueues = (List<QueueBattle>)arguments[5],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator SeeDungeonReport(int dungeonReportId, Action<SeeDungeonReportResponse> success)
        {
            return SeeDungeonReport(dungeonReportId, success, null, null, null);
        }

        /// <summary>
        /// Empty response; dungeonReportId is not recorded.
        /// </summary>
        public IEnumerator SeeDungeonReport(int dungeonReportId, Action<SeeDungeonReportResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var res = new SeeDungeonReportResponse();

                success(res);
            }
            yield return null;
        }

        public IEnumerator HuntDungeon(int dungeonId, int unitId, int huntTimeId, Action<HuntDungeonResponse> success)
        {
            return HuntDungeon(dungeonId, unitId, huntTimeId, success, null, null, null);
        }

        /// <summary>
        /// Returns one QueueBattle as DungeonQueue for any dungeon, unit or time choice.
        /// </summary>
        public IEnumerator HuntDungeon(int dungeonId, int unitId, int huntTimeId, Action<HuntDungeonResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("HuntDungeon");

                var res = new HuntDungeonResponse()
                    {
                        DungeonQueue = (QueueBattle)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator ReduceTimeDungeonHunt(Action<ReduceTimeDungeonHuntResponse> success)
        {
            return ReduceTimeDungeonHunt(success, null, null, null);
        }

        /// <summary>
        /// Reads a List&lt;QueueBattle&gt; and a UserPoint.
        /// </summary>
        public IEnumerator ReduceTimeDungeonHunt(Action<ReduceTimeDungeonHuntResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("ReduceTimeDungeonHunt");

                var res = new ReduceTimeDungeonHuntResponse()
                {
                    DungeonQueues = (List<QueueBattle>)arguments[0],
                    UserPoint = (UserPoint)arguments[1],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetDuel(Action<GetDuelResponse> success)
        {
            return GetDuel(success, null, null, null);
        }

        /// <summary>
        /// Reads twenty-two entries, indices 0 to 21. Index 3 is int?, index 17 is Rarity? and
        /// accepts null, and 0, 1, 2, 6, 7 and 16 must be boxed ints. Indices 10, 11 and 20 must be
        /// boxed bools. A list of 21 entries throws ArgumentOutOfRangeException at index 21, so
        /// success is not called.
        /// </summary>
        public IEnumerator GetDuel(Action<GetDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetDuel");

                var res = new GetDuelResponse()
                {
                    Grade = (int)arguments[0],
                    Point = (int)arguments[1],
                    Rank = (int)arguments[2],
                    RewardGrade = (int?)arguments[3],
                    Reward = (List<RewardItem>)arguments[4],
                    Message = (string)arguments[5],
                    RecordWin = (int)arguments[6],
                    RecordLose = (int)arguments[7],
                    NextDuelTime = (string)arguments[8],
                    DuelDeck = (DuelDeck)arguments[9],
                    CanEntry = (bool)arguments[10],
                    LeagueDuelVisible = (bool)arguments[11],
                    LeagueDuel = (LeagueDuel)arguments[12],
                    ChainDuel = (ChainDuel)arguments[13],
                    PermitDissolveTime = (string)arguments[14],
                    LimitDissolveTime = (string)arguments[15],
                    MaxCost = (int)arguments[16],
                    MaxRarity = (Rarity?)arguments[17],
                    NotificationMessage = (List<string>)arguments[18],
                    DuelReport = (List<DuelReport>)arguments[19],
                    IsLimitedtimeDuelNoticePageConfirmed = (bool)arguments[20],
                    CardRarityCollaboPointBonusList = (List<CardRarityCollaboPointBonus>)arguments[21],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetDuelCardCharacter(bool isChainDuel, Action<GetDuelCardCharacterResponse> success)
        {
            return GetDuelCardCharacter(isChainDuel, success, null, null, null);
        }

        /// <summary>
        /// Reads one List&lt;CardCharacter&gt;; isChainDuel does not choose between registrations.
        /// </summary>
        public IEnumerator GetDuelCardCharacter(bool isChainDuel, Action<GetDuelCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetDuelCardCharacter");

                var res = new GetDuelCardCharacterResponse()
                {
                    Card = (List<CardCharacter>)arguments[0],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator RegisterDuel(DuelDeck deck, Action<RegisterDuelResponse> success)
        {
            return RegisterDuel(deck, success, null, null, null);
        }

        /// <summary>
        /// Reads a string, a bool Registered and a card list. Registered = false still goes to
        /// success, because only the stored error reaches the handler.
        /// </summary>
        public IEnumerator RegisterDuel(DuelDeck deck, Action<RegisterDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("RegisterDuel");

                var res = new RegisterDuelResponse()
                {
                    Message = (string)arguments[0],
                    Registered = (bool)arguments[1],
                    Card = (List<CardCharacter>)arguments[2],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator DissolveDuel(Action<DissolveDuelResponse> success)
        {
            return DissolveDuel(success, null, null, null);
        }

        /// <summary>
        /// Empty response without lookup.
        /// </summary>
        public IEnumerator DissolveDuel(Action<DissolveDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var res = new DissolveDuelResponse();

                success(res);
            }
            yield return null;
        }

        public IEnumerator RegisterChainDuel(IEnumerable<DuelDeck> deck, Action<RegisterChainDuelResponse> success)
        {
            return RegisterChainDuel(deck, success, null, null, null);
        }

        /// <summary>
        /// Same three-entry shape as RegisterDuel under "RegisterChainDuel"; the deck sequence is
        /// not enumerated.
        /// </summary>
        public IEnumerator RegisterChainDuel(IEnumerable<DuelDeck> deck, Action<RegisterChainDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("RegisterChainDuel");

                var res = new RegisterChainDuelResponse()
                {
                    Message = (string)arguments[0],
                    Registered = (bool)arguments[1],
                    Card = (List<CardCharacter>)arguments[2],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator DissolveChainDuel(Action<DissolveChainDuelResponse> success)
        {
            return DissolveChainDuel(success, null, null, null);
        }

        /// <summary>
        /// Empty response without lookup.
        /// </summary>
        public IEnumerator DissolveChainDuel(Action<DissolveChainDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var res = new DissolveChainDuelResponse();

                success(res);
            }
            yield return null;
        }

        public IEnumerator AcquireReward(IEnumerable<int> duelId, Action<AcquireRewardResponse> success)
        {
            return AcquireReward(duelId, success, null, null, null);
        }

        /// <summary>
        /// Empty response; duelId is not enumerated.
        /// </summary>
        public IEnumerator AcquireReward(IEnumerable<int> duelId, Action<AcquireRewardResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var res = new AcquireRewardResponse();

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetLeagueDuelMemberOrderInfo(Action<GetLeagueDuelMemberOrderInfoResponse> success)
        {
            return GetLeagueDuelMemberOrderInfo(success, null, null, null);
        }

        /// <summary>
        /// Reads a List&lt;LeagueDuelMatchInfo&gt;, an opponent name string and an int count.
        /// </summary>
        public IEnumerator GetLeagueDuelMemberOrderInfo(Action<GetLeagueDuelMemberOrderInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetLeagueDuelMemberOrderInfo");

                var res = new GetLeagueDuelMemberOrderInfoResponse()
                {
                    LeagueDuelMatchInfo = (List<LeagueDuelMatchInfo>)arguments[0],
                    OpponentTeamName = (string)arguments[1],
                    FinishedMatchCount = (int)arguments[2],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator RegisterLeagueDuelMemberInfo(IEnumerable<int> userIds, Action<RegisterLeagueDuelMemberInfoResponse> success)
        {
            return RegisterLeagueDuelMemberInfo(userIds, success, null, null, null);
        }

        /// <summary>
        /// Empty response; userIds is not enumerated.
        /// </summary>
        public IEnumerator RegisterLeagueDuelMemberInfo(IEnumerable<int> userIds, Action<RegisterLeagueDuelMemberInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var res = new RegisterLeagueDuelMemberInfoResponse();

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetBattleReport(int reportId, Action<GetBattleReportResponse> success)
        {
            return GetBattleReport(reportId, success, null, null, null);
        }

        /// <summary>
        /// Reads nine entries: a string title, three bools at indices 1 to 3, then five lists. A
        /// null in any bool slot throws NullReferenceException.
        /// </summary>
        public IEnumerator GetBattleReport(int reportId, Action<GetBattleReportResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetBattleReport");

                var res = new GetBattleReportResponse()
                    {
                        Title = (string)arguments[0],
						IsWin = (bool)arguments[1],
						IsNpcAlly = (bool)arguments[2],
						IsNpcEnemy = (bool)arguments[3],
						AllyCardInfo = (List<BattleReportCardInfo>)arguments[4],
						EnemyCardInfo = (List<BattleReportCardInfo>)arguments[5],
						PropertyInfo = (List<BattleActionInfo>)arguments[6],
						UsuallySkillInfo = (List<BattleActionInfo>)arguments[7],
						TurnInfo = (List<BattleTurnInfo>)arguments[8],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator SaveReceipt(string appleReceipt, Action<SaveReceiptResponse> success)
        {
            return SaveReceipt(appleReceipt, success, null, null, null);
        }

        /// <summary>
        /// Reads an int SaveState and three strings. appleReceipt is not inspected.
        /// </summary>
        public IEnumerator SaveReceipt(string appleReceipt, Action<SaveReceiptResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("SaveReceipt");

                var res = new SaveReceiptResponse()
                    {
                        SaveState = (int)arguments[0],
                        CompletedUserName = (string)arguments[1],
                        CompletedWorldName = (string)arguments[2],
						TotalPurchaseAmount = (string)arguments[3],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator ChargeCP(string appleReceipt, Action<ChargeCPResponse> success)
        {
            return ChargeCP(appleReceipt, success, null, null, null);
        }

        /// <summary>
        /// Reads one UserPoint at index 0.
        /// </summary>
        public IEnumerator ChargeCP(string appleReceipt, Action<ChargeCPResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("ChargeCP");

                var res = new ChargeCPResponse()
                    {
                        UserPoint = (UserPoint)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator TransferOfferReward(string firstOwnerId, int worldId, Action<TransferOfferRewardResponse> success)
        {
            return TransferOfferReward(firstOwnerId, worldId, success, null, null, null);
        }

        /// <summary>
        /// Reads one UserPoint; firstOwnerId and worldId do not change it.
        /// </summary>
        public IEnumerator TransferOfferReward(string firstOwnerId, int worldId, Action<TransferOfferRewardResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("TransferOfferReward");

                var res = new TransferOfferRewardResponse()
                {
                    UserPoint = (UserPoint)arguments[0],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator PurchaseUpDeckCost(int upDeckCostIndex, int chargeItemId, Action<PurchaseUpDeckCostResponse> success)
        {
            return PurchaseUpDeckCost(upDeckCostIndex, chargeItemId, success, null, null, null);
        }

        /// <summary>
        /// Reads a string message, then a LoginUserInfo.
        /// </summary>
        public IEnumerator PurchaseUpDeckCost(int upDeckCostIndex, int chargeItemId, Action<PurchaseUpDeckCostResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("PurchaseUpDeckCost");

                var res = new PurchaseUpDeckCostResponse()
                    {
                        Message = (string)arguments[0],
                        LoginUserInfo = (LoginUserInfo)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator PurchaseUpMaxCardNum(Action<PurchaseUpMaxCardNumResponse> success)
        {
            return PurchaseUpMaxCardNum(success, null, null, null);
        }

        /// <summary>
        /// Reads a LoginUserInfo, then a LotInfo.
        /// </summary>
        public IEnumerator PurchaseUpMaxCardNum(Action<PurchaseUpMaxCardNumResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("PurchaseUpMaxCardNum");

                var res = new PurchaseUpMaxCardNumResponse()
                    {
                        LoginUserInfo = (LoginUserInfo)arguments[0],
                        LotInfo = (LotInfo)arguments[1],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator PurchaseChargeItem(int chargeItemId, Action<PurchaseChargeItemResponse> success)
        {
            return PurchaseChargeItem(chargeItemId, success, null, null, null);
        }

        /// <summary>
        /// Reads the same string and LoginUserInfo pair as PurchaseUpDeckCost, under
        /// "PurchaseChargeItem".
        /// </summary>
        public IEnumerator PurchaseChargeItem(int chargeItemId, Action<PurchaseChargeItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("PurchaseChargeItem");


                var res = new PurchaseChargeItemResponse()
                {
                    Message = (string)arguments[0],
                    LoginUserInfo = (LoginUserInfo)arguments[1],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator ChargeCpForGooglePlay(IEnumerable<string> signedData, IEnumerable<string> signature, Action<ChargeCpForGooglePlayResponse> success)
        {
            return ChargeCpForGooglePlay(signedData, signature, success, null, null, null);
        }

        /// <summary>
        /// SignedData is taken from index 1 rather than from the signedData argument. IsCharge at
        /// index 2 must be a boxed bool.
        /// </summary>
        public IEnumerator ChargeCpForGooglePlay(IEnumerable<string> signedData, IEnumerable<string> signature, Action<ChargeCpForGooglePlayResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("ChargeCpForGooglePlay");


                var res = new ChargeCpForGooglePlayResponse()
                {
                    UserPoint = (UserPoint)arguments[0],
                    SignedData = (List<string>)arguments[1],
                    IsCharge = (bool)arguments[2],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetLotInfo(Action<GetLotInfoResponse> success)
		{
			return GetLotInfo(success, null, null, null);
		}

        /// <summary>
        /// Reads one LotInfo at index 0.
        /// </summary>
        public IEnumerator GetLotInfo(Action<GetLotInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetLotInfo");

                var res = new GetLotInfoResponse()
                    {
                        LotInfo = (LotInfo)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator DrawLot(int? lotType, IEnumerable<int?> sellCardId, Action<DrawLotResponse> success)
		{
			return DrawLot(lotType, sellCardId, success, null, null, null);
		}

		/// <summary>
		/// Reads five entries: List&lt;DrawnLotCard&gt;, LotInfo, UserPoint and two tweet strings.
		/// sellCardId is not enumerated.
		/// </summary>
		public IEnumerator DrawLot(int? lotType, IEnumerable<int?> sellCardId, Action<DrawLotResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("DrawLot");

                var res = new DrawLotResponse()
                    {
                        Card = (List<DrawnLotCard>)arguments[0],
                        LotInfo = (LotInfo)arguments[1],
                        UserPoint = (UserPoint)arguments[2],
                        TweetMessage = (string)arguments[3],
						TweetMessageForChanceLot = (string)arguments[4],
                    };

                success(res);
            }
            yield return null;
        }

		public IEnumerator TweetLotResult(int lotType, IEnumerable<TweetLotCard> card, Action<TweetLotResultResponse> success)
		{
			return TweetLotResult(lotType, card, success, null, null, null);
		}

		/// <summary>
		/// Reads a UserPoint, a LotInfo and a result string.
		/// </summary>
		public IEnumerator TweetLotResult(int lotType, IEnumerable<TweetLotCard> card, Action<TweetLotResultResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("TweetLotResult");

                var res = new TweetLotResultResponse()
                {
                    UserPoint = (UserPoint)arguments[0],
                    LotInfo = (LotInfo) arguments[1],
                    ResultMessage = (string)arguments[2],
                };

                success(res);
            }
            yield return null;
		}

		public IEnumerator GetBoxLotCandidates(Action<GetBoxLotCandidatesResponse> success)
		{
			return GetBoxLotCandidates(success, null, null, null);
		}

		/// <summary>
		/// Reads one List&lt;BoxCandidate&gt;.
		/// </summary>
		public IEnumerator GetBoxLotCandidates(Action<GetBoxLotCandidatesResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetBoxLotCandidates");

                var res = new GetBoxLotCandidatesResponse()
                    {
                        BoxCandidates = (List<BoxCandidate>)arguments[0],
                    };

                success(res);
            }
            yield return null;
		}

		public IEnumerator DecideBoxLot(int changeCount, Action<DecideBoxLotResponse> success)
		{
			return DecideBoxLot(changeCount, success, null, null, null);
		}

		/// <summary>
		/// Reads one BoxLotInfo; changeCount does not alter it.
		/// </summary>
		public IEnumerator DecideBoxLot(int changeCount, Action<DecideBoxLotResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("DecideBoxLot");

                var res = new DecideBoxLotResponse()
                    {
                        BoxLotInfo = (BoxLotInfo)arguments[0],
                    };

                success(res);
            }
            yield return null;
		}

		public IEnumerator GetPushNotificationSetting(Action<GetPushNotificationSettingResponse> success)
		{
			return GetPushNotificationSetting(success, null, null, null);
		}

		/// <summary>
		/// Reads one List&lt;PushNotification&gt;.
		/// </summary>
		public IEnumerator GetPushNotificationSetting(Action<GetPushNotificationSettingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetPushNotificationSetting");

                var res = new GetPushNotificationSettingResponse()
                    {
                        PushNotification = (List<PushNotification>)arguments[0],
                    };

                success(res);
            }
            yield return null;
		}

		public IEnumerator SetPushNotificationSetting(IEnumerable<PushNotification> pushNotification, Action<SetPushNotificationSettingResponse> success)
		{
			return SetPushNotificationSetting(pushNotification, success, null, null, null);
		}

		/// <summary>
		/// Empty response; the settings sequence is not kept, so a later get returns its own
		/// registration.
		/// </summary>
		public IEnumerator SetPushNotificationSetting(IEnumerable<PushNotification> pushNotification, Action<SetPushNotificationSettingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
            if (!HandleError(error))
            {
                var res = new SetPushNotificationSettingResponse();

                success(res);
            }
            yield return null;
		}
			
		public IEnumerator Synchronize(Action<SynchronizeResponse> success)
		{
			return Synchronize(success, null, null, null);
		}

		/// <summary>
		/// Reads one LoginUserInfo at index 0.
		/// </summary>
		public IEnumerator Synchronize(Action<SynchronizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("Synchronize");

                var res = new SynchronizeResponse()
                    {
                        LoginUserInfo = (LoginUserInfo)arguments[0],
                    };

                success(res);
            }
            yield return null;
		}

        public IEnumerator WarSynchronize(Action<WarSynchronizeResponse> success)
		{
			return WarSynchronize(success, null, null, null);
		}

		/// <summary>
		/// Reads one WarSynchronizeInfo at index 0.
		/// </summary>
		public IEnumerator WarSynchronize(Action<WarSynchronizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = this.GetDummySuccess("WarSynchronize");
				var res = new WarSynchronizeResponse
				{
					WarSynchronizeInfo = (WarSynchronizeInfo)arguments[0],
				};

				success(res);
			}
			yield return null;
		}

		public IEnumerator StrifeSynchronize(Action<StrifeSynchronizeResponse> success)
		{
			return StrifeSynchronize(success, null, null, null);
		}

		/// <summary>
		/// Fills WarSynchronizeInfo with the same type as the war call, but from the
		/// "StrifeSynchronize" key.
		/// </summary>
		public IEnumerator StrifeSynchronize(Action<StrifeSynchronizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = this.GetDummySuccess("StrifeSynchronize");

				var res = new StrifeSynchronizeResponse()
				{
					WarSynchronizeInfo = (WarSynchronizeInfo)arguments[0],
				};

				success(res);
			}
			yield return null;
		}

		public IEnumerator GetResourceInfo(string version, string target, string language, Action<GetResourceInfoResponse> success)
        {
            return GetResourceInfo(version, target, language, success, null, null, null);
        }

        /// <summary>
        /// Reads one List&lt;ResourceInfo&gt;; version, target and language do not filter it.
        /// </summary>
        public IEnumerator GetResourceInfo(string version, string target, string language, Action<GetResourceInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetResourceInfo");

                var res = new GetResourceInfoResponse()
                {
                    ResourceInfo = (List<ResourceInfo>)arguments[0],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetCardCharacterMaster(int? cardNumber, Action<GetCardCharacterMasterResponse> success)
        {
            return GetCardCharacterMaster(cardNumber, success, null, null, null);
        }

        /// <summary>
        /// Returns the full registered list even when a single cardNumber is requested.
        /// </summary>
        public IEnumerator GetCardCharacterMaster(int? cardNumber, Action<GetCardCharacterMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetCardCharacterMaster");

                var res = new GetCardCharacterMasterResponse()
                {
                    CardCharacterMst = (List<CardCharacterMaster>)arguments[0],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetNPCCardCharacterMaster(int? cardNumber, Action<GetNPCCardCharacterMasterResponse> success)
        {
            return GetNPCCardCharacterMaster(cardNumber, success, null, null, null);
        }

        /// <summary>
        /// Reads one List&lt;NPCCardCharacterMaster&gt; regardless of cardNumber.
        /// </summary>
        public IEnumerator GetNPCCardCharacterMaster(int? cardNumber, Action<GetNPCCardCharacterMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetNPCCardCharacterMaster");

                var res = new GetNPCCardCharacterMasterResponse()
                {
                    NpcCardCharacterMst = (List<NPCCardCharacterMaster>)arguments[0],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetCardAbilityMaster(Action<GetCardAbilityMasterResponse> success)
        {
            return GetCardAbilityMaster(success, null, null, null);
        }

        /// <summary>
        /// Reads one List&lt;CardAbilityMaster&gt;.
        /// </summary>
        public IEnumerator GetCardAbilityMaster(Action<GetCardAbilityMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetCardAbilityMaster");

                var res = new GetCardAbilityMasterResponse()
                    {
                        CardAbilityMst = (List<CardAbilityMaster>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetFacilityMaster(int? facilityId, Action<GetFacilityMasterResponse> success)
        {
            return GetFacilityMaster(facilityId, success, null, null, null);
        }

        /// <summary>
        /// facilityId does not filter the list; the registered list is returned as is.
        /// </summary>
        public IEnumerator GetFacilityMaster(int? facilityId, Action<GetFacilityMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetFacilityMaster");

                var res = new GetFacilityMasterResponse()
                    {
                        FacilityMst = (List<FacilityMaster>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetSkillMaster(int? skillId, Action<GetSkillMasterResponse> success)
        {
            return GetSkillMaster(skillId, success, null, null, null);
        }

        /// <summary>
        /// Reads one List&lt;SkillMaster&gt;, whatever skillId is.
        /// </summary>
        public IEnumerator GetSkillMaster(int? skillId, Action<GetSkillMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetSkillMaster");

                var res = new GetSkillMasterResponse()
                    {
                        SkillMst = (List<SkillMaster>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetSkillExclusionMaster(Action<GetSkillExclusionMasterResponse> success)
        {
            return GetSkillExclusionMaster(success, null, null, null);
        }

        /// <summary>
        /// Reads one List&lt;SkillExclusionMaster&gt;.
        /// </summary>
        public IEnumerator GetSkillExclusionMaster(Action<GetSkillExclusionMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetSkillExclusionMaster");

                var res = new GetSkillExclusionMasterResponse()
                    {
                        SkillExclusionMst = (List<SkillExclusionMaster>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetMapTileMaster(Action<GetMapTileMasterResponse> success)
        {
            return GetMapTileMaster(success, null, null, null);
        }

        /// <summary>
        /// Reads one List&lt;MapTileMaster&gt;.
        /// </summary>
        public IEnumerator GetMapTileMaster(Action<GetMapTileMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetMapTileMaster");

                var res = new GetMapTileMasterResponse()
                    {
                        MapTileMst = (List<MapTileMaster>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetChargeItemMaster(Action<GetChargeItemMasterResponse> success)
		{
			return GetChargeItemMaster(success, null, null, null);
		}

		/// <summary>
		/// Reads one List&lt;ChargeItemMaster&gt;.
		/// </summary>
		public IEnumerator GetChargeItemMaster(Action<GetChargeItemMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetChargeItemMaster");

                var res = new GetChargeItemMasterResponse()
                    {
                        ChargeItemMst = (List<ChargeItemMaster>)arguments[0],
                    };

                success(res);
            }
            yield return null;
		}

        public IEnumerator GetSmallMasters(Action<GetSmallMastersResponse> success)
        {
            return GetSmallMasters(success, null, null, null);
        }

        /// <summary>
        /// Reads a single SmallMasters object, not a list.
        /// </summary>
        public IEnumerator GetSmallMasters(Action<GetSmallMastersResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetSmallMasters");

                var res = new GetSmallMastersResponse()
                    {
                        SmallMasters = (SmallMasters)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetCpProductMaster(string deviceName, Action<GetCpProductMasterResponse> success)
        {
            return GetCpProductMaster(deviceName, success, null, null, null);
        }

        /// <summary>
        /// Reads five entries: bool?, List&lt;CpProductMaster&gt;, two strings,
        /// List&lt;CPPurchaseLimit&gt;. The first slot accepts null because of its bool? cast.
        /// </summary>
        public IEnumerator GetCpProductMaster(string deviceName, Action<GetCpProductMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetCpProductMaster");

                var res = new GetCpProductMasterResponse()
                    {
                        SollerenSmartictUnregistered = (bool?)arguments[0],
                        CpProductMst = (List<CpProductMaster>)arguments[1],
                        CampaignMessage = (string)arguments[2],
                        MaintenanceMessage = (string)arguments[3],
                        CpPurchaseLimits = (List<CPPurchaseLimit>)arguments[4],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetLotMaster(Action<GetLotMasterResponse> success)
        {
            return GetLotMaster(success, null, null, null);
        }

        /// <summary>
        /// LotMst is a single LotMaster, so a list at index 0 throws InvalidCastException.
        /// </summary>
        public IEnumerator GetLotMaster(Action<GetLotMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetLotMaster");

                var res = new GetLotMasterResponse()
                    {
                        LotMst = (LotMaster)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

		public IEnumerator GetBoxLotMaster(Action<GetBoxLotMasterResponse> success)
        {
            return GetBoxLotMaster(success, null, null, null);
        }

        /// <summary>
        /// Reads one List&lt;BoxLotMaster&gt;.
        /// </summary>
        public IEnumerator GetBoxLotMaster(Action<GetBoxLotMasterResponse> success, RpcoderErrorHandler error, 
            Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetBoxLotMaster");

                var res = new GetBoxLotMasterResponse()
                    {
                        BoxLotMst = (List<BoxLotMaster>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

		public IEnumerator GetUnitUnlockMaster(Action<GetUnitUnlockMasterResponse> success)
        {
            return GetUnitUnlockMaster(success, null, null, null);
        }

        /// <summary>
        /// Reads one List&lt;UnitUnlockMaster&gt;.
        /// </summary>
        public IEnumerator GetUnitUnlockMaster(Action<GetUnitUnlockMasterResponse> success, RpcoderErrorHandler error,
			Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetUnitUnlockMaster");
                var res = new GetUnitUnlockMasterResponse()
                {
                    UnitUnlockMaster = (List<UnitUnlockMaster>)arguments[0],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetWarTacticsMaster(Action<GetWarTacticsMasterResponse> success)
        {
			return GetWarTacticsMaster(success, null, null, null);
        }

        /// <summary>
        /// Reads one List&lt;WarTacticsMaster&gt;.
        /// </summary>
        public IEnumerator GetWarTacticsMaster(Action<GetWarTacticsMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetWarTacticsMaster");

                var res = new GetWarTacticsMasterResponse()
                    {
                        WarTacticsMaster = (List<WarTacticsMaster>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetStrifeTacticsMaster(Action<GetStrifeTacticsMasterResponse> success)
        {
            return GetStrifeTacticsMaster(success, null, null, null);
        }

        /// <summary>
        /// StrifeTacticsMaster holds a List&lt;WarTacticsMaster&gt;, the same element type the war
        /// call uses.
        /// </summary>
        public IEnumerator GetStrifeTacticsMaster(Action<GetStrifeTacticsMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetStrifeTacticsMaster");

                var res = new GetStrifeTacticsMasterResponse()
                    {
                        StrifeTacticsMaster = (List<WarTacticsMaster>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

		public IEnumerator GetMedalPrizeList(Action<GetMedalPrizeListResponse> success)
		{
			return GetMedalPrizeList(success, null, null, null);
		}

		/// <summary>
		/// Reads one List&lt;MedalPrizeItem&gt;.
		/// </summary>
		public IEnumerator GetMedalPrizeList(Action<GetMedalPrizeListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetMedalPrizeList");

                var res = new GetMedalPrizeListResponse()
                    {
                        MedalPrizes = (List<MedalPrizeItem>)arguments[0],
                    };

                success(res);
            }
            yield return null;
		}

		public IEnumerator ExchangeMedalPrize(int prizeId, Action<ExchangeMedalPrizeResponse> success)
		{
			return ExchangeMedalPrize(prizeId, success, null, null, null);
		}

		/// <summary>
		/// Reads a UserPoint, then the MedalPrizeItem; prizeId does not choose the prize.
		/// </summary>
		public IEnumerator ExchangeMedalPrize(int prizeId, Action<ExchangeMedalPrizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("ExchangeMedalPrize");

                var res = new ExchangeMedalPrizeResponse()
                    {
						UserPoint = (UserPoint)arguments[0],
						MedalPrize = (MedalPrizeItem)arguments[1],
                    };

                success(res);
            }
            yield return null;
		}

        public IEnumerator GetPresentItemList(Action<GetPresentItemListResponse> success)
        {
            return GetPresentItemList(success, null, null, null);
        }

        /// <summary>
        /// Reads one List&lt;PresentItem&gt;.
        /// </summary>
        public IEnumerator GetPresentItemList(Action<GetPresentItemListResponse> success, RpcoderErrorHandler error, 
            Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetPresentItemList");

                var res = new GetPresentItemListResponse()
                    {
                        PresentItems = (List<PresentItem>)arguments[0],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator ReceivePresentItem(IEnumerable<int> presentIds, bool isExcessResourceReceive,
            Action<ReceivePresentItemResponse> success)
        {
            return ReceivePresentItem(presentIds, isExcessResourceReceive, success, null, null, null);
        }

        /// <summary>
        /// Reads a UserPoint, a bool warning flag and a List&lt;int?&gt; of received ids.
        /// isExcessResourceReceive does not change the flag; index 1 decides it.
        /// </summary>
        public IEnumerator ReceivePresentItem(IEnumerable<int> presentIds, bool isExcessResourceReceive, 
            Action<ReceivePresentItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("ReceivePresentItem");

                var res = new ReceivePresentItemResponse()
                    {
                        UserPoint = (UserPoint)arguments[0],
                        IsExcessResourceWarning = (bool)arguments[1],
                        ReceivedPresentIds = (List<int?>)arguments[2],
                    };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetWarInfo(Action<GetWarInfoResponse> success)
        {
            return GetWarInfo(success, null, null, null);
        }

        /// <summary>
        /// Reads nineteen entries, indices 0 to 18. Indices 0, 1, 2, 13 and 14 must be boxed ints,
        /// and 18 a boxed bool. Index 17 is bool? and accepts null. A list that stops at index 17
        /// throws when index 18 is read.
        /// </summary>
        public IEnumerator GetWarInfo(Action<GetWarInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetWarInfo");

                var res = new GetWarInfoResponse()
                    {
                        WarState = (int)arguments[0],
                        MaxSetCardNum = (int)arguments[1],
                        MaxVillageNum = (int)arguments[2],
                        AllianceWarList = (List<AllianceWarInfo>)arguments[3],
                        WarMatchingTime = (string)arguments[4],
                        WarMatchingCondition = (string)arguments[5],
                        WarPreparationEndTime = (string)arguments[6],
                        WarStartTime = (string)arguments[7],
                        WarEndTime = (string)arguments[8],
                        NextRankingUpdateDate = (string)arguments[9],
                        MyRank = (RankingEntry)arguments[10],
                        AllianceRankReward = (RewardItem)arguments[11],
                        PersonalScoreReward = (RewardItem)arguments[12],
                        ChatPollingInterval = (int)arguments[13],
                        DispatchCancellationLimitTime = (int)arguments[14],
                        WarTileVersion = (string)arguments[15],
                        WarResult = (WarResult)arguments[16],
                        IsShowWarMembers = (bool?)arguments[17],
                        IsVisibleStrifeButton = (bool)arguments[18],
                    };

                success(res);
            }
            yield return null;
        }

		public IEnumerator GetStrifeInfo(Action<GetStrifeInfoResponse> success)
		{
			return GetStrifeInfo(success, null, null, null);
		}

		/// <summary>
		/// Reads eight entries: StrifeUserInfo, WarInfo, CurrentWarMatchInfo, List&lt;WarMatch&gt;,
		/// two RewardItem values, WarResult and an error string. All are reference casts, so any
		/// slot may be null.
		/// </summary>
		public IEnumerator GetStrifeInfo(Action<GetStrifeInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = this.GetDummySuccess("GetStrifeInfo");

				var res = new GetStrifeInfoResponse()
				{
					StrifeUser = (StrifeUserInfo)arguments[0],
					StrifeInfo = (WarInfo)arguments[1],
					CurrentWarMatch = (CurrentWarMatchInfo)arguments[2],
					WarMatches = (List<WarMatch>)arguments[3],
					TeamRankReward = (RewardItem)arguments[4],
					PersonalScoreReward = (RewardItem)arguments[5],
					WarResult = (WarResult)arguments[6],
					ErrorMessage = (string)arguments[7],
				};

				success(res);
			}
			yield return null;
		}

		public IEnumerator GetCurrentStrifeMatchInfo(Action<GetCurrentStrifeMatchInfoResponse> success)
		{
			return GetCurrentStrifeMatchInfo(success, null, null, null);
		}

		/// <summary>
		/// Reads one CurrentWarMatchInfo at index 0.
		/// </summary>
		public IEnumerator GetCurrentStrifeMatchInfo(Action<GetCurrentStrifeMatchInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = this.GetDummySuccess("GetCurrentStrifeMatchInfo");

				var res = new GetCurrentStrifeMatchInfoResponse()
				{
					StrifeMatchInfo = (CurrentWarMatchInfo)arguments[0],
				};

				success(res);
			}
			yield return null;
		}

		public IEnumerator RegisterStrife(int warMatchId, Action<RegisterStrifeResponse> success)
		{
			return RegisterStrife(warMatchId, success, null, null, null);
		}

		/// <summary>
		/// Reads one WarMatch; warMatchId does not select it.
		/// </summary>
		public IEnumerator RegisterStrife(int warMatchId, Action<RegisterStrifeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = this.GetDummySuccess("RegisterStrife");

				var res = new RegisterStrifeResponse()
				{
					WarMatch = (WarMatch)arguments[0],
				};

				success(res);
			}
			yield return null;
		}

		public IEnumerator DissolveStrife(Action<DissolveStrifeResponse> success)
		{
			return DissolveStrife(success, null, null, null);
		}

		/// <summary>
		/// Empty response without lookup.
		/// </summary>
		public IEnumerator DissolveStrife(Action<DissolveStrifeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var res = new DissolveStrifeResponse();

				success(res);
			}
			yield return null;
		}

		public IEnumerator UseWarTactics(int tacticsId, Action<UseWarTacticsResponse> success)
        {
            return UseWarTactics(tacticsId, success, null, null, null);
        }

        /// <summary>
        /// UseTime is the string at index 0; tacticsId is not checked.
        /// </summary>
        public IEnumerator UseWarTactics(int tacticsId, Action<UseWarTacticsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
				var arguments = this.GetDummySuccess("UseWarTactics");
                var res = new UseWarTacticsResponse() { UseTime = (string)arguments[0] };
                success(res);
            }
            yield return null;
        }

        public IEnumerator UseStrifeTactics(int tacticsId, Action<UseStrifeTacticsResponse> success)
        {
            return UseStrifeTactics(tacticsId, success, null, null, null);
        }

        /// <summary>
        /// Same single UseTime string, under "UseStrifeTactics".
        /// </summary>
        public IEnumerator UseStrifeTactics(int tacticsId, Action<UseStrifeTacticsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("UseStrifeTactics");
                var res = new UseStrifeTacticsResponse() { UseTime = (string)arguments[0] };
                success(res);
            }
            yield return null;
        }

        public IEnumerator GetEffectualWarTactics(Action<GetEffectualWarTacticsResponse> success)
        {
            return GetEffectualWarTactics(success, null, null, null);
        }

        /// <summary>
        /// EffectualTactics needs a List&lt;int?&gt;.
        /// </summary>
        public IEnumerator GetEffectualWarTactics(Action<GetEffectualWarTacticsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetEffectualWarTactics");
                var res = new GetEffectualWarTacticsResponse()
                    {EffectualTactics = (List<int?>)arguments[0]};
                success(res);
            }
            yield return null;
        }

        public IEnumerator GetWarControlRatio(int villageId, Action<GetWarControlRatioResponse> success)
        {
            return GetWarControlRatio(villageId, success, null, null, null);
        }

        /// <summary>
        /// Reads one List&lt;WarControlRatio&gt; for any villageId.
        /// </summary>
        public IEnumerator GetWarControlRatio(int villageId, Action<GetWarControlRatioResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetWarControlRatio");
                var res = new GetWarControlRatioResponse()
                    {ControlRatio = (List<WarControlRatio>)arguments[0]};
                success(res);
            }
            yield return null;
        }

        public IEnumerator GetWarMapInfo(int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, string clientLastMapSyncTime, Action<GetWarMapInfoResponse> success)
        {
            return GetWarMapInfo(clientLatestChatId, clientLastUseTacticsTime, hasTerritoryQueue, hasBattleQueue, clientLastMapSyncTime, success, null, null, null);
        }

        /// <summary>
        /// Reads seven entries: int, int?, List&lt;WarChatMessage&gt;, bool, bool, int?, string.
        /// Indices 0, 3 and 4 cannot be null. The client's chat id and times do not reach the
        /// response.
        /// </summary>
        public IEnumerator GetWarMapInfo(int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, string clientLastMapSyncTime, Action<GetWarMapInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetWarMapInfo");
                var res = new GetWarMapInfoResponse()
                    {
                        WarReport = (int)arguments[0],
                        ServerLatestChatId = (int?) arguments[1],
                        ChatMessages = (List<WarChatMessage>) arguments[2],
                        SynchronizeFlg = (bool) arguments[3],
                        MapSynchronizeFlg = (bool) arguments[4],
                        LatestUseTacticsId = (int?) arguments[5],
                        LatestUseTacticsTime = (string) arguments[6],
                    };
                success(res);
            }
            yield return null;
        }

		public IEnumerator GetStrifeMapInfo(int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, string clientLastMapSyncTime, Action<GetStrifeMapInfoResponse> success)
		{
			return GetStrifeMapInfo(clientLatestChatId, clientLastUseTacticsTime, hasTerritoryQueue, hasBattleQueue, clientLastMapSyncTime, success, null, null, null);
		}

		/// <summary>
		/// Same seven-entry order as GetWarMapInfo, with the first int filling StrifeReport.
		/// </summary>
		public IEnumerator GetStrifeMapInfo(int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, string clientLastMapSyncTime, Action<GetStrifeMapInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
            if (!HandleError(error))
            {
				var arguments = this.GetDummySuccess("GetStrifeMapInfo");
                var res = new GetStrifeMapInfoResponse()
                {
					StrifeReport = (int)arguments[0],
					ServerLatestChatId = (int?)arguments[1],
					ChatMessages = (List<WarChatMessage>)arguments[2],
					SynchronizeFlg = (bool)arguments[3],
					MapSynchronizeFlg = (bool)arguments[4],
					LatestUseTacticsId = (int?)arguments[5],
					LatestUseTacticsTime = (string)arguments[6],
                };
                success(res);
            }
            yield return null;
		}

        public IEnumerator SetWarAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetWarAllianceBookmarkMapResponse> success)
        {
            return SetWarAllianceBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null);
        }

        /// <summary>
        /// Reads one BookmarkMap under the war alliance key.
        /// </summary>
        public IEnumerator SetWarAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetWarAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("SetWarAllianceBookmarkMap");

                var res = new SetWarAllianceBookmarkMapResponse()
                {
                    BookmarkMap = (BookmarkMap)arguments[0],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator SetStrifeTeamBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetStrifeTeamBookmarkMapResponse> success)
        {
            return SetStrifeTeamBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null);
        }

        /// <summary>
        /// Reads one BookmarkMap under the strife team key.
        /// </summary>
        public IEnumerator SetStrifeTeamBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetStrifeTeamBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("SetStrifeTeamBookmarkMap");

                var res = new SetStrifeTeamBookmarkMapResponse()
                {
                    BookmarkMap = (BookmarkMap)arguments[0],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator DeleteWarAllianceBookmarkMap(int bookmarkMapId, Action<DeleteWarAllianceBookmarkMapResponse> success)
        {
            return DeleteWarAllianceBookmarkMap(bookmarkMapId, success, null, null, null);
        }

        /// <summary>
        /// Echoes the registered int, not the bookmarkMapId argument.
        /// </summary>
        public IEnumerator DeleteWarAllianceBookmarkMap(int bookmarkMapId, Action<DeleteWarAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("DeleteWarAllianceBookmarkMap");

                var res = new DeleteWarAllianceBookmarkMapResponse()
                {
                    BookmarkMapId = (int)arguments[0],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator DeleteStrifeTeamBookmarkMap(int bookmarkMapId, Action<DeleteStrifeTeamBookmarkMapResponse> success)
        {
            return DeleteStrifeTeamBookmarkMap(bookmarkMapId, success, null, null, null);
        }

        /// <summary>
        /// Echoes the registered int under the strife team key.
        /// </summary>
        public IEnumerator DeleteStrifeTeamBookmarkMap(int bookmarkMapId, Action<DeleteStrifeTeamBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("DeleteStrifeTeamBookmarkMap");

                var res = new DeleteStrifeTeamBookmarkMapResponse()
                {
                    BookmarkMapId = (int)arguments[0],
                };

                success(res);
            }
            yield return null;
        }

        public IEnumerator GetWarMemberInfo(Action<GetWarMemberInfoResponse> success)
        {
            return GetWarMemberInfo(success, null, null, null);
        }

        /// <summary>
        /// Reads seven entries: three WarRanking values, a string, two int? and a string. AllyNum
        /// and OpponentNum accept null.
        /// </summary>
        public IEnumerator GetWarMemberInfo(Action<GetWarMemberInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (!HandleError(error))
            {
                var arguments = this.GetDummySuccess("GetWarMemberInfo");

                var res = new GetWarMemberInfoResponse()
                    {
                        PointRanking = (WarRanking)arguments[0],
                        DefenceRanking = (WarRanking)arguments[1],
                        AttackRanking = (WarRanking)arguments[2],
                        RankingDate = (string)arguments[3],
                        AllyNum = (int?)arguments[4],
                        OpponentNum = (int?)arguments[5],
                        NextUpdateDate = (string)arguments[6],
                    };

                success(res);
            }
            yield return null;
        }

		public IEnumerator GetStrifeMemberInfo(Action<GetStrifeMemberInfoResponse> success)
		{
			return GetStrifeMemberInfo(success, null, null, null);
		}

		/// <summary>
		/// Same seven-entry order as GetWarMemberInfo, from "GetStrifeMemberInfo".
		/// </summary>
		public IEnumerator GetStrifeMemberInfo(Action<GetStrifeMemberInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = this.GetDummySuccess("GetStrifeMemberInfo");

				var res = new GetStrifeMemberInfoResponse()
                {
					PointRanking = (WarRanking)arguments[0],
					DefenceRanking = (WarRanking)arguments[1],
					AttackRanking = (WarRanking)arguments[2],
					RankingDate = (string)arguments[3],
					AllyNum = (int?)arguments[4],
					OpponentNum = (int?)arguments[5],
					NextUpdateDate = (string)arguments[6],
				};

				success(res);
			}
			yield return null;
		}

		public IEnumerator GetPictureBox(Action<GetPictureBoxResponse> success)
		{
			return GetPictureBox(success, null, null, null);
		}

		/// <summary>
		/// Reads a List&lt;int?&gt; of card numbers and a List&lt;PictureBoxRewardItem&gt;.
		/// </summary>
		public IEnumerator GetPictureBox(Action<GetPictureBoxResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var arguments = this.GetDummySuccess("GetPictureBox");

				var res = new GetPictureBoxResponse()
                {
					CardNumbers = (List<int?>)arguments[0],
					Rewards = (List<PictureBoxRewardItem>)arguments[1],
				};

				success(res);
			}
			yield return null;
		}

		public IEnumerator AcquirePictureBoxReward(PictureBoxRewardItem reward, Action<AcquirePictureBoxRewardResponse> success)
		{
			return AcquirePictureBoxReward(reward, success, null, null, null);
		}

		/// <summary>
		/// Empty response; the reward argument is not recorded.
		/// </summary>
		public IEnumerator AcquirePictureBoxReward(PictureBoxRewardItem reward, Action<AcquirePictureBoxRewardResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
				var res = new AcquirePictureBoxRewardResponse();

				success(res);
			}
			yield return null;
		}

		public IEnumerator GetOperatedTerritoryInfo(Action<GetOperatedTerritoryInfoResponse> success)
		{
			return GetOperatedTerritoryInfo(success, null, null, null);
		}

		/// <summary>
		/// Reads one OperatedTerritoryInfo at index 0.
		/// </summary>
		public IEnumerator GetOperatedTerritoryInfo(Action<GetOperatedTerritoryInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (!HandleError(error))
			{
                var arguments = this.GetDummySuccess("GetOperatedTerritoryInfo");

                var res = new GetOperatedTerritoryInfoResponse()
					{
						OperatedTerritoryInfo=(OperatedTerritoryInfo)arguments[0]
					};

				success(res);
			}
			yield return null;
		}

        /// <summary>
        /// A handler passed to the call wins over the ErrorHandler property. With an error stored
        /// and both null, invoking the property throws NullReferenceException. Returns true once
        /// the error is reported, so the caller skips its success path, and false when no error is
        /// stored.
        /// </summary>
        private bool HandleError(RpcoderErrorHandler errorHandler)
        {
            if (this.IsError)
            {
				if (errorHandler != null)
                {
					// Passes the stored error's type, message and target scene unchanged, so every
					// failing call reports the same values.
					errorHandler(error.ErrorType, error.Message, error.TargetScene);
                }
                else
                {
                    this.ErrorHandler(error.ErrorType, error.Message, error.TargetScene);
                }
                // The stored error is left in place, so the next call also fails.
                return true;
            }
            return false;
        }
    }
}
