/*
 * Each method here turns one server action into a Unity-style coroutine: it builds a LitJson
 * JsonData argument object, hands it with BaseUrl plus a fixed path to PostTextFromWww, and passes
 * every yielded item up to the caller. The helper reports back through two callbacks that fill the
 * local jsonString or errorText. After the transfer, a non-null errorText goes to the error
 * handler with the TIMEOUT code; otherwise the raw text goes to ParseResponse with the response
 * type's Parse method and the success callback. Each action also has a short overload that passes
 * null for the error handler, cancel check and progress reporter.
 */
using LitJson.Solleren;
using System;
using System.Collections;

#region Solleren.TSS.RPC

namespace Solleren.TSS.RPC
{
    public partial class API: APIInterface, IResponseRaiser
    {
        /// <summary>
        /// Sets the name of the village identified by villageId. The steps are the same in every
        /// full overload in this class: build the arguments, iterate the request, pick the error
        /// handler, and then either report the transport error or parse the reply. Nothing runs
        /// until the caller starts enumerating, because this is an iterator method. Each MoveNext
        /// moves the request one step further.
        /// </summary>
        public IEnumerator SetVillageName(int villageId, string villageName, Action<SetVillageNameResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var actionName = "SetVillageName";
            var path = "/facility/set_village_name.php";
            var args = new JsonData();
            // Both values are required and are written every time, so the server always receives
            // the keys village_id and village_name. The id goes out as a JSON number and the name
            // as a JSON string.
            args["village_id"] = (JsonData)villageId;
            args["village_name"] = (JsonData)villageName;

            string jsonString = null;
            string errorText = null;

            // The two lambdas are the only way results get out of the request helper. They write
            // into these locals, which are read only after the loop below has drained the helper's
            // enumerator.
            var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => jsonString = x, x => errorText = x);
            // Every item the helper yields is passed up unchanged, so a Unity coroutine runner
            // driving this method waits on whatever the helper waits on. The checks below run only
            // once the helper's enumeration has finished.
            foreach (var item in w)
            {
                yield return item;
            }

            // A null error argument is replaced by ErrorHandler here, after the transfer, not when
            // the method is called. The short overloads depend on this fallback because they
            // always pass null. The replacement is then used for both the transport error and
            // whatever ParseResponse reports.
            if (error == null)
            {
                error = ErrorHandler;
            }

            // A non-null errorText counts as a transport failure and is always reported with the
            // TIMEOUT code, whatever the text says. In debug builds the message adds the URL, the
            // argument JSON and the raw error, for example DefaultErrorMessage, a newline, BaseUrl
            // + "/facility/set_village_name.php", a space, {"village_id":3,"village_name":"A"}, a
            // newline, then the error text. Release builds get DefaultErrorMessage alone.
            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                // Ends the coroutine so that parsing and the success callback never happen after a
                // transport error.
                yield break;
            }

            // ParseResponse receives the action name, the raw reply text and a delegate that
            // builds the typed response from parsed JSON. The success callback is wrapped in a
            // lambda. If neither request callback fired, jsonString is still null when it gets
            // here.
            ParseResponse<SetVillageNameResponse>(actionName, jsonString, jsonData => SetVillageNameResponse.Parse(jsonData), x => success(x), error);
        }

		/// <summary>
		/// The short overload is not an iterator itself. It returns the full overload's iterator,
		/// so the request is still deferred until enumeration. It passes null for the cancel check
		/// and the progress reporter, which go straight to PostTextFromWww.
		/// </summary>
		public IEnumerator CheckNewInfo(Action<CheckNewInfoResponse> success)
		{
			return CheckNewInfo(success, null, null, null);
		}

        /// <summary>
        /// Sends an empty argument object to /info/check_new.php, so the JSON posted is {}. In
        /// debug builds the error message shows these empty braces.
        /// </summary>
        public IEnumerator CheckNewInfo(Action<CheckNewInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var actionName = "CheckNewInfo";
            var path = "/info/check_new.php";
            var args = new JsonData();

            string jsonString = null;
            string errorText = null;

            var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => jsonString = x, x => errorText = x);
            foreach (var item in w)
            {
                yield return item;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse<CheckNewInfoResponse>(actionName, jsonString, jsonData => CheckNewInfoResponse.Parse(jsonData), x => success(x), error);
        }

		/// <summary>
		/// Forwards messageIdC, which may be null, together with null error, cancel and progress
		/// arguments.
		/// </summary>
		public IEnumerator CheckOneLineMessage(int? messageIdC, Action<CheckOneLineMessageResponse> success)
		{
			return CheckOneLineMessage(messageIdC, success, null, null, null);
		}

        /// <summary>
        /// Queries /info/check_oneline.php. The message_id_c key is optional.
        /// </summary>
        public IEnumerator CheckOneLineMessage(int? messageIdC, Action<CheckOneLineMessageResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var actionName = "CheckOneLineMessage";
            var path = "/info/check_oneline.php";
            var args = new JsonData();
            // When messageIdC is null, the key message_id_c is left out of the arguments entirely
            // instead of being sent as JSON null. For example, a value of 42 gives
            // {"message_id_c":42} and null gives {}. The ternary inside can only take its first
            // branch, because the outer check has already ruled out null.
            if (messageIdC != null)
            {
                args["message_id_c"] = messageIdC != null ? (JsonData)messageIdC.Value : null;
            }

            string jsonString = null;
            string errorText = null;

            var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => jsonString = x, x => errorText = x);
            foreach (var item in w)
            {
                yield return item;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse<CheckOneLineMessageResponse>(actionName, jsonString, jsonData => CheckOneLineMessageResponse.Parse(jsonData), x => success(x), error);
        }

		/// <summary>
		/// Forwards to the full overload with the default null error handler, cancel check and
		/// progress reporter.
		/// </summary>
		public IEnumerator GetOneLineMessages(int? latestMessageId, int messageCount, Action<GetOneLineMessagesResponse> success)
		{
			return GetOneLineMessages(latestMessageId, messageCount, success, null, null, null);
		}

        /// <summary>
        /// Requests alliance messages from /alliance/get_messages.php. The count is always sent and
        /// the starting id only when it is given.
        /// </summary>
        public IEnumerator GetOneLineMessages(int? latestMessageId, int messageCount, Action<GetOneLineMessagesResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var actionName = "GetOneLineMessages";
            var path = "/alliance/get_messages.php";
            var args = new JsonData();
            // A null latestMessageId leaves latest_message_id out. With latestMessageId 100 and
            // messageCount 20 the arguments are {"latest_message_id":100,"message_count":20}; with
            // null they are {"message_count":20}.
            if (latestMessageId != null)
            {
                args["latest_message_id"] = latestMessageId != null ? (JsonData)latestMessageId.Value : null;
            }
            // message_count is written whether or not the optional id was present. The code does
            // not check its range, so zero or negative values are sent as they are.
            args["message_count"] = (JsonData)messageCount;

            string jsonString = null;
            string errorText = null;

            var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => jsonString = x, x => errorText = x);
            foreach (var item in w)
            {
                yield return item;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse<GetOneLineMessagesResponse>(actionName, jsonString, jsonData => GetOneLineMessagesResponse.Parse(jsonData), x => success(x), error);
        }

		/// <summary>
		/// Forwards with null for the error handler, cancel check and progress reporter.
		/// </summary>
		public IEnumerator GetUserPrefs(Action<GetUserPrefsResponse> success)
		{
			return GetUserPrefs(success, null, null, null);
		}

        /// <summary>
        /// Fetches stored preferences from /client/get_user_prefs.php with an empty argument
        /// object. The reply type decides how the returned data is read.
        /// </summary>
        public IEnumerator GetUserPrefs(Action<GetUserPrefsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var actionName = "GetUserPrefs";
            var path = "/client/get_user_prefs.php";
            var args = new JsonData();

            string jsonString = null;
            string errorText = null;

            var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => jsonString = x, x => errorText = x);
            foreach (var item in w)
            {
                yield return item;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse<GetUserPrefsResponse>(actionName, jsonString, jsonData => GetUserPrefsResponse.Parse(jsonData), x => success(x), error);
        }

		/// <summary>
		/// Passes data and partialUpdate straight through, with the three optional callbacks set to
		/// null.
		/// </summary>
		public IEnumerator SetUserPrefs(string data, bool? partialUpdate, Action<SetUserPrefsResponse> success)
		{
			return SetUserPrefs(data, partialUpdate, success, null, null, null);
		}

        /// <summary>
        /// Stores preferences through /client/set_user_prefs.php. The data string is sent as a
        /// single JSON string value, not merged into the argument object as nested JSON.
        /// </summary>
        public IEnumerator SetUserPrefs(string data, bool? partialUpdate, Action<SetUserPrefsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var actionName = "SetUserPrefs";
            var path = "/client/set_user_prefs.php";
            var args = new JsonData();
            // Because data goes in as a string, a JSON payload inside it arrives escaped. For
            // example, the string {"a":1} is sent as "data":"{\"a\":1}".
            args["data"] = (JsonData)data;
            // A null partialUpdate leaves out partial_update, so the server applies whatever it
            // does by default. A true or false value is sent as a JSON boolean.
            if (partialUpdate != null)
            {
                args["partial_update"] = partialUpdate != null ? (JsonData)partialUpdate.Value : null;
            }

            string jsonString = null;
            string errorText = null;

            var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => jsonString = x, x => errorText = x);
            foreach (var item in w)
            {
                yield return item;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse<SetUserPrefsResponse>(actionName, jsonString, jsonData => SetUserPrefsResponse.Parse(jsonData), x => success(x), error);
        }

		/// <summary>
		/// Forwards the map coordinates and optional side length, with null error, cancel and
		/// progress arguments.
		/// </summary>
		public IEnumerator GetMap(int mapX, int mapY, int? sideLength, Action<GetMapResponse> success)
		{
			return GetMap(mapX, mapY, sideLength, success, null, null, null);
		}

        /// <summary>
        /// Requests a map area from /map/map.php. map_x and map_y are always sent, and side_length
        /// only when it has a value.
        /// </summary>
        public IEnumerator GetMap(int mapX, int mapY, int? sideLength, Action<GetMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var actionName = "GetMap";
            var path = "/map/map.php";
            var args = new JsonData();
            args["map_x"] = (JsonData)mapX;
            args["map_y"] = (JsonData)mapY;
            // For example, GetMap(10, 20, null) posts {"map_x":10,"map_y":20}, while GetMap(10,
            // 20, 5) posts {"map_x":10,"map_y":20,"side_length":5}. The coordinates are not
            // checked here.
            if (sideLength != null)
            {
                args["side_length"] = sideLength != null ? (JsonData)sideLength.Value : null;
            }

            string jsonString = null;
            string errorText = null;

            var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => jsonString = x, x => errorText = x);
            foreach (var item in w)
            {
                yield return item;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse<GetMapResponse>(actionName, jsonString, jsonData => GetMapResponse.Parse(jsonData), x => success(x), error);
        }

		/// <summary>
		/// Forwards to the full GetWarMap overload with the three optional arguments set to null.
		/// </summary>
		public IEnumerator GetWarMap(int mapX, int mapY, int? sideLength, Action<GetWarMapResponse> success)
		{
			return GetWarMap(mapX, mapY, sideLength, success, null, null, null);
		}

        /// <summary>
        /// Builds the same argument shape as GetMap but posts to /war/map.php and parses a
        /// GetWarMapResponse. A change to one map variant's arguments does not carry over to the
        /// others.
        /// </summary>
        public IEnumerator GetWarMap(int mapX, int mapY, int? sideLength, Action<GetWarMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var actionName = "GetWarMap";
            var path = "/war/map.php";
            var args = new JsonData();
            args["map_x"] = (JsonData)mapX;
            args["map_y"] = (JsonData)mapY;
            // The optional side_length follows the same omit-when-null rule as in GetMap.
            if (sideLength != null)
            {
                args["side_length"] = sideLength != null ? (JsonData)sideLength.Value : null;
            }

            string jsonString = null;
            string errorText = null;

            var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => jsonString = x, x => errorText = x);
            foreach (var item in w)
            {
                yield return item;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse<GetWarMapResponse>(actionName, jsonString, jsonData => GetWarMapResponse.Parse(jsonData), x => success(x), error);
        }

		/// <summary>
		/// Forwards to the full GetStrifeMap overload with null error, cancel and progress
		/// arguments.
		/// </summary>
		public IEnumerator GetStrifeMap(int mapX, int mapY, int? sideLength, Action<GetStrifeMapResponse> success)
		{
			return GetStrifeMap(mapX, mapY, sideLength, success, null, null, null);
		}

        /// <summary>
        /// Has the same argument layout as GetMap and GetWarMap, sent to /strife/map.php, and the
        /// reply is parsed as GetStrifeMapResponse.
        /// </summary>
        public IEnumerator GetStrifeMap(int mapX, int mapY, int? sideLength, Action<GetStrifeMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var actionName = "GetStrifeMap";
            var path = "/strife/map.php";
            var args = new JsonData();
            args["map_x"] = (JsonData)mapX;
            args["map_y"] = (JsonData)mapY;
            if (sideLength != null)
            {
                args["side_length"] = sideLength != null ? (JsonData)sideLength.Value : null;
            }

            string jsonString = null;
            string errorText = null;

            var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => jsonString = x, x => errorText = x);
            foreach (var item in w)
            {
                yield return item;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse<GetStrifeMapResponse>(actionName, jsonString, jsonData => GetStrifeMapResponse.Parse(jsonData), x => success(x), error);
        }

		/// <summary>
		/// Forwards ix and iy together with null error, cancel and progress arguments.
		/// </summary>
		public IEnumerator GetMapOutline(int ix, int iy, Action<GetMapOutlineResponse> success)
		{
			return GetMapOutline(ix, iy, success, null, null, null);
		}

        /// <summary>
        /// Requests a tile outline from /map/tile_outline.php. Both ix and iy are required and are
        /// sent under those exact key names as JSON numbers.
        /// </summary>
        public IEnumerator GetMapOutline(int ix, int iy, Action<GetMapOutlineResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var actionName = "GetMapOutline";
            var path = "/map/tile_outline.php";
            var args = new JsonData();
            args["ix"] = (JsonData)ix;
            args["iy"] = (JsonData)iy;

            string jsonString = null;
            string errorText = null;

            var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => jsonString = x, x => errorText = x);
            foreach (var item in w)
            {
                yield return item;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse<GetMapOutlineResponse>(actionName, jsonString, jsonData => GetMapOutlineResponse.Parse(jsonData), x => success(x), error);
        }

		/// <summary>
		/// Forwards to the full GetWarMapOutline overload with the optional arguments set to null.
		/// </summary>
		public IEnumerator GetWarMapOutline(int ix, int iy, Action<GetWarMapOutlineResponse> success)
		{
			return GetWarMapOutline(ix, iy, success, null, null, null);
		}

        /// <summary>
        /// Sends the same ix and iy arguments as GetMapOutline to /war/tile_outline.php and parses
        /// the reply as GetWarMapOutlineResponse.
        /// </summary>
        public IEnumerator GetWarMapOutline(int ix, int iy, Action<GetWarMapOutlineResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var actionName = "GetWarMapOutline";
            var path = "/war/tile_outline.php";
            var args = new JsonData();
            args["ix"] = (JsonData)ix;
            args["iy"] = (JsonData)iy;

            string jsonString = null;
            string errorText = null;

            var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => jsonString = x, x => errorText = x);
            foreach (var item in w)
            {
                yield return item;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse<GetWarMapOutlineResponse>(actionName, jsonString, jsonData => GetWarMapOutlineResponse.Parse(jsonData), x => success(x), error);
        }

		/// <summary>
		/// Forwards to the full GetStrifeMapOutline overload with the optional arguments set to
		/// null.
		/// </summary>
		public IEnumerator GetStrifeMapOutline(int ix, int iy, Action<GetStrifeMapOutlineResponse> success)
		{
			return GetStrifeMapOutline(ix, iy, success, null, null, null);
		}

        /// <summary>
        /// Sends the same ix and iy arguments to /strife/tile_outline.php and parses the reply as
        /// GetStrifeMapOutlineResponse.
        /// </summary>
        public IEnumerator GetStrifeMapOutline(int ix, int iy, Action<GetStrifeMapOutlineResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var actionName = "GetStrifeMapOutline";
            var path = "/strife/tile_outline.php";
            var args = new JsonData();
            args["ix"] = (JsonData)ix;
            args["iy"] = (JsonData)iy;

            string jsonString = null;
            string errorText = null;

            var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => jsonString = x, x => errorText = x);
            foreach (var item in w)
            {
                yield return item;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse<GetStrifeMapOutlineResponse>(actionName, jsonString, jsonData => GetStrifeMapOutlineResponse.Parse(jsonData), x => success(x), error);
        }

		/// <summary>
		/// Forwards requireNotification with null error, cancel and progress arguments.
		/// </summary>
		public IEnumerator GetBaseCaptureList(bool requireNotification, Action<GetBaseCaptureListResponse> success)
		{
			return GetBaseCaptureList(requireNotification, success, null, null, null);
		}

        /// <summary>
        /// Fetches the capture list from /base_capture/get_base_capture_list.php. The only argument
        /// is a required boolean.
        /// </summary>
        public IEnumerator GetBaseCaptureList(bool requireNotification, Action<GetBaseCaptureListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var actionName = "GetBaseCaptureList";
            var path = "/base_capture/get_base_capture_list.php";
            var args = new JsonData();
            // The flag is always sent as a JSON boolean, so false appears as
            // "require_notification":false and is not left out.
            args["require_notification"] = (JsonData)requireNotification;

            string jsonString = null;
            string errorText = null;

            var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => jsonString = x, x => errorText = x);
            foreach (var item in w)
            {
                yield return item;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse<GetBaseCaptureListResponse>(actionName, jsonString, jsonData => GetBaseCaptureListResponse.Parse(jsonData), x => success(x), error);
        }

		/// <summary>
		/// Forwards the position with null error, cancel and progress arguments.
		/// </summary>
		public IEnumerator GetBaseCaptureDetail(Position mapPos, Action<GetBaseCaptureDetailResponse> success)
		{
			return GetBaseCaptureDetail(mapPos, success, null, null, null);
		}

        /// <summary>
        /// Requests capture details for one map position from
        /// /base_capture/get_base_capture_detail.php.
        /// </summary>
        public IEnumerator GetBaseCaptureDetail(Position mapPos, Action<GetBaseCaptureDetailResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var actionName = "GetBaseCaptureDetail";
            var path = "/base_capture/get_base_capture_detail.php";
            var args = new JsonData();
            // The Position is converted by JsonExtensions.ToJsonData and stored as the value under
            // map_pos. Its inner layout is whatever that converter produces.
            args["map_pos"] = JsonExtensions.ToJsonData(mapPos);

            string jsonString = null;
            string errorText = null;

            var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => jsonString = x, x => errorText = x);
            foreach (var item in w)
            {
                yield return item;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse<GetBaseCaptureDetailResponse>(actionName, jsonString, jsonData => GetBaseCaptureDetailResponse.Parse(jsonData), x => success(x), error);
        }

		/// <summary>
		/// Forwards the position with null error, cancel and progress arguments.
		/// </summary>
		public IEnumerator RegisterBaseCapture(Position mapPos, Action<RegisterBaseCaptureResponse> success)
		{
			return RegisterBaseCapture(mapPos, success, null, null, null);
		}

        /// <summary>
        /// Registers a capture at a map position through /base_capture/register_base_capture.php.
        /// It uses the same map_pos conversion as GetBaseCaptureDetail.
        /// </summary>
        public IEnumerator RegisterBaseCapture(Position mapPos, Action<RegisterBaseCaptureResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var actionName = "RegisterBaseCapture";
            var path = "/base_capture/register_base_capture.php";
            var args = new JsonData();
            args["map_pos"] = JsonExtensions.ToJsonData(mapPos);

            string jsonString = null;
            string errorText = null;

            var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => jsonString = x, x => errorText = x);
            foreach (var item in w)
            {
                yield return item;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse<RegisterBaseCaptureResponse>(actionName, jsonString, jsonData => RegisterBaseCaptureResponse.Parse(jsonData), x => success(x), error);
        }

		/// <summary>
		/// Forwards the id with null error, cancel and progress arguments.
		/// </summary>
		public IEnumerator DeleteBaseCapture(int baseCaptureId, Action<DeleteBaseCaptureResponse> success)
		{
			return DeleteBaseCapture(baseCaptureId, success, null, null, null);
		}

        /// <summary>
        /// Deletes the capture entry identified by baseCaptureId through
        /// /base_capture/delete_base_capture.php. The id is sent as a JSON number under
        /// base_capture_id.
        /// </summary>
        public IEnumerator DeleteBaseCapture(int baseCaptureId, Action<DeleteBaseCaptureResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var actionName = "DeleteBaseCapture";
            var path = "/base_capture/delete_base_capture.php";
            var args = new JsonData();
            args["base_capture_id"] = (JsonData)baseCaptureId;

            string jsonString = null;
            string errorText = null;

            var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => jsonString = x, x => errorText = x);
            foreach (var item in w)
            {
                yield return item;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse<DeleteBaseCaptureResponse>(actionName, jsonString, jsonData => DeleteBaseCaptureResponse.Parse(jsonData), x => success(x), error);
        }

		/// <summary>
		/// Like the other short overloads, this forwards the coordinates, bookmark name and
		/// optional bookmark id to the longer SetBookmarkMap overload, passing null for the error
		/// handler, cancel check and progress reporter. The returned iterator is handed back
		/// without being enumerated.
		/// </summary>
		public IEnumerator SetBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetBookmarkMapResponse> success)
		{
			return SetBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null);
		}
	}
}

#endregion // Solleren.TSS.RPC
