/* ------------------------------------------------------
 * このファイルはジェネレータによって自動生成されます。
 * 次に生成される場合の上書きによる情報の消失を避けるため、ここには実装を記述しないでください。
* ---------------------------------------------------- */


using UnityEngine;
using LitJson;
using JsonMapper = LitJson.Solleren.JsonMapper;
using Solleren.AppService.Calendar;
using Solleren.AppService.Calendar.Entity;
using Solleren.AppService.Cost;
using Solleren.AppService.Cost.Entity;
using Solleren.AppService.Facebook;
using Solleren.AppService.Invitation;
using Solleren.AppService.Invitation.Entity;
using Solleren.AppService.Notice;
using Solleren.AppService.Notice.Entity;
using Solleren.AppService.Post;
using Solleren.AppService.MallCost;
using Solleren.AppService.MallCost.Entity;

namespace Solleren.TSS.RPC
{
    // IResponseRaiserが実装されていないため、ダミー用の実装を行う
    public partial class APIDummyServer : APIInterface, IResponseRaiser
    {
        #region 進攻
        ///<param name="MoveType">0:to war,1:to strife</param>///<param name="TargetX">進攻先のX座標</param>///<param name="TargetY">進攻先のY座標</param>
        public System.Func<DispatchWarUnitRequest, System.Collections.IEnumerator> DispatchWarUnitLogic { get; set; }
        /// <summary>
        ///<param name="MoveType">0:to war,1:to strife</param>///<param name="TargetX">進攻先のX座標</param>///<param name="TargetY">進攻先のY座標</param>
        /// </summary>
        public System.Collections.IEnumerator DispatchWarUnit(int unitId, int moveType, int targetX, int targetY, System.Action<Solleren.TSS.RPC.DispatchWarUnitResponse> success)
        {
            // Short form: forwards with null error, null cancellation check and null progress
            // callback, so failures end up at this.ErrorHandler. For example, DispatchWarUnit(5,
            // 0, 12, 34, cb) becomes the full call (5, 0, 12, 34, cb, null, null, null).
            return DispatchWarUnit(unitId, moveType, targetX, targetY, success, null, null, null);
        }

        ///<param name="MoveType">0:to war,1:to strife</param>///<param name="TargetX">進攻先のX座標</param>///<param name="TargetY">進攻先のY座標</param>
        /// <summary>
        ///<param name="MoveType">0:to war,1:to strife</param>///<param name="TargetX">進攻先のX座標</param>///<param name="TargetY">進攻先のY座標</param>
        /// </summary>
        public System.Collections.IEnumerator DispatchWarUnit(int unitId, int moveType, int targetX, int targetY, System.Action<Solleren.TSS.RPC.DispatchWarUnitResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (DispatchWarUnitLogic == null) return _api.DispatchWarUnit(unitId, moveType, targetX, targetY, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // Runs only when DispatchWarUnitLogic is set, and the delegate is called right away
            // rather than when the returned enumerator is first advanced, because this method
            // returns instead of yielding. The null check above is also made once per call, so
            // assigning the property later does not change an enumerator already handed out. The
            // Success wrapper calls the caller's success first, then turns the response into JSON
            // with ToJson, parses it back with JsonMapper.ToObject and raises it through
            // IResponseRaiser. If success is null or throws, the raise is never reached.
            var routine = DispatchWarUnitLogic(new DispatchWarUnitRequest
            {
                UnitId = unitId, MoveType = moveType, TargetX = targetX, TargetY = targetY,
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // The routine goes to RunWithCancellationToken together with the caller's cancellation
        // check. A null check, as sent by the short form, is passed on as it is. reportProgress is
        // not put into the request, so it reaches only the _api branch, never a custom routine.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region 防衛
        ///<param name="MoveType">0:to war,1:to strife</param>///<param name="TargetX">防衛先のX座標</param>///<param name="TargetY">防衛先のY座標</param>
        public System.Func<DispatchStrifeUnitRequest, System.Collections.IEnumerator> DispatchStrifeUnitLogic { get; set; }
        /// <summary>
        ///<param name="MoveType">0:to war,1:to strife</param>///<param name="TargetX">防衛先のX座標</param>///<param name="TargetY">防衛先のY座標</param>
        /// </summary>
        public System.Collections.IEnumerator DispatchStrifeUnit(int unitId, int moveType, int targetX, int targetY, System.Action<Solleren.TSS.RPC.DispatchStrifeUnitResponse> success)
        {
            // Same shortcut as the war dispatch: error, cancellation and progress arrive as null,
            // and the full overload swaps the null error for this.ErrorHandler. It takes the same
            // four ints as DispatchWarUnit; only the response type and the hook it reaches differ.
            return DispatchStrifeUnit(unitId, moveType, targetX, targetY, success, null, null, null);
        }

        ///<param name="MoveType">0:to war,1:to strife</param>///<param name="TargetX">防衛先のX座標</param>///<param name="TargetY">防衛先のY座標</param>
        /// <summary>
        ///<param name="MoveType">0:to war,1:to strife</param>///<param name="TargetX">防衛先のX座標</param>///<param name="TargetY">防衛先のY座標</param>
        /// </summary>
        public System.Collections.IEnumerator DispatchStrifeUnit(int unitId, int moveType, int targetX, int targetY, System.Action<Solleren.TSS.RPC.DispatchStrifeUnitResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (DispatchStrifeUnitLogic == null) return _api.DispatchStrifeUnit(unitId, moveType, targetX, targetY, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // Reached only when DispatchStrifeUnitLogic has been assigned; otherwise
            // _api.DispatchStrifeUnit gets the same arguments. The request copies unitId,
            // moveType, targetX and targetY without checking them, so any moveType value, not just
            // 0 or 1, reaches the custom logic.
            var routine = DispatchStrifeUnitLogic(new DispatchStrifeUnitRequest
            {
                UnitId = unitId, MoveType = moveType, TargetX = targetX, TargetY = targetY,
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // Both branches return an IEnumerator, so a caller drives the hooked stub and the real API
        // in the same way and cannot tell them apart by type.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region 兵停泊情報取得
        ///<param name="VillageId">村のid。カジノコインやインスタント情報取得用。</param>
        public System.Func<GetUnitTroopStatusRequest, System.Collections.IEnumerator> GetUnitTroopStatusLogic { get; set; }
        /// <summary>
        ///<param name="VillageId">村のid。カジノコインやインスタント情報取得用。</param>
        /// </summary>
        public System.Collections.IEnumerator GetUnitTroopStatus(int villageId, int targetX, int targetY, System.Action<Solleren.TSS.RPC.GetUnitTroopStatusResponse> success)
        {
            // Forwards with three nulls; the arguments keep their order. For example,
            // GetUnitTroopStatus(3, 10, 20, cb) becomes the full call with villageId 3 and target
            // (10, 20).
            return GetUnitTroopStatus(villageId, targetX, targetY, success, null, null, null);
        }

        ///<param name="VillageId">村のid。カジノコインやインスタント情報取得用。</param>
        /// <summary>
        ///<param name="VillageId">村のid。カジノコインやインスタント情報取得用。</param>
        /// </summary>
        public System.Collections.IEnumerator GetUnitTroopStatus(int villageId, int targetX, int targetY, System.Action<Solleren.TSS.RPC.GetUnitTroopStatusResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (GetUnitTroopStatusLogic == null) return _api.GetUnitTroopStatus(villageId, targetX, targetY, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // Unlike the dispatch requests, this one carries no unit id or move type, only the
            // village and the target coordinates. The error slot holds the caller's handler or,
            // when that is null, this.ErrorHandler. That choice is made now and stays fixed in the
            // request.
            var routine = GetUnitTroopStatusLogic(new GetUnitTroopStatusRequest
            {
                VillageId = villageId, TargetX = targetX, TargetY = targetY,
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // The custom routine is not given throwIfCancelRequested in its request; the cancellation
        // check is attached only here, through RunWithCancellationToken.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region 進攻中兵停泊情報取得
        ///<param name="VillageId">村のid。カジノコインやインスタント情報取得用。</param>
        public System.Func<GetWarUnitTroopStatusRequest, System.Collections.IEnumerator> GetWarUnitTroopStatusLogic { get; set; }
        /// <summary>
        ///<param name="VillageId">村のid。カジノコインやインスタント情報取得用。</param>
        /// </summary>
        public System.Collections.IEnumerator GetWarUnitTroopStatus(int villageId, int targetX, int targetY, System.Action<Solleren.TSS.RPC.GetWarUnitTroopStatusResponse> success)
        {
            // Three-null forward, the same shape as GetUnitTroopStatus but tied to the war-side
            // response type.
            return GetWarUnitTroopStatus(villageId, targetX, targetY, success, null, null, null);
        }

        ///<param name="VillageId">村のid。カジノコインやインスタント情報取得用。</param>
        /// <summary>
        ///<param name="VillageId">村のid。カジノコインやインスタント情報取得用。</param>
        /// </summary>
        public System.Collections.IEnumerator GetWarUnitTroopStatus(int villageId, int targetX, int targetY, System.Action<Solleren.TSS.RPC.GetWarUnitTroopStatusResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (GetWarUnitTroopStatusLogic == null) return _api.GetWarUnitTroopStatus(villageId, targetX, targetY, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // Built only when GetWarUnitTroopStatusLogic is set. Its fields match
            // GetUnitTroopStatusRequest by name, but the two hook properties have different
            // delegate types, so one handler cannot be assigned to both.
            var routine = GetWarUnitTroopStatusLogic(new GetWarUnitTroopStatusRequest
            {
                VillageId = villageId, TargetX = targetX, TargetY = targetY,
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // Same wrapping as the other stubs; the result is what the caller gets in place of the
        // enumerator from _api.GetWarUnitTroopStatus.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region 防衛中兵停泊情報取得
        ///<param name="VillageId">村のid。カジノコインやインスタント情報取得用。</param>
        public System.Func<GetStrifeUnitTroopStatusRequest, System.Collections.IEnumerator> GetStrifeUnitTroopStatusLogic { get; set; }
        /// <summary>
        ///<param name="VillageId">村のid。カジノコインやインスタント情報取得用。</param>
        /// </summary>
        public System.Collections.IEnumerator GetStrifeUnitTroopStatus(int villageId, int targetX, int targetY, System.Action<Solleren.TSS.RPC.GetStrifeUnitTroopStatusResponse> success)
        {
            // Forwards with null error, cancellation and progress; this is the strife-side
            // counterpart of the two troop-status lookups above.
            return GetStrifeUnitTroopStatus(villageId, targetX, targetY, success, null, null, null);
        }

        ///<param name="VillageId">村のid。カジノコインやインスタント情報取得用。</param>
        /// <summary>
        ///<param name="VillageId">村のid。カジノコインやインスタント情報取得用。</param>
        /// </summary>
        public System.Collections.IEnumerator GetStrifeUnitTroopStatus(int villageId, int targetX, int targetY, System.Action<Solleren.TSS.RPC.GetStrifeUnitTroopStatusResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (GetStrifeUnitTroopStatusLogic == null) return _api.GetStrifeUnitTroopStatus(villageId, targetX, targetY, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // The Success lambda captures both success and this, so the request keeps the caller's
            // callback and this server reachable for as long as the custom routine holds on to it.
            var routine = GetStrifeUnitTroopStatusLogic(new GetStrifeUnitTroopStatusRequest
            {
                VillageId = villageId, TargetX = targetX, TargetY = targetY,
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // Cancellation is hooked up here in the same way as in every other stub in this class.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region キュー戦争キャンセル処理
        /// <summary>
        /// Hook that replaces CancelQueueBattle. When it is non-null, it receives a
        /// CancelQueueBattleRequest and returns the routine that runs instead of the real call.
        /// </summary>
        public System.Func<CancelQueueBattleRequest, System.Collections.IEnumerator> CancelQueueBattleLogic { get; set; }
        /// <summary>
        /// Short form with only a queue id and success; failures fall back to this.ErrorHandler
        /// through the full overload.
        /// </summary>
        public System.Collections.IEnumerator CancelQueueBattle(int queueId, System.Action<Solleren.TSS.RPC.CancelQueueBattleResponse> success)
        {
            // Passes queueId unchanged. For queueId 7, the full overload sees (7, success, null,
            // null, null).
            return CancelQueueBattle(queueId, success, null, null, null);
        }

        /// <summary>
        /// Full form: a null error means this.ErrorHandler; reportProgress goes only to the real
        /// API path.
        /// </summary>
        public System.Collections.IEnumerator CancelQueueBattle(int queueId, System.Action<Solleren.TSS.RPC.CancelQueueBattleResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (CancelQueueBattleLogic == null) return _api.CancelQueueBattle(queueId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // QueueId is the only input field. Its value is not checked here, so zero or negative
            // ids go straight to the custom logic.
            var routine = CancelQueueBattleLogic(new CancelQueueBattleRequest
            {
                QueueId = queueId, 
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // Same cancellation wrapping as the other stubs.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region キュー進攻キャンセル処理
        /// <summary>
        /// Hook for the war-queue cancel. It has the same request shape as CancelQueueBattleLogic
        /// but its own request and response types.
        /// </summary>
        public System.Func<CancelWarQueueBattleRequest, System.Collections.IEnumerator> CancelWarQueueBattleLogic { get; set; }
        /// <summary>
        /// Short form: a queue id and a success callback, with no error, cancellation or progress.
        /// </summary>
        public System.Collections.IEnumerator CancelWarQueueBattle(int queueId, System.Action<Solleren.TSS.RPC.CancelWarQueueBattleResponse> success)
        {
            // Forwards with three nulls, so the default this.ErrorHandler applies.
            return CancelWarQueueBattle(queueId, success, null, null, null);
        }

        /// <summary>
        /// Full form: it falls back to _api.CancelWarQueueBattle when no hook is set and otherwise
        /// builds a request.
        /// </summary>
        public System.Collections.IEnumerator CancelWarQueueBattle(int queueId, System.Action<Solleren.TSS.RPC.CancelWarQueueBattleResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (CancelWarQueueBattleLogic == null) return _api.CancelWarQueueBattle(queueId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // The request holds the queue id plus the two wrapped callbacks. Success notifies the
            // caller before raising the JSON copy of the response.
            var routine = CancelWarQueueBattleLogic(new CancelWarQueueBattleRequest
            {
                QueueId = queueId, 
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // The routine from the hook is returned through RunWithCancellationToken, never directly.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region キュー防衛キャンセル処理
        /// <summary>
        /// Hook for the strife-queue cancel, the third of the queue-cancel variants; it has only a
        /// queue id as input.
        /// </summary>
        public System.Func<CancelStrifeQueueBattleRequest, System.Collections.IEnumerator> CancelStrifeQueueBattleLogic { get; set; }
        /// <summary>
        /// Short form, which forwards to the full overload.
        /// </summary>
        public System.Collections.IEnumerator CancelStrifeQueueBattle(int queueId, System.Action<Solleren.TSS.RPC.CancelStrifeQueueBattleResponse> success)
        {
            // Null error, cancellation and progress; the error is later replaced by
            // this.ErrorHandler.
            return CancelStrifeQueueBattle(queueId, success, null, null, null);
        }

        /// <summary>
        /// Full form: with the hook null, every argument goes on to _api.CancelStrifeQueueBattle,
        /// with the error filled in by default.
        /// </summary>
        public System.Collections.IEnumerator CancelStrifeQueueBattle(int queueId, System.Action<Solleren.TSS.RPC.CancelStrifeQueueBattleResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (CancelStrifeQueueBattleLogic == null) return _api.CancelStrifeQueueBattle(queueId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // Built only when the hook is set. Error is chosen once here, not each time the
            // routine calls it.
            var routine = CancelStrifeQueueBattleLogic(new CancelStrifeQueueBattleRequest
            {
                QueueId = queueId, 
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // Same cancellation wrapping as the other stubs.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region 調練開始
        ///<param name="CardId">調練するカードID</param>///<param name="TrainCount">調練回数</param>
        public System.Func<TrainTroopRequest, System.Collections.IEnumerator> TrainTroopLogic { get; set; }
        /// <summary>
        ///<param name="CardId">調練するカードID</param>///<param name="TrainCount">調練回数</param>
        /// </summary>
        public System.Collections.IEnumerator TrainTroop(int cardId, int trainCount, System.Action<Solleren.TSS.RPC.TrainTroopResponse> success)
        {
            // Forwards cardId and trainCount with three nulls. For example, TrainTroop(42, 3, cb)
            // becomes (42, 3, cb, null, null, null).
            return TrainTroop(cardId, trainCount, success, null, null, null);
        }

        ///<param name="CardId">調練するカードID</param>///<param name="TrainCount">調練回数</param>
        /// <summary>
        ///<param name="CardId">調練するカードID</param>///<param name="TrainCount">調練回数</param>
        /// </summary>
        public System.Collections.IEnumerator TrainTroop(int cardId, int trainCount, System.Action<Solleren.TSS.RPC.TrainTroopResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (TrainTroopLogic == null) return _api.TrainTroop(cardId, trainCount, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // Copies cardId and trainCount into the request as they are; a zero or negative
            // trainCount is not rejected here and reaches the custom logic.
            var routine = TrainTroopLogic(new TrainTroopRequest
            {
                CardId = cardId, TrainCount = trainCount, 
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // Same cancellation wrapping as the other stubs.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region 調練キャンセル
        /// <summary>
        /// Hook for cancelling training. Its input is a queue id, not the card id that TrainTroop
        /// takes.
        /// </summary>
        public System.Func<CancelTrainTroopRequest, System.Collections.IEnumerator> CancelTrainTroopLogic { get; set; }
        /// <summary>
        /// Short form: a queue id and a success callback.
        /// </summary>
        public System.Collections.IEnumerator CancelTrainTroop(int queueId, System.Action<Solleren.TSS.RPC.CancelTrainTroopResponse> success)
        {
            // Forwards with null error, cancellation and progress.
            return CancelTrainTroop(queueId, success, null, null, null);
        }

        /// <summary>
        /// Full form: it routes to _api.CancelTrainTroop when no hook is set, otherwise to the
        /// hook.
        /// </summary>
        public System.Collections.IEnumerator CancelTrainTroop(int queueId, System.Action<Solleren.TSS.RPC.CancelTrainTroopResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (CancelTrainTroopLogic == null) return _api.CancelTrainTroop(queueId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // The request carries QueueId and the wrapped callbacks.
            var routine = CancelTrainTroopLogic(new CancelTrainTroopRequest
            {
                QueueId = queueId, 
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // The hook's routine is returned through RunWithCancellationToken.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region カード武将情報
        ///<param name="CardId">カードUserId</param>///<param name="DeckType">0:出陣 1:防衛</param>
        public System.Func<GetCardCharacterRequest, System.Collections.IEnumerator> GetCardCharacterLogic { get; set; }
        /// <summary>
        ///<param name="CardId">カードUserId</param>///<param name="DeckType">0:出陣 1:防衛</param>
        /// </summary>
        public System.Collections.IEnumerator GetCardCharacter(System.Collections.Generic.IEnumerable<int?> cardId, int? deckType, System.Action<Solleren.TSS.RPC.GetCardCharacterResponse> success)
        {
            // Forwards the nullable arguments unchanged; a null deckType stays null and is not
            // replaced by a default here.
            return GetCardCharacter(cardId, deckType, success, null, null, null);
        }

        ///<param name="CardId">カードUserId</param>///<param name="DeckType">0:出陣 1:防衛</param>
        /// <summary>
        ///<param name="CardId">カードUserId</param>///<param name="DeckType">0:出陣 1:防衛</param>
        /// </summary>
        public System.Collections.IEnumerator GetCardCharacter(System.Collections.Generic.IEnumerable<int?> cardId, int? deckType, System.Action<Solleren.TSS.RPC.GetCardCharacterResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (GetCardCharacterLogic == null) return _api.GetCardCharacter(cardId, deckType, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // cardId is handed over as the same sequence object and is not enumerated in this
            // method, so a lazy sequence is evaluated only if the custom logic or the real API
            // reads it. deckType may be null.
            var routine = GetCardCharacterLogic(new GetCardCharacterRequest
            {
                CardId = cardId, DeckType = deckType, 
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // Same cancellation wrapping as the other stubs.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region カード情報削除
        /// <summary>
        /// Hook for the card-sell call, which takes a sequence of non-nullable card ids.
        /// </summary>
        public System.Func<SellCardCharacterRequest, System.Collections.IEnumerator> SellCardCharacterLogic { get; set; }
        /// <summary>
        /// Short form: the card ids and a success callback.
        /// </summary>
        public System.Collections.IEnumerator SellCardCharacter(System.Collections.Generic.IEnumerable<int> cardId, System.Action<Solleren.TSS.RPC.SellCardCharacterResponse> success)
        {
            // Forwards with three nulls.
            return SellCardCharacter(cardId, success, null, null, null);
        }

        /// <summary>
        /// Full form: it falls back to _api.SellCardCharacter with the defaulted error handler when
        /// no hook is set.
        /// </summary>
        public System.Collections.IEnumerator SellCardCharacter(System.Collections.Generic.IEnumerable<int> cardId, System.Action<Solleren.TSS.RPC.SellCardCharacterResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (SellCardCharacterLogic == null) return _api.SellCardCharacter(cardId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // The sequence is passed through without being read here, so an empty or null cardId
            // is not caught in this method.
            var routine = SellCardCharacterLogic(new SellCardCharacterRequest
            {
                CardId = cardId, 
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // Same cancellation wrapping as the other stubs.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region カード情報保護
        ///<param name="ProtectFlg">true : 保護, false : 解除</param>
        public System.Func<ProtectCardCharacterRequest, System.Collections.IEnumerator> ProtectCardCharacterLogic { get; set; }
        /// <summary>
        ///<param name="ProtectFlg">true : 保護, false : 解除</param>
        /// </summary>
        public System.Collections.IEnumerator ProtectCardCharacter(System.Collections.Generic.IEnumerable<int> cardId, bool protectFlg, System.Action<Solleren.TSS.RPC.ProtectCardCharacterResponse> success)
        {
            // Forwards the card ids and protectFlg with three nulls; the same call both protects
            // (true) and unprotects (false).
            return ProtectCardCharacter(cardId, protectFlg, success, null, null, null);
        }

        ///<param name="ProtectFlg">true : 保護, false : 解除</param>
        /// <summary>
        ///<param name="ProtectFlg">true : 保護, false : 解除</param>
        /// </summary>
        public System.Collections.IEnumerator ProtectCardCharacter(System.Collections.Generic.IEnumerable<int> cardId, bool protectFlg, System.Action<Solleren.TSS.RPC.ProtectCardCharacterResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (ProtectCardCharacterLogic == null) return _api.ProtectCardCharacter(cardId, protectFlg, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // ProtectFlg is copied as given, so a single hook handles both directions and must
            // read the flag itself.
            var routine = ProtectCardCharacterLogic(new ProtectCardCharacterRequest
            {
                CardId = cardId, ProtectFlg = protectFlg, 
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // Same cancellation wrapping as the other stubs.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region スキル予約
        ///<param name="CardId">スキル予約UserId</param>///<param name="SkillId">予約するスキル</param>
        public System.Func<ReserveSkillStockRequest, System.Collections.IEnumerator> ReserveSkillStockLogic { get; set; }
        /// <summary>
        ///<param name="CardId">スキル予約UserId</param>///<param name="SkillId">予約するスキル</param>
        /// </summary>
        public System.Collections.IEnumerator ReserveSkillStock(int cardId, int skillId, System.Action<Solleren.TSS.RPC.ReserveSkillStockResponse> success)
        {
            // Forwards cardId and skillId with three nulls, for example ReserveSkillStock(8, 120,
            // cb) becomes (8, 120, cb, null, null, null).
            return ReserveSkillStock(cardId, skillId, success, null, null, null);
        }

        ///<param name="CardId">スキル予約UserId</param>///<param name="SkillId">予約するスキル</param>
        /// <summary>
        ///<param name="CardId">スキル予約UserId</param>///<param name="SkillId">予約するスキル</param>
        /// </summary>
        public System.Collections.IEnumerator ReserveSkillStock(int cardId, int skillId, System.Action<Solleren.TSS.RPC.ReserveSkillStockResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (ReserveSkillStockLogic == null) return _api.ReserveSkillStock(cardId, skillId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // The request pairs the card and skill ids with the wrapped callbacks; no check is
            // made that the skill belongs to the card.
            var routine = ReserveSkillStockLogic(new ReserveSkillStockRequest
            {
                CardId = cardId, SkillId = skillId, 
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // Same cancellation wrapping as the other stubs.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region 組み合わせ保留スキル作成
        ///<param name="CardId">組み合わせ作成を行うカードのID</param>///<param name="StockId">融合させる保留スキルID</param>
        public System.Func<UnionAddSkillStockRequest, System.Collections.IEnumerator> UnionAddSkillStockLogic { get; set; }
        /// <summary>
        ///<param name="CardId">組み合わせ作成を行うカードのID</param>///<param name="StockId">融合させる保留スキルID</param>
        /// </summary>
        public System.Collections.IEnumerator UnionAddSkillStock(int cardId, int stockId, System.Action<Solleren.TSS.RPC.UnionAddSkillStockResponse> success)
        {
            // Forwards cardId and stockId with three nulls.
            return UnionAddSkillStock(cardId, stockId, success, null, null, null);
        }

        ///<param name="CardId">組み合わせ作成を行うカードのID</param>///<param name="StockId">融合させる保留スキルID</param>
        /// <summary>
        ///<param name="CardId">組み合わせ作成を行うカードのID</param>///<param name="StockId">融合させる保留スキルID</param>
        /// </summary>
        public System.Collections.IEnumerator UnionAddSkillStock(int cardId, int stockId, System.Action<Solleren.TSS.RPC.UnionAddSkillStockResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (UnionAddSkillStockLogic == null) return _api.UnionAddSkillStock(cardId, stockId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // StockId here names a reserved-skill entry, the same kind of id that DeleteSkillStock
            // takes, rather than a skill id.
            var routine = UnionAddSkillStockLogic(new UnionAddSkillStockRequest
            {
                CardId = cardId, StockId = stockId, 
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // Same cancellation wrapping as the other stubs.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region 組み合わせスキル作成
        ///<param name="SkillId">素材となるスキルID</param>///<param name="BaseCardId">素材となるスキルを所持したカード</param>///<param name="MaterialCardId">融合に用いるカード ※特殊なケースを除き、同じ列に配置された他のカードを指定する</param>
        public System.Func<UnionSkillLimitBreakRequest, System.Collections.IEnumerator> UnionSkillLimitBreakLogic { get; set; }
        /// <summary>
        ///<param name="SkillId">素材となるスキルID</param>///<param name="BaseCardId">素材となるスキルを所持したカード</param>///<param name="MaterialCardId">融合に用いるカード ※特殊なケースを除き、同じ列に配置された他のカードを指定する</param>
        /// </summary>
        public System.Collections.IEnumerator UnionSkillLimitBreak(int skillId, int baseCardId, int materialCardId, System.Action<Solleren.TSS.RPC.UnionSkillLimitBreakResponse> success)
        {
            // Forwards the three ids in the order skillId, baseCardId, materialCardId; swapping
            // the two card ids at the call site would not be caught by any type check.
            return UnionSkillLimitBreak(skillId, baseCardId, materialCardId, success, null, null, null);
        }

        ///<param name="SkillId">素材となるスキルID</param>///<param name="BaseCardId">素材となるスキルを所持したカード</param>///<param name="MaterialCardId">融合に用いるカード ※特殊なケースを除き、同じ列に配置された他のカードを指定する</param>
        /// <summary>
        ///<param name="SkillId">素材となるスキルID</param>///<param name="BaseCardId">素材となるスキルを所持したカード</param>///<param name="MaterialCardId">融合に用いるカード ※特殊なケースを除き、同じ列に配置された他のカードを指定する</param>
        /// </summary>
        public System.Collections.IEnumerator UnionSkillLimitBreak(int skillId, int baseCardId, int materialCardId, System.Action<Solleren.TSS.RPC.UnionSkillLimitBreakResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (UnionSkillLimitBreakLogic == null) return _api.UnionSkillLimitBreak(skillId, baseCardId, materialCardId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // All three ints are copied into the request without any check; baseCardId and
            // materialCardId may be equal.
            var routine = UnionSkillLimitBreakLogic(new UnionSkillLimitBreakRequest
            {
                SkillId = skillId, BaseCardId = baseCardId, MaterialCardId = materialCardId, 
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // Same cancellation wrapping as the other stubs.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region 未装備スキル情報取得API
        /// <summary>
        /// Hook for listing stocked skills; it is the only hook here whose request carries no input
        /// values.
        /// </summary>
        public System.Func<GetSkillStockRequest, System.Collections.IEnumerator> GetSkillStockLogic { get; set; }
        /// <summary>
        /// Short form, which takes only a success callback.
        /// </summary>
        public System.Collections.IEnumerator GetSkillStock(System.Action<Solleren.TSS.RPC.GetSkillStockResponse> success)
        {
            // Forwards with null error, cancellation and progress.
            return GetSkillStock(success, null, null, null);
        }

        /// <summary>
        /// Full form: with no hook, _api.GetSkillStock runs with only the callbacks.
        /// </summary>
        public System.Collections.IEnumerator GetSkillStock(System.Action<Solleren.TSS.RPC.GetSkillStockResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (GetSkillStockLogic == null) return _api.GetSkillStock(success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // The request holds just the wrapped Success and Error, so a custom routine gets no
            // parameters to act on.
            var routine = GetSkillStockLogic(new GetSkillStockRequest
            {
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // Same cancellation wrapping as the other stubs.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region 保留スキルリスト取得API
        ///<param name="CardId">保留スキルリスト取得するカードのID</param>///<param name="SkillId">調べるスキルID ※こちらの引数の結果が true なら 予約数 をカウント可能</param>
        public System.Func<CheckSkillStockRequest, System.Collections.IEnumerator> CheckSkillStockLogic { get; set; }
        /// <summary>
        ///<param name="CardId">保留スキルリスト取得するカードのID</param>///<param name="SkillId">調べるスキルID ※こちらの引数の結果が true なら 予約数 をカウント可能</param>
        /// </summary>
        public System.Collections.IEnumerator CheckSkillStock(int cardId, int skillId, System.Action<Solleren.TSS.RPC.CheckSkillStockResponse> success)
        {
            // Forwards cardId and skillId with three nulls.
            return CheckSkillStock(cardId, skillId, success, null, null, null);
        }

        ///<param name="CardId">保留スキルリスト取得するカードのID</param>///<param name="SkillId">調べるスキルID ※こちらの引数の結果が true なら 予約数 をカウント可能</param>
        /// <summary>
        ///<param name="CardId">保留スキルリスト取得するカードのID</param>///<param name="SkillId">調べるスキルID ※こちらの引数の結果が true なら 予約数 をカウント可能</param>
        /// </summary>
        public System.Collections.IEnumerator CheckSkillStock(int cardId, int skillId, System.Action<Solleren.TSS.RPC.CheckSkillStockResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (CheckSkillStockLogic == null) return _api.CheckSkillStock(cardId, skillId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // Same field shape as ReserveSkillStockRequest, but it reaches a separate hook and
            // response type.
            var routine = CheckSkillStockLogic(new CheckSkillStockRequest
            {
                CardId = cardId, SkillId = skillId, 
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // Same cancellation wrapping as the other stubs.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region 保留スキル削除
        /// <summary>
        /// Hook for deleting a single stocked skill by its stock id.
        /// </summary>
        public System.Func<DeleteSkillStockRequest, System.Collections.IEnumerator> DeleteSkillStockLogic { get; set; }
        /// <summary>
        /// Short form: a stock id and a success callback.
        /// </summary>
        public System.Collections.IEnumerator DeleteSkillStock(int stockId, System.Action<Solleren.TSS.RPC.DeleteSkillStockResponse> success)
        {
            // Forwards with three nulls.
            return DeleteSkillStock(stockId, success, null, null, null);
        }

        /// <summary>
        /// Full form: it uses the real _api.DeleteSkillStock unless the hook is set.
        /// </summary>
        public System.Collections.IEnumerator DeleteSkillStock(int stockId, System.Action<Solleren.TSS.RPC.DeleteSkillStockResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (DeleteSkillStockLogic == null) return _api.DeleteSkillStock(stockId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // The request carries StockId and the wrapped callbacks.
            var routine = DeleteSkillStockLogic(new DeleteSkillStockRequest
            {
                StockId = stockId, 
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // Same cancellation wrapping as the other stubs.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region カードスキル削除API
        ///<param name="SkillId">削除するスキルの種別ID(※空白の場合はすべてのスキルを削除します)</param>///<param name="CardId">カードのID</param>///<param name="ChargeFlg">false(武将カード)、true(増築カード)</param>
        public System.Func<DeleteSkillRequest, System.Collections.IEnumerator> DeleteSkillLogic { get; set; }
        /// <summary>
        ///<param name="SkillId">削除するスキルの種別ID(※空白の場合はすべてのスキルを削除します)</param>///<param name="CardId">カードのID</param>///<param name="ChargeFlg">false(武将カード)、true(増築カード)</param>
        /// </summary>
        public System.Collections.IEnumerator DeleteSkill(int skillId, int cardId, bool chargeFlg, System.Action<Solleren.TSS.RPC.DeleteSkillResponse> success)
        {
            // Forwards skillId, cardId and chargeFlg with three nulls; skillId comes before cardId
            // here, unlike the other skill calls.
            return DeleteSkill(skillId, cardId, chargeFlg, success, null, null, null);
        }

        ///<param name="SkillId">削除するスキルの種別ID(※空白の場合はすべてのスキルを削除します)</param>///<param name="CardId">カードのID</param>///<param name="ChargeFlg">false(武将カード)、true(増築カード)</param>
        /// <summary>
        ///<param name="SkillId">削除するスキルの種別ID(※空白の場合はすべてのスキルを削除します)</param>///<param name="CardId">カードのID</param>///<param name="ChargeFlg">false(武将カード)、true(増築カード)</param>
        /// </summary>
        public System.Collections.IEnumerator DeleteSkill(int skillId, int cardId, bool chargeFlg, System.Action<Solleren.TSS.RPC.DeleteSkillResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (DeleteSkillLogic == null) return _api.DeleteSkill(skillId, cardId, chargeFlg, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // skillId is a plain int and is copied as is, with no special value handled in this
            // method. chargeFlg is passed through for the hook to interpret.
            var routine = DeleteSkillLogic(new DeleteSkillRequest
            {
                SkillId = skillId, CardId = cardId, ChargeFlg = chargeFlg, 
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
        // Same cancellation wrapping as the other stubs.
        return RunWithCancellationToken(routine, throwIfCancelRequested);
        }
        #endregion
        #region 進攻カードセットAPI
        /// <summary>
        /// Hook for setting the war card list; the ids are nullable, so slots in the sequence may
        /// be null.
        /// </summary>
        public System.Func<SetWarCardsRequest, System.Collections.IEnumerator> SetWarCardsLogic { get; set; }
        /// <summary>
        /// Short form: the card id sequence and a success callback.
        /// </summary>
        public System.Collections.IEnumerator SetWarCards(System.Collections.Generic.IEnumerable<int?> cardIds, System.Action<Solleren.TSS.RPC.SetWarCardsResponse> success)
        {
            // Forwards with null error, cancellation and progress.
            return SetWarCards(cardIds, success, null, null, null);
        }

        /// <summary>
        /// Full form: with no hook, the sequence and the defaulted error handler go to
        /// _api.SetWarCards.
        /// </summary>
        public System.Collections.IEnumerator SetWarCards(System.Collections.Generic.IEnumerable<int?> cardIds, System.Action<Solleren.TSS.RPC.SetWarCardsResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // ロジックが記述されていなければ、本来のAPIコールを呼ぶ
            if (SetWarCardsLogic == null) return _api.SetWarCards(cardIds, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);

            // CardIds is the caller's sequence, not read here; null entries and an empty sequence
            // reach the custom logic as they are.
            var routine = SetWarCardsLogic(new SetWarCardsRequest
            {
                CardIds = cardIds, 
                Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
                Error = error != null ? error : this.ErrorHandler,
            });
            // Same cancellation wrapping as every other stub in this class.
            return RunWithCancellationToken (routine, throwIfCancelRequested);
        }
        #endregion
    }
}
