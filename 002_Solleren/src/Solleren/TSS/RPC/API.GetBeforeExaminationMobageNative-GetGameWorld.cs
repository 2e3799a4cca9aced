/*
 * Wraps each server endpoint in a coroutine that posts JSON arguments and passes the parsed reply
 * to a callback. Each full overload shown does the same thing: it fills a LitJson JsonData with
 * snake_case keys and runs PostTextFromWww against BaseUrl plus a fixed path, re-yielding each of
 * its steps. Then it sends the outcome either to the error handler or to ParseResponse with that
 * endpoint's own Parse method. The short overloads only forward, with null error, cancellation and
 * progress arguments. These methods are iterators, so no request starts until the caller begins
 * enumerating the returned IEnumerator, for example by running it as a Unity coroutine.
 */
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC
{
	public partial class API : APIInterface, IResponseRaiser
	{
		/// <summary>
		/// Takes an explicit error handler, a cancellation check and a progress reporter. If error
		/// is null, ErrorHandler is used, but only once the post has finished.
		/// </summary>
		public System.Collections.IEnumerator GetBeforeExaminationMobageNative(string deviceName, System.Action<GetBeforeExaminationMobageNativeResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// The path starts with a slash and is appended directly to BaseUrl, so a BaseUrl that
			// ends in a slash would produce a double slash in the posted URL.
			var path = "/mobage_native/before_examination.php";

			// Keys are the server's snake_case field names. Renaming a key here changes what the
			// endpoint receives, not just a local label.
			var args = new LitJson.Solleren.JsonData ();
			args["device_name"] = deviceName;
			// text and errorText are captured by the two callbacks below and read only after the
			// post's enumeration ends. If neither callback has run by then, both stay null and a
			// null text goes on to ParseResponse.
			string text = null;
			string errorText = null;
			// Assigning the enumerable does not start the post; the foreach below drives it one
			// step at a time.
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, v => { text = v; }, v => { errorText = v; });
			// Re-yielding every step keeps the caller's coroutine suspended for the whole request,
			// so the checks below run only after the post has finished or stopped.
			foreach (var step in w)
			{
				yield return step;
			}

			// The fallback is read at completion time, not at call time, so a change to
			// ErrorHandler made while the post is in flight is the one that gets used.
			if (error == null) error = ErrorHandler;
			// errorText takes precedence: when it is set, text is ignored even if it was also
			// filled in.
			if (errorText != null)
			{
				// Any non-null errorText is reported with the TIMEOUT code, whatever caused it.
				// Example: in a debug build with deviceName "X", the message is
				// DefaultErrorMessage, a newline, BaseUrl + path, a space, {"device_name":"X"}, a
				// newline and errorText. In a release build it is DefaultErrorMessage alone.
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText) : string.Empty), null);
			}
			else
			{
				// The string names the call for ParseResponse. The first lambda turns the JSON
				// into the typed response and the second hands that object to success; error is
				// passed along as well.
				this.ParseResponse<GetBeforeExaminationMobageNativeResponse>("GetBeforeExaminationMobageNative", text, jsonData =>  GetBeforeExaminationMobageNativeResponse.Parse(jsonData)
				, x =>
						{
					success(x);
				}, error);
			}
		}

		//mobage固有コンテンツ
		public System.Collections.IEnumerator UpdateLoginInfoMobageNative(int mobageUserId, string userIdHash, string loginToken, int worldId, string deviceName, int mobageUserGrade, System.Action<UpdateLoginInfoMobageNativeResponse> success)
		{
			// Forwards with null error, cancellation and progress arguments, so transport failures
			// reach ErrorHandler. The iterator is returned unstarted.
			return UpdateLoginInfoMobageNative (mobageUserId, userIdHash, loginToken, worldId, deviceName, mobageUserGrade, success, null, null, null);
		}
		public System.Collections.IEnumerator UpdateLoginInfoMobageNative(int mobageUserId, string userIdHash, string loginToken, int worldId, string deviceName, int mobageUserGrade, System.Action<UpdateLoginInfoMobageNativeResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var path = "/mobage_native/update_login_info.php";

			var args = new LitJson.Solleren.JsonData ();
			// Six fields are sent. Ints become JSON numbers and strings become JSON strings, so
			// worldId 3 appears as "world_id":3 and a deviceName "X" as "device_name":"X".
			args["mobage_user_id"] = mobageUserId;
			args["user_id_hash"] = userIdHash;
			args["login_token"] = loginToken;
			args["world_id"] = worldId;
			args["device_name"] = deviceName;
			args["mobage_user_grade"] = mobageUserGrade;
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, v => { text = v; }, v => { errorText = v; });
			foreach (var step in w)
			{
				yield return step;
			}

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				// The debug-build text repeats every argument, login_token included. Release
				// builds show only DefaultErrorMessage.
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText) : string.Empty), null);
			}
			else
			{
				// UpdateLoginInfoMobageNativeResponse.Parse does the JSON-to-object step; success
				// receives only what that parse returns.
				this.ParseResponse<UpdateLoginInfoMobageNativeResponse>("UpdateLoginInfoMobageNative", text, jsonData =>  UpdateLoginInfoMobageNativeResponse.Parse(jsonData)
				, x =>
						{
					success(x);
				}, error);
			}
		}

		//tstore固有コンテンツ
		public System.Collections.IEnumerator CreateTstoreTransactionID(int userId, int worldId, string itemId, System.Action<CreateTstoreTransactionIDResponse> success)
		{
			// Forwards with nulls for the optional arguments, so ErrorHandler takes failures. The
			// request has not begun when this returns.
			return CreateTstoreTransactionID (userId, worldId, itemId, success, null, null, null);
		}
		public System.Collections.IEnumerator CreateTstoreTransactionID(int userId, int worldId, string itemId, System.Action<CreateTstoreTransactionIDResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// The mixed-case segment in this path is posted exactly as written.
			var path = "/tstore/create_Tstore_transaction_id.php";

			var args = new LitJson.Solleren.JsonData ();
			// userId and worldId are ints and itemId is a string, so item_id is sent as a JSON
			// string even when it holds digits.
			args["user_id"] = userId;
			args["world_id"] = worldId;
			args["item_id"] = itemId;
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, v => { text = v; }, v => { errorText = v; });
			foreach (var step in w)
			{
				yield return step;
			}

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				// With the id arguments above, the debug message would carry a body such as
				// {"user_id":1,"world_id":2,"item_id":"a"}.
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText) : string.Empty), null);
			}
			else
			{
				this.ParseResponse<CreateTstoreTransactionIDResponse>("CreateTstoreTransactionID", text, jsonData =>  CreateTstoreTransactionIDResponse.Parse(jsonData)
				, x =>
						{
					success(x);
				}, error);
			}
		}

		//tstore固有コンテンツ
		public System.Collections.IEnumerator ChargeCpTStore(int userId, int worldId, string tid, string txid, string signdata, System.Action<ChargeCpTStoreResponse> success)
		{
			// Forwards all five values unchanged and supplies nulls for the optional error,
			// cancellation and progress arguments.
			return ChargeCpTStore (userId, worldId, tid, txid, signdata, success, null, null, null);
		}
		public System.Collections.IEnumerator ChargeCpTStore(int userId, int worldId, string tid, string txid, string signdata, System.Action<ChargeCpTStoreResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var path = "/tstore/charge_cp_for_tstore.php";

			// tid, txid and signdata are placed into the body as the caller passes them; nothing
			// here checks or changes them.
			var args = new LitJson.Solleren.JsonData ();
			args["user_id"] = userId;
			args["world_id"] = worldId;
			args["tid"] = tid;
			args["txid"] = txid;
			args["signdata"] = signdata;
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, v => { text = v; }, v => { errorText = v; });
			foreach (var step in w)
			{
				yield return step;
			}

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				// In a debug build this message includes all five fields, signdata among them.
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText) : string.Empty), null);
			}
			else
			{
				this.ParseResponse<ChargeCpTStoreResponse>("ChargeCpTStore", text, jsonData =>  ChargeCpTStoreResponse.Parse(jsonData)
				, x =>
						{
					success(x);
				}, error);
			}
		}

		//tstore固有コンテンツ
		public System.Collections.IEnumerator ChargeCpTStoreFromUnsolved(int userId, int worldId, System.Action<ChargeCpTStoreFromUnsolvedResponse> success)
		{
			// Forwards with nulls, so this call reports transport failures through ErrorHandler.
			return ChargeCpTStoreFromUnsolved (userId, worldId, success, null, null, null);
		}
		public System.Collections.IEnumerator ChargeCpTStoreFromUnsolved(int userId, int worldId, System.Action<ChargeCpTStoreFromUnsolvedResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var path = "/tstore/charge_cp_for_tstore_from_unsolved.php";

			var args = new LitJson.Solleren.JsonData ();
			// Only user_id and world_id are sent to this path; no item or transaction value is
			// included.
			args["user_id"] = userId;
			args["world_id"] = worldId;
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, v => { text = v; }, v => { errorText = v; });
			foreach (var step in w)
			{
				yield return step;
			}

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText) : string.Empty), null);
			}
			else
			{
				this.ParseResponse<ChargeCpTStoreFromUnsolvedResponse>("ChargeCpTStoreFromUnsolved", text, jsonData =>  ChargeCpTStoreFromUnsolvedResponse.Parse(jsonData)
				, x =>
						{
					success(x);
				}, error);
			}
		}

		//kakao固有コンテンツ
		public System.Collections.IEnumerator GetKakaoFriendsInfo(int userId, int greetingType, System.Collections.Generic.IEnumerable<string> kakaoFriendsIdList, System.Action<GetKakaoFriendsInfoResponse> success)
		{
			// Forwards the id list as it is, so a null list stays null and leads to the omitted
			// key described below.
			return GetKakaoFriendsInfo (userId, greetingType, kakaoFriendsIdList, success, null, null, null);
		}
		public System.Collections.IEnumerator GetKakaoFriendsInfo(int userId, int greetingType, System.Collections.Generic.IEnumerable<string> kakaoFriendsIdList, System.Action<GetKakaoFriendsInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var path = "/kakao/get_kakao_friends_info.php";

			var args = new LitJson.Solleren.JsonData ();
			args["user_id"] = userId;
			args["greeting_type"] = greetingType;
			// A null list leaves kakao_friends_id_list out of the body altogether rather than
			// sending a JSON null. A non-null list is converted by ToJsonData with a null
			// argument.
			if (kakaoFriendsIdList != null)
			{
				args["kakao_friends_id_list"] = kakaoFriendsIdList.ToJsonData(null);
			}
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, v => { text = v; }, v => { errorText = v; });
			foreach (var step in w)
			{
				yield return step;
			}

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				// A null list also means the key is missing from the debug copy of the arguments.
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText) : string.Empty), null);
			}
			else
			{
				this.ParseResponse<GetKakaoFriendsInfoResponse>("GetKakaoFriendsInfo", text, jsonData =>  GetKakaoFriendsInfoResponse.Parse(jsonData)
				, x =>
						{
					success(x);
				}, error);
			}
		}

		//kakao固有コンテンツ
		public System.Collections.IEnumerator GetKakaoGreetingCount(int userId, int greetingType, System.Action<GetKakaoGreetingCountResponse> success)
		{
			// Forwards with null optional arguments; the returned iterator does nothing until it
			// is enumerated.
			return GetKakaoGreetingCount (userId, greetingType, success, null, null, null);
		}
		public System.Collections.IEnumerator GetKakaoGreetingCount(int userId, int greetingType, System.Action<GetKakaoGreetingCountResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var path = "/kakao/get_kakao_greeting_count.php";

			var args = new LitJson.Solleren.JsonData ();
			// Two int fields only. For example userId 5 and greetingType 1 give
			// {"user_id":5,"greeting_type":1}.
			args["user_id"] = userId;
			args["greeting_type"] = greetingType;
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, v => { text = v; }, v => { errorText = v; });
			foreach (var step in w)
			{
				yield return step;
			}

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText) : string.Empty), null);
			}
			else
			{
				this.ParseResponse<GetKakaoGreetingCountResponse>("GetKakaoGreetingCount", text, jsonData =>  GetKakaoGreetingCountResponse.Parse(jsonData)
				, x =>
						{
					success(x);
				}, error);
			}
		}

		//kakao固有コンテンツ
		public System.Collections.IEnumerator IsSendKakaoGreeting(int userId, string toKakaoId, int greetingType, System.Action<IsSendKakaoGreetingResponse> success)
		{
			// Forwards with null optional arguments; ErrorHandler receives any transport failure.
			return IsSendKakaoGreeting (userId, toKakaoId, greetingType, success, null, null, null);
		}
		public System.Collections.IEnumerator IsSendKakaoGreeting(int userId, string toKakaoId, int greetingType, System.Action<IsSendKakaoGreetingResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var path = "/kakao/is_send_greeting.php";

			var args = new LitJson.Solleren.JsonData ();
			// These are the same three keys that SetKakaoGreetingNotice sends, but they go to a
			// different path, so the two calls differ only in endpoint and response type.
			args["user_id"] = userId;
			args["to_kakao_id"] = toKakaoId;
			args["greeting_type"] = greetingType;
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, v => { text = v; }, v => { errorText = v; });
			foreach (var step in w)
			{
				yield return step;
			}

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText) : string.Empty), null);
			}
			else
			{
				this.ParseResponse<IsSendKakaoGreetingResponse>("IsSendKakaoGreeting", text, jsonData =>  IsSendKakaoGreetingResponse.Parse(jsonData)
				, x =>
						{
					success(x);
				}, error);
			}
		}

		//kakao固有コンテンツ
		public System.Collections.IEnumerator SetKakaoGreetingNotice(int userId, string toKakaoId, int greetingType, System.Action<SetKakaoGreetingNoticeResponse> success)
		{
			// Forwards with null optional arguments and returns the unstarted iterator.
			return SetKakaoGreetingNotice (userId, toKakaoId, greetingType, success, null, null, null);
		}
		public System.Collections.IEnumerator SetKakaoGreetingNotice(int userId, string toKakaoId, int greetingType, System.Action<SetKakaoGreetingNoticeResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// Same body as IsSendKakaoGreeting above; only the path and the parsed response type
			// differ.
			var path = "/kakao/set_greeting_notice.php";

			var args = new LitJson.Solleren.JsonData ();
			args["user_id"] = userId;
			args["to_kakao_id"] = toKakaoId;
			args["greeting_type"] = greetingType;
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, v => { text = v; }, v => { errorText = v; });
			foreach (var step in w)
			{
				yield return step;
			}

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText) : string.Empty), null);
			}
			else
			{
				this.ParseResponse<SetKakaoGreetingNoticeResponse>("SetKakaoGreetingNotice", text, jsonData =>  SetKakaoGreetingNoticeResponse.Parse(jsonData)
				, x =>
						{
					success(x);
				}, error);
			}
		}

		//kakao固有コンテンツ
		public System.Collections.IEnumerator KakaoMessageBlock(int userId, bool isMessageBlocked, bool isUpdate, System.Action<KakaoMessageBlockResponse> success)
		{
			// Forwards both flags unchanged with null optional arguments.
			return KakaoMessageBlock (userId, isMessageBlocked, isUpdate, success, null, null, null);
		}
		public System.Collections.IEnumerator KakaoMessageBlock(int userId, bool isMessageBlocked, bool isUpdate, System.Action<KakaoMessageBlockResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var path = "/kakao/kakao_message_block.php";

			var args = new LitJson.Solleren.JsonData ();
			args["user_id"] = userId;
			// The bools are stored as JSON true/false. For example, isMessageBlocked true and
			// isUpdate false give "is_message_blocked":true,"is_update":false.
			args["is_message_blocked"] = isMessageBlocked;
			args["is_update"] = isUpdate;
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, v => { text = v; }, v => { errorText = v; });
			foreach (var step in w)
			{
				yield return step;
			}

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText) : string.Empty), null);
			}
			else
			{
				this.ParseResponse<KakaoMessageBlockResponse>("KakaoMessageBlock", text, jsonData =>  KakaoMessageBlockResponse.Parse(jsonData)
				, x =>
						{
					success(x);
				}, error);
			}
		}

		//1758play固有コンテンツ
		public System.Collections.IEnumerator Get1758playLoginToken(string otPassword, string userIp, System.Action<Get1758playLoginTokenResponse> success)
		{
			// Forwards the two strings with null optional arguments.
			return Get1758playLoginToken (otPassword, userIp, success, null, null, null);
		}
		public System.Collections.IEnumerator Get1758playLoginToken(string otPassword, string userIp, System.Action<Get1758playLoginTokenResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// This path is under /startup/, while the transaction-id call below it uses /1758/, so
			// the two related calls do not share a folder.
			var path = "/startup/get_1758play_login_token.php";

			var args = new LitJson.Solleren.JsonData ();
			// Both values are sent as strings exactly as passed. In a debug build they also appear
			// in the error message.
			args["ot_password"] = otPassword;
			args["user_ip"] = userIp;
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, v => { text = v; }, v => { errorText = v; });
			foreach (var step in w)
			{
				yield return step;
			}

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText) : string.Empty), null);
			}
			else
			{
				this.ParseResponse<Get1758playLoginTokenResponse>("Get1758playLoginToken", text, jsonData =>  Get1758playLoginTokenResponse.Parse(jsonData)
				, x =>
						{
					success(x);
				}, error);
			}
		}

		//1758play固有コンテンツ
		public System.Collections.IEnumerator Create1758playTransactionID(int userId, int worldId, string itemId, System.Action<Create1758playTransactionIDResponse> success)
		{
			// Forwards with null optional arguments; the request has not started when this
			// returns.
			return Create1758playTransactionID (userId, worldId, itemId, success, null, null, null);
		}
		public System.Collections.IEnumerator Create1758playTransactionID(int userId, int worldId, string itemId, System.Action<Create1758playTransactionIDResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// Sends the same three keys as CreateTstoreTransactionID, to a different path and with
			// a different response type.
			var path = "/1758/create_1758play_transaction_id.php";

			var args = new LitJson.Solleren.JsonData ();
			args["user_id"] = userId;
			args["world_id"] = worldId;
			args["item_id"] = itemId;
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, v => { text = v; }, v => { errorText = v; });
			foreach (var step in w)
			{
				yield return step;
			}

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText) : string.Empty), null);
			}
			else
			{
				this.ParseResponse<Create1758playTransactionIDResponse>("Create1758playTransactionID", text, jsonData =>  Create1758playTransactionIDResponse.Parse(jsonData)
				, x =>
						{
					success(x);
				}, error);
			}
		}

		//お知らせページの更新日時を取得
		public System.Collections.IEnumerator GetNoticeUpdateDate(System.Action<GetNoticeUpdateDateResponse> success)
		{
			// Takes only a success callback; failures go to ErrorHandler because error is null.
			return GetNoticeUpdateDate (success, null, null, null);
		}
		public System.Collections.IEnumerator GetNoticeUpdateDate(System.Action<GetNoticeUpdateDateResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var path = "/startup/announce.php";

			// No fields are set, so an empty JsonData is posted. The debug error text shows
			// whatever ToJson produces for it.
			var args = new LitJson.Solleren.JsonData ();
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, v => { text = v; }, v => { errorText = v; });
			foreach (var step in w)
			{
				yield return step;
			}

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText) : string.Empty), null);
			}
			else
			{
				this.ParseResponse<GetNoticeUpdateDateResponse>("GetNoticeUpdateDate", text, jsonData =>  GetNoticeUpdateDateResponse.Parse(jsonData)
				, x =>
						{
					success(x);
				}, error);
			}
		}
		
		public System.Collections.IEnumerator GetRecommendedAlliance(System.Action<GetRecommendedAllianceResponse> success)
		{
			// Forwards with nulls, so a transport failure here is reported through ErrorHandler.
			return GetRecommendedAlliance (success, null, null, null);
		}
		public System.Collections.IEnumerator GetRecommendedAlliance(System.Action<GetRecommendedAllianceResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var path = "/alliance/recommendation.php";

			// As with GetNoticeUpdateDate, the body carries no fields.
			var args = new LitJson.Solleren.JsonData ();
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, v => { text = v; }, v => { errorText = v; });
			foreach (var step in w)
			{
				yield return step;
			}

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText) : string.Empty), null);
			}
			else
			{
				// Whatever GetRecommendedAllianceResponse.Parse builds from the reply is what
				// success receives.
				this.ParseResponse<GetRecommendedAllianceResponse>("GetRecommendedAlliance", text, jsonData =>  GetRecommendedAllianceResponse.Parse(jsonData)
				, x =>
						{
					success(x);
				}, error);
			}
		}

		public System.Collections.IEnumerator RequestJoinAlliance(int allianceId, System.Action<RequestJoinAllianceResponse> success)
		{
			// Forwards allianceId with null optional arguments.
			return RequestJoinAlliance (allianceId, success, null, null, null);
		}
		public System.Collections.IEnumerator RequestJoinAlliance(int allianceId, System.Action<RequestJoinAllianceResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var path = "/alliance/join.php";

			var args = new LitJson.Solleren.JsonData ();
			// allianceId is the only field. For example, 42 is sent as "alliance_id":42.
			args["alliance_id"] = allianceId;
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, v => { text = v; }, v => { errorText = v; });
			foreach (var step in w)
			{
				yield return step;
			}

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText) : string.Empty), null);
			}
			else
			{
				this.ParseResponse<RequestJoinAllianceResponse>("RequestJoinAlliance", text, jsonData =>  RequestJoinAllianceResponse.Parse(jsonData)
				, x =>
						{
					success(x);
				}, error);
			}
		}

		/// <summary>
		/// Passes the three strings on with null error, cancellation and progress arguments. Like
		/// the other short overloads, it returns the iterator without starting the request.
		/// </summary>
		public System.Collections.IEnumerator GetGameWorld(string loginToken, string clientVersion, string contractVersion, System.Action<GetGameWorldResponse> success)
		{
			return GetGameWorld(loginToken, clientVersion, contractVersion, success, null, null, null);
		}
	}
}
