/*
 * Builds JSON request bodies, posts them to fixed server paths under startup, charge, battle, war
 * and strife, and hands each parsed reply to a caller callback. Every full overload fills a
 * JsonData body from its arguments and leaves out nullable fields that are null. It then iterates
 * PostTextFromWww against BaseUrl plus its path and re-yields each step, so the caller's
 * enumerator drives the transfer. Two locals capture the outcome through callbacks: a transport
 * error goes to the error handler with TIMEOUT, and otherwise the text goes to ParseResponse with
 * the method's name and the matching response type's Parse. The short overloads pass null for
 * error, cancellation and progress, and a null error falls back to the instance's ErrorHandler.
 */
namespace Solleren.TSS.RPC {
	using LitJson.Solleren;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;

	public partial class API : APIInterface, IResponseRaiser {
		/// <summary>
		/// As an iterator method, none of this body runs at call time. The body is built and the
		/// request is posted only once the returned enumerator is advanced, so the caller must
		/// drive it to the end. clientVersion is left out of the body when null, while login_token
		/// and contract_version are always assigned.
		/// </summary>
		public IEnumerator GetGameWorld(string loginToken, string clientVersion, string contractVersion, Action<GetGameWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			// The path is joined to BaseUrl inside the foreach below, so BaseUrl is read when the
			// enumerator first runs, not when the method is called.
			const string path = "/startup/game_world.php";
			var args = new JsonData();
            args["login_token"] = loginToken;
            if(clientVersion != null){ 
            	args["client_version"] = clientVersion;
            }
            args["contract_version"] = contractVersion;
            // Both locals start null. The first callback passed to PostTextFromWww fills
            // respString and the second fills errorText, and they are read only after that
            // sequence has been exhausted.
            string respString = null;
            string errorText = null;
            // Each item PostTextFromWww yields is passed straight up, so whatever steps this
            // enumerator also paces the transfer. The cancellation and progress delegates are
            // handed through untouched.
            foreach(var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => {
            	respString = x;
            }, x => {
                errorText = x;
            })) {
            	yield return _;
            }

            // The fallback is picked after the transfer ends, so ErrorHandler is read at
            // completion rather than at call time. The short overloads pass null and so always
            // take this fallback.
            if (error == null)
            	error = this.ErrorHandler;

            // errorText is checked before respString is used, so if both callbacks had fired, the
            // error path wins and ParseResponse never runs. Debug builds append a newline, the
            // full URL, the serialized body, another newline and the raw error text to
            // DefaultErrorMessage. Other builds send DefaultErrorMessage alone. The third argument
            // is null.
            if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				// Ending the sequence here means the success callback is never reached for a
				// failed transfer.
				yield break;
			}

			// The method name is passed to ParseResponse alongside the raw text. The parse lambda
			// defers to the response type's Parse, and success is wrapped so the delegate is only
			// read when that wrapper runs.
			ParseResponse<GetGameWorldResponse>("GetGameWorld", respString,
					jsonData => GetGameWorldResponse.Parse(jsonData),
					x => success(x), error);
		}

		/// <summary>
		/// device_token and can_offer are optional. Every other field, including the int world_id,
		/// is always assigned, so a worldId of 0 is sent as 0.
		/// </summary>
		public IEnumerator UserLoginWorld(string contractVersion, string loginToken, int worldId, string deviceName, string deviceToken, bool? canOffer, Action<UserLoginWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			const string path = "/startup/world_login.php";
			var args = new JsonData();
            args["contract_version"] = contractVersion;
            args["login_token"] = loginToken;
            args["world_id"] = worldId;
            args["device_name"] = deviceName;
            if(deviceToken != null){ 
            	args["device_token"] = deviceToken;
            }
            // canOffer is nullable. Null leaves can_offer out of the body, and otherwise the cast
            // unwraps it to a plain bool, so both true and false are sent.
            if(canOffer != null){ 
            	args["can_offer"] = (bool)canOffer;
            }
            string respString = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => {
            	respString = x;
            }, x => {
                errorText = x;
            })) {
            	yield return _;
            }

            if (error == null)
            	error = this.ErrorHandler;

            if (errorText != null) {
				// Same failure path as the other calls: TIMEOUT is passed, and the debug-only
				// detail is appended to DefaultErrorMessage.
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			// Reached only when errorText stayed null after the transfer finished.
			ParseResponse<UserLoginWorldResponse>("UserLoginWorld", respString,
					jsonData => UserLoginWorldResponse.Parse(jsonData),
					x => success(x), error);
		}

		/// <summary>
		/// Forwards all six request arguments unchanged and passes null for error, cancellation and
		/// progress. The null error is replaced by ErrorHandler inside the full overload.
		/// </summary>
		public IEnumerator UserLoginWorld(string contractVersion, string loginToken, int worldId, string deviceName, string deviceToken, bool? canOffer, Action<UserLoginWorldResponse> success) {
			return UserLoginWorld(contractVersion, loginToken, worldId, deviceName, deviceToken, canOffer, success, null, null, null);
		}

		/// <summary>
		/// No arguments are added, so the posted body is an empty JsonData, and the debug error
		/// text shows that empty body.
		/// </summary>
		public IEnumerator GetDirectionInfo(Action<GetDirectionInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			const string path = "/startup/direction_info.php";
			var args = new JsonData();
            string respString = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => {
            	respString = x;
            }, x => {
                errorText = x;
            })) {
            	yield return _;
            }

            if (error == null)
            	error = this.ErrorHandler;

            if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			// Same parse path as the other calls: the name, the raw text and
			// GetDirectionInfoResponse.Parse go to ParseResponse.
			ParseResponse<GetDirectionInfoResponse>("GetDirectionInfo", respString,
					jsonData => GetDirectionInfoResponse.Parse(jsonData),
					x => success(x), error);
		}

		/// <summary>
		/// Needs only a success callback. Errors go to ErrorHandler through the null fallback in
		/// the full overload.
		/// </summary>
		public IEnumerator GetDirectionInfo(Action<GetDirectionInfoResponse> success) {
			return GetDirectionInfo(success, null, null, null);
		}

		/// <summary>
		/// Both fields are assigned with no null check here, unlike UserRegist, where the same two
		/// keys are sent only when non-null.
		/// </summary>
		public IEnumerator CheckElnotixTransferCode(string firstOwnerId, string elnotixTransferCode, Action<CheckElnotixTransferCodeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			const string path = "/startup/check_elnotix_transfer_code.php";
			var args = new JsonData();
            args["first_owner_id"] = firstOwnerId;
            args["elnotix_transfer_code"] = elnotixTransferCode;
            string respString = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => {
            	respString = x;
            }, x => {
                errorText = x;
            })) {
            	yield return _;
            }

            if (error == null)
            	error = this.ErrorHandler;

            if (errorText != null) {
				// In release builds the message carries no sign of which endpoint failed. Only
				// debug builds include the path.
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			ParseResponse<CheckElnotixTransferCodeResponse>("CheckElnotixTransferCode", respString,
					jsonData => CheckElnotixTransferCodeResponse.Parse(jsonData),
					x => success(x), error);
		}

		/// <summary>
		/// Forwards both codes unchanged, with null for error, cancellation and progress.
		/// </summary>
		public IEnumerator CheckElnotixTransferCode(string firstOwnerId, string elnotixTransferCode, Action<CheckElnotixTransferCodeResponse> success) {
			return CheckElnotixTransferCode(firstOwnerId, elnotixTransferCode, success, null, null, null);
		}

		/// <summary>
		/// Registers a new user. invitationCode, deviceToken, firstOwnerId and elnotixTransferCode
		/// are each left out of the body when null. The other fields are always sent, including the
		/// three ints, where 0 goes out as 0.
		/// </summary>
		public IEnumerator UserRegist(string invitationCode, string loginToken, string userName, int cardNumber, int worldId, int directionId, string deviceName, string deviceToken, string firstOwnerId, string elnotixTransferCode, Action<UserRegistResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			const string path = "/startup/regist.php";
			var args = new JsonData();
            if(invitationCode != null){ 
            	args["invitation_code"] = invitationCode;
            }
            args["login_token"] = loginToken;
            args["user_name"] = userName;
            // The three ints are set together after the two name fields. Their values are not
            // range-checked here, so negatives are sent as well.
            args["card_number"] = cardNumber;
            args["world_id"] = worldId;
            args["direction_id"] = directionId;
            args["device_name"] = deviceName;
            if(deviceToken != null){ 
            	args["device_token"] = deviceToken;
            }
            if(firstOwnerId != null){ 
            	args["first_owner_id"] = firstOwnerId;
            }
            // first_owner_id and elnotix_transfer_code are checked separately, so either one can
            // be sent without the other.
            if(elnotixTransferCode != null){ 
            	args["elnotix_transfer_code"] = elnotixTransferCode;
            }
            string respString = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => {
            	respString = x;
            }, x => {
                errorText = x;
            })) {
            	yield return _;
            }

            if (error == null)
            	error = this.ErrorHandler;

            if (errorText != null) {
				// The debug detail serializes the whole body, so it lists whichever optional keys
				// the null checks above added.
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			// UserRegistResponse.Parse receives the JsonData that ParseResponse makes from
			// respString, not the raw string.
			ParseResponse<UserRegistResponse>("UserRegist", respString,
					jsonData => UserRegistResponse.Parse(jsonData),
					x => success(x), error);
		}

		public IEnumerator UserRegist(string invitationCode, string loginToken, string userName, int cardNumber, int worldId, int directionId, string deviceName, string deviceToken, string firstOwnerId, string elnotixTransferCode, Action<UserRegistResponse> success) {
			// Passes all ten request arguments through in the same order, then null for error,
			// cancellation and progress.
			return UserRegist(invitationCode, loginToken, userName, cardNumber, worldId, directionId, deviceName, deviceToken, firstOwnerId, elnotixTransferCode, success, null, null, null);
		}

		/// <summary>
		/// Sends login_token and world_id, both always assigned. A worldId of 0 still produces a
		/// world_id key.
		/// </summary>
		public IEnumerator GetTakingOverWorld(string loginToken, int worldId, Action<GetTakingOverWorldResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			const string path = "/startup/taking_over_world.php";
			var args = new JsonData();
            args["login_token"] = loginToken;
            args["world_id"] = worldId;
            string respString = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => {
            	respString = x;
            }, x => {
                errorText = x;
            })) {
            	yield return _;
            }

            if (error == null)
            	error = this.ErrorHandler;

            if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			// Reached only after a successful transfer, and once the fallback handler is in place,
			// so error is never null here.
			ParseResponse<GetTakingOverWorldResponse>("GetTakingOverWorld", respString,
					jsonData => GetTakingOverWorldResponse.Parse(jsonData),
					x => success(x), error);
		}

		public IEnumerator GetTakingOverWorld(string loginToken, int worldId, Action<GetTakingOverWorldResponse> success) {
			return GetTakingOverWorld(loginToken, worldId, success, null, null, null);
		}

		/// <summary>
		/// The id goes out under sub_world_id, a different key from the world_id used by the other
		/// startup calls.
		/// </summary>
		public IEnumerator GetSubWorldCardCharacter(string loginToken, int subWorldId, Action<GetSubWorldCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			const string path = "/startup/sub_world_card_character.php";
			var args = new JsonData();
            args["login_token"] = loginToken;
            args["sub_world_id"] = subWorldId;
            string respString = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => {
            	respString = x;
            }, x => {
                errorText = x;
            })) {
            	yield return _;
            }

            if (error == null)
            	error = this.ErrorHandler;

            if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			// The reply is parsed as GetSubWorldCardCharacterResponse. An unparseable reply is
			// left to ParseResponse and the error handler passed with it.
			ParseResponse<GetSubWorldCardCharacterResponse>("GetSubWorldCardCharacter", respString,
					jsonData => GetSubWorldCardCharacterResponse.Parse(jsonData),
					x => success(x), error);
		}

		public IEnumerator GetSubWorldCardCharacter(string loginToken, int subWorldId, Action<GetSubWorldCardCharacterResponse> success) {
			return GetSubWorldCardCharacter(loginToken, subWorldId, success, null, null, null);
		}

		/// <summary>
		/// worldId and selectWorldId are sent as two separate keys, world_id and select_world_id.
		/// Swapping the two arguments compiles but changes the request.
		/// </summary>
		public IEnumerator TakeOverUserRegist(string loginToken, string userName, int worldId, int selectWorldId, int directionId, string deviceName, string deviceToken, IEnumerable<string> subWorldCards, Action<TakeOverUserRegistResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			const string path = "/startup/take_over_regist.php";
			var args = new JsonData();
            args["login_token"] = loginToken;
            args["user_name"] = userName;
            args["world_id"] = worldId;
            args["select_world_id"] = selectWorldId;
            args["direction_id"] = directionId;
            args["device_name"] = deviceName;
            if(deviceToken != null){ 
            	args["device_token"] = deviceToken;
            }
            // A null sequence leaves sub_world_cards out, but an empty, non-null sequence still
            // goes through ToJsonData and adds the key. ToJsonData is called only when the
            // enumerator reaches this line, not when TakeOverUserRegist is called, so a lazy
            // source is read at that later moment.
            if(subWorldCards != null){ 
            	args["sub_world_cards"] = subWorldCards.ToJsonData(null);
            }
            string respString = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => {
            	respString = x;
            }, x => {
                errorText = x;
            })) {
            	yield return _;
            }

            if (error == null)
            	error = this.ErrorHandler;

            if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			// Same parse step as the others, using TakeOverUserRegistResponse.Parse.
			ParseResponse<TakeOverUserRegistResponse>("TakeOverUserRegist", respString,
					jsonData => TakeOverUserRegistResponse.Parse(jsonData),
					x => success(x), error);
		}

		public IEnumerator TakeOverUserRegist(string loginToken, string userName, int worldId, int selectWorldId, int directionId, string deviceName, string deviceToken, IEnumerable<string> subWorldCards, Action<TakeOverUserRegistResponse> success) {
			// Forwards all eight request arguments, including subWorldCards as given, with null
			// for the last three.
			return TakeOverUserRegist(loginToken, userName, worldId, selectWorldId, directionId, deviceName, deviceToken, subWorldCards, success, null, null, null);
		}

		/// <summary>
		/// Posts under /charge. The birthdate string is sent exactly as given, with no format check
		/// or parsing in this method.
		/// </summary>
		public IEnumerator SetBirthdate(string birthdate, Action<SetBirthdateResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			const string path = "/charge/set_birthdate.php";
			var args = new JsonData();
            args["birthdate"] = birthdate;
            string respString = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => {
            	respString = x;
            }, x => {
                errorText = x;
            })) {
            	yield return _;
            }

            if (error == null)
            	error = this.ErrorHandler;

            if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			// The result reaches the caller only through the success wrapper passed to
			// ParseResponse.
			ParseResponse<SetBirthdateResponse>("SetBirthdate", respString,
					jsonData => SetBirthdateResponse.Parse(jsonData),
					x => success(x), error);
		}

		public IEnumerator SetBirthdate(string birthdate, Action<SetBirthdateResponse> success) {
			return SetBirthdate(birthdate, success, null, null, null);
		}

		/// <summary>
		/// Posts unit_id, move_type and the target coordinates under /battle. All four ints are
		/// always sent, and zero or negative values pass through unchanged.
		/// </summary>
		public IEnumerator DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			const string path = "/battle/dispatch_unit.php";
			var args = new JsonData();
            args["unit_id"] = unitId;
            args["move_type"] = moveType;
            args["target_x"] = targetX;
            args["target_y"] = targetY;
            string respString = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => {
            	respString = x;
            }, x => {
                errorText = x;
            })) {
            	yield return _;
            }

            if (error == null)
            	error = this.ErrorHandler;

            if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			// Parses the reply as DispatchUnitResponse, a different type from the war and strife
			// dispatch replies.
			ParseResponse<DispatchUnitResponse>("DispatchUnit", respString,
					jsonData => DispatchUnitResponse.Parse(jsonData),
					x => success(x), error);
		}

		public IEnumerator DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchUnitResponse> success) {
			// Forwards the four ints unchanged, with null for the error, cancellation and progress
			// delegates.
			return DispatchUnit(unitId, moveType, targetX, targetY, success, null, null, null);
		}

		/// <summary>
		/// Sends the same four keys as DispatchUnit but posts to /war/dispatch_unit.php and parses
		/// DispatchWarUnitResponse. The path prefix and the response type are the only differences.
		/// </summary>
		public IEnumerator DispatchWarUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchWarUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			const string path = "/war/dispatch_unit.php";
			var args = new JsonData();
            args["unit_id"] = unitId;
            args["move_type"] = moveType;
            args["target_x"] = targetX;
            args["target_y"] = targetY;
            string respString = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => {
            	respString = x;
            }, x => {
                errorText = x;
            })) {
            	yield return _;
            }

            if (error == null)
            	error = this.ErrorHandler;

            if (errorText != null) {
				// The debug path lets the /war prefix tell this failure apart from DispatchUnit's,
				// since both share the file name dispatch_unit.php.
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			ParseResponse<DispatchWarUnitResponse>("DispatchWarUnit", respString,
					jsonData => DispatchWarUnitResponse.Parse(jsonData),
					x => success(x), error);
		}

		public IEnumerator DispatchWarUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchWarUnitResponse> success) {
			// Forwards to the full overload, whose null error is replaced by ErrorHandler.
			return DispatchWarUnit(unitId, moveType, targetX, targetY, success, null, null, null);
		}

		/// <summary>
		/// Same body as the battle and war dispatch calls, posted under /strife and parsed as
		/// DispatchStrifeUnitResponse.
		/// </summary>
		public IEnumerator DispatchStrifeUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchStrifeUnitResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			const string path = "/strife/dispatch_unit.php";
			var args = new JsonData();
            args["unit_id"] = unitId;
            args["move_type"] = moveType;
            args["target_x"] = targetX;
            args["target_y"] = targetY;
            string respString = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => {
            	respString = x;
            }, x => {
                errorText = x;
            })) {
            	yield return _;
            }

            if (error == null)
            	error = this.ErrorHandler;

            if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			// Parse failures and server replies are both handled inside ParseResponse with the
			// same error handler given to this method.
			ParseResponse<DispatchStrifeUnitResponse>("DispatchStrifeUnit", respString,
					jsonData => DispatchStrifeUnitResponse.Parse(jsonData),
					x => success(x), error);
		}

		public IEnumerator DispatchStrifeUnit(int unitId, int moveType, int targetX, int targetY, Action<DispatchStrifeUnitResponse> success) {
			// Forwards the four ints unchanged, with null for the remaining delegates.
			return DispatchStrifeUnit(unitId, moveType, targetX, targetY, success, null, null, null);
		}

		/// <summary>
		/// Sends village_id together with target_x and target_y under /battle. All three ints are
		/// always assigned.
		/// </summary>
		public IEnumerator GetUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			const string path = "/battle/unit_troop_status.php";
			var args = new JsonData();
            args["village_id"] = villageId;
            args["target_x"] = targetX;
            args["target_y"] = targetY;
            string respString = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => {
            	respString = x;
            }, x => {
                errorText = x;
            })) {
            	yield return _;
            }

            if (error == null)
            	error = this.ErrorHandler;

            if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			// The reply is parsed as GetUnitTroopStatusResponse and delivered through the success
			// wrapper.
			ParseResponse<GetUnitTroopStatusResponse>("GetUnitTroopStatus", respString,
					jsonData => GetUnitTroopStatusResponse.Parse(jsonData),
					x => success(x), error);
		}

		public IEnumerator GetUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetUnitTroopStatusResponse> success) {
			// Forwards villageId and both coordinates unchanged, with null for error, cancellation
			// and progress.
			return GetUnitTroopStatus(villageId, targetX, targetY, success, null, null, null);
		}

		/// <summary>
		/// Same three keys as GetUnitTroopStatus, posted under /war and parsed as
		/// GetWarUnitTroopStatusResponse.
		/// </summary>
		public IEnumerator GetWarUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetWarUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			const string path = "/war/unit_troop_status.php";
			var args = new JsonData();
            args["village_id"] = villageId;
            args["target_x"] = targetX;
            args["target_y"] = targetY;
            string respString = null;
            string errorText = null;
            foreach(var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => {
            	respString = x;
            }, x => {
                errorText = x;
            })) {
            	yield return _;
            }

            if (error == null)
            	error = this.ErrorHandler;

            if (errorText != null) {
				error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
				yield break;
			}

			ParseResponse<GetWarUnitTroopStatusResponse>("GetWarUnitTroopStatus", respString,
					jsonData => GetWarUnitTroopStatusResponse.Parse(jsonData),
					x => success(x), error);
		}

		public IEnumerator GetWarUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetWarUnitTroopStatusResponse> success) {
			// Forwards to the war variant, whose full overload applies the ErrorHandler fallback.
			return GetWarUnitTroopStatus(villageId, targetX, targetY, success, null, null, null);
		}

		/// <summary>
		/// Forwards villageId and both coordinates to the strife full overload with null for error,
		/// cancellation and progress, so that overload must accept the same argument order as the
		/// battle and war variants.
		/// </summary>
		public IEnumerator GetStrifeUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetStrifeUnitTroopStatusResponse> success) {
			return GetStrifeUnitTroopStatus(villageId, targetX, targetY, success, null, null, null);
		}
	}
}
