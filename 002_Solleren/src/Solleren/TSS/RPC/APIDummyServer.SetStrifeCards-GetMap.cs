/*
 * Implements a set of RPC calls by choosing, on each call, between a replaceable coroutine hook
 * and a pass-through to the _api object. Each call has three parts: a Func property that holds the
 * hook, a short overload that passes null for error, cancellation and progress, and a full
 * overload that makes the choice. When the hook is set, the full overload builds a request object
 * from the arguments, adds a Success wrapper and an Error handler, calls the hook, and hands the
 * enumerator it returns to RunWithCancellationToken. When the hook is null, the same arguments go
 * to the matching _api method. On both paths a null error handler falls back to the instance's
 * ErrorHandler.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// 本番システムの代わりにレスポンスを返すダミーサーバークラス
    /// </summary>
    public partial class APIDummyServer : APIInterface, IResponseRaiser
    {
        #region SetStrifeCards
        /// <summary>
        /// Hook for SetStrifeCards. It is read on every call, so assigning or clearing it switches
        /// later calls between the hook and _api with no other setup. The hook gets a
        /// SetStrifeCardsRequest and returns the enumerator that drives the fake call. The caller's
        /// success callback runs only if the hook invokes the request's Success.
        /// </summary>
        public System.Func<APIDummyServer.SetStrifeCardsRequest, System.Collections.IEnumerator> SetStrifeCardsLogic { get; set; }

        /// <summary>
        /// Short overload. The three trailing nulls mean the full overload uses the instance
        /// ErrorHandler and supplies no cancellation or progress callback.
        /// </summary>
        public System.Collections.IEnumerator SetStrifeCards(IEnumerable<int?> cardIds, System.Action<SetStrifeCardsResponse> success)
        {
            return SetStrifeCards(cardIds, success, null, null, null);
        }

        /// <summary>
        /// Full overload. It is an ordinary method, not an iterator, so the hook delegate runs as
        /// soon as this method is called. Only the work inside the returned enumerator waits until
        /// someone iterates it. cardIds is passed on as given on both paths, including a null
        /// sequence or null entries.
        /// </summary>
        public System.Collections.IEnumerator SetStrifeCards(IEnumerable<int?> cardIds, System.Action<SetStrifeCardsResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (SetStrifeCardsLogic != null) { 
                // The request carries the arguments plus two callbacks. reportProgress is not part
                // of it, so progress is forwarded only on the _api path.
                var evt = SetStrifeCardsLogic(new SetStrifeCardsRequest(){
CardIds = cardIds
, Success = x => 
                {
                    // The caller's success runs first, then the response is turned into JSON with
                    // JsonExtensions.ToJson, parsed back with JsonMapper.ToObject, and that parsed
                    // value goes to RaiseResponded. If success throws, or is null, nothing is
                    // raised. The cast calls RaiseResponded through IResponseRaiser, which
                    // compiles whether the member is implemented explicitly or implicitly.
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                // On this path throwIfCancelRequested is given only to RunWithCancellationToken,
                // together with the hook's enumerator. The hook itself never receives it.
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.SetStrifeCards(cardIds, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region GetWarCards
        /// <summary>
        /// Hook for GetWarCards. The call takes no input arguments, so the request the hook
        /// receives holds only the Success wrapper and the resolved Error handler.
        /// </summary>
        public System.Func<APIDummyServer.GetWarCardsRequest, System.Collections.IEnumerator> GetWarCardsLogic { get; set; }

        /// <summary>
        /// Short overload; error, cancellation and progress all become null in the full overload.
        /// </summary>
        public System.Collections.IEnumerator GetWarCards(System.Action<GetWarCardsResponse> success)
        {
            return GetWarCards(success, null, null, null);
        }

        /// <summary>
        /// Same dispatch as SetStrifeCards: the hook runs if it is assigned; otherwise the call
        /// goes to _api.GetWarCards, with a null error replaced by ErrorHandler.
        /// </summary>
        public System.Collections.IEnumerator GetWarCards(System.Action<GetWarCardsResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (GetWarCardsLogic != null) { 
                var evt = GetWarCardsLogic(new GetWarCardsRequest(){
 Success = x => 
                {
                    // The order in this wrapper matters. Any state the caller's callback sets from
                    // the typed response is already set when RaiseResponded is called with the
                    // parsed JSON copy.
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                // Only the work inside the returned enumerator is deferred. Anything the hook did
                // while it was being called has already happened by this point.
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.GetWarCards(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region GetStrifeCards
        /// <summary>
        /// Hook for GetStrifeCards. While it is null, the call goes to _api.GetStrifeCards.
        /// </summary>
        public System.Func<APIDummyServer.GetStrifeCardsRequest, System.Collections.IEnumerator> GetStrifeCardsLogic { get; set; }

        /// <summary>
        /// Passing nulls here makes the full overload resolve error to ErrorHandler.
        /// </summary>
        public System.Collections.IEnumerator GetStrifeCards(System.Action<GetStrifeCardsResponse> success)
        {
            return GetStrifeCards(success, null, null, null);
        }

        public System.Collections.IEnumerator GetStrifeCards(System.Action<GetStrifeCardsResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (GetStrifeCardsLogic != null) { 
                // A new request object is created on every call, so a hook can keep a reference to
                // one without a later call replacing its contents.
                var evt = GetStrifeCardsLogic(new GetStrifeCardsRequest(){
 Success = x => 
                {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                // The enumerator from the hook is not returned directly. It always goes through
                // RunWithCancellationToken first, even when throwIfCancelRequested is null.
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.GetStrifeCards(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region GetCardsForWarDeckBuilding
        /// <summary>
        /// Hook for GetCardsForWarDeckBuilding, a call with no arguments like GetWarCards.
        /// </summary>
        public System.Func<APIDummyServer.GetCardsForWarDeckBuildingRequest, System.Collections.IEnumerator> GetCardsForWarDeckBuildingLogic { get; set; }

        public System.Collections.IEnumerator GetCardsForWarDeckBuilding(System.Action<GetCardsForWarDeckBuildingResponse> success)
        {
            return GetCardsForWarDeckBuilding(success, null, null, null);
        }

        /// <summary>
        /// error ?? ErrorHandler is evaluated when this method is called. A later change to
        /// ErrorHandler does not affect a request that was already built here or a handler already
        /// passed to _api.
        /// </summary>
        public System.Collections.IEnumerator GetCardsForWarDeckBuilding(System.Action<GetCardsForWarDeckBuildingResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (GetCardsForWarDeckBuildingLogic != null) { 
                var evt = GetCardsForWarDeckBuildingLogic(new GetCardsForWarDeckBuildingRequest(){
 Success = x => 
                {
                    // If the hook calls Success more than once, each call runs success again and
                    // raises a new parsed copy of that response.
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.GetCardsForWarDeckBuilding(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region GetCardsForStrifeDeckBuilding
        /// <summary>
        /// Hook for GetCardsForStrifeDeckBuilding. It is separate from the War variant, so setting
        /// one hook leaves the other call going to _api.
        /// </summary>
        public System.Func<APIDummyServer.GetCardsForStrifeDeckBuildingRequest, System.Collections.IEnumerator> GetCardsForStrifeDeckBuildingLogic { get; set; }

        public System.Collections.IEnumerator GetCardsForStrifeDeckBuilding(System.Action<GetCardsForStrifeDeckBuildingResponse> success)
        {
            return GetCardsForStrifeDeckBuilding(success, null, null, null);
        }

        /// <summary>
        /// Either path only returns an enumerator. The caller must iterate it for the fake or
        /// forwarded call to make progress.
        /// </summary>
        public System.Collections.IEnumerator GetCardsForStrifeDeckBuilding(System.Action<GetCardsForStrifeDeckBuildingResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (GetCardsForStrifeDeckBuildingLogic != null) { 
                var evt = GetCardsForStrifeDeckBuildingLogic(new GetCardsForStrifeDeckBuildingRequest(){
 Success = x => 
                {
                    // The JSON round trip gives RaiseResponded the untyped result of
                    // JsonMapper.ToObject, not the typed GetCardsForStrifeDeckBuildingResponse.
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.GetCardsForStrifeDeckBuilding(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region GetTransitionFromWarFooter
        /// <summary>
        /// Hook for GetTransitionFromWarFooter. It takes no arguments.
        /// </summary>
        public System.Func<APIDummyServer.GetTransitionFromWarFooterRequest, System.Collections.IEnumerator> GetTransitionFromWarFooterLogic { get; set; }

        public System.Collections.IEnumerator GetTransitionFromWarFooter(System.Action<GetTransitionFromWarFooterResponse> success)
        {
            return GetTransitionFromWarFooter(success, null, null, null);
        }

        /// <summary>
        /// On the hook path, RaiseResponded is called from the Success wrapper. The _api path
        /// passes success to _api unwrapped.
        /// </summary>
        public System.Collections.IEnumerator GetTransitionFromWarFooter(System.Action<GetTransitionFromWarFooterResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (GetTransitionFromWarFooterLogic != null) { 
                var evt = GetTransitionFromWarFooterLogic(new GetTransitionFromWarFooterRequest(){
 Success = x => 
                {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.GetTransitionFromWarFooter(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region BuildFacility
        /// <summary>
        /// Hook for BuildFacility. The request exposes all four inputs, so a hook can shape its
        /// fake response from them.
        /// </summary>
        public System.Func<APIDummyServer.BuildFacilityRequest, System.Collections.IEnumerator> BuildFacilityLogic { get; set; }

        /// <summary>
        /// Short overload. villageId, panelId, facilityId and useCp reach the full overload
        /// unchanged.
        /// </summary>
        public System.Collections.IEnumerator BuildFacility(int villageId, int panelId, int? facilityId, bool useCp, System.Action<BuildFacilityResponse> success)
        {
            return BuildFacility(villageId, panelId, facilityId, useCp, success, null, null, null);
        }

        /// <summary>
        /// facilityId is nullable and is forwarded as is, including null, on both paths. None of
        /// the inputs is range-checked here.
        /// </summary>
        public System.Collections.IEnumerator BuildFacility(int villageId, int panelId, int? facilityId, bool useCp, System.Action<BuildFacilityResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (BuildFacilityLogic != null) { 
                // Example: with a hook set, BuildFacility(3, 7, null, true, cb) builds a request
                // with VillageId 3, PanelId 7, FacilityId null, UseCp true, and Error set to
                // ErrorHandler.
                var evt = BuildFacilityLogic(new BuildFacilityRequest(){
VillageId = villageId
, PanelId = panelId
, FacilityId = facilityId
, UseCp = useCp
, Success = x => 
                {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.BuildFacility(villageId, panelId, facilityId, useCp, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region RemoveFacility
        /// <summary>
        /// Hook for RemoveFacility. The request is keyed by villageId and panelId.
        /// </summary>
        public System.Func<APIDummyServer.RemoveFacilityRequest, System.Collections.IEnumerator> RemoveFacilityLogic { get; set; }

        public System.Collections.IEnumerator RemoveFacility(int villageId, int panelId, System.Action<RemoveFacilityResponse> success)
        {
            return RemoveFacility(villageId, panelId, success, null, null, null);
        }

        /// <summary>
        /// Both ids are plain ints and go through unchecked; zero or negative values reach the hook
        /// or _api as given.
        /// </summary>
        public System.Collections.IEnumerator RemoveFacility(int villageId, int panelId, System.Action<RemoveFacilityResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (RemoveFacilityLogic != null) { 
                // Only the two ids are copied into the request. No facility id is passed for
                // removal.
                var evt = RemoveFacilityLogic(new RemoveFacilityRequest(){
VillageId = villageId
, PanelId = panelId
, Success = x => 
                {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.RemoveFacility(villageId, panelId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region CancelQueueFacility
        /// <summary>
        /// Hook for CancelQueueFacility, which takes a single queueId.
        /// </summary>
        public System.Func<APIDummyServer.CancelQueueFacilityRequest, System.Collections.IEnumerator> CancelQueueFacilityLogic { get; set; }

        public System.Collections.IEnumerator CancelQueueFacility(int queueId, System.Action<CancelQueueFacilityResponse> success)
        {
            return CancelQueueFacility(queueId, success, null, null, null);
        }

        public System.Collections.IEnumerator CancelQueueFacility(int queueId, System.Action<CancelQueueFacilityResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (CancelQueueFacilityLogic != null) { 
                // queueId is copied unchanged. A zero or negative value is not rejected here.
                var evt = CancelQueueFacilityLogic(new CancelQueueFacilityRequest(){
QueueId = queueId
, Success = x => 
                {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.CancelQueueFacility(queueId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region ReturnTroopsNow
        /// <summary>
        /// Hook for ReturnTroopsNow. Like CancelQueueFacility, it takes a single queueId.
        /// </summary>
        public System.Func<APIDummyServer.ReturnTroopsNowRequest, System.Collections.IEnumerator> ReturnTroopsNowLogic { get; set; }

        public System.Collections.IEnumerator ReturnTroopsNow(int queueId, System.Action<ReturnTroopsNowResponse> success)
        {
            return ReturnTroopsNow(queueId, success, null, null, null);
        }

        /// <summary>
        /// Same dispatch as the others. The hook sees only QueueId and the two callbacks;
        /// throwIfCancelRequested and reportProgress stay with this method.
        /// </summary>
        public System.Collections.IEnumerator ReturnTroopsNow(int queueId, System.Action<ReturnTroopsNowResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (ReturnTroopsNowLogic != null) { 
                var evt = ReturnTroopsNowLogic(new ReturnTroopsNowRequest(){
QueueId = queueId
, Success = x => 
                {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.ReturnTroopsNow(queueId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region ReturnWarTroopsNow
        /// <summary>
        /// Hook for ReturnWarTroopsNow. Its request type is separate from ReturnTroopsNow's, so
        /// each call needs its own hook even though both carry only QueueId.
        /// </summary>
        public System.Func<APIDummyServer.ReturnWarTroopsNowRequest, System.Collections.IEnumerator> ReturnWarTroopsNowLogic { get; set; }

        public System.Collections.IEnumerator ReturnWarTroopsNow(int queueId, System.Action<ReturnWarTroopsNowResponse> success)
        {
            return ReturnWarTroopsNow(queueId, success, null, null, null);
        }

        /// <summary>
        /// With this hook unset, the call goes to _api.ReturnWarTroopsNow even when a
        /// ReturnTroopsNow hook is set.
        /// </summary>
        public System.Collections.IEnumerator ReturnWarTroopsNow(int queueId, System.Action<ReturnWarTroopsNowResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (ReturnWarTroopsNowLogic != null) { 
                var evt = ReturnWarTroopsNowLogic(new ReturnWarTroopsNowRequest(){
 QueueId = queueId
, Success = x => 
                {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.ReturnWarTroopsNow(queueId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region ReturnReinforceTroopsWaiting
        /// <summary>
        /// Hook for ReturnReinforceTroopsWaiting. The request is keyed by unitId, not queueId.
        /// </summary>
        public System.Func<APIDummyServer.ReturnReinforceTroopsWaitingRequest, System.Collections.IEnumerator> ReturnReinforceTroopsWaitingLogic { get; set; }

        public System.Collections.IEnumerator ReturnReinforceTroopsWaiting(int unitId, System.Action<ReturnReinforceTroopsWaitingResponse> success)
        {
            return ReturnReinforceTroopsWaiting(unitId, success, null, null, null);
        }

        /// <summary>
        /// unitId is forwarded unchanged to the hook or to _api.
        /// </summary>
        public System.Collections.IEnumerator ReturnReinforceTroopsWaiting(int unitId, System.Action<ReturnReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (ReturnReinforceTroopsWaitingLogic != null) { 
                var evt = ReturnReinforceTroopsWaitingLogic(new ReturnReinforceTroopsWaitingRequest(){
 UnitId = unitId
, Success = x => 
                {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.ReturnReinforceTroopsWaiting(unitId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region ReturnWarReinforceTroopsWaiting
        /// <summary>
        /// Hook for ReturnWarReinforceTroopsWaiting. It is separate from the plain and Strife
        /// variants, so setting this hook leaves the other two calls going to _api.
        /// </summary>
        public System.Func<APIDummyServer.ReturnWarReinforceTroopsWaitingRequest, System.Collections.IEnumerator> ReturnWarReinforceTroopsWaitingLogic { get; set; }

        public System.Collections.IEnumerator ReturnWarReinforceTroopsWaiting(int unitId, System.Action<ReturnWarReinforceTroopsWaitingResponse> success)
        {
            return ReturnWarReinforceTroopsWaiting(unitId, success, null, null, null);
        }

        public System.Collections.IEnumerator ReturnWarReinforceTroopsWaiting(int unitId, System.Action<ReturnWarReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (ReturnWarReinforceTroopsWaitingLogic != null) { 
                // The request gets the same unitId and callbacks that the plain variant builds,
                // but in its own request type.
                var evt = ReturnWarReinforceTroopsWaitingLogic(new ReturnWarReinforceTroopsWaitingRequest(){
 UnitId = unitId
, Success = x => 
                {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.ReturnWarReinforceTroopsWaiting(unitId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region ReturnStrifeReinforceTroopsWaiting
        /// <summary>
        /// Hook for ReturnStrifeReinforceTroopsWaiting, the third unitId-keyed variant.
        /// </summary>
        public System.Func<APIDummyServer.ReturnStrifeReinforceTroopsWaitingRequest, System.Collections.IEnumerator> ReturnStrifeReinforceTroopsWaitingLogic { get; set; }

        public System.Collections.IEnumerator ReturnStrifeReinforceTroopsWaiting(int unitId, System.Action<ReturnStrifeReinforceTroopsWaitingResponse> success)
        {
            return ReturnStrifeReinforceTroopsWaiting(unitId, success, null, null, null);
        }

        public System.Collections.IEnumerator ReturnStrifeReinforceTroopsWaiting(int unitId, System.Action<ReturnStrifeReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (ReturnStrifeReinforceTroopsWaitingLogic != null) { 
                var evt = ReturnStrifeReinforceTroopsWaitingLogic(new ReturnStrifeReinforceTroopsWaitingRequest(){
 UnitId = unitId
, Success = x => 
                {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.ReturnStrifeReinforceTroopsWaiting(unitId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region FinishConstructionNow
        /// <summary>
        /// Hook for FinishConstructionNow. The request is keyed only by villageId.
        /// </summary>
        public System.Func<APIDummyServer.FinishConstructionNowRequest, System.Collections.IEnumerator> FinishConstructionNowLogic { get; set; }

        public System.Collections.IEnumerator FinishConstructionNow(int villageId, System.Action<FinishConstructionNowResponse> success)
        {
            return FinishConstructionNow(villageId, success, null, null, null);
        }

        public System.Collections.IEnumerator FinishConstructionNow(int villageId, System.Action<FinishConstructionNowResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (FinishConstructionNowLogic != null) { 
                // Only villageId and the two callbacks are copied into the request.
                var evt = FinishConstructionNowLogic(new FinishConstructionNowRequest(){
VillageId = villageId
, Success = x => 
                {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.FinishConstructionNow(villageId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region SetVillageName
        /// <summary>
        /// Hook for SetVillageName.
        /// </summary>
        public System.Func<APIDummyServer.SetVillageNameRequest, System.Collections.IEnumerator> SetVillageNameLogic { get; set; }

        public System.Collections.IEnumerator SetVillageName(int villageId, string villageName, System.Action<SetVillageNameResponse> success)
        {
            return SetVillageName(villageId, villageName, success, null, null, null);
        }

        /// <summary>
        /// villageName is forwarded as given on both paths: it is not trimmed, and neither its
        /// length nor null is checked.
        /// </summary>
        public System.Collections.IEnumerator SetVillageName(int villageId, string villageName, System.Action<SetVillageNameResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (SetVillageNameLogic != null) { 
                // Example: SetVillageName(5, "x", cb) with a hook set yields VillageId 5 and
                // VillageName "x" in the request.
                var evt = SetVillageNameLogic(new SetVillageNameRequest(){
VillageId = villageId
, VillageName = villageName
, Success = x => 
                {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.SetVillageName(villageId, villageName, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region CheckNewInfo
        /// <summary>
        /// Hook for CheckNewInfo, a call with no arguments.
        /// </summary>
        public System.Func<APIDummyServer.CheckNewInfoRequest, System.Collections.IEnumerator> CheckNewInfoLogic { get; set; }

        public System.Collections.IEnumerator CheckNewInfo(System.Action<CheckNewInfoResponse> success)
        {
            return CheckNewInfo(success, null, null, null);
        }

        /// <summary>
        /// With no hook, the call goes straight to _api.CheckNewInfo, with error resolved to
        /// ErrorHandler when null.
        /// </summary>
        public System.Collections.IEnumerator CheckNewInfo(System.Action<CheckNewInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (CheckNewInfoLogic != null) { 
                var evt = CheckNewInfoLogic(new CheckNewInfoRequest(){
 Success = x => 
                {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.CheckNewInfo(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region CheckOneLineMessage
        /// <summary>
        /// Hook for CheckOneLineMessage. messageIdC is nullable and may reach the hook as null.
        /// </summary>
        public System.Func<APIDummyServer.CheckOneLineMessageRequest, System.Collections.IEnumerator> CheckOneLineMessageLogic { get; set; }

        public System.Collections.IEnumerator CheckOneLineMessage(int? messageIdC, System.Action<CheckOneLineMessageResponse> success)
        {
            return CheckOneLineMessage(messageIdC, success, null, null, null);
        }

        /// <summary>
        /// messageIdC is passed unchanged on both paths. This method does not turn a null into a
        /// default value.
        /// </summary>
        public System.Collections.IEnumerator CheckOneLineMessage(int? messageIdC, System.Action<CheckOneLineMessageResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (CheckOneLineMessageLogic != null) { 
                var evt = CheckOneLineMessageLogic(new CheckOneLineMessageRequest(){
MessageIdC = messageIdC
, Success = x => 
                {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.CheckOneLineMessage(messageIdC, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region GetOneLineMessages
        /// <summary>
        /// Hook for GetOneLineMessages.
        /// </summary>
        public System.Func<APIDummyServer.GetOneLineMessagesRequest, System.Collections.IEnumerator> GetOneLineMessagesLogic { get; set; }

        public System.Collections.IEnumerator GetOneLineMessages(int? latestMessageId, int messageCount, System.Action<GetOneLineMessagesResponse> success)
        {
            return GetOneLineMessages(latestMessageId, messageCount, success, null, null, null);
        }

        /// <summary>
        /// latestMessageId may be null and messageCount is not bounded here. Both reach the hook or
        /// _api exactly as given: for example, (null, 20) yields LatestMessageId null and
        /// MessageCount 20.
        /// </summary>
        public System.Collections.IEnumerator GetOneLineMessages(int? latestMessageId, int messageCount, System.Action<GetOneLineMessagesResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (GetOneLineMessagesLogic != null) { 
                var evt = GetOneLineMessagesLogic(new GetOneLineMessagesRequest(){
LatestMessageId = latestMessageId
, MessageCount = messageCount
, Success = x => 
                {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.GetOneLineMessages(latestMessageId, messageCount, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region GetUserPrefs
        /// <summary>
        /// Hook for GetUserPrefs, a call with no arguments.
        /// </summary>
        public System.Func<APIDummyServer.GetUserPrefsRequest, System.Collections.IEnumerator> GetUserPrefsLogic { get; set; }

        public System.Collections.IEnumerator GetUserPrefs(System.Action<GetUserPrefsResponse> success)
        {
            return GetUserPrefs(success, null, null, null);
        }

        public System.Collections.IEnumerator GetUserPrefs(System.Action<GetUserPrefsResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (GetUserPrefsLogic != null) { 
                var evt = GetUserPrefsLogic(new GetUserPrefsRequest(){
 Success = x => 
                {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.GetUserPrefs(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region SetUserPrefs
        /// <summary>
        /// Hook for SetUserPrefs.
        /// </summary>
        public System.Func<APIDummyServer.SetUserPrefsRequest, System.Collections.IEnumerator> SetUserPrefsLogic { get; set; }

        public System.Collections.IEnumerator SetUserPrefs(string data, bool? partialUpdate, System.Action<SetUserPrefsResponse> success)
        {
            return SetUserPrefs(data, partialUpdate, success, null, null, null);
        }

        /// <summary>
        /// data is passed as an opaque string and partialUpdate as a nullable flag. A null in
        /// either is passed through, so what a missing partialUpdate means is decided by the hook
        /// or by _api, not here.
        /// </summary>
        public System.Collections.IEnumerator SetUserPrefs(string data, bool? partialUpdate, System.Action<SetUserPrefsResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // 独自のロジック呼ぶ
            if (SetUserPrefsLogic != null) { 
                // Both inputs are copied into the request unchanged alongside the callbacks.
                var evt = SetUserPrefsLogic(new SetUserPrefsRequest(){
Data = data
, PartialUpdate = partialUpdate
, Success = x => 
                {
                    success(x);
                    ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                }
, Error = error ?? ErrorHandler
   });
                return RunWithCancellationToken (evt, throwIfCancelRequested);
            }
            // サーバーから
            return _api.SetUserPrefs(data, partialUpdate, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        #endregion
        #region GetMap
        /// <summary>
        /// Hook for GetMap, read by the full GetMap overload.
        /// </summary>
        public System.Func<APIDummyServer.GetMapRequest, System.Collections.IEnumerator> GetMapLogic { get; set; }

        /// <summary>
        /// Short overload. mapX and mapY are required and sideLength is nullable.
        /// </summary>
        public System.Collections.IEnumerator GetMap(int mapX, int mapY, int? sideLength, System.Action<GetMapResponse> success)
        {
            // Forwards to the seven-argument GetMap overload with null error, cancellation and
            // progress, as every short overload here does.
            return GetMap(mapX, mapY, sideLength, success, null, null, null);
        }
        #endregion
    }
}
