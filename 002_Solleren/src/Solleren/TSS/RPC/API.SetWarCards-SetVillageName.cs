/*
 * Sends game-server requests for card decks, facilities, troop returns and village naming, each as
 * a coroutine-style iterator that a caller enumerates (for example with Unity's StartCoroutine).
 * Each convenience overload forwards to a full overload with null error, cancellation and progress
 * arguments. Each full overload builds a JsonData argument object, fixes an endpoint path, and
 * hands both to PostTextFromWww, yielding every step it yields. Two locals, filled through
 * callbacks while that enumeration runs, decide what comes next: error text goes to the error
 * handler, and response text goes to ParseResponse with a typed Parse delegate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
  public partial class API : APIInterface, IResponseRaiser
  {
    /// <summary>
    /// Because this method is an iterator, none of its body runs until the returned IEnumerator is
    /// first advanced. Building arguments, posting and dispatching the result all happen inside the
    /// enumeration, so dropping the enumerator without driving it sends no request.
    /// </summary>
    public IEnumerator SetWarCards(IEnumerable<int?> cardIds, Action<SetWarCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
      const string path = "/war/set_deck.php";
      var args = new JsonData();
      // When cardIds is null the "card_ids" key is left out of the request body entirely; it is
      // not sent as a JSON null.
      if (cardIds != null) args["card_ids"] = cardIds.ToJsonData();
      // The lambdas passed below capture resText and errorText and write the outcome of the post
      // into them. Both start as null so that, after the loop, errorText being non-null means the
      // transport reported a failure.
      string resText = null;
      string errorText = null;
      // Each value PostTextFromWww yields is passed straight through, so the caller's coroutine
      // waits on the same objects. The cancellation and progress delegates are handed on
      // unchanged.
      foreach (var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => resText = x, x => errorText = x)) yield return x;
      // This fallback runs only after the request has finished. A null error argument therefore
      // picks up whatever ErrorHandler holds at completion time, not at the time of the call.
      if (error == null) error = ErrorHandler;
      // A transport failure is reported with the TIMEOUT code whatever the underlying cause. In a
      // debug build the message is DefaultErrorMessage followed by the full URL, the serialized
      // arguments and the raw error text, each on new lines. Other builds get DefaultErrorMessage
      // alone. Otherwise the text is parsed, and success or the error handler is called from
      // ParseResponse.
      if (errorText != null) error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
      else ParseResponse<SetWarCardsResponse>("SetWarCards", resText, jsonData => SetWarCardsResponse.Parse(jsonData), x => success(x), error);
    }
    
    /// <summary>
    /// This overload is not an iterator. It returns the full overload's enumerator at once, with no
    /// error handler, cancellation check or progress reporting.
    /// </summary>
    public IEnumerator SetStrifeCards(IEnumerable<int?> cardIds, Action<SetStrifeCardsResponse> success)
    {
      return SetStrifeCards(cardIds, success, null, null, null);
    }
    
    /// <summary>
    /// This follows the same request flow as SetWarCards but posts to the strife deck endpoint, and
    /// it reports under the name "SetStrifeCards" with a SetStrifeCardsResponse.
    /// </summary>
    public IEnumerator SetStrifeCards(IEnumerable<int?> cardIds, Action<SetStrifeCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
      const string path = "/strife/set_deck.php";
      var args = new JsonData();
      // As with the war deck, null leaves out "card_ids" rather than sending an empty list.
      if (cardIds != null) args["card_ids"] = cardIds.ToJsonData();
      string resText = null;
      string errorText = null;
      foreach (var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => resText = x, x => errorText = x)) yield return x;
      if (error == null) error = ErrorHandler;
      if (errorText != null) error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
      else ParseResponse<SetStrifeCardsResponse>("SetStrifeCards", resText, jsonData => SetStrifeCardsResponse.Parse(jsonData), x => success(x), error);
    }
    
    /// <summary>
    /// This reads the war deck. It is a thin entry point whose three null arguments make the full
    /// overload fall back to ErrorHandler.
    /// </summary>
    public IEnumerator GetWarCards(Action<GetWarCardsResponse> success)
    {
      return GetWarCards(success, null, null, null);
    }
    
    /// <summary>
    /// No parameters are needed, so args stays an empty JsonData. It is still posted, and in debug
    /// builds it is still serialized into the error message.
    /// </summary>
    public IEnumerator GetWarCards(Action<GetWarCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
      const string path = "/war/get_deck.php";
      var args = new JsonData();
      string resText = null;
      string errorText = null;
      foreach (var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => resText = x, x => errorText = x)) yield return x;
      if (error == null) error = ErrorHandler;
      if (errorText != null) error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
      else ParseResponse<GetWarCardsResponse>("GetWarCards", resText, jsonData => GetWarCardsResponse.Parse(jsonData), x => success(x), error);
    }
    
    /// <summary>
    /// This is the strife counterpart of GetWarCards, and it forwards the same way with null
    /// optional arguments.
    /// </summary>
    public IEnumerator GetStrifeCards(Action<GetStrifeCardsResponse> success)
    {
      return GetStrifeCards(success, null, null, null);
    }
    
    /// <summary>
    /// This runs the same empty-argument request as GetWarCards, against the strife get_deck path.
    /// </summary>
    public IEnumerator GetStrifeCards(Action<GetStrifeCardsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
      const string path = "/strife/get_deck.php";
      var args = new JsonData();
      string resText = null;
      string errorText = null;
      foreach (var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => resText = x, x => errorText = x)) yield return x;
      if (error == null) error = ErrorHandler;
      if (errorText != null) error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
      else ParseResponse<GetStrifeCardsResponse>("GetStrifeCards", resText, jsonData => GetStrifeCardsResponse.Parse(jsonData), x => success(x), error);
    }
    
    /// <summary>
    /// This fetches the cards on offer when building a war deck. It forwards with null error,
    /// cancellation and progress.
    /// </summary>
    public IEnumerator GetCardsForWarDeckBuilding(Action<GetCardsForWarDeckBuildingResponse> success)
    {
      return GetCardsForWarDeckBuilding(success, null, null, null);
    }
    
    /// <summary>
    /// The request carries no arguments. The name string passed to ParseResponse,
    /// "GetCardsForWarDeckBuilding", matches the method name.
    /// </summary>
    public IEnumerator GetCardsForWarDeckBuilding(Action<GetCardsForWarDeckBuildingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
      const string path = "/war/get_deck_building_cards.php";
      var args = new JsonData();
      string resText = null;
      string errorText = null;
      foreach (var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => resText = x, x => errorText = x)) yield return x;
      if (error == null) error = ErrorHandler;
      if (errorText != null) error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
      else ParseResponse<GetCardsForWarDeckBuildingResponse>("GetCardsForWarDeckBuilding", resText, jsonData => GetCardsForWarDeckBuildingResponse.Parse(jsonData), x => success(x), error);
    }
    
    /// <summary>
    /// This is the strife deck-building counterpart, forwarding with null optional arguments.
    /// </summary>
    public IEnumerator GetCardsForStrifeDeckBuilding(Action<GetCardsForStrifeDeckBuildingResponse> success)
    {
      return GetCardsForStrifeDeckBuilding(success, null, null, null);
    }
    
    /// <summary>
    /// This has the same shape as the war deck-building request. Only the path, the response type
    /// and the name passed to ParseResponse differ.
    /// </summary>
    public IEnumerator GetCardsForStrifeDeckBuilding(Action<GetCardsForStrifeDeckBuildingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
      const string path = "/strife/get_deck_building_cards.php";
      var args = new JsonData();
      string resText = null;
      string errorText = null;
      foreach (var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => resText = x, x => errorText = x)) yield return x;
      if (error == null) error = ErrorHandler;
      if (errorText != null) error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
      else ParseResponse<GetCardsForStrifeDeckBuildingResponse>("GetCardsForStrifeDeckBuilding", resText, jsonData => GetCardsForStrifeDeckBuildingResponse.Parse(jsonData), x => success(x), error);
    }
    
    /// <summary>
    /// This forwards with defaults to the full GetTransitionFromWarFooter overload.
    /// </summary>
    public IEnumerator GetTransitionFromWarFooter(Action<GetTransitionFromWarFooterResponse> success)
    {
      return GetTransitionFromWarFooter(success, null, null, null);
    }
    
    /// <summary>
    /// This is an argument-free post to the path in the constant below, parsed into
    /// GetTransitionFromWarFooterResponse.
    /// </summary>
    public IEnumerator GetTransitionFromWarFooter(Action<GetTransitionFromWarFooterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
      const string path = "/war/get_transion.php";
      var args = new JsonData();
      string resText = null;
      string errorText = null;
      foreach (var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => resText = x, x => errorText = x)) yield return x;
      if (error == null) error = ErrorHandler;
      if (errorText != null) error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
      else ParseResponse<GetTransitionFromWarFooterResponse>("GetTransitionFromWarFooter", resText, jsonData => GetTransitionFromWarFooterResponse.Parse(jsonData), x => success(x), error);
    }
    
    /// <summary>
    /// Both the nullable facilityId and useCp are passed through unchanged to the full overload,
    /// along with three null optional arguments.
    /// </summary>
    public IEnumerator BuildFacility(int villageId, int panelId, int? facilityId, bool useCp, Action<BuildFacilityResponse> success)
    {
      return BuildFacility(villageId, panelId, facilityId, useCp, success, null, null, null);
    }
    
    /// <summary>
    /// villageId and panelId are always sent. facilityId is sent only when it has a value, and
    /// use_cp is always sent as a JSON boolean.
    /// </summary>
    public IEnumerator BuildFacility(int villageId, int panelId, int? facilityId, bool useCp, Action<BuildFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
      const string path = "/facility/build.php";
      var args = new JsonData();
      args["village_id"] = villageId;
      args["panel_id"] = panelId;
      // A null facilityId leaves out "facility_id" entirely. For example, facilityId = 5 sends
      // facility_id 5, while facilityId = null sends only village_id, panel_id and use_cp.
      if (facilityId != null) args["facility_id"] = facilityId.HasValue ? (JsonData)facilityId.Value : null;
      args["use_cp"] = useCp;
      string resText = null;
      string errorText = null;
      foreach (var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => resText = x, x => errorText = x)) yield return x;
      if (error == null) error = ErrorHandler;
      if (errorText != null) error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
      else ParseResponse<BuildFacilityResponse>("BuildFacility", resText, jsonData => BuildFacilityResponse.Parse(jsonData), x => success(x), error);
    }
    
    /// <summary>
    /// This forwards the village and panel identifiers with null optional arguments.
    /// </summary>
    public IEnumerator RemoveFacility(int villageId, int panelId, Action<RemoveFacilityResponse> success)
    {
      return RemoveFacility(villageId, panelId, success, null, null, null);
    }
    
    /// <summary>
    /// This has the same two required keys as BuildFacility, with no facility or payment fields,
    /// posted to the facility remove path.
    /// </summary>
    public IEnumerator RemoveFacility(int villageId, int panelId, Action<RemoveFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
      const string path = "/facility/remove.php";
      var args = new JsonData();
      args["village_id"] = villageId;
      args["panel_id"] = panelId;
      string resText = null;
      string errorText = null;
      foreach (var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => resText = x, x => errorText = x)) yield return x;
      if (error == null) error = ErrorHandler;
      if (errorText != null) error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
      else ParseResponse<RemoveFacilityResponse>("RemoveFacility", resText, jsonData => RemoveFacilityResponse.Parse(jsonData), x => success(x), error);
    }
    
    /// <summary>
    /// This forwards queueId with null optional arguments.
    /// </summary>
    public IEnumerator CancelQueueFacility(int queueId, Action<CancelQueueFacilityResponse> success)
    {
      return CancelQueueFacility(queueId, success, null, null, null);
    }
    
    /// <summary>
    /// The single required argument is sent as "queue_id". The response is parsed as
    /// CancelQueueFacilityResponse.
    /// </summary>
    public IEnumerator CancelQueueFacility(int queueId, Action<CancelQueueFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
      const string path = "/facility/cancel.php";
      var args = new JsonData();
      args["queue_id"] = queueId;
      string resText = null;
      string errorText = null;
      foreach (var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => resText = x, x => errorText = x)) yield return x;
      if (error == null) error = ErrorHandler;
      if (errorText != null) error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
      else ParseResponse<CancelQueueFacilityResponse>("CancelQueueFacility", resText, jsonData => CancelQueueFacilityResponse.Parse(jsonData), x => success(x), error);
    }
    
    /// <summary>
    /// This forwards queueId with null optional arguments to the battle immediate-return request.
    /// </summary>
    public IEnumerator ReturnTroopsNow(int queueId, Action<ReturnTroopsNowResponse> success)
    {
      return ReturnTroopsNow(queueId, success, null, null, null);
    }
    
    /// <summary>
    /// This posts "queue_id" to the battle path. ReturnWarTroopsNow sends the same key to a war
    /// path.
    /// </summary>
    public IEnumerator ReturnTroopsNow(int queueId, Action<ReturnTroopsNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
      const string path = "/battle/immediate_return.php";
      var args = new JsonData();
      args["queue_id"] = queueId;
      string resText = null;
      string errorText = null;
      foreach (var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => resText = x, x => errorText = x)) yield return x;
      if (error == null) error = ErrorHandler;
      if (errorText != null) error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
      else ParseResponse<ReturnTroopsNowResponse>("ReturnTroopsNow", resText, jsonData => ReturnTroopsNowResponse.Parse(jsonData), x => success(x), error);
    }
    
    /// <summary>
    /// This is the war counterpart of ReturnTroopsNow, forwarding with null optional arguments.
    /// </summary>
    public IEnumerator ReturnWarTroopsNow(int queueId, Action<ReturnWarTroopsNowResponse> success)
    {
      return ReturnWarTroopsNow(queueId, success, null, null, null);
    }
    
    /// <summary>
    /// The body matches ReturnTroopsNow except for the war path and the response type.
    /// </summary>
    public IEnumerator ReturnWarTroopsNow(int queueId, Action<ReturnWarTroopsNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
      const string path = "/war/immediate_return.php";
      var args = new JsonData();
      args["queue_id"] = queueId;
      string resText = null;
      string errorText = null;
      foreach (var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => resText = x, x => errorText = x)) yield return x;
      if (error == null) error = ErrorHandler;
      if (errorText != null) error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
      else ParseResponse<ReturnWarTroopsNowResponse>("ReturnWarTroopsNow", resText, jsonData => ReturnWarTroopsNowResponse.Parse(jsonData), x => success(x), error);
    }
    
    /// <summary>
    /// This forwards unitId with null optional arguments.
    /// </summary>
    public IEnumerator ReturnReinforceTroopsWaiting(int unitId, Action<ReturnReinforceTroopsWaitingResponse> success)
    {
      return ReturnReinforceTroopsWaiting(unitId, success, null, null, null);
    }
    
    /// <summary>
    /// Unlike the immediate-return requests, this one identifies its target by "unit_id" rather
    /// than "queue_id".
    /// </summary>
    public IEnumerator ReturnReinforceTroopsWaiting(int unitId, Action<ReturnReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
      const string path = "/battle/reinforce_return.php";
      var args = new JsonData();
      args["unit_id"] = unitId;
      string resText = null;
      string errorText = null;
      foreach (var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => resText = x, x => errorText = x)) yield return x;
      if (error == null) error = ErrorHandler;
      if (errorText != null) error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
      else ParseResponse<ReturnReinforceTroopsWaitingResponse>("ReturnReinforceTroopsWaiting", resText, jsonData => ReturnReinforceTroopsWaitingResponse.Parse(jsonData), x => success(x), error);
    }
    
    /// <summary>
    /// This is the war variant of ReturnReinforceTroopsWaiting, forwarding with null optional
    /// arguments.
    /// </summary>
    public IEnumerator ReturnWarReinforceTroopsWaiting(int unitId, Action<ReturnWarReinforceTroopsWaitingResponse> success)
    {
      return ReturnWarReinforceTroopsWaiting(unitId, success, null, null, null);
    }
    
    /// <summary>
    /// This posts "unit_id" to the war reinforce-return path.
    /// </summary>
    public IEnumerator ReturnWarReinforceTroopsWaiting(int unitId, Action<ReturnWarReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
      const string path = "/war/reinforce_return.php";
      var args = new JsonData();
      args["unit_id"] = unitId;
      string resText = null;
      string errorText = null;
      foreach (var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => resText = x, x => errorText = x)) yield return x;
      if (error == null) error = ErrorHandler;
      if (errorText != null) error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
      else ParseResponse<ReturnWarReinforceTroopsWaitingResponse>("ReturnWarReinforceTroopsWaiting", resText, jsonData => ReturnWarReinforceTroopsWaitingResponse.Parse(jsonData), x => success(x), error);
    }
    
    /// <summary>
    /// This is the strife variant, forwarding with null optional arguments.
    /// </summary>
    public IEnumerator ReturnStrifeReinforceTroopsWaiting(int unitId, Action<ReturnStrifeReinforceTroopsWaitingResponse> success)
    {
      return ReturnStrifeReinforceTroopsWaiting(unitId, success, null, null, null);
    }
    
    /// <summary>
    /// This posts "unit_id" to the strife reinforce-return path. It completes the battle, war and
    /// strife set of reinforce-return requests.
    /// </summary>
    public IEnumerator ReturnStrifeReinforceTroopsWaiting(int unitId, Action<ReturnStrifeReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
      const string path = "/strife/reinforce_return.php";
      var args = new JsonData();
      args["unit_id"] = unitId;
      string resText = null;
      string errorText = null;
      foreach (var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => resText = x, x => errorText = x)) yield return x;
      if (error == null) error = ErrorHandler;
      if (errorText != null) error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
      else ParseResponse<ReturnStrifeReinforceTroopsWaitingResponse>("ReturnStrifeReinforceTroopsWaiting", resText, jsonData => ReturnStrifeReinforceTroopsWaitingResponse.Parse(jsonData), x => success(x), error);
    }
    
    /// <summary>
    /// This forwards villageId with null optional arguments.
    /// </summary>
    public IEnumerator FinishConstructionNow(int villageId, Action<FinishConstructionNowResponse> success)
    {
      return FinishConstructionNow(villageId, success, null, null, null);
    }
    
    /// <summary>
    /// Only "village_id" is sent. The request goes to the facility charge path, and the result is
    /// parsed as FinishConstructionNowResponse.
    /// </summary>
    public IEnumerator FinishConstructionNow(int villageId, Action<FinishConstructionNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
    {
      const string path = "/facility/charge.php";
      var args = new JsonData();
      args["village_id"] = villageId;
      string resText = null;
      string errorText = null;
      foreach (var x in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => resText = x, x => errorText = x)) yield return x;
      if (error == null) error = ErrorHandler;
      if (errorText != null) error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
      else ParseResponse<FinishConstructionNowResponse>("FinishConstructionNow", resText, jsonData => FinishConstructionNowResponse.Parse(jsonData), x => success(x), error);
    }
    
    /// <summary>
    /// This forwards villageId and villageName to the six-argument overload, passing null for the
    /// error handler, cancellation check and progress callback.
    /// </summary>
    public IEnumerator SetVillageName(int villageId, string villageName, Action<SetVillageNameResponse> success)
    {
      return SetVillageName(villageId, villageName, success, null, null, null);
    }
  }
}
