/*
 * Sends the game's server requests as Unity coroutines and turns the replies into typed responses.
 * Each full endpoint method builds a JSON argument object and passes it to PostTextFromWww, which
 * adds the shared common parameters, posts the body as UTF-8 JSON through WWW and yields once per
 * frame while it polls for cancellation and reports progress. A transport failure goes to the
 * error handler as TIMEOUT. Otherwise ParseResponse parses the text, logs any debug message,
 * checks for an rpcoderError block and then calls success. The short overloads pass null for the
 * error handler, cancel check and progress callback, and a null error handler falls back to
 * this.ErrorHandler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Solleren.TSS.RPC
{
	public partial class API : APIInterface, IResponseRaiser
	{
        /// <summary>
        /// 戦場のマップ情報を取得する。
        /// Posted で取得可能
        /// </summary>
        /// <param name="clientLatestChatId">クライアントが保持しているチャットの最新のID</param>
        /// <param name="clientLastUseTacticsTime">クライアントが強襲を使った最後の時間</param>
        /// <param name="hasTerritoryQueue">拠点の争奪戦のキューに入っているか</param>
        /// <param name="hasBattleQueue">戦場のバトルのキューに入っているか</param>
        /// <param name="clientLastMapSyncTime">クライアントが持っている戦場のマップの情報があるか。ない場合は空文字、ある場合はそのマップを更新した時刻</param>
		public IEnumerator GetStrifeMapInfo(int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, string clientLastMapSyncTime, Action<GetStrifeMapInfoResponse>  success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) 
		{
			// The path is appended to BaseUrl for the request and is reused in the debug-build
			// error text.
			var path = "/strife/mapinfo.php";
			var args = new LitJson.Solleren.JsonData();
			// Optional arguments are added only when supplied, so the key is absent from the body
			// rather than sent as null. Inside this branch HasValue is true, so the conditional
			// always takes the JsonData path.
			if (clientLatestChatId.HasValue)
			{
				args["client_latest_chat_id"] = clientLatestChatId.HasValue ? new LitJson.Solleren.JsonData(clientLatestChatId.Value) : null;
			}
			// Only null omits the key. An empty string is not null, so it is still sent as "".
			if (clientLastUseTacticsTime != null)
			{
				args["client_last_use_tactics_time"] = new LitJson.Solleren.JsonData(clientLastUseTacticsTime);
			}
			// The two queue flags are always sent, whatever their value.
			args["has_territory_queue"] = new LitJson.Solleren.JsonData(hasTerritoryQueue);
			args["has_battle_queue"] = new LitJson.Solleren.JsonData(hasBattleQueue);
			if (clientLastMapSyncTime != null)
			{
				args["client_last_map_sync_time"] = new LitJson.Solleren.JsonData(clientLastMapSyncTime);
			}
			// The delegates below capture text and errorText. After the request finishes, only one
			// of them is set, because PostTextFromWww calls exactly one callback.
			string text = null;
			string errorText = null;
			// PostTextFromWww is a lazy iterator, so nothing is sent until the foreach below
			// starts enumerating it.
			IEnumerable w= PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { text = x; }, delegate(string x) { errorText = x; });
			// Each inner yield is passed up, so the caller's coroutine waits frame by frame. If
			// throwIfCancelRequested throws, the exception leaves here and neither success nor
			// error is called.
			foreach (var x in w) { yield return x; }
			// A null handler is replaced here, so the short overloads still report failures
			// through the instance's ErrorHandler.
			if (error == null) error = this.ErrorHandler;
			// Every transport error is reported as TIMEOUT with a null target scene. In debug
			// builds the message adds the URL, the args JSON and the raw error. By this point args
			// also holds the common parameters that PostTextFromWww wrote into it.
			if (errorText != null) error(API.TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else this.ParseResponse<GetStrifeMapInfoResponse>("GetStrifeMapInfo", text, jsonData => GetStrifeMapInfoResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Convenience overload with no error handler, cancel check or progress callback. Errors go
		/// to ErrorHandler.
		/// </summary>
		public IEnumerator SetWarAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetWarAllianceBookmarkMapResponse>  success) 
		{
			return SetWarAllianceBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null);
		}

        /// <summary>
        /// 戦局マップのブックマーク地点を作成/更新する。
        /// Posted で取得可能
        /// </summary>
        /// <param name="mapX">ブックマーク地点の中心の座標のX</param>
        /// <param name="mapY">ブックマーク地点の中心の座標のY</param>
        /// <param name="bookmarkMapName">ブックマーク地点の名前</param>
        /// <param name="bookmarkMapId">更新するブックマーク地点のID</param>
		public IEnumerator SetWarAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetWarAllianceBookmarkMapResponse>  success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) 
		{
			// Coordinates are always sent. The name and the ID are sent only when given, so a call
			// without bookmarkMapId carries no ID key at all.
			var path = "/war/set_alliance_bookmark.php";
			var args = new LitJson.Solleren.JsonData();
			args["map_x"] = new LitJson.Solleren.JsonData(mapX);
			args["map_y"] = new LitJson.Solleren.JsonData(mapY);
			if (bookmarkMapName != null)
			{
				args["bookmark_map_name"] = new LitJson.Solleren.JsonData(bookmarkMapName);
			}
			if (bookmarkMapId.HasValue)
			{
				// This branch runs only when HasValue is true, so the null alternative is never
				// taken.
				args["bookmark_map_id"] = bookmarkMapId.HasValue ? new LitJson.Solleren.JsonData(bookmarkMapId.Value) : null;
			}
			string text = null;
			string errorText = null;
			IEnumerable w= PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { text = x; }, delegate(string x) { errorText = x; });
			foreach (var x in w) { yield return x; }
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) error(API.TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else this.ParseResponse<SetWarAllianceBookmarkMapResponse>("SetWarAllianceBookmarkMap", text, jsonData => SetWarAllianceBookmarkMapResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Convenience overload that forwards nulls for the handler, cancel check and progress.
		/// </summary>
		public IEnumerator SetStrifeTeamBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetStrifeTeamBookmarkMapResponse>  success) 
		{
			return SetStrifeTeamBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null);
		}

        /// <summary>
        /// 戦場マップのブックマーク地点を作成/更新する。
        /// Posted で取得可能
        /// </summary>
        /// <param name="mapX">ブックマーク地点の中心の座標のX</param>
        /// <param name="mapY">ブックマーク地点の中心の座標のY</param>
        /// <param name="bookmarkMapName">ブックマーク地点の名前</param>
        /// <param name="bookmarkMapId">更新するブックマーク地点のID</param>
		public IEnumerator SetStrifeTeamBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetStrifeTeamBookmarkMapResponse>  success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) 
		{
			// Builds the same argument shape as SetWarAllianceBookmarkMap and differs only in the
			// path and response type.
			var path = "/strife/set_team_bookmark.php";
			var args = new LitJson.Solleren.JsonData();
			args["map_x"] = new LitJson.Solleren.JsonData(mapX);
			args["map_y"] = new LitJson.Solleren.JsonData(mapY);
			if (bookmarkMapName != null)
			{
				args["bookmark_map_name"] = new LitJson.Solleren.JsonData(bookmarkMapName);
			}
			if (bookmarkMapId.HasValue)
			{
				args["bookmark_map_id"] = bookmarkMapId.HasValue ? new LitJson.Solleren.JsonData(bookmarkMapId.Value) : null;
			}
			string text = null;
			string errorText = null;
			IEnumerable w= PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { text = x; }, delegate(string x) { errorText = x; });
			foreach (var x in w) { yield return x; }
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) error(API.TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else this.ParseResponse<SetStrifeTeamBookmarkMapResponse>("SetStrifeTeamBookmarkMap", text, jsonData => SetStrifeTeamBookmarkMapResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Convenience overload that forwards nulls for the handler, cancel check and progress.
		/// </summary>
		public IEnumerator DeleteWarAllianceBookmarkMap(int bookmarkMapId, Action<DeleteWarAllianceBookmarkMapResponse>  success) 
		{
			return DeleteWarAllianceBookmarkMap(bookmarkMapId, success, null, null, null);
		}

        /// <summary>
        /// 戦局マップのブックマーク地点を消去する。
        /// Posted で取得可能
        /// </summary>
        /// <param name="bookmarkMapId">削除するブックマーク地点のID</param>
		public IEnumerator DeleteWarAllianceBookmarkMap(int bookmarkMapId, Action<DeleteWarAllianceBookmarkMapResponse>  success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) 
		{
			// The ID is a non-nullable int, so it is always sent, including 0.
			var path = "/war/delete_alliance_bookmark.php";
			var args = new LitJson.Solleren.JsonData();
			args["bookmark_map_id"] = new LitJson.Solleren.JsonData(bookmarkMapId);
			string text = null;
			string errorText = null;
			IEnumerable w= PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { text = x; }, delegate(string x) { errorText = x; });
			foreach (var x in w) { yield return x; }
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) error(API.TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else this.ParseResponse<DeleteWarAllianceBookmarkMapResponse>("DeleteWarAllianceBookmarkMap", text, jsonData => DeleteWarAllianceBookmarkMapResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Convenience overload that forwards nulls for the handler, cancel check and progress.
		/// </summary>
		public IEnumerator DeleteStrifeTeamBookmarkMap(int bookmarkMapId, Action<DeleteStrifeTeamBookmarkMapResponse>  success) 
		{
			return DeleteStrifeTeamBookmarkMap(bookmarkMapId, success, null, null, null);
		}

        /// <summary>
        /// 戦場マップのブックマーク地点を消去する。
        /// Posted で取得可能
        /// </summary>
        /// <param name="bookmarkMapId">削除するブックマーク地点のID</param>
		public IEnumerator DeleteStrifeTeamBookmarkMap(int bookmarkMapId, Action<DeleteStrifeTeamBookmarkMapResponse>  success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) 
		{
			// Same request shape as DeleteWarAllianceBookmarkMap, posted to the team path.
			var path = "/strife/delete_team_bookmark.php";
			var args = new LitJson.Solleren.JsonData();
			args["bookmark_map_id"] = new LitJson.Solleren.JsonData(bookmarkMapId);
			string text = null;
			string errorText = null;
			IEnumerable w= PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { text = x; }, delegate(string x) { errorText = x; });
			foreach (var x in w) { yield return x; }
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) error(API.TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else this.ParseResponse<DeleteStrifeTeamBookmarkMapResponse>("DeleteStrifeTeamBookmarkMap", text, jsonData => DeleteStrifeTeamBookmarkMapResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Convenience overload that forwards nulls for the handler, cancel check and progress.
		/// </summary>
		public IEnumerator GetWarMemberInfo(Action<GetWarMemberInfoResponse>  success) 
		{
			return GetWarMemberInfo(success, null, null, null);
		}

        /// <summary>
        /// 自国のメンバー情報を取得する。
        /// Posted で取得可能
        /// </summary>
		public IEnumerator GetWarMemberInfo(Action<GetWarMemberInfoResponse>  success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) 
		{
			var path = "/war/member_info.php";
			// No endpoint arguments are set, but the posted body still carries the common
			// parameters that PostTextFromWww adds.
			var args = new LitJson.Solleren.JsonData();
			string text = null;
			string errorText = null;
			IEnumerable w= PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { text = x; }, delegate(string x) { errorText = x; });
			foreach (var x in w) { yield return x; }
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) error(API.TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else this.ParseResponse<GetWarMemberInfoResponse>("GetWarMemberInfo", text, jsonData => GetWarMemberInfoResponse.Parse(jsonData), x => success(x), error);
		}

		public IEnumerator GetStrifeMemberInfo(Action<GetStrifeMemberInfoResponse>  success) 
		{
			return GetStrifeMemberInfo(success, null, null, null);
		}

        /// <summary>
        /// 戦場のメンバー情報を取得する。
        /// Posted で取得可能
        /// </summary>
		public IEnumerator GetStrifeMemberInfo(Action<GetStrifeMemberInfoResponse>  success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) 
		{
			// Parameterless request like GetWarMemberInfo, so only the common parameters are
			// posted.
			var path = "/strife/member_info.php";
			var args = new LitJson.Solleren.JsonData();
			string text = null;
			string errorText = null;
			IEnumerable w= PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { text = x; }, delegate(string x) { errorText = x; });
			foreach (var x in w) { yield return x; }
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) error(API.TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else this.ParseResponse<GetStrifeMemberInfoResponse>("GetStrifeMemberInfo", text, jsonData => GetStrifeMemberInfoResponse.Parse(jsonData), x => success(x), error);
		}

		public IEnumerator GetPictureBox(Action<GetPictureBoxResponse>  success) 
		{
			return GetPictureBox(success, null, null, null);
		}

        /// <summary>
        /// 初期画面から「絵箱」ボタンをタップして「絵箱」画面を開いた時に呼ぶ処理
        /// Posted で取得可能
        /// </summary>
		public IEnumerator GetPictureBox(Action<GetPictureBoxResponse>  success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) 
		{
			// Parameterless request, so only the common parameters are posted.
			var path = "/picturebox/get_number.php";
			var args = new LitJson.Solleren.JsonData();
			string text = null;
			string errorText = null;
			IEnumerable w= PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { text = x; }, delegate(string x) { errorText = x; });
			foreach (var x in w) { yield return x; }
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) error(API.TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else this.ParseResponse<GetPictureBoxResponse>("GetPictureBox", text, jsonData => GetPictureBoxResponse.Parse(jsonData), x => success(x), error);
		}

		public IEnumerator AcquirePictureBoxReward(PictureBoxRewardItem reward, Action<AcquirePictureBoxRewardResponse>  success) 
		{
			return AcquirePictureBoxReward(reward, success, null, null, null);
		}

        /// <summary>
        /// 絵箱画面から報酬を画像を取得する。
        /// Posted で取得可能
        /// </summary>
        /// <param name="reward">貰う報酬</param>
		public IEnumerator AcquirePictureBoxReward(PictureBoxRewardItem reward, Action<AcquirePictureBoxRewardResponse>  success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) 
		{
			var path = "/picturebox/acquire_reward.php";
			var args = new LitJson.Solleren.JsonData();
			// The reward object is converted by JsonExtensions.ToJsonData and sent as a nested
			// JSON value under one key.
			args["reward"] = JsonExtensions.ToJsonData(reward);
			string text = null;
			string errorText = null;
			IEnumerable w= PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { text = x; }, delegate(string x) { errorText = x; });
			foreach (var x in w) { yield return x; }
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) error(API.TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else this.ParseResponse<AcquirePictureBoxRewardResponse>("AcquirePictureBoxReward", text, jsonData => AcquirePictureBoxRewardResponse.Parse(jsonData), x => success(x), error);
		}

		public IEnumerator GetOperatedTerritoryInfo(Action<GetOperatedTerritoryInfoResponse>  success) 
		{
			return GetOperatedTerritoryInfo(success, null, null, null);
		}

        /// <summary>
        /// 施設一覧を初期表示したい時に呼ぶ処理。クライアントが持つべきデータのダイジェスト(指紋)を返す。
        /// Posted で取得可能
        /// </summary>
		public IEnumerator GetOperatedTerritoryInfo(Action<GetOperatedTerritoryInfoResponse>  success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) 
		{
			// Parameterless request, so only the common parameters are posted.
			var path = "/facility/get_operated_territory_info.php";
			var args = new LitJson.Solleren.JsonData();
			string text = null;
			string errorText = null;
			IEnumerable w= PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { text = x; }, delegate(string x) { errorText = x; });
			foreach (var x in w) { yield return x; }
			if (error == null) error = this.ErrorHandler;
			if (errorText != null) error(API.TIMEOUT, this.DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else this.ParseResponse<GetOperatedTerritoryInfoResponse>("GetOperatedTerritoryInfo", text, jsonData => GetOperatedTerritoryInfoResponse.Parse(jsonData), x => success(x), error);
		}

		/// <summary>
		/// Shared reply handler for every endpoint. It runs the reply through Validate, then parses
		/// it, logs any debug message and checks for a server error. Only then does it hand the
		/// parsed data to the typed parser and success. Only LitJson JsonException is caught, so
		/// exceptions thrown by the parser or by success propagate to the coroutine.
		/// </summary>
		private void ParseResponse<T>(string methodName, string jsonText, Func<LitJson.Solleren.JsonData, T> parser, Action<T> success, RpcoderErrorHandler error)
		{
			// The raw reply is logged before any parsing, so malformed replies still appear in the
			// log.
			Log(methodName + " responded " + jsonText);
			try
			{
				// Validate's output, not the raw text, is what gets parsed.
				var c = Validate(jsonText);
				var jsonData = LitJson.Solleren.JsonMapper.ToObject(c);
				// An empty JSON array is replaced with an empty object, so the TryGetValue lookups
				// below work. For example, a reply of "[]" becomes "{}" and is handled as a
				// success with no fields.
				if (jsonData.IsArray && jsonData.Count == 0) jsonData = LitJson.Solleren.JsonMapper.ToObject("{}");
				HandleDebugMessage(jsonData, Log);
				// HandleError returns true after it has already called error. In that case neither
				// success nor RaiseResponded runs.
				var hasError = HandleError(jsonData, error);
				if (!hasError) {
					// Success runs before RaiseResponded. If success throws, the responded event
					// is not raised.
					success(parser(jsonData));
					((IResponseRaiser)this).RaiseResponded(jsonData);
				}
			}
			catch (LitJson.Solleren.JsonException)
			{
				// Parse failures go to the handler as RESTART with the raw reply text in every
				// build type. Here error is never null because each caller replaced a null handler
				// first.
				error(API.RESTART, "Json parse Error\n" + jsonText, null);
			}
		}

		/// <summary>
		/// Builds a GET query from a dictionary. The common parameters are written into the
		/// caller's dictionary first and overwrite any keys with the same name. Each key and value
		/// is URL-escaped, and values are turned into text with ToString. Polling and callbacks
		/// follow the same pattern as PostTextFromWww.
		/// </summary>
		private IEnumerable GetTextFromWww(string url, IDictionary<string, object> data, Action throwIfCancelRequested, Action<float> reportProgress, Action<string> success, Action<string> error)
		{
			foreach (var k in commonParameterList.Keys) data[k] = commonParameterList[k];
			string argsPath = string.Empty;
			foreach (var pair in data)
			{
				// AddQueryDelimiter is applied before every pair, including the first, so any
				// separator comes from that helper.
				argsPath = AddQueryDelimiter(argsPath);
				argsPath += WWW.EscapeURL(pair.Key) + "=" + WWW.EscapeURL(pair.Value.ToString());
			}
            // The query is appended directly to the URL, so the URL passed in should not already
            // carry its own query.
            string fullPath = url + argsPath;
			Log("request " + fullPath);
			// The using block disposes the WWW even when throwIfCancelRequested throws mid-loop,
			// because the iterator's finally runs as the exception propagates.
			using (var www = new WWW(fullPath))
			{
                bool canceled = false;
                // The loop ends when the request is done. Cancellation works only by
                // throwIfCancelRequested throwing an exception.
                while (!www.isDone && !canceled)
                {
                    if (throwIfCancelRequested != null) throwIfCancelRequested();
					if (reportProgress != null) reportProgress(www.progress);
					// Yielding null resumes the loop on the next frame, so progress is polled once
					// per frame.
					yield return null;
                }
				// Any error string takes precedence over the body, and exactly one callback is
				// called.
				if (www.error != null) error(www.error);
				else success(www.text);
			}
		}

		/// <summary>
		/// Common parameters are merged into the given JsonData, which is the caller's args object.
		/// They overwrite any argument with the same key. The result is then posted as a UTF-8 JSON
		/// body, and the method polls each frame until the request finishes.
		/// </summary>
		private IEnumerable PostTextFromWww(string url, LitJson.Solleren.JsonData data, Action throwIfCancelRequested, Action<float> reportProgress, Action<string> success, Action<string> error)
		{
			foreach (var k in commonParameterList.Keys) data[k] = commonParameterList[k];
			string postData = data.ToJson();
			// If serialization produces an empty string, a single space is posted instead, so the
			// request body is never empty.
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(postData == string.Empty ? " " : postData); 
			Log("request " + url + " " + postData);
			// The using block disposes the WWW after completion and also when a cancel exception
			// leaves the loop.
			using (WWW www = new WWW(url, bytes))
			{
                bool canceled = false;
                // Only completion ends this loop normally. A cancel request ends it by throwing
                // out of throwIfCancelRequested.
                while (!www.isDone && !canceled)
                {
                    if (throwIfCancelRequested != null) throwIfCancelRequested();
					if (reportProgress != null) reportProgress(www.progress);
					yield return null;
                }
				// An error string wins over the body, so exactly one of the two callbacks runs.
				if (www.error != null) error(www.error);
				else success(www.text);
			}
		}

		/// <summary>
		/// Returns false, meaning no error, when either the rpcoderError object or its errorType is
		/// missing. In that case the reply is treated as a success. Example:
		/// {"rpcoderError":{"errorType":"X"}} calls error("X", "", null) and returns true.
		/// </summary>
		public static bool HandleError (LitJson.Solleren.JsonData jsonData, RpcoderErrorHandler error)
		{
			LitJson.Solleren.JsonData jdRpcoderError;
			if (!jsonData.TryGetValue("rpcoderError", out jdRpcoderError)) return false;

			LitJson.Solleren.JsonData jdErrorType;
			if (!jdRpcoderError.TryGetValue("errorType", out jdErrorType)) return false;
			var errorType = (string)jdErrorType;

			// The message defaults to an empty string, while targetScene stays null when it is
			// absent.
			var message = string.Empty;
			LitJson.Solleren.JsonData jdMessage;
			if (jdRpcoderError.TryGetValue("message", out jdMessage)) message = (string)jdMessage;

			LitJson.Solleren.JsonData jdTargetScene;
			string targetScene = null;
			if (jdRpcoderError.TryGetValue("targetScene", out jdTargetScene)) targetScene = (string)jdTargetScene;

			// The handler is called before returning true, so callers only have to check the
			// result to skip success.
			error(errorType, message, targetScene);
			return true;
		}

		/// <summary>
		/// Logs the top-level debugMessage field when it is present and does nothing otherwise.
		/// </summary>
		public static void HandleDebugMessage(LitJson.Solleren.JsonData jsonData, Action<string> logger)
		{
			LitJson.Solleren.JsonData jdDebugMessage;
			if (jsonData.TryGetValue("debugMessage", out jdDebugMessage)) logger((string)jdDebugMessage);
		}

		/// <summary>
		/// Widens the int to double and wraps it as nullable, so 3 becomes 3.0 and never yields
		/// null.
		/// </summary>
		private static double? ToNullableDouble(int i)
		{
			return (double)i;
		}

		/// <summary>
		/// Implicit int-to-double widening, so 7 becomes 7.0.
		/// </summary>
		private static double ToDouble(int i)
		{
			return i;
		}

		/// <summary>
		/// Wraps the int as a nullable that always has a value.
		/// </summary>
		private static int? ToNullableInt(int i)
		{
			return i;
		}
	}
}
