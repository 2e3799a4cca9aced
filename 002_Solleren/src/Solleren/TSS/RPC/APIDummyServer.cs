/*
 * Wraps another APIInterface and forwards each endpoint call to it, unless a substitute "Logic"
 * delegate has been assigned for that endpoint. When a substitute is set, the method copies its
 * arguments into a request object. It wraps the caller's success callback so the same result is
 * also raised through Responded as JsonData. It then runs the substitute's enumerator under
 * RunWithCancellationToken. The error handler, base URL, logger, common parameters and the
 * Responded event all read and write the wrapped instance, so those settings are shared with it;
 * CustomValidator is the one setting kept on the wrapper itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
    public partial class APIDummyServer : APIInterface, IResponseRaiser {

        /// <summary>
        /// The wrapped implementation, set once by the constructor. Every forwarded endpoint and
        /// every shared setting goes through this reference, so it has to be non-null before any
        /// member is used.
        /// </summary>
        private APIInterface _api;

        public APIDummyServer(APIInterface api) {
            _api = api;
        }

        /// <summary>
        /// Subscriptions go straight to the wrapped instance, so a handler attached here is the
        /// same handler attached to _api. Responses produced by a substitute Logic reach these
        /// handlers through RaiseResponded below.
        /// </summary>
        public event Action<JsonData> Responded {
            add { _api.Responded += value; }
            remove { _api.Responded -= value; }
        }

        /// <summary>
        /// This is an explicit interface implementation, so it is reached only through an
        /// IResponseRaiser cast, as the success wrappers do. It forwards only when the wrapped
        /// object also implements IResponseRaiser. Otherwise the call is a silent no-op, and
        /// substitute responses reach no Responded listener.
        /// </summary>
        void IResponseRaiser.RaiseResponded(JsonData jsonData) {
            IResponseRaiser responseRaiser = _api as IResponseRaiser;
            if (responseRaiser != null) {
                responseRaiser.RaiseResponded(jsonData);
            }
        }

        /// <summary>
        /// Every endpoint below falls back to this handler with "error ?? ErrorHandler" when the
        /// caller passes no error callback. Because it reads the wrapped instance at call time,
        /// changing it on either object affects both.
        /// </summary>
        public RpcoderErrorHandler ErrorHandler {
            get { return _api.ErrorHandler; }
            set { _api.ErrorHandler = value; }
        }
        /// <summary>
        /// Kept on the wrapped instance. A forwarded call uses whatever URL _api holds, while
        /// substitute Logic delegates receive no URL from this class.
        /// </summary>
        public string BaseUrl {
            get { return _api.BaseUrl; }
            set { _api.BaseUrl = value; }
        }
        /// <summary>
        /// This is an auto-property stored on the wrapper, unlike the surrounding settings.
        /// Assigning it does not change the wrapped instance.
        /// </summary>
        public System.Func<string, string> CustomValidator { get; set; }
        /// <summary>
        /// This property gets and sets the wrapped instance's logger directly. Nothing in the
        /// substitute path writes to it.
        /// </summary>
        public System.Action<string> Logger {
            get { return _api.Logger; }
            set { _api.Logger = value; }
        }
        /// <summary>
        /// Parameters are added to the wrapped instance, so they can affect only calls that are
        /// forwarded to _api. The request objects built for substitute Logic delegates carry just
        /// the method's own arguments.
        /// </summary>
        public void AddCommonParameter(string key, string value) {
            _api.AddCommonParameter(key, value);
        }
        /// <summary>
        /// Returns whatever the wrapped instance reports for the removed key, unchanged.
        /// </summary>
        public string RemoveCommonParameter(string key) {
            return _api.RemoveCommonParameter(key);
        }

        /// <summary>
        /// Steps the substitute enumerator one item at a time and calls the cancellation check
        /// after each step that yields a value. If cancellation throws, the exception surfaces from
        /// the outer MoveNext. For example, a logic that yields three times triggers three checks.
        /// The final MoveNext that returns false is not followed by a check, and no check runs
        /// before the first step. Yielded values, including nested enumerators, are passed up
        /// unchanged for the consumer to handle.
        /// </summary>
        IEnumerator RunWithCancellationToken(IEnumerator logic, Action throwIfCancelRequested) {
            while (logic.MoveNext()) {
                if (throwIfCancelRequested != null) {
                    throwIfCancelRequested();
                }
                yield return logic.Current;
            }
        }

        /// <summary>
        /// When non-null, replaces the forwarded call. The delegate receives a request whose
        /// Success and Error are already wired. It must call Success itself for the caller's
        /// callback and Responded to fire. The enumerator it returns is what the caller ends up
        /// iterating.
        /// </summary>
        public System.Func<GetForceLoginWorldRequest, IEnumerator> GetForceLoginWorldLogic { get; set; }
        /// <summary>
        /// Passes null for the error, cancellation and progress arguments. The full overload then
        /// resolves the error callback to ErrorHandler.
        /// </summary>
        public IEnumerator GetForceLoginWorld(Action<GetForceLoginWorldResponse> success) { return GetForceLoginWorld( success, null, null, null); }
        public IEnumerator GetForceLoginWorld(Action<GetForceLoginWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // The substitute is chosen per call by reading the property now. Assigning or clearing
            // it later does not affect an enumerator already returned.
            if (GetForceLoginWorldLogic != null) {
                // The Logic delegate is invoked immediately, while the request is built. Only the
                // iteration of its result is deferred.
                IEnumerator logic = GetForceLoginWorldLogic(
                new GetForceLoginWorldRequest() {
                    Success = (x) => {
                        // The caller's callback runs first, then Responded fires. If success is
                        // null, a NullReferenceException is thrown before Responded is raised. The
                        // response is serialized with ToJson and reparsed by JsonMapper.ToObject,
                        // so listeners get a JsonData tree rather than the typed object.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler
                });
                // reportProgress is not passed on here, so no progress is reported while a
                // substitute Logic is running.
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            } else {
                // The forwarded call receives the resolved error handler rather than a possibly
                // null argument, along with the caller's cancellation and progress callbacks
                // unchanged.
                return _api.GetForceLoginWorld(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Same substitution contract as GetForceLoginWorldLogic. The request additionally carries
        /// the user id and name.
        /// </summary>
        public System.Func<GetForceLoginUserRequest, IEnumerator> GetForceLoginUserLogic { get; set; }
        /// <summary>
        /// userId is nullable and is passed through as given, including null, to both the
        /// substitute request and the forwarded call.
        /// </summary>
        public IEnumerator GetForceLoginUser(int? userId,string userName, Action<GetForceLoginUserResponse> success) { return GetForceLoginUser(userId, userName, success, null, null, null); }
        public IEnumerator GetForceLoginUser(int? userId,string userName, Action<GetForceLoginUserResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // Both branches receive the same two arguments. Only the substitute branch wraps
            // success to also raise Responded.
            if (GetForceLoginUserLogic != null) {
                IEnumerator logic = GetForceLoginUserLogic(
                new GetForceLoginUserRequest() {
                    UserId = userId,
                    UserName = userName,
                    Success = (x) => {
                        // Same order as every endpoint here: caller first, then the JsonData copy
                        // to Responded listeners.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler
                });
                // As in each substitute branch, progress reporting is dropped and only the
                // cancellation check is applied between steps.
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            } else {
                // The forwarded call's own completion path decides whether Responded fires. This
                // wrapper adds nothing to it.
                return _api.GetForceLoginUser(userId,userName, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// 強制ログイン
        /// </summary>
        public System.Func<ForceLoginRequest, IEnumerator> ForceLoginLogic { get; set; }
        /// <summary>
        /// 強制ログイン
        /// </summary>
        public IEnumerator ForceLogin(string contractVersion,int userId,string deviceName,string deviceToken,bool isNotStealth,string adminName,string adminPasswd,string adminUnixtimestamp,string adminHash, Action<ForceLoginResponse> success) { return ForceLogin(contractVersion, userId, deviceName, deviceToken, isNotStealth, adminName, adminPasswd, adminUnixtimestamp, adminHash, success, null, null, null); }
        /// <summary>
        /// 強制ログイン
        /// </summary>
        public IEnumerator ForceLogin(string contractVersion,int userId,string deviceName,string deviceToken,bool isNotStealth,string adminName,string adminPasswd,string adminUnixtimestamp,string adminHash, Action<ForceLoginResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // When set, the substitute receives all nine login and admin fields copied one-to-one
            // into ForceLoginRequest. No value is transformed or checked on the way.
            if (ForceLoginLogic != null) {
                IEnumerator logic = ForceLoginLogic(
                new ForceLoginRequest() {
                    ContractVersion = contractVersion,
                    UserId = userId,
                    DeviceName = deviceName,
                    DeviceToken = deviceToken,
                    IsNotStealth = isNotStealth,
                    AdminName = adminName,
                    AdminPasswd = adminPasswd,
                    AdminUnixtimestamp = adminUnixtimestamp,
                    AdminHash = adminHash,
                    Success = (x) => {
                        // success is captured by the lambda, so the substitute may call Success at
                        // any later step of its enumerator, not only during the first MoveNext.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler
                });
                // Cancellation is checked only between the substitute's yields. A substitute that
                // does all its work before its first yield cannot be interrupted by this check.
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            } else {
                // Without a substitute, the arguments go to the wrapped instance in the same order
                // they were received.
                return _api.ForceLogin(contractVersion, userId, deviceName, deviceToken, isNotStealth, adminName, adminPasswd, adminUnixtimestamp, adminHash, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// 一般ユーザ向けログイン機能
        /// </summary>
        public System.Func<UserLoginGameOAuthRequest, IEnumerator> UserLoginGameOAuthLogic { get; set; }
        /// <summary>
        /// 一般ユーザ向けログイン機能
        /// </summary>
        public IEnumerator UserLoginGameOAuth(string contractVersion,string loginToken,string deviceName,string deviceToken,string clientVersion,bool? isMobageSession, Action<UserLoginGameOAuthResponse> success) { return UserLoginGameOAuth(contractVersion, loginToken, deviceName, deviceToken, clientVersion, isMobageSession, success, null, null, null); }
        /// <summary>
        /// 一般ユーザ向けログイン機能
        /// </summary>
        public IEnumerator UserLoginGameOAuth(string contractVersion,string loginToken,string deviceName,string deviceToken,string clientVersion,bool? isMobageSession, Action<UserLoginGameOAuthResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // isMobageSession is nullable and is copied as is, so a substitute must handle null
            // itself.
            if (UserLoginGameOAuthLogic != null) {
                IEnumerator logic = UserLoginGameOAuthLogic(
                new UserLoginGameOAuthRequest() {
                    ContractVersion = contractVersion,
                    LoginToken = loginToken,
                    DeviceName = deviceName,
                    DeviceToken = deviceToken,
                    ClientVersion = clientVersion,
                    IsMobageSession = isMobageSession,
                    Success = (x) => {
                        // Because success is called before Responded fires, any Responded listener
                        // sees the response after the caller's callback has already acted on it.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler
                });
                // The returned enumerator wraps the substitute. Iterating it drives the
                // substitute's steps with a cancellation check after each one.
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            } else {
                // Forwarding passes the nullable flag and the other five strings through
                // unchanged.
                return _api.UserLoginGameOAuth(contractVersion, loginToken, deviceName, deviceToken, clientVersion, isMobageSession, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Facebookログイントークン取得
        /// </summary>
        public System.Func<GetFacebookLoginTokenRequest, IEnumerator> GetFacebookLoginTokenLogic { get; set; }
        /// <summary>
        /// Facebookログイントークン取得
        /// </summary>
        public IEnumerator GetFacebookLoginToken(string accessToken, Action<GetFacebookLoginTokenResponse> success) { return GetFacebookLoginToken(accessToken, success, null, null, null); }
        /// <summary>
        /// Facebookログイントークン取得
        /// </summary>
        public IEnumerator GetFacebookLoginToken(string accessToken, Action<GetFacebookLoginTokenResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // The only request field is the access token. Success and Error are filled in as in
            // every other endpoint.
            if (GetFacebookLoginTokenLogic != null) {
                IEnumerator logic = GetFacebookLoginTokenLogic(
                new GetFacebookLoginTokenRequest() {
                    AccessToken = accessToken,
                    Success = (x) => {
                        // If the response's ToJson output cannot be parsed by JsonMapper.ToObject,
                        // the exception occurs after the caller's success has already run.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler
                });
                // When throwIfCancelRequested is null, RunWithCancellationToken simply relays the
                // substitute's items.
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            } else {
                // The error fallback is resolved here, so the wrapped instance never receives a
                // null error callback unless ErrorHandler itself is null.
                return _api.GetFacebookLoginToken(accessToken, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// Kakaoログイントークン取得
        /// </summary>
        public System.Func<GetKakaoLoginTokenRequest, IEnumerator> GetKakaoLoginTokenLogic { get; set; }
        /// <summary>
        /// Kakaoログイントークン取得
        /// </summary>
        public IEnumerator GetKakaoLoginToken(string kakaoId, Action<GetKakaoLoginTokenResponse> success) { return GetKakaoLoginToken(kakaoId, success, null, null, null); }
        /// <summary>
        /// Kakaoログイントークン取得
        /// </summary>
        public IEnumerator GetKakaoLoginToken(string kakaoId, Action<GetKakaoLoginTokenResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // Same pattern, with the request carrying only the kakao id.
            if (GetKakaoLoginTokenLogic != null) {
                IEnumerator logic = GetKakaoLoginTokenLogic(
                new GetKakaoLoginTokenRequest() {
                    KakaoId = kakaoId,
                    Success = (x) => {
                        // The Responded copy is built from the response object passed to Success,
                        // so both receivers observe the same result.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            } else {
                // Forwarded with the caller's cancellation and progress callbacks untouched.
                return _api.GetKakaoLoginToken(kakaoId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// When set, the substitute receives just the contract version in its request.
        /// </summary>
        public System.Func<UserLoginGameOAuthDenaRequest, IEnumerator> UserLoginGameOAuthDenaLogic { get; set; }
        /// <summary>
        /// The short overload leaves error, cancellation and progress null, as the other short
        /// overloads do.
        /// </summary>
        public IEnumerator UserLoginGameOAuthDena(string contractVersion, Action<UserLoginGameOAuthDenaResponse> success) { return UserLoginGameOAuthDena(contractVersion, success, null, null, null); }
        public IEnumerator UserLoginGameOAuthDena(string contractVersion, Action<UserLoginGameOAuthDenaResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // Checked per call. Setting it to null restores forwarding for later calls.
            if (UserLoginGameOAuthDenaLogic != null) {
                IEnumerator logic = UserLoginGameOAuthDenaLogic(
                new UserLoginGameOAuthDenaRequest() {
                    ContractVersion = contractVersion,
                    Success = (x) => {
                        // The JsonData copy is raised through the IResponseRaiser cast, which
                        // reaches listeners only if the wrapped object implements that interface.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            } else {
                // Without a substitute, the whole request is handled by the wrapped instance.
                return _api.UserLoginGameOAuthDena(contractVersion, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// モバゲーログイントークン取得(Mobage)
        /// </summary>
        public System.Func<GetOAuthTokenMobageNativeRequest, IEnumerator> GetOAuthTokenMobageNativeLogic { get; set; }
        /// <summary>
        /// モバゲーログイントークン取得(Mobage)
        /// </summary>
        public IEnumerator GetOAuthTokenMobageNative(string deviceName, Action<GetOAuthTokenMobageNativeResponse> success) { return GetOAuthTokenMobageNative(deviceName, success, null, null, null); }
        /// <summary>
        /// モバゲーログイントークン取得(Mobage)
        /// </summary>
        public IEnumerator GetOAuthTokenMobageNative(string deviceName, Action<GetOAuthTokenMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // The request carries only the device name.
            if (GetOAuthTokenMobageNativeLogic != null) {
                IEnumerator logic = GetOAuthTokenMobageNativeLogic(
                new GetOAuthTokenMobageNativeRequest() {
                    DeviceName = deviceName,
                    Success = (x) => {
                        // success must be non-null for Responded to fire on this path, because it
                        // is invoked first.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            } else {
                // The fallback error handler is read at call time, not when the wrapper was built.
                return _api.GetOAuthTokenMobageNative(deviceName, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// モバゲー認証(Mobage)
        /// </summary>
        public System.Func<AuthorizeMobageNativeRequest, IEnumerator> AuthorizeMobageNativeLogic { get; set; }
        /// <summary>
        /// モバゲー認証(Mobage)
        /// </summary>
        public IEnumerator AuthorizeMobageNative(int mobageUserId,string userIdHash,string verifier,string oauthToken,string loginToken,string deviceName,int mobageUserGrade, Action<AuthorizeMobageNativeResponse> success) { return AuthorizeMobageNative(mobageUserId, userIdHash, verifier, oauthToken, loginToken, deviceName, mobageUserGrade, success, null, null, null); }
        /// <summary>
        /// モバゲー認証(Mobage)
        /// </summary>
        public IEnumerator AuthorizeMobageNative(int mobageUserId,string userIdHash,string verifier,string oauthToken,string loginToken,string deviceName,int mobageUserGrade, Action<AuthorizeMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // All seven identity and token fields, including the two ints, are copied into the
            // request unchanged.
            if (AuthorizeMobageNativeLogic != null) {
                IEnumerator logic = AuthorizeMobageNativeLogic(
                new AuthorizeMobageNativeRequest() {
                    MobageUserId = mobageUserId,
                    UserIdHash = userIdHash,
                    Verifier = verifier,
                    OauthToken = oauthToken,
                    LoginToken = loginToken,
                    DeviceName = deviceName,
                    MobageUserGrade = mobageUserGrade,
                    Success = (x) => {
                        // The caller's callback runs before listeners receive the JsonData copy.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            } else {
                // The forwarded call takes the seven fields in their declared order.
                return _api.AuthorizeMobageNative(mobageUserId, userIdHash, verifier, oauthToken, loginToken, deviceName, mobageUserGrade, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// 課金トランザクションID作成(Mobage)
        /// </summary>
        public System.Func<CreateTransactionMobageNativeRequest, IEnumerator> CreateTransactionMobageNativeLogic { get; set; }
        /// <summary>
        /// 課金トランザクションID作成(Mobage)
        /// </summary>
        public IEnumerator CreateTransactionMobageNative(int mobageUserId,string userIdHash,int worldId,string itemId,string deviceName, Action<CreateTransactionMobageNativeResponse> success) { return CreateTransactionMobageNative(mobageUserId, userIdHash, worldId, itemId, deviceName, success, null, null, null); }
        /// <summary>
        /// 課金トランザクションID作成(Mobage)
        /// </summary>
        public IEnumerator CreateTransactionMobageNative(int mobageUserId,string userIdHash,int worldId,string itemId,string deviceName, Action<CreateTransactionMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // The substitute gets the user, hash, world, item and device values as received.
            if (CreateTransactionMobageNativeLogic != null) {
                IEnumerator logic = CreateTransactionMobageNativeLogic(
                new CreateTransactionMobageNativeRequest() {
                    MobageUserId = mobageUserId,
                    UserIdHash = userIdHash,
                    WorldId = worldId,
                    ItemId = itemId,
                    DeviceName = deviceName,
                    Success = (x) => {
                        // Responded listeners on the wrapped instance receive this JsonData copy
                        // just as they would for a forwarded response, provided it implements
                        // IResponseRaiser.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler
                });
                // Progress is not reported on the substitute path, while the forwarded branch
                // passes reportProgress on.
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            } else {
                // Forwarded with the error callback resolved to ErrorHandler when the argument is
                // null.
                return _api.CreateTransactionMobageNative(mobageUserId, userIdHash, worldId, itemId, deviceName, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// 課金(CP)(Mobage)
        /// </summary>
        public System.Func<ChargeCpMobageNativeRequest, IEnumerator> ChargeCpMobageNativeLogic { get; set; }
        /// <summary>
        /// 課金(CP)(Mobage)
        /// </summary>
        public IEnumerator ChargeCpMobageNative(int mobageUserId,string userIdHash,int worldId,string transactionId,string deviceName, Action<ChargeCpMobageNativeResponse> success) { return ChargeCpMobageNative(mobageUserId, userIdHash, worldId, transactionId, deviceName, success, null, null, null); }
        /// <summary>
        /// 課金(CP)(Mobage)
        /// </summary>
        public IEnumerator ChargeCpMobageNative(int mobageUserId,string userIdHash,int worldId,string transactionId,string deviceName, Action<ChargeCpMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // The transaction id is passed in as a string and copied into the request with the
            // other four values.
            if (ChargeCpMobageNativeLogic != null) {
                IEnumerator logic = ChargeCpMobageNativeLogic(
                new ChargeCpMobageNativeRequest() {
                    MobageUserId = mobageUserId,
                    UserIdHash = userIdHash,
                    WorldId = worldId,
                    TransactionId = transactionId,
                    DeviceName = deviceName,
                    Success = (x) => {
                        // As elsewhere, any exception thrown by success stops Responded from being
                        // raised for this response.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            } else {
                // All five arguments go unchanged to the wrapped instance.
                return _api.ChargeCpMobageNative(mobageUserId, userIdHash, worldId, transactionId, deviceName, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// インバイトメッセージ送信(Mobage)
        /// </summary>
        public System.Func<SendInviteMobageNativeRequest, IEnumerator> SendInviteMobageNativeLogic { get; set; }
        /// <summary>
        /// インバイトメッセージ送信(Mobage)
        /// </summary>
        public IEnumerator SendInviteMobageNative(int mobageUserId,string userIdHash,string inviteUserIds,string deviceName, Action<SendInviteMobageNativeResponse> success) { return SendInviteMobageNative(mobageUserId, userIdHash, inviteUserIds, deviceName, success, null, null, null); }
        /// <summary>
        /// インバイトメッセージ送信(Mobage)
        /// </summary>
        public IEnumerator SendInviteMobageNative(int mobageUserId,string userIdHash,string inviteUserIds,string deviceName, Action<SendInviteMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // inviteUserIds is a single string and is copied as is. This class does no splitting
            // or validation.
            if (SendInviteMobageNativeLogic != null) {
                IEnumerator logic = SendInviteMobageNativeLogic(
                new SendInviteMobageNativeRequest() {
                    MobageUserId = mobageUserId,
                    UserIdHash = userIdHash,
                    InviteUserIds = inviteUserIds,
                    DeviceName = deviceName,
                    Success = (x) => {
                        // The JsonData conversion happens on every success, once per call of
                        // Success.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            } else {
                // Forwarding keeps the caller's cancellation callback, so cancellation behaviour
                // there belongs to the wrapped instance.
                return _api.SendInviteMobageNative(mobageUserId, userIdHash, inviteUserIds, deviceName, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// 購入前審査結果取得(MOBAGE)
        /// </summary>
        public System.Func<GetBeforeExaminationMobageNativeRequest, IEnumerator> GetBeforeExaminationMobageNativeLogic { get; set; }
        /// <summary>
        /// 購入前審査結果取得(MOBAGE)
        /// </summary>
        public IEnumerator GetBeforeExaminationMobageNative(string deviceName, Action<GetBeforeExaminationMobageNativeResponse> success) { return GetBeforeExaminationMobageNative(deviceName, success, null, null, null); }
        /// <summary>
        /// 購入前審査結果取得(MOBAGE)
        /// </summary>
        public IEnumerator GetBeforeExaminationMobageNative(string deviceName, Action<GetBeforeExaminationMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // The request carries only the device name, as in GetOAuthTokenMobageNative.
            if (GetBeforeExaminationMobageNativeLogic != null) {
                IEnumerator logic = GetBeforeExaminationMobageNativeLogic(
                new GetBeforeExaminationMobageNativeRequest() {
                    DeviceName = deviceName,
                    Success = (x) => {
                        // The same wrapped callback shape appears in every endpoint, so listeners
                        // see one JsonData per successful call on this path.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            } else {
                // Without a substitute, the wrapped instance handles error and progress reporting
                // itself.
                return _api.GetBeforeExaminationMobageNative(deviceName, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// ログイン情報更新(MOBAGE)
        /// </summary>
        public System.Func<UpdateLoginInfoMobageNativeRequest, IEnumerator> UpdateLoginInfoMobageNativeLogic { get; set; }
        /// <summary>
        /// ログイン情報更新(MOBAGE)
        /// </summary>
        public IEnumerator UpdateLoginInfoMobageNative(int mobageUserId,string userIdHash,string loginToken,int worldId,string deviceName,int mobageUserGrade, Action<UpdateLoginInfoMobageNativeResponse> success) { return UpdateLoginInfoMobageNative(mobageUserId, userIdHash, loginToken, worldId, deviceName, mobageUserGrade, success, null, null, null); }
        /// <summary>
        /// ログイン情報更新(MOBAGE)
        /// </summary>
        public IEnumerator UpdateLoginInfoMobageNative(int mobageUserId,string userIdHash,string loginToken,int worldId,string deviceName,int mobageUserGrade, Action<UpdateLoginInfoMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // The six values, including world id and grade, are copied one-to-one into the
            // request.
            if (UpdateLoginInfoMobageNativeLogic != null) {
                IEnumerator logic = UpdateLoginInfoMobageNativeLogic(
                new UpdateLoginInfoMobageNativeRequest() {
                    MobageUserId = mobageUserId,
                    UserIdHash = userIdHash,
                    LoginToken = loginToken,
                    WorldId = worldId,
                    DeviceName = deviceName,
                    MobageUserGrade = mobageUserGrade,
                    Success = (x) => {
                        // The caller is notified before Responded fires, matching the other
                        // endpoints.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            } else {
                // The arguments are forwarded in the same order as they were received.
                return _api.UpdateLoginInfoMobageNative(mobageUserId, userIdHash, loginToken, worldId, deviceName, mobageUserGrade, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// TStore課金ID作成
        /// </summary>
        public System.Func<CreateTstoreTransactionIDRequest, IEnumerator> CreateTstoreTransactionIDLogic { get; set; }
        /// <summary>
        /// TStore課金ID作成
        /// </summary>
        public IEnumerator CreateTstoreTransactionID(int userId,int worldId,string itemId, Action<CreateTstoreTransactionIDResponse> success) { return CreateTstoreTransactionID(userId, worldId, itemId, success, null, null, null); }
        /// <summary>
        /// TStore課金ID作成
        /// </summary>
        public IEnumerator CreateTstoreTransactionID(int userId,int worldId,string itemId, Action<CreateTstoreTransactionIDResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // Only the user, world and item values go into the request. No common parameters are
            // added on this path.
            if (CreateTstoreTransactionIDLogic != null) {
                IEnumerator logic = CreateTstoreTransactionIDLogic(
                new CreateTstoreTransactionIDRequest() {
                    UserId = userId,
                    WorldId = worldId,
                    ItemId = itemId,
                    Success = (x) => {
                        // Calling Success more than once would run success and raise Responded
                        // each time, since nothing here guards against repeats.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler
                });
                // A cancellation check runs after each step the substitute yields.
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            } else {
                // Forwarded with the resolved error handler.
                return _api.CreateTstoreTransactionID(userId, worldId, itemId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// TStore課金消費要求
        /// </summary>
        public System.Func<ChargeCpTStoreRequest, IEnumerator> ChargeCpTStoreLogic { get; set; }
        /// <summary>
        /// TStore課金消費要求
        /// </summary>
        public IEnumerator ChargeCpTStore(int userId,int worldId,string tid,string txid,string signdata, Action<ChargeCpTStoreResponse> success) { return ChargeCpTStore(userId, worldId, tid, txid, signdata, success, null, null, null); }
        /// <summary>
        /// TStore課金消費要求
        /// </summary>
        public IEnumerator ChargeCpTStore(int userId,int worldId,string tid,string txid,string signdata, Action<ChargeCpTStoreResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // The tid, txid and signdata strings are copied unchanged with the user and world ids.
            if (ChargeCpTStoreLogic != null) {
                IEnumerator logic = ChargeCpTStoreLogic(
                new ChargeCpTStoreRequest() {
                    UserId = userId,
                    WorldId = worldId,
                    Tid = tid,
                    Txid = txid,
                    Signdata = signdata,
                    Success = (x) => {
                        // The response goes to the caller first, then to listeners as reparsed
                        // JsonData.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler
                });
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            } else {
                // All five request values are forwarded in their declared order.
                return _api.ChargeCpTStore(userId, worldId, tid, txid, signdata, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// TStore課金消費要求
        /// </summary>
        public System.Func<ChargeCpTStoreFromUnsolvedRequest, IEnumerator> ChargeCpTStoreFromUnsolvedLogic { get; set; }
        /// <summary>
        /// TStore課金消費要求
        /// </summary>
        public IEnumerator ChargeCpTStoreFromUnsolved(int userId,int worldId, Action<ChargeCpTStoreFromUnsolvedResponse> success) { return ChargeCpTStoreFromUnsolved(userId, worldId, success, null, null, null); }
        /// <summary>
        /// TStore課金消費要求
        /// </summary>
        public IEnumerator ChargeCpTStoreFromUnsolved(int userId,int worldId, Action<ChargeCpTStoreFromUnsolvedResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
            // The request carries only user and world ids. The substitute decides which result to
            // report through Success.
            if (ChargeCpTStoreFromUnsolvedLogic != null) {
                IEnumerator logic = ChargeCpTStoreFromUnsolvedLogic(
                new ChargeCpTStoreFromUnsolvedRequest() {
                    UserId = userId,
                    WorldId = worldId,
                    Success = (x) => {
                        // If success throws, the exception propagates to whoever invoked Success
                        // inside the substitute, and Responded is skipped.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler
                });
                // The substitute's enumerator is wrapped so cancellation can interrupt it between
                // steps.
                return RunWithCancellationToken(logic, throwIfCancelRequested);
            } else {
                // Without a substitute, the call and its error fallback go to the wrapped
                // instance.
                return _api.ChargeCpTStoreFromUnsolved(userId, worldId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// kakaoのフレンド情報取得
        /// </summary>
        public System.Func<GetKakaoFriendsInfoRequest, IEnumerator> GetKakaoFriendsInfoLogic { get; set; }
        /// <summary>
        /// kakaoのフレンド情報取得
        /// </summary>
        public IEnumerator GetKakaoFriendsInfo(int userId,int greetingType,IEnumerable<string> kakaoFriendsIdList, Action<GetKakaoFriendsInfoResponse> success) { return GetKakaoFriendsInfo(userId, greetingType, kakaoFriendsIdList, success, null, null, null); }
    }
}
