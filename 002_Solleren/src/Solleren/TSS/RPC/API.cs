/*
 * Sends requests to a set of server endpoints and turns each reply into a typed response object or
 * an error callback. Each endpoint has a short overload that passes null error, cancel and
 * progress arguments to a full overload. The full overloads shown are iterators: they build the
 * arguments, yield each step of PostTextFromWww or GetTextFromWww so a Unity coroutine can drive
 * the transfer, then either report a transfer failure as TIMEOUT or hand the text to ParseResponse
 * with that endpoint's parser. A per-call error handler falls back to ErrorHandler, and
 * DefaultErrorMessage, BaseUrl and the debug build flag shape each error text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using LitJson.Solleren;
using UnityEngine;

/// <summary>
/// APIクラス
/// コメントなどは自動生成機能にて出力しています
/// 詳細な要件などは、プロトコルの詳細図を参照してください。
/// </summary>
namespace Solleren.TSS.RPC
{
	public partial class API : APIInterface, IResponseRaiser
	{
		/// <summary>
		/// Status strings an RpcoderErrorHandler receives as its first argument; in the request
		/// methods below, TIMEOUT is the one passed when the transfer itself reports error text.
		/// </summary>
		public const string RESTART = "RESTART";                  // サーバーメンテナンス時によるリスタート
		public const string RETENTION = "RETENTION";              // クライアントの古いバージョンにより接続が棄却された
		public const string TRANSITION = "TRANSITION";            // 自社プラットフォームへのログイン要求が行われた場合
		public const string RELOAD = "RELOAD";                    // アップデート完了によるクライアントによるリロード
		public const string UPDATE = "UPDATE";                    // クライアント、サーバー間で規定バージョンの不一致
		public const string TIMEOUT = "TIMEOUT";                  // クライアントからの通信においてレスポンスのタイムアウト
		public const string SESSION_TIMEOUT = "SESSION_TIMEOUT";  // セッションの有効期限切れが発生

		//
		// ただのActionを投げるだけではうまく型付けできなかったのでチューニング
		//
		static ImporterFunc<int, double?> importer1;
		/// <summary>
		/// Static, so each delegate is built once per process, and every constructor call hands the
		/// same instance to JsonMapper.
		/// </summary>
		static ImporterFunc<int, double> importer2;
		static ImporterFunc<int, int?> importer3;

		/// <summary>
		/// Holds the key/value pairs managed by AddCommonParameter and RemoveCommonParameter; it is
		/// per instance, so two API objects keep separate sets, and the Dictionary keeps at most
		/// one value per key.
		/// </summary>
		Dictionary<string, string> commonParameterList = new Dictionary<string, string>();

		/// <summary>
		/// Stores the root that each request path is appended to, so a base "x" with the path
		/// "/startup/game_login.php" gives the URL "x/startup/game_login.php". It then registers
		/// importers that let JSON integers be read into double?, double and int? targets. The
		/// registration goes through the static JsonMapper, not through this object.
		/// </summary>
		public API(string baseUrl)
		{
			BaseUrl = baseUrl;
			// Starts empty, so until a caller sets it, a transfer error message holds only the
			// debug detail, or nothing at all in a release build.
			DefaultErrorMessage = string.Empty;
			// The delegate is created on first construction only, but the RegisterImporter call
			// after it runs on every construction and registers the same delegate instance again.
			if (importer1 == null)
			{
				importer1 = new ImporterFunc<int, double?>(ToNullableDouble);
			}
			JsonMapper.RegisterImporter<int, double?>(importer1);
			if (importer2 == null)
			{
				importer2 = new ImporterFunc<int, double>(ToDouble);
			}
			JsonMapper.RegisterImporter<int, double>(importer2);
			if (importer3 == null)
			{
				importer3 = new ImporterFunc<int, int?>(ToNullableInt);
			}
			JsonMapper.RegisterImporter<int, int?>(importer3);
		}

		#region Response Events.

		/// <summary>
		/// Subscribers receive whatever JsonData is passed to IResponseRaiser.RaiseResponded.
		/// </summary>
		public event Action<JsonData> Responded;
		/// <summary>
		/// Explicit interface implementation, so this can be called only through an IResponseRaiser
		/// reference, not on a variable typed as API.
		/// </summary>
		void IResponseRaiser.RaiseResponded(JsonData jsonData)
		{
			// Copying the delegate first means that if a handler is removed between the null check
			// and the call, the call still goes to a non-null delegate.
			var handler = Responded;
			if (handler != null)
			{
				handler(jsonData);
			}
		}
		#endregion

		/// <summary>
		/// APIのBaseURLを取得する
		/// このAPIクラスがコールする際に利用します
		/// </summary>
		public String BaseUrl { get; set; }

		/// <summary>
		/// Optional sink for text passed to Log; while it is null, Log does nothing.
		/// </summary>
		public Action<String> Logger { get; set; }

		private void Log(String log)
		{
			if (Logger != null)
			{
				Logger(log);
			}
		}

		/// <summary>
		/// Optional string transform used by Validate; while it is null, Validate returns its input
		/// unchanged.
		/// </summary>
		public Func<String, String> CustomValidator { get; set; }

		private String Validate(String source)
		{
			var validator = CustomValidator;
			return validator != null ? CustomValidator(source) : source;
		}


		/// <summary>
		/// 各APIリクエストで共通に付与する文字列セットを追加
		/// 文字列の追加以上のことはしない
		/// AUthのコールが出来た場合に利用するほうが健全がと思います
		/// CommonParametaerへの登録が同一keyの場合、上書き保存はされます。
		/// </summary>
		public void AddCommonParameter(string key, string value)
		{
			// The indexer adds or replaces, so calling twice with the key "a" keeps only the
			// second value and a duplicate key never throws; a null key makes Dictionary throw
			// ArgumentNullException.
			commonParameterList[key] = value;
		}

		/// <summary>
		/// 付与する文字列セットを削除
		/// 指定のキーがあればValueを返却し削除する
		/// 指定のキーがない場合は何もせず空文字
		/// </summary>
		public string RemoveCommonParameter(string key)
		{
			// A missing key returns this empty string, which looks the same to the caller as a
			// stored empty value.
			string value = string.Empty;
			if (commonParameterList.ContainsKey(key))
			{
				value = commonParameterList[key];
				commonParameterList.Remove(key);
			}
			return value;
		}

		/// <summary>
		/// 通信障害などのエラーメッセージ（固定文言）はここで登録しておく
		/// </summary>
		public string DefaultErrorMessage { get; set; }

		/// <summary>
		/// エラーハンドラを直接登録できます
		/// APIの実行時、ハンドラの登録がなく
		/// APIへの通信でエラーを受信した際に通知するハンドラとして利用されます。
		/// </summary>
		public RpcoderErrorHandler ErrorHandler { get; set; }

		/// <summary>
		/// クエリの?と&amp;を付与する
		/// </summary>
		private string AddQueryDelimiter(string source)
		{
			// Compares by value with string.Empty, so a null source is not treated as empty and
			// becomes "&". For example, "" becomes "?", and "?id=1" becomes "?id=1&", ready for
			// the next key=value pair.
			if (source == string.Empty)
			{
				source += "?";
			}
			else
			{
				source += "&";
			}
			return source;
		}

		/// <inheritdoc/>
		public IEnumerator GetForceLoginWorld(Action<GetForceLoginWorldResponse> success)
		{
			// Calling this only creates the iterator; no request is sent until the returned
			// enumerator is advanced, for example by StartCoroutine.
			return this.GetForceLoginWorld(success, null, null, null);
		}

		/// <inheritdoc/>
		public IEnumerator GetForceLoginWorld(Action<GetForceLoginWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// Joined to BaseUrl by plain string concatenation, so whatever separator BaseUrl ends
			// with is kept as it is.
			const string path = @"/admin_tools/force_login_world.php";
			// This endpoint takes no parameters, so args stays an empty JsonData object.
			var args = new JsonData();
			string result = null;
			string errorText = null;
			// Each step is yielded straight up, so the caller's coroutine waits on the transfer.
			// The two lambdas write into the locals above, and those locals are read only after
			// the loop has finished.
			foreach (var step in PostTextFromWww(this.BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => result = x, x => errorText = x))
			{
				yield return step;
			}
			// The fallback is resolved after the transfer, so an ErrorHandler assigned while the
			// request is running is the one used. A handler must exist by then, because it is
			// invoked without a null check.
			if (error == null)
			{
				error = this.ErrorHandler;
			}
			if (errorText != null)
			{
				// Any non-null errorText, even an empty one, is reported under TIMEOUT. In a debug
				// build the message gets a newline, the full URL, the JSON arguments and the raw
				// error appended; otherwise it is only DefaultErrorMessage.
				error(TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : ""), null);
			}
			else
			{
				// ParseResponse gets the endpoint name, the raw text, a parser from JSON to the
				// typed response, and the callbacks. Wrapping success in a lambda means it is read
				// only when ParseResponse calls it.
				this.ParseResponse("GetForceLoginWorld", result, jsonData => GetForceLoginWorldResponse.Parse(jsonData), x => success(x), error);
			}
		}


		/// <inheritdoc/>
		public IEnumerator GetForceLoginUser(int? userId, string userName, Action<GetForceLoginUserResponse> success)
		{
			return this.GetForceLoginUser(userId, userName, success, null, null, null);
		}

		/// <inheritdoc/>
		public IEnumerator GetForceLoginUser(int? userId, string userName, Action<GetForceLoginUserResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			const string path = @"/admin_tools/force_login_user.php";
			var args = new JsonData();
			// パラメータの設定
			if (userId != null) args["user_id"] = userId.Value;
			// Null checks leave a key out instead of sending a JSON null, and userId is unwrapped
			// with .Value so the body holds a plain integer. For example, userId 5 with a null
			// userName gives {"user_id":5}.
			if (userName != null) args["user_name"] = userName;
			string result = null;
			string errorText = null;
			// throwIfCancelRequested and reportProgress are passed to the transfer unchanged;
			// through the short overload both are null.
			foreach (var step in PostTextFromWww(this.BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => result = x, x => errorText = x))
			{
				yield return step;
			}
			if (error == null)
			{
				error = this.ErrorHandler;
			}
			if (errorText != null)
			{
				error(TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : ""), null);
			}
			else
			{
				this.ParseResponse("GetForceLoginUser", result, jsonData => GetForceLoginUserResponse.Parse(jsonData), x => success(x), error);
			}
		}


		/// <inheritdoc/>
		public IEnumerator ForceLogin(string contractVersion, int userId, string deviceName, string deviceToken, bool isNotStealth, string adminName, string adminPasswd, string adminUnixtimestamp, string adminHash, Action<ForceLoginResponse> success)
		{
			return this.ForceLogin(contractVersion, userId, deviceName, deviceToken, isNotStealth, adminName, adminPasswd, adminUnixtimestamp, adminHash, success, null, null, null);
		}

		/// <inheritdoc/>
		public IEnumerator ForceLogin(string contractVersion, int userId, string deviceName, string deviceToken, bool isNotStealth, string adminName, string adminPasswd, string adminUnixtimestamp, string adminHash, Action<ForceLoginResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			const string path = @"/admin_tools/force_login.php";
			var args = new JsonData();
			// パラメータの設定
			args["contract_version"] = contractVersion;
			// Value-type parameters are always written, so user_id and is_not_stealth are present
			// even when they are 0 or false. contractVersion and deviceName are assigned without a
			// null check.
			args["user_id"] = userId;
			args["device_name"] = deviceName;
			if (deviceToken != null) args["device_token"] = deviceToken;
			args["is_not_stealth"] = isNotStealth;
			// The four admin values are each optional and are added only when non-null, so any
			// subset of them can be sent.
			if (adminName != null) args["admin_name"] = adminName;
			if (adminPasswd != null) args["admin_passwd"] = adminPasswd;
			if (adminUnixtimestamp != null) args["admin_unixtimestamp"] = adminUnixtimestamp;
			if (adminHash != null) args["admin_hash"] = adminHash;
			string result = null;
			string errorText = null;
			foreach (var step in PostTextFromWww(this.BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => result = x, x => errorText = x))
			{
				yield return step;
			}
			if (error == null)
			{
				error = this.ErrorHandler;
			}
			if (errorText != null)
			{
				error(TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : ""), null);
			}
			else
			{
				this.ParseResponse("ForceLogin", result, jsonData => ForceLoginResponse.Parse(jsonData), x => success(x), error);
			}
		}


		/// <inheritdoc/>
		public IEnumerator UserLoginGameOAuth(string contractVersion, string loginToken, string deviceName, string deviceToken, string clientVersion, bool? isMobageSession, Action<UserLoginGameOAuthResponse> success)
		{
			return this.UserLoginGameOAuth(contractVersion, loginToken, deviceName, deviceToken, clientVersion, isMobageSession, success, null, null, null);
		}

		/// <inheritdoc/>
		public IEnumerator UserLoginGameOAuth(string contractVersion, string loginToken, string deviceName, string deviceToken, string clientVersion, bool? isMobageSession, Action<UserLoginGameOAuthResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			const string path = @"/startup/game_login.php";
			var args = new JsonData();
			// パラメータの設定
			args["contract_version"] = contractVersion;
			if (loginToken != null) args["login_token"] = loginToken;
			// deviceName is assigned unconditionally, unlike the optional token and version values
			// around it.
			args["device_name"] = deviceName;
			if (deviceToken != null) args["device_token"] = deviceToken;
			if (clientVersion != null) args["client_version"] = clientVersion;
			// isMobageSession is a bool?: null leaves is_mobage_session out, while false sends an
			// explicit false.
			if (isMobageSession != null) args["is_mobage_session"] = isMobageSession.Value;
			string result = null;
			string errorText = null;
			foreach (var step in PostTextFromWww(this.BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => result = x, x => errorText = x))
			{
				yield return step;
			}
			if (error == null)
			{
				error = this.ErrorHandler;
			}
			if (errorText != null)
			{
				error(TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : ""), null);
			}
			else
			{
				this.ParseResponse("UserLoginGameOAuth", result, jsonData => UserLoginGameOAuthResponse.Parse(jsonData), x => success(x), error);
			}
		}


		/// <inheritdoc/>
		public IEnumerator GetFacebookLoginToken(string accessToken, Action<GetFacebookLoginTokenResponse> success)
		{
			return this.GetFacebookLoginToken(accessToken, success, null, null, null);
		}

		/// <inheritdoc/>
		public IEnumerator GetFacebookLoginToken(string accessToken, Action<GetFacebookLoginTokenResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// The request has a single parameter, access_token, which is assigned without a null
			// check.
			const string path = @"/startup/get_facebook_login_token.php";
			var args = new JsonData();
			// パラメータの設定
			args["access_token"] = accessToken;
			string result = null;
			string errorText = null;
			foreach (var step in PostTextFromWww(this.BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => result = x, x => errorText = x))
			{
				yield return step;
			}
			if (error == null)
			{
				error = this.ErrorHandler;
			}
			if (errorText != null)
			{
				error(TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : ""), null);
			}
			else
			{
				this.ParseResponse("GetFacebookLoginToken", result, jsonData => GetFacebookLoginTokenResponse.Parse(jsonData), x => success(x), error);
			}
		}


		/// <inheritdoc/>
		public IEnumerator GetKakaoLoginToken(string kakaoId, Action<GetKakaoLoginTokenResponse> success)
		{
			return this.GetKakaoLoginToken(kakaoId, success, null, null, null);
		}

		/// <inheritdoc/>
		public IEnumerator GetKakaoLoginToken(string kakaoId, Action<GetKakaoLoginTokenResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			const string path = @"/startup/get_kakao_login_token.php";
			var args = new JsonData();
			// パラメータの設定
			args["kakao_id"] = kakaoId;
			string result = null;
			string errorText = null;
			foreach (var step in PostTextFromWww(this.BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => result = x, x => errorText = x))
			{
				yield return step;
			}
			if (error == null)
			{
				error = this.ErrorHandler;
			}
			if (errorText != null)
			{
				// args.ToJson() serializes the request object when the error is built, so the
				// debug text shows exactly the keys that were set.
				error(TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : ""), null);
			}
			else
			{
				this.ParseResponse("GetKakaoLoginToken", result, jsonData => GetKakaoLoginTokenResponse.Parse(jsonData), x => success(x), error);
			}
		}


		/// <inheritdoc/>
		public IEnumerator UserLoginGameOAuthDena(string contractVersion, Action<UserLoginGameOAuthDenaResponse> success)
		{
			return this.UserLoginGameOAuthDena(contractVersion, success, null, null, null);
		}

		/// <inheritdoc/>
		public IEnumerator UserLoginGameOAuthDena(string contractVersion, Action<UserLoginGameOAuthDenaResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// contract_version is the only key sent, and it is assigned even when contractVersion
			// is null.
			const string path = @"/startup/dena_login.php";
			var args = new JsonData();
			// パラメータの設定
			args["contract_version"] = contractVersion;
			string result = null;
			string errorText = null;
			foreach (var step in PostTextFromWww(this.BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => result = x, x => errorText = x))
			{
				yield return step;
			}
			if (error == null)
			{
				error = this.ErrorHandler;
			}
			if (errorText != null)
			{
				error(TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : ""), null);
			}
			else
			{
				this.ParseResponse("UserLoginGameOAuthDena", result, jsonData => UserLoginGameOAuthDenaResponse.Parse(jsonData), x => success(x), error);
			}
		}


		/// <inheritdoc/>
		public IEnumerator GetOAuthTokenMobageNative(string deviceName, Action<GetOAuthTokenMobageNativeResponse> success)
		{
			return this.GetOAuthTokenMobageNative(deviceName, success, null, null, null);
		}

		/// <inheritdoc/>
		public IEnumerator GetOAuthTokenMobageNative(string deviceName, Action<GetOAuthTokenMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			const string path = @"/mobage_native/get_oauth_token.php";
			// Unlike the POST endpoints, the arguments are collected in a Dictionary and passed to
			// GetTextFromWww.
			Dictionary<string, object> args = new Dictionary<string, object>();
			// パラメータの設定
			args["device_name"] = deviceName;
			string result = null;
			string errorText = null;
			foreach (var step in GetTextFromWww(this.BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => result = x, x => errorText = x))
			{
				yield return step;
			}
			if (error == null)
			{
				error = this.ErrorHandler;
			}
			if (errorText != null)
			{
				// The debug text here carries only the URL and the raw error, with no argument
				// dump, because args is a Dictionary rather than JsonData.
				error(TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + "\n" + errorText : ""), null);
			}
			else
			{
				this.ParseResponse("GetOAuthTokenMobageNative", result, jsonData => GetOAuthTokenMobageNativeResponse.Parse(jsonData), x => success(x), error);
			}
		}


		/// <inheritdoc/>
		public IEnumerator AuthorizeMobageNative(int mobageUserId, string userIdHash, string verifier, string oauthToken, string loginToken, string deviceName, int mobageUserGrade, Action<AuthorizeMobageNativeResponse> success)
		{
			return this.AuthorizeMobageNative(mobageUserId, userIdHash, verifier, oauthToken, loginToken, deviceName, mobageUserGrade, success, null, null, null);
		}

		/// <inheritdoc/>
		public IEnumerator AuthorizeMobageNative(int mobageUserId, string userIdHash, string verifier, string oauthToken, string loginToken, string deviceName, int mobageUserGrade, Action<AuthorizeMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			const string path = @"/mobage_native/authorize.php";
			var args = new JsonData();
			// パラメータの設定
			args["mobage_user_id"] = mobageUserId;
			args["user_id_hash"] = userIdHash;
			args["verifier"] = verifier;
			args["oauth_token"] = oauthToken;
			// login_token is the only optional key here; the integer id and grade are always
			// written, even as 0.
			if (loginToken != null) args["login_token"] = loginToken;
			args["device_name"] = deviceName;
			args["mobage_user_grade"] = mobageUserGrade;
			string result = null;
			string errorText = null;
			foreach (var step in PostTextFromWww(this.BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => result = x, x => errorText = x))
			{
				yield return step;
			}
			if (error == null)
			{
				error = this.ErrorHandler;
			}
			if (errorText != null)
			{
				error(TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : ""), null);
			}
			else
			{
				this.ParseResponse("AuthorizeMobageNative", result, jsonData => AuthorizeMobageNativeResponse.Parse(jsonData), x => success(x), error);
			}
		}


		/// <inheritdoc/>
		public IEnumerator CreateTransactionMobageNative(int mobageUserId, string userIdHash, int worldId, string itemId, string deviceName, Action<CreateTransactionMobageNativeResponse> success)
		{
			return this.CreateTransactionMobageNative(mobageUserId, userIdHash, worldId, itemId, deviceName, success, null, null, null);
		}

		/// <inheritdoc/>
		public IEnumerator CreateTransactionMobageNative(int mobageUserId, string userIdHash, int worldId, string itemId, string deviceName, Action<CreateTransactionMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// Every parameter is written unconditionally, so the body always holds all five keys:
			// mobage_user_id, user_id_hash, world_id, item_id and device_name.
			const string path = @"/mobage_native/create_transaction.php";
			var args = new JsonData();
			// パラメータの設定
			args["mobage_user_id"] = mobageUserId;
			args["user_id_hash"] = userIdHash;
			args["world_id"] = worldId;
			args["item_id"] = itemId;
			args["device_name"] = deviceName;
			string result = null;
			string errorText = null;
			foreach (var step in PostTextFromWww(this.BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => result = x, x => errorText = x))
			{
				yield return step;
			}
			if (error == null)
			{
				error = this.ErrorHandler;
			}
			if (errorText != null)
			{
				error(TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : ""), null);
			}
			else
			{
				this.ParseResponse("CreateTransactionMobageNative", result, jsonData => CreateTransactionMobageNativeResponse.Parse(jsonData), x => success(x), error);
			}
		}


		/// <inheritdoc/>
		public IEnumerator ChargeCpMobageNative(int mobageUserId, string userIdHash, int worldId, string transactionId, string deviceName, Action<ChargeCpMobageNativeResponse> success)
		{
			return this.ChargeCpMobageNative(mobageUserId, userIdHash, worldId, transactionId, deviceName, success, null, null, null);
		}

		/// <inheritdoc/>
		public IEnumerator ChargeCpMobageNative(int mobageUserId, string userIdHash, int worldId, string transactionId, string deviceName, Action<ChargeCpMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// The body has the same five-key shape as the transaction request, with transaction_id
			// in place of item_id; the caller supplies the transaction id.
			const string path = @"/mobage_native/charge_cp_mobage.php";
			var args = new JsonData();
			// パラメータの設定
			args["mobage_user_id"] = mobageUserId;
			args["user_id_hash"] = userIdHash;
			args["world_id"] = worldId;
			args["transaction_id"] = transactionId;
			args["device_name"] = deviceName;
			string result = null;
			string errorText = null;
			foreach (var step in PostTextFromWww(this.BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => result = x, x => errorText = x))
			{
				yield return step;
			}
			if (error == null)
			{
				error = this.ErrorHandler;
			}
			if (errorText != null)
			{
				error(TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : ""), null);
			}
			else
			{
				this.ParseResponse("ChargeCpMobageNative", result, jsonData => ChargeCpMobageNativeResponse.Parse(jsonData), x => success(x), error);
			}
		}


		/// <inheritdoc/>
		public IEnumerator SendInviteMobageNative(int mobageUserId, string userIdHash, string inviteUserIds, string deviceName, Action<SendInviteMobageNativeResponse> success)
		{
			return this.SendInviteMobageNative(mobageUserId, userIdHash, inviteUserIds, deviceName, success, null, null, null);
		}

		/// <inheritdoc/>
		public IEnumerator SendInviteMobageNative(int mobageUserId, string userIdHash, string inviteUserIds, string deviceName, Action<SendInviteMobageNativeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			const string path = @"/mobage_native/send_invite_jp.php";
			var args = new JsonData();
			// パラメータの設定
			args["mobage_user_id"] = mobageUserId;
			args["user_id_hash"] = userIdHash;
			// inviteUserIds is a single string sent as given, so any joining of several ids has to
			// happen before this call.
			args["invite_user_ids"] = inviteUserIds;
			args["device_name"] = deviceName;
			string result = null;
			string errorText = null;
			foreach (var step in PostTextFromWww(this.BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => result = x, x => errorText = x))
			{
				yield return step;
			}
			if (error == null)
			{
				error = this.ErrorHandler;
			}
			if (errorText != null)
			{
				error(TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : ""), null);
			}
			else
			{
				this.ParseResponse("SendInviteMobageNative", result, jsonData => SendInviteMobageNativeResponse.Parse(jsonData), x => success(x), error);
			}
		}


		/// <inheritdoc/>
		public IEnumerator GetBeforeExaminationMobageNative(string deviceName, Action<GetBeforeExaminationMobageNativeResponse> success)
		{
			// Passes null for the error, cancel and progress arguments, so the longer overload
			// decides the handler fallback and progress reporting; as with the other short
			// overloads, nothing runs until the returned enumerator is advanced.
			return this.GetBeforeExaminationMobageNative(deviceName, success, null, null, null);
		}

	}
}
