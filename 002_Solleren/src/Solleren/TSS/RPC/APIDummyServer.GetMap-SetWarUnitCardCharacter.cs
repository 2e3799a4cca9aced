/*
 * Implements a block of the API interface's calls on the dummy server, each choosing at call time
 * between a replaceable handler delegate and the wrapped _api instance. When a call's ...Logic
 * property is set, the arguments are packed into the matching request object together with a
 * Success wrapper and an error handler, the delegate is invoked at once to obtain a coroutine, and
 * that coroutine is returned through RunWithCancellationToken with the caller's cancellation
 * check. The Success wrapper first hands the typed response to the caller and then raises the
 * IResponseRaiser notification with the response converted through its JSON text. When no handler
 * is set, every argument, including the progress callback, is forwarded to _api, with a null error
 * handler replaced by the class's ErrorHandler. Each short overload passes null for the error
 * handler, cancellation check and progress callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren;
using Solleren.Util;
namespace Solleren.TSS.RPC
{
    public partial class APIDummyServer : Solleren.TSS.RPC.APIInterface, IResponseRaiser
    {
        #region GetMap
        /// <summary>
        /// GetMapLogic is read once, at call time, so replacing the property afterwards does not
        /// affect a coroutine that has already been returned. The nullable sideLength is passed on
        /// as given in both paths.
        /// </summary>
        public IEnumerator GetMap(int mapX, int mapY, int? sideLength, Action<GetMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // A non-null handler takes over the whole call, and _api is not contacted at all in
            // that case.
            if (GetMapLogic != null)
            {
                // The handler is invoked here, synchronously, when GetMap is called, not when the
                // returned enumerator is first advanced, so any work it does before returning its
                // enumerator happens immediately.
                var enumerator = GetMapLogic(new GetMapRequest
                {
                    MapX = mapX,
                    MapY = mapY,
                    SideLength = sideLength,
                    Success = result =>
                    {
                        // The caller's callback runs before the response event, so an exception
                        // thrown by success keeps RaiseResponded from firing for that result.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // The handler's enumerator is wrapped with the caller's cancellation check;
                // reportProgress is not placed in the request, so on this path the caller receives
                // no progress reports.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // In the fallback path a null error argument is swapped for ErrorHandler as well,
                // so both paths report failures through the same default handler when the caller
                // supplies none.
                return _api.GetMap(mapX, mapY, sideLength, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region GetWarMap
        /// <summary>
        /// GetWarMapAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<GetWarMapRequest, IEnumerator> GetWarMapLogic { get; set; }
        /// <summary>
        /// Convenience overload: null for error means ErrorHandler is used, and null is passed for
        /// the cancellation check and the progress callback.
        /// </summary>
        public IEnumerator GetWarMap(int mapX, int mapY, int? sideLength, Action<GetWarMapResponse> success) { return GetWarMap(mapX, mapY, sideLength, success, null, null, null); }
        /// <summary>
        /// Dispatches the same way as GetMap, with GetWarMapLogic as the replaceable handler and
        /// GetWarMapResponse as the result type.
        /// </summary>
        public IEnumerator GetWarMap(int mapX, int mapY, int? sideLength, Action<GetWarMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetWarMapLogic != null)
            {
                // The coordinates and the optional sideLength go into the request unchanged; a
                // null sideLength stays null for the handler to interpret.
                var enumerator = GetWarMapLogic(new GetWarMapRequest
                {
                    MapX = mapX,
                    MapY = mapY,
                    SideLength = sideLength,
                    Success = result =>
                    {
                        // Calling ToJson and then JsonMapper.ToObject turns the typed response
                        // into a parsed JSON tree, which is the form the response event receives,
                        // while the caller's success callback still gets the typed object.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // The returned value is the wrapped enumerator, not the handler's own, so the
                // caller must iterate this one for the cancellation check to apply.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // Without a handler the call is forwarded to _api with the same arguments in the
                // same order, including reportProgress.
                return _api.GetWarMap(mapX, mapY, sideLength, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region GetStrifeMap
        /// <summary>
        /// GetStrifeMapAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<GetStrifeMapRequest, IEnumerator> GetStrifeMapLogic { get; set; }
        /// <summary>
        /// Short form of GetStrifeMap; it defaults the three trailing arguments to null and relies
        /// on the full overload to substitute ErrorHandler.
        /// </summary>
        public IEnumerator GetStrifeMap(int mapX, int mapY, int? sideLength, Action<GetStrifeMapResponse> success) { return GetStrifeMap(mapX, mapY, sideLength, success, null, null, null); }
        /// <summary>
        /// Same shape as GetMap and GetWarMap, differing only in the handler property, the request
        /// type and the response type.
        /// </summary>
        public IEnumerator GetStrifeMap(int mapX, int mapY, int? sideLength, Action<GetStrifeMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The null test decides between the handler path and the forwarding path; an assigned
            // handler wins even if _api could serve the call.
            if (GetStrifeMapLogic != null)
            {
                // Error is set to the caller's handler or ErrorHandler, so the handler always
                // receives a non-null error callback as long as ErrorHandler itself is set.
                var enumerator = GetStrifeMapLogic(new GetStrifeMapRequest
                {
                    MapX = mapX,
                    MapY = mapY,
                    SideLength = sideLength,
                    Success = result =>
                    {
                        // Response notification follows the caller's callback; listeners therefore
                        // observe any state changes the callback made before the event.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // The cancellation check supplied by the caller is handed to
                // RunWithCancellationToken together with the handler's enumerator.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // Forwarding path for GetStrifeMap; nothing is added or changed except the error
                // fallback.
                return _api.GetStrifeMap(mapX, mapY, sideLength, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region GetMapOutline
        /// <summary>
        /// GetMapOutlineAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<GetMapOutlineRequest, IEnumerator> GetMapOutlineLogic { get; set; }
        /// <summary>
        /// Overload taking only the tile indices and the success callback; ix and iy are passed
        /// through without range checks in this method.
        /// </summary>
        public IEnumerator GetMapOutline(int ix, int iy, Action<GetMapOutlineResponse> success) { return GetMapOutline(ix, iy, success, null, null, null); }
        /// <summary>
        /// Outline calls take two integer indices rather than the mapX, mapY and sideLength triple
        /// used by the map calls, but are otherwise dispatched identically.
        /// </summary>
        public IEnumerator GetMapOutline(int ix, int iy, Action<GetMapOutlineResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // When GetMapOutlineLogic is set, its enumerator replaces the _api call completely.
            if (GetMapOutlineLogic != null)
            {
                // The request holds Ix and Iy plus the two callbacks; it has no progress callback
                // field filled in here.
                var enumerator = GetMapOutlineLogic(new GetMapOutlineRequest
                {
                    Ix = ix,
                    Iy = iy,
                    Success = result =>
                    {
                        // The typed result is passed to the caller first; the JSON conversion
                        // happens afterwards and only for the response event.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // Cancellation wrapping is applied to the handler's coroutine at return time.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // With no handler, _api.GetMapOutline receives the indices, the callbacks and the
                // progress reporter.
                return _api.GetMapOutline(ix, iy, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region GetWarMapOutline
        /// <summary>
        /// GetWarMapOutlineAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<GetWarMapOutlineRequest, IEnumerator> GetWarMapOutlineLogic { get; set; }
        /// <summary>
        /// Convenience overload defaulting error, cancellation and progress to null.
        /// </summary>
        public IEnumerator GetWarMapOutline(int ix, int iy, Action<GetWarMapOutlineResponse> success) { return GetWarMapOutline(ix, iy, success, null, null, null); }
        /// <summary>
        /// GetWarMapOutline follows the same dispatch as GetMapOutline with its own handler
        /// property and response type.
        /// </summary>
        public IEnumerator GetWarMapOutline(int ix, int iy, Action<GetWarMapOutlineResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // A handler assigned to GetWarMapOutlineLogic is consulted first.
            if (GetWarMapOutlineLogic != null)
            {
                // The handler runs immediately with a request built from ix and iy.
                var enumerator = GetWarMapOutlineLogic(new GetWarMapOutlineRequest
                {
                    Ix = ix,
                    Iy = iy,
                    Success = result =>
                    {
                        // The success wrapper forwards the handler's result to the caller and then
                        // raises the response event with its JSON form.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // Returned enumerator applies the caller's cancellation check around the handler's
                // coroutine.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // Forwards unchanged to _api when no handler is set.
                return _api.GetWarMapOutline(ix, iy, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region GetStrifeMapOutline
        /// <summary>
        /// GetStrifeMapOutlineAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<GetStrifeMapOutlineRequest, IEnumerator> GetStrifeMapOutlineLogic { get; set; }
        /// <summary>
        /// Short overload; all three optional trailing arguments are null.
        /// </summary>
        public IEnumerator GetStrifeMapOutline(int ix, int iy, Action<GetStrifeMapOutlineResponse> success) { return GetStrifeMapOutline(ix, iy, success, null, null, null); }
        /// <summary>
        /// GetStrifeMapOutline mirrors the other two outline calls.
        /// </summary>
        public IEnumerator GetStrifeMapOutline(int ix, int iy, Action<GetStrifeMapOutlineResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Handler present means _api is bypassed for this call.
            if (GetStrifeMapOutlineLogic != null)
            {
                // Request is built from the two indices and the wrapped callbacks.
                var enumerator = GetStrifeMapOutlineLogic(new GetStrifeMapOutlineRequest
                {
                    Ix = ix,
                    Iy = iy,
                    Success = result =>
                    {
                        // Caller callback first, then the event with the JSON-converted response.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // Cancellation check wraps the handler's enumerator.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // Fallback forwards every argument to _api.
                return _api.GetStrifeMapOutline(ix, iy, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region GetBaseCaptureList
        /// <summary>
        /// GetBaseCaptureListAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<GetBaseCaptureListRequest, IEnumerator> GetBaseCaptureListLogic { get; set; }
        /// <summary>
        /// requireNotification is the only input; the short overload leaves error, cancellation and
        /// progress at null.
        /// </summary>
        public IEnumerator GetBaseCaptureList(bool requireNotification, Action<GetBaseCaptureListResponse> success) { return GetBaseCaptureList(requireNotification, success, null, null, null); }
        /// <summary>
        /// GetBaseCaptureList dispatches between GetBaseCaptureListLogic and _api the same way as
        /// the map calls.
        /// </summary>
        public IEnumerator GetBaseCaptureList(bool requireNotification, Action<GetBaseCaptureListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Handler check happens per call, so a handler can be set or cleared between calls.
            if (GetBaseCaptureListLogic != null)
            {
                // The boolean is copied into the request's RequireNotification as given.
                var enumerator = GetBaseCaptureListLogic(new GetBaseCaptureListRequest
                {
                    RequireNotification = requireNotification,
                    Success = result =>
                    {
                        // Success notifies the caller and then raises the response event.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // The handler path returns the cancellation-wrapped enumerator.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // Fallback to _api, passing requireNotification and all callbacks.
                return _api.GetBaseCaptureList(requireNotification, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region GetBaseCaptureDetail
        /// <summary>
        /// GetBaseCaptureDetailAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<GetBaseCaptureDetailRequest, IEnumerator> GetBaseCaptureDetailLogic { get; set; }
        /// <summary>
        /// Takes a Position for the map location; the short overload defaults the trailing
        /// arguments to null.
        /// </summary>
        public IEnumerator GetBaseCaptureDetail(Position mapPos, Action<GetBaseCaptureDetailResponse> success) { return GetBaseCaptureDetail(mapPos, success, null, null, null); }
        /// <summary>
        /// GetBaseCaptureDetail uses the same handler-or-forward dispatch as the other calls.
        /// </summary>
        public IEnumerator GetBaseCaptureDetail(Position mapPos, Action<GetBaseCaptureDetailResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // A set GetBaseCaptureDetailLogic replaces the call.
            if (GetBaseCaptureDetailLogic != null)
            {
                // The Position value is placed into MapPos without inspection.
                var enumerator = GetBaseCaptureDetailLogic(new GetBaseCaptureDetailRequest
                {
                    MapPos = mapPos,
                    Success = result =>
                    {
                        // Caller callback runs, then the JSON form of the result is raised as the
                        // response.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // Handler coroutine wrapped with the cancellation check.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // Forwarded to _api with the position and callbacks when no handler is set.
                return _api.GetBaseCaptureDetail(mapPos, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region RegisterBaseCapture
        /// <summary>
        /// RegisterBaseCaptureAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<RegisterBaseCaptureRequest, IEnumerator> RegisterBaseCaptureLogic { get; set; }
        /// <summary>
        /// Short overload for RegisterBaseCapture taking a Position and the success callback.
        /// </summary>
        public IEnumerator RegisterBaseCapture(Position mapPos, Action<RegisterBaseCaptureResponse> success) { return RegisterBaseCapture(mapPos, success, null, null, null); }
        /// <summary>
        /// RegisterBaseCapture dispatches the same way as GetBaseCaptureDetail and takes the same
        /// Position argument.
        /// </summary>
        public IEnumerator RegisterBaseCapture(Position mapPos, Action<RegisterBaseCaptureResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // A handler on RegisterBaseCaptureLogic replaces the _api call.
            if (RegisterBaseCaptureLogic != null)
            {
                // The request holds the position and the two callbacks.
                var enumerator = RegisterBaseCaptureLogic(new RegisterBaseCaptureRequest
                {
                    MapPos = mapPos,
                    Success = result =>
                    {
                        // Success is passed to the caller before the response event is raised.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // The handler path returns the cancellation-wrapped coroutine.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // Without a handler, the call goes to _api.RegisterBaseCapture.
                return _api.RegisterBaseCapture(mapPos, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region DeleteBaseCapture
        /// <summary>
        /// DeleteBaseCaptureAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<DeleteBaseCaptureRequest, IEnumerator> DeleteBaseCaptureLogic { get; set; }
        /// <summary>
        /// Takes the integer baseCaptureId; the trailing arguments default to null.
        /// </summary>
        public IEnumerator DeleteBaseCapture(int baseCaptureId, Action<DeleteBaseCaptureResponse> success) { return DeleteBaseCapture(baseCaptureId, success, null, null, null); }
        /// <summary>
        /// DeleteBaseCapture keys the call by an id rather than a position, but dispatches
        /// identically.
        /// </summary>
        public IEnumerator DeleteBaseCapture(int baseCaptureId, Action<DeleteBaseCaptureResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Handler check for DeleteBaseCaptureLogic.
            if (DeleteBaseCaptureLogic != null)
            {
                // The id is copied into BaseCaptureId as given; no validation happens here.
                var enumerator = DeleteBaseCaptureLogic(new DeleteBaseCaptureRequest
                {
                    BaseCaptureId = baseCaptureId,
                    Success = result =>
                    {
                        // Caller callback, then the response event with the JSON-converted result.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // The cancellation check wraps the handler's enumerator.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // Fallback forwards the id and callbacks to _api.
                return _api.DeleteBaseCapture(baseCaptureId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region SetBookmarkMap
        /// <summary>
        /// SetBookmarkMapAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<SetBookmarkMapRequest, IEnumerator> SetBookmarkMapLogic { get; set; }
        /// <summary>
        /// Short overload; bookmarkMapId is nullable here, and null is passed through to the
        /// request or to _api as is.
        /// </summary>
        public IEnumerator SetBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetBookmarkMapResponse> success) { return SetBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null); }
        /// <summary>
        /// SetBookmarkMap carries a position, a name and an optional id, all forwarded without
        /// checks.
        /// </summary>
        public IEnumerator SetBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // When SetBookmarkMapLogic is set, the handler receives all four values in the
            // request.
            if (SetBookmarkMapLogic != null)
            {
                // bookmarkMapName may be null or empty; this method passes it on unchanged.
                var enumerator = SetBookmarkMapLogic(new SetBookmarkMapRequest
                {
                    MapX = mapX,
                    MapY = mapY,
                    BookmarkMapName = bookmarkMapName,
                    BookmarkMapId = bookmarkMapId,
                    Success = result =>
                    {
                        // The typed response goes to the caller, followed by the response event.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // The handler path returns the cancellation-wrapped coroutine.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // Forwards the same four values and the callbacks to _api.
                return _api.SetBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region GetBookmarkMap
        /// <summary>
        /// GetBookmarkMapAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<GetBookmarkMapRequest, IEnumerator> GetBookmarkMapLogic { get; set; }
        /// <summary>
        /// GetBookmarkMap accepts a nullable id, and null is forwarded unchanged in both paths.
        /// </summary>
        public IEnumerator GetBookmarkMap(int? bookmarkMapId, Action<GetBookmarkMapResponse> success) { return GetBookmarkMap(bookmarkMapId, success, null, null, null); }
        /// <summary>
        /// Dispatch is identical to the other calls, keyed by GetBookmarkMapLogic.
        /// </summary>
        public IEnumerator GetBookmarkMap(int? bookmarkMapId, Action<GetBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // A handler replaces the _api call when set.
            if (GetBookmarkMapLogic != null)
            {
                // The request carries the optional id and the two callbacks.
                var enumerator = GetBookmarkMapLogic(new GetBookmarkMapRequest
                {
                    BookmarkMapId = bookmarkMapId,
                    Success = result =>
                    {
                        // Caller callback first, then the JSON-converted response event.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // Handler enumerator wrapped with the cancellation check.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // Forwarded to _api when no handler is set.
                return _api.GetBookmarkMap(bookmarkMapId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region DeleteBookmarkMap
        /// <summary>
        /// DeleteBookmarkMapAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<DeleteBookmarkMapRequest, IEnumerator> DeleteBookmarkMapLogic { get; set; }
        /// <summary>
        /// Unlike GetBookmarkMap, the delete call requires a non-nullable id.
        /// </summary>
        public IEnumerator DeleteBookmarkMap(int bookmarkMapId, Action<DeleteBookmarkMapResponse> success) { return DeleteBookmarkMap(bookmarkMapId, success, null, null, null); }
        /// <summary>
        /// DeleteBookmarkMap dispatches the same way as the other bookmark calls.
        /// </summary>
        public IEnumerator DeleteBookmarkMap(int bookmarkMapId, Action<DeleteBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // A handler on DeleteBookmarkMapLogic replaces the call.
            if (DeleteBookmarkMapLogic != null)
            {
                // The id goes into the request unchanged.
                var enumerator = DeleteBookmarkMapLogic(new DeleteBookmarkMapRequest
                {
                    BookmarkMapId = bookmarkMapId,
                    Success = result =>
                    {
                        // The success wrapper notifies the caller and then raises the response
                        // event.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // Cancellation-wrapped handler coroutine is returned.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // Fallback forwards to _api.DeleteBookmarkMap.
                return _api.DeleteBookmarkMap(bookmarkMapId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region SetAllianceBookmarkMap
        /// <summary>
        /// SetAllianceBookmarkMapAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<SetAllianceBookmarkMapRequest, IEnumerator> SetAllianceBookmarkMapLogic { get; set; }
        /// <summary>
        /// Same parameter list as SetBookmarkMap, including the nullable id, but routed to its own
        /// handler and _api method.
        /// </summary>
        public IEnumerator SetAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetAllianceBookmarkMapResponse> success) { return SetAllianceBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null); }
        /// <summary>
        /// SetAllianceBookmarkMap mirrors SetBookmarkMap's dispatch with separate request and
        /// response types.
        /// </summary>
        public IEnumerator SetAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Handler check for SetAllianceBookmarkMapLogic.
            if (SetAllianceBookmarkMapLogic != null)
            {
                // All four values are copied into the request as given.
                var enumerator = SetAllianceBookmarkMapLogic(new SetAllianceBookmarkMapRequest
                {
                    MapX = mapX,
                    MapY = mapY,
                    BookmarkMapName = bookmarkMapName,
                    BookmarkMapId = bookmarkMapId,
                    Success = result =>
                    {
                        // Caller callback, then the response event.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // The handler's enumerator is returned inside the cancellation wrapper.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // Forwards all values and callbacks to _api.
                return _api.SetAllianceBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region DeleteAllianceBookmarkMap
        /// <summary>
        /// DeleteAllianceBookmarkMapAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<DeleteAllianceBookmarkMapRequest, IEnumerator> DeleteAllianceBookmarkMapLogic { get; set; }
        /// <summary>
        /// The alliance delete call takes a required integer id, like DeleteBookmarkMap.
        /// </summary>
        public IEnumerator DeleteAllianceBookmarkMap(int bookmarkMapId, Action<DeleteAllianceBookmarkMapResponse> success) { return DeleteAllianceBookmarkMap(bookmarkMapId, success, null, null, null); }
        /// <summary>
        /// Same dispatch as DeleteBookmarkMap, keyed by DeleteAllianceBookmarkMapLogic.
        /// </summary>
        public IEnumerator DeleteAllianceBookmarkMap(int bookmarkMapId, Action<DeleteAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // A handler replaces the _api call when assigned.
            if (DeleteAllianceBookmarkMapLogic != null)
            {
                // The id goes into the request unchanged.
                var enumerator = DeleteAllianceBookmarkMapLogic(new DeleteAllianceBookmarkMapRequest
                {
                    BookmarkMapId = bookmarkMapId,
                    Success = result =>
                    {
                        // Caller callback first, then the JSON-converted response event.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // Handler coroutine wrapped with the cancellation check.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // Fallback forwards to _api.
                return _api.DeleteAllianceBookmarkMap(bookmarkMapId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region GetDelayQueue
        /// <summary>
        /// GetDelayQueueAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<GetDelayQueueRequest, IEnumerator> GetDelayQueueLogic { get; set; }
        /// <summary>
        /// Takes two sequences of nullable ints; this method never enumerates them, so they are
        /// handed on exactly as received.
        /// </summary>
        public IEnumerator GetDelayQueue(IEnumerable<int?> cityQueueId, IEnumerable<int?> battleQueueId, Action<GetDelayQueueResponse> success) { return GetDelayQueue(cityQueueId, battleQueueId, success, null, null, null); }
        /// <summary>
        /// GetDelayQueue dispatches between GetDelayQueueLogic and _api like the other calls.
        /// </summary>
        public IEnumerator GetDelayQueue(IEnumerable<int?> cityQueueId, IEnumerable<int?> battleQueueId, Action<GetDelayQueueResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // A set handler replaces the call.
            if (GetDelayQueueLogic != null)
            {
                // Both sequences are placed into the request as given; a null sequence stays null.
                var enumerator = GetDelayQueueLogic(new GetDelayQueueRequest
                {
                    CityQueueId = cityQueueId,
                    BattleQueueId = battleQueueId,
                    Success = result =>
                    {
                        // Caller callback, then the response event.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // The handler path returns the cancellation-wrapped enumerator.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // Fallback passes both sequences and all callbacks to _api.
                return _api.GetDelayQueue(cityQueueId, battleQueueId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region UnionLevelUp
        /// <summary>
        /// UnionLevelUpAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<UnionLevelUpRequest, IEnumerator> UnionLevelUpLogic { get; set; }
        /// <summary>
        /// Takes a base card id, a sequence of material card ids and the flags chargeFlg and
        /// dryRun; the short overload defaults the trailing arguments.
        /// </summary>
        public IEnumerator UnionLevelUp(int baseCardId, IEnumerable<int> materialCardId, bool chargeFlg, bool dryRun, Action<UnionLevelUpResponse> success) { return UnionLevelUp(baseCardId, materialCardId, chargeFlg, dryRun, success, null, null, null); }
        /// <summary>
        /// UnionLevelUp dispatches the same way as the other calls; both flags are forwarded
        /// without being read here.
        /// </summary>
        public IEnumerator UnionLevelUp(int baseCardId, IEnumerable<int> materialCardId, bool chargeFlg, bool dryRun, Action<UnionLevelUpResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // When UnionLevelUpLogic is set, the handler sees all four inputs in the request.
            if (UnionLevelUpLogic != null)
            {
                // The material id sequence is stored as received; this method does not enumerate
                // it.
                var enumerator = UnionLevelUpLogic(new UnionLevelUpRequest
                {
                    BaseCardId = baseCardId,
                    MaterialCardId = materialCardId,
                    ChargeFlg = chargeFlg,
                    DryRun = dryRun,
                    Success = result =>
                    {
                        // Caller callback first, then the response event with the JSON form.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // Handler coroutine wrapped with the cancellation check.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // Fallback forwards every value, including both flags, to _api.
                return _api.UnionLevelUp(baseCardId, materialCardId, chargeFlg, dryRun, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region UnionAddSkill
        /// <summary>
        /// UnionAddSkillAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<UnionAddSkillRequest, IEnumerator> UnionAddSkillLogic { get; set; }
        /// <summary>
        /// Unlike UnionLevelUp, this call takes a single material card id and no dryRun flag.
        /// </summary>
        public IEnumerator UnionAddSkill(int skillId, int baseCardId, int materialCardId, bool chargeFlg, Action<UnionAddSkillResponse> success) { return UnionAddSkill(skillId, baseCardId, materialCardId, chargeFlg, success, null, null, null); }
        /// <summary>
        /// UnionAddSkill dispatches between UnionAddSkillLogic and _api.
        /// </summary>
        public IEnumerator UnionAddSkill(int skillId, int baseCardId, int materialCardId, bool chargeFlg, Action<UnionAddSkillResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // A set handler replaces the call.
            if (UnionAddSkillLogic != null)
            {
                // The skill id, both card ids and chargeFlg are copied into the request.
                var enumerator = UnionAddSkillLogic(new UnionAddSkillRequest
                {
                    SkillId = skillId,
                    BaseCardId = baseCardId,
                    MaterialCardId = materialCardId,
                    ChargeFlg = chargeFlg,
                    Success = result =>
                    {
                        // Caller callback, then the response event.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // The handler's enumerator is returned inside the cancellation wrapper.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // Fallback forwards all four values and the callbacks to _api.
                return _api.UnionAddSkill(skillId, baseCardId, materialCardId, chargeFlg, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region SetUnitCardCharacter
        /// <summary>
        /// SetUnitCardCharacterAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<SetUnitCardCharacterRequest, IEnumerator> SetUnitCardCharacterLogic { get; set; }
        /// <summary>
        /// Takes village and unit ids plus a sequence of nullable card ids; the short overload
        /// defaults the trailing arguments to null.
        /// </summary>
        public IEnumerator SetUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetUnitCardCharacterResponse> success) { return SetUnitCardCharacter(villageId, unitId, cardId, success, null, null, null); }
        /// <summary>
        /// SetUnitCardCharacter dispatches like the other calls; the card id sequence is not
        /// enumerated here.
        /// </summary>
        public IEnumerator SetUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Handler check for SetUnitCardCharacterLogic.
            if (SetUnitCardCharacterLogic != null)
            {
                // The ids and the sequence go into the request unchanged.
                var enumerator = SetUnitCardCharacterLogic(new SetUnitCardCharacterRequest
                {
                    VillageId = villageId,
                    UnitId = unitId,
                    CardId = cardId,
                    Success = result =>
                    {
                        // Caller callback first, then the JSON-converted response event.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // Handler coroutine wrapped with the cancellation check.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // Fallback forwards to _api.SetUnitCardCharacter.
                return _api.SetUnitCardCharacter(villageId, unitId, cardId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region SetWarUnitCardCharacter
        /// <summary>
        /// SetWarUnitCardCharacterAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<SetWarUnitCardCharacterRequest, IEnumerator> SetWarUnitCardCharacterLogic { get; set; }
        /// <summary>
        /// Same parameters as SetUnitCardCharacter, routed to its own handler and _api method.
        /// </summary>
        public IEnumerator SetWarUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetWarUnitCardCharacterResponse> success) { return SetWarUnitCardCharacter(villageId, unitId, cardId, success, null, null, null); }
        /// <summary>
        /// SetWarUnitCardCharacter mirrors SetUnitCardCharacter with separate request and response
        /// types.
        /// </summary>
        public IEnumerator SetWarUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetWarUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // A handler on SetWarUnitCardCharacterLogic replaces the call.
            if (SetWarUnitCardCharacterLogic != null)
            {
                // The village id, unit id and card id sequence are copied into the request.
                var enumerator = SetWarUnitCardCharacterLogic(new SetWarUnitCardCharacterRequest
                {
                    VillageId = villageId,
                    UnitId = unitId,
                    CardId = cardId,
                    Success = result =>
                    {
                        // The caller's callback runs before the response event is raised.
                        success(result);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(result.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // The cancellation-wrapped handler enumerator is returned.
                return RunWithCancellationToken(enumerator, throwIfCancelRequested);
            }
            else
            {
                // Without a handler, every argument goes to _api.SetWarUnitCardCharacter.
                return _api.SetWarUnitCardCharacter(villageId, unitId, cardId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        #endregion

        #region SetStrifeUnitCardCharacter
        /// <summary>
        /// SetStrifeUnitCardCharacterAPIにリクエストが来た際に処理を差し替えます
        /// </summary>
        public Func<SetStrifeUnitCardCharacterRequest, IEnumerator> SetStrifeUnitCardCharacterLogic { get; set; }
        #endregion
    }
}
