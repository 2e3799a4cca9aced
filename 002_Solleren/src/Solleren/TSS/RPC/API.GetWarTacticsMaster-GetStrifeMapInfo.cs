/*
 * Each action sends one POST request and turns the reply into a typed response object, exposed as
 * coroutine-style iterators. A full overload builds a JSON argument object and re-yields every
 * step of PostTextFromWww until the request finishes. Two callbacks capture either the body text
 * or the error text. The method then reports a TIMEOUT error or passes the body to ParseResponse
 * with a parser lambda and the success callback. The short overloads pass null error, cancel and
 * progress hooks, so failures go to the shared ErrorHandler; nothing is sent until the returned
 * enumerator is iterated.
 */
using System;


namespace Solleren.TSS.RPC
{
	public partial class API : APIInterface, IResponseRaiser
	{
		/// <summary>
		/// Requests the war tactics master data with an empty argument object, and shows the full
		/// request flow that the other full overloads repeat with a different path, arguments and
		/// response type. The body of an iterator method does not run at call time; the request
		/// starts on the first MoveNext and the callbacks fire only after the caller has stepped
		/// the enumerator to its end.
		/// </summary>
		public System.Collections.IEnumerator GetWarTacticsMaster(Action<GetWarTacticsMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// The relative path is joined to BaseUrl here and again in the debug error text, so
			// both show the same URL.
			var path = "/master/war_tactics_master.php";
			// An empty JSON object is still posted when there are no parameters, and its ToJson
			// output appears in debug error messages.
			var args = new global::LitJson.Solleren.JsonData();

			// Both start as null, and the callbacks below fill in one of them. The check after the
			// loop relies on errorText staying null on success to choose the parse branch.
			string text = null, errorText = null;

			// Forwarding every yielded item lets the outer coroutine runner wait on the inner
			// request. The lambdas write to the captured locals, so text and errorText are only
			// meaningful once this loop has finished.
			foreach(var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

			// A null handler is replaced on each call rather than stored, so every short overload,
			// which passes null, reports through the shared ErrorHandler.
			if (error == null) error = ErrorHandler;
			// Any non-null error text takes the failure path, and success is then not invoked for
			// this request.
			if (errorText != null)
			{
				// Every transport failure is reported with the TIMEOUT code, whatever the
				// underlying cause. In a release build the message is just DefaultErrorMessage. In
				// a debug build it adds a newline, the full URL, the posted JSON and the raw error
				// text. The third argument is always null here.
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			}
			else
			{
				// The method name is passed as a plain string label. Parsing and the choice
				// between success and error are left to ParseResponse, which gets the lambda that
				// builds the typed response from the parsed JSON.
				ParseResponse("GetWarTacticsMaster", text, jsonData => GetWarTacticsMasterResponse.Parse(jsonData), x => success(x), error);
			}
		}

		/// <summary>
		/// Returns the full overload's iterator unstarted; the caller must still drive it for the
		/// request to happen.
		/// </summary>
		public System.Collections.IEnumerator GetStrifeTacticsMaster(Action<GetStrifeTacticsMasterResponse> success)
		{
			return this.GetStrifeTacticsMaster(success, null, null, null);
		}
		
		/// <summary>
		/// Same flow as the war tactics master request, posted to the strife tactics master path
		/// with no arguments and parsed into the strife response type.
		/// </summary>
		public System.Collections.IEnumerator GetStrifeTacticsMaster(Action<GetStrifeTacticsMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/master/strife_tactics_master.php";
			var args = new global::LitJson.Solleren.JsonData();

			string text = null, errorText = null;

			foreach(var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				// Debug builds append the strife path and the empty argument JSON, so this message
				// can be told apart from the war variant.
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			}
			else
			{
				ParseResponse("GetStrifeTacticsMaster", text, jsonData => GetStrifeTacticsMasterResponse.Parse(jsonData), x => success(x), error);
			}
		}

		/// <summary>
		/// Convenience form that leaves error handling to ErrorHandler and supplies no cancel or
		/// progress hooks.
		/// </summary>
		public System.Collections.IEnumerator GetMedalPrizeList(Action<GetMedalPrizeListResponse> success)
		{
			return this.GetMedalPrizeList(success, null, null, null);
		}
		
		/// <summary>
		/// Fetches the medal prize list; no parameters are sent beyond the empty JSON object.
		/// </summary>
		public System.Collections.IEnumerator GetMedalPrizeList(Action<GetMedalPrizeListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/medal/get_medalprize_list.php";
			var args = new global::LitJson.Solleren.JsonData();

			string text = null, errorText = null;

			foreach(var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			}
			else
			{
				ParseResponse("GetMedalPrizeList", text, jsonData => GetMedalPrizeListResponse.Parse(jsonData), x => success(x), error);
			}
		}

		/// <summary>
		/// Forwards the prize id unchanged; nothing is validated on the client side, so any int,
		/// including zero or negative values, reaches the server.
		/// </summary>
		public System.Collections.IEnumerator ExchangeMedalPrize(int prizeId, Action<ExchangeMedalPrizeResponse> success)
		{
			return this.ExchangeMedalPrize(prizeId, success, null, null, null);
		}
		
		/// <summary>
		/// Posts one exchange request for a single prize, identified by prizeId.
		/// </summary>
		public System.Collections.IEnumerator ExchangeMedalPrize(int prizeId, Action<ExchangeMedalPrizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/medal/exchange_medalprize.php";
			var args = new global::LitJson.Solleren.JsonData();
			// Sent under the key prize_id; in a debug build a failure message will include it,
			// e.g. {"prize_id":7}.
			args["prize_id"] = prizeId;

			string text = null, errorText = null;

			foreach(var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			}
			else
			{
				ParseResponse("ExchangeMedalPrize", text, jsonData => ExchangeMedalPrizeResponse.Parse(jsonData), x => success(x), error);
			}
		}

		public System.Collections.IEnumerator GetPresentItemList(Action<GetPresentItemListResponse> success)
		{
			return this.GetPresentItemList(success, null, null, null);
		}
		
		/// <summary>
		/// Fetches the present list with an empty argument object and parses it into
		/// GetPresentItemListResponse.
		/// </summary>
		public System.Collections.IEnumerator GetPresentItemList(Action<GetPresentItemListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/present/get_present_list.php";
			var args = new global::LitJson.Solleren.JsonData();

			string text = null, errorText = null;

			foreach(var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			}
			else
			{
				ParseResponse("GetPresentItemList", text, jsonData => GetPresentItemListResponse.Parse(jsonData), x => success(x), error);
			}
		}

		/// <summary>
		/// Both the id sequence and the excess-resource flag go to the full overload as given.
		/// </summary>
		public System.Collections.IEnumerator ReceivePresentItem(System.Collections.Generic.IEnumerable<int> presentIds, bool isExcessResourceReceive, Action<ReceivePresentItemResponse> success)
		{
			return this.ReceivePresentItem(presentIds, isExcessResourceReceive, success, null, null, null);
		}
		
		/// <summary>
		/// Claims the presents whose ids are given, in one request.
		/// </summary>
		public System.Collections.IEnumerator ReceivePresentItem(System.Collections.Generic.IEnumerable<int> presentIds, bool isExcessResourceReceive, Action<ReceivePresentItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/present/receive_present.php";
			var args = new global::LitJson.Solleren.JsonData();
			// Because this runs inside the iterator body, the sequence is converted on the first
			// step of the enumerator, not when ReceivePresentItem is called. Changes made to a
			// lazy or mutable source in between are therefore reflected in what gets sent.
			args["present_ids"] = presentIds.ToJsonData(null);
			// The flag is always included, whether true or false, unlike the optional fields of
			// the map info request.
			args["is_excess_resource_receive"] = isExcessResourceReceive;

			string text = null, errorText = null;

			foreach(var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			}
			else
			{
				ParseResponse("ReceivePresentItem", text, jsonData => ReceivePresentItemResponse.Parse(jsonData), x => success(x), error);
			}
		}

		public System.Collections.IEnumerator GetWarInfo(Action<GetWarInfoResponse> success)
		{
			return this.GetWarInfo(success, null, null, null);
		}
		
		/// <summary>
		/// Fetches war information with no arguments.
		/// </summary>
		public System.Collections.IEnumerator GetWarInfo(Action<GetWarInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/war/war_info.php";
			var args = new global::LitJson.Solleren.JsonData();

			string text = null, errorText = null;

			foreach(var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			}
			else
			{
				ParseResponse("GetWarInfo", text, jsonData => GetWarInfoResponse.Parse(jsonData), x => success(x), error);
			}
		}

		public System.Collections.IEnumerator GetStrifeInfo(Action<GetStrifeInfoResponse> success)
		{
			return this.GetStrifeInfo(success, null, null, null);
		}
		
		/// <summary>
		/// Strife counterpart of GetWarInfo: same flow and no arguments, but a different path and
		/// response type.
		/// </summary>
		public System.Collections.IEnumerator GetStrifeInfo(Action<GetStrifeInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/strife/strife_info.php";
			var args = new global::LitJson.Solleren.JsonData();

			string text = null, errorText = null;

			foreach(var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			}
			else
			{
				ParseResponse("GetStrifeInfo", text, jsonData => GetStrifeInfoResponse.Parse(jsonData), x => success(x), error);
			}
		}

		public System.Collections.IEnumerator GetCurrentStrifeMatchInfo(Action<GetCurrentStrifeMatchInfoResponse> success)
		{
			return this.GetCurrentStrifeMatchInfo(success, null, null, null);
		}
		
		/// <summary>
		/// Requests the current strife match information; the server works out which match from the
		/// request context, since no id is sent.
		/// </summary>
		public System.Collections.IEnumerator GetCurrentStrifeMatchInfo(Action<GetCurrentStrifeMatchInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/strife/get_current_match_info.php";
			var args = new global::LitJson.Solleren.JsonData();

			string text = null, errorText = null;

			foreach(var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			}
			else
			{
				ParseResponse("GetCurrentStrifeMatchInfo", text, jsonData => GetCurrentStrifeMatchInfoResponse.Parse(jsonData), x => success(x), error);
			}
		}

		public System.Collections.IEnumerator RegisterStrife(int warMatchId, Action<RegisterStrifeResponse> success)
		{
			return this.RegisterStrife(warMatchId, success, null, null, null);
		}
		
		/// <summary>
		/// Registers for a strife using the war match id, which is sent under war_match_id.
		/// </summary>
		public System.Collections.IEnumerator RegisterStrife(int warMatchId, Action<RegisterStrifeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/strife/strife_register.php";
			var args = new global::LitJson.Solleren.JsonData();
			// The id is written as a JSON number; for example, warMatchId 3 yields the body
			// {"war_match_id":3}.
			args["war_match_id"] = warMatchId;

			string text = null, errorText = null;

			foreach(var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			}
			else
			{
				ParseResponse("RegisterStrife", text, jsonData => RegisterStrifeResponse.Parse(jsonData), x => success(x), error);
			}
		}

		public System.Collections.IEnumerator DissolveStrife(Action<DissolveStrifeResponse> success)
		{
			return this.DissolveStrife(success, null, null, null);
		}
		
		/// <summary>
		/// Dissolves the strife; nothing identifies which one, so the request carries an empty
		/// argument object.
		/// </summary>
		public System.Collections.IEnumerator DissolveStrife(Action<DissolveStrifeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/strife/dissolve_strife.php";
			var args = new global::LitJson.Solleren.JsonData();

			string text = null, errorText = null;

			foreach(var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			}
			else
			{
				ParseResponse("DissolveStrife", text, jsonData => DissolveStrifeResponse.Parse(jsonData), x => success(x), error);
			}
		}

		public System.Collections.IEnumerator UseWarTactics(int tacticsId, Action<UseWarTacticsResponse> success)
		{
			return this.UseWarTactics(tacticsId, success, null, null, null);
		}
		
		/// <summary>
		/// Uses a war tactic. This overload and UseStrifeTactics both send the key tactics_id, so
		/// only the path (war versus strife) tells the two server actions apart.
		/// </summary>
		public System.Collections.IEnumerator UseWarTactics(int tacticsId, Action<UseWarTacticsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/war/tactics.php";
			var args = new global::LitJson.Solleren.JsonData();
			args["tactics_id"] = tacticsId;

			string text = null, errorText = null;

			foreach(var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			}
			else
			{
				ParseResponse("UseWarTactics", text, jsonData => UseWarTacticsResponse.Parse(jsonData), x => success(x), error);
			}
		}

		public System.Collections.IEnumerator UseStrifeTactics(int tacticsId, Action<UseStrifeTacticsResponse> success)
		{
			return this.UseStrifeTactics(tacticsId, success, null, null, null);
		}
		
		/// <summary>
		/// Strife version of tactic use, with the same argument shape as UseWarTactics but a
		/// different path and response parser.
		/// </summary>
		public System.Collections.IEnumerator UseStrifeTactics(int tacticsId, Action<UseStrifeTacticsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/strife/tactics.php";
			var args = new global::LitJson.Solleren.JsonData();
			args["tactics_id"] = tacticsId;

			string text = null, errorText = null;

			foreach(var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			}
			else
			{
				ParseResponse("UseStrifeTactics", text, jsonData => UseStrifeTacticsResponse.Parse(jsonData), x => success(x), error);
			}
		}

		public System.Collections.IEnumerator GetEffectualWarTactics(Action<GetEffectualWarTacticsResponse> success)
		{
			return this.GetEffectualWarTactics(success, null, null, null);
		}
		
		/// <summary>
		/// Fetches the war tactics currently in effect, with no arguments.
		/// </summary>
		public System.Collections.IEnumerator GetEffectualWarTactics(Action<GetEffectualWarTacticsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/war/effectual_war_tactics.php";
			var args = new global::LitJson.Solleren.JsonData();

			string text = null, errorText = null;

			foreach(var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			}
			else
			{
				ParseResponse("GetEffectualWarTactics", text, jsonData => GetEffectualWarTacticsResponse.Parse(jsonData), x => success(x), error);
			}
		}

		public System.Collections.IEnumerator GetWarControlRatio(int villageId, Action<GetWarControlRatioResponse> success)
		{
			return this.GetWarControlRatio(villageId, success, null, null, null);
		}
		
		/// <summary>
		/// Asks for the control ratio of one village, whose id is sent under village_id.
		/// </summary>
		public System.Collections.IEnumerator GetWarControlRatio(int villageId, Action<GetWarControlRatioResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/war/control_ratio.php";
			var args = new global::LitJson.Solleren.JsonData();
			args["village_id"] = villageId;

			string text = null, errorText = null;

			foreach(var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			}
			else
			{
				ParseResponse("GetWarControlRatio", text, jsonData => GetWarControlRatioResponse.Parse(jsonData), x => success(x), error);
			}
		}

		/// <summary>
		/// Short form of the war map request; all five state values are passed through, and the
		/// nulls select the default handler and no hooks.
		/// </summary>
		public System.Collections.IEnumerator GetWarMapInfo(int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, string clientLastMapSyncTime, Action<GetWarMapInfoResponse> success)
		{
			return this.GetWarMapInfo(clientLatestChatId, clientLastUseTacticsTime, hasTerritoryQueue, hasBattleQueue, clientLastMapSyncTime, success, null, null, null);
		}
		
		/// <summary>
		/// Polls the war map. The client reports its latest chat id, last tactic-use time, last map
		/// sync time and whether it has territory or battle queues.
		/// </summary>
		public System.Collections.IEnumerator GetWarMapInfo(int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, string clientLastMapSyncTime, Action<GetWarMapInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/war/mapinfo.php";
			var args = new global::LitJson.Solleren.JsonData();
			// Optional values are left out of the JSON entirely when null, not sent as JSON null.
			// For example, with clientLatestChatId 42 and both time strings null, the body holds
			// only client_latest_chat_id, has_territory_queue and has_battle_queue.
			if (clientLatestChatId != null) args["client_latest_chat_id"] = clientLatestChatId.Value;
			// The time string is forwarded verbatim; its format is not checked here.
			if (clientLastUseTacticsTime != null) args["client_last_use_tactics_time"] = clientLastUseTacticsTime;
			// Both queue flags are always sent, so the server always receives them even when the
			// optional fields are absent.
			args["has_territory_queue"] = hasTerritoryQueue;
			args["has_battle_queue"] = hasBattleQueue;
			if (clientLastMapSyncTime != null) args["client_last_map_sync_time"] = clientLastMapSyncTime;

			string text = null, errorText = null;

			foreach(var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return x;

			if (error == null) error = ErrorHandler;
			if (errorText != null)
			{
				error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			}
			else
			{
				ParseResponse("GetWarMapInfo", text, jsonData => GetWarMapInfoResponse.Parse(jsonData), x => success(x), error);
			}
		}

		/// <summary>
		/// Short form of the strife map request. It passes the same five client-state values
		/// unchanged and null for the error handler, cancel check and progress reporter.
		/// </summary>
		public System.Collections.IEnumerator GetStrifeMapInfo(int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, string clientLastMapSyncTime, Action<GetStrifeMapInfoResponse> success)
		{
			return this.GetStrifeMapInfo(clientLatestChatId, clientLastUseTacticsTime, hasTerritoryQueue, hasBattleQueue, clientLastMapSyncTime, success, null, null, null);
		}
	}
}
