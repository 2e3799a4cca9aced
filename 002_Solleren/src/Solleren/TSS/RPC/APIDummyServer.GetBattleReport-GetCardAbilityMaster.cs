/*
 * Sends each game-server call either to a handler that can be swapped in at run time or to the
 * object held in _api. Most endpoints have three members: a short overload that passes null error,
 * cancellation and progress arguments, a full overload that picks the path, and a settable Func
 * property holding the swap-in handler. When that property is set, the full overload puts the
 * arguments into the endpoint's request object. It also wraps the success callback so each
 * delivered response is announced through IResponseRaiser.RaiseResponded, then returns the
 * handler's coroutine wrapped by RunWithCancellationToken. When the property is null the call goes
 * straight to _api, and on both paths a null error handler becomes the shared ErrorHandler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// ダミーAPIによるサーバ呼び出しシミュレーション用クラス
    /// </summary>
    public partial class APIDummyServer : APIInterface, IResponseRaiser
    {
        #region "Group - メインゲーム"
        #region "APIメソッド"
        #region "API - 対戦"
        /// <summary>
        /// 対戦レポート取得　戦闘進行結果を取得します（保持できる世代は2世代）
        /// </summary>
        /// <param name="reportId">対戦レポートID　取得する戦闘ログのキー</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(GetBattleReport))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public System.Collections.IEnumerator GetBattleReport(int reportId, Action<GetBattleReportResponse> success)
        {
            // Passes error, cancellation and progress as null, so a call through this overload
            // always falls back to the shared ErrorHandler and supplies no cancellation check or
            // progress callback; use the six-argument overload when any of those is needed.
            return this.GetBattleReport(reportId, success, null, null, null);
        }
        /// <summary>
        /// 対戦レポート取得　戦闘進行結果を取得します（保持できる世代は2世代）
        /// </summary>
        /// <param name="reportId">対戦レポートID　取得する戦闘ログのキー</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(GetBattleReport))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator GetBattleReport(int reportId, Action<GetBattleReportResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The choice between the swap-in logic and _api is made once, when this method runs.
            // Assigning or clearing GetBattleReportLogic afterwards does not change an enumerator
            // that was already returned. For example, with the property null the call returns
            // _api's coroutine, and setting the property a frame later only affects the next call.
            if (this.GetBattleReportLogic != null) {
                // The request carries the inputs plus the two callbacks the logic must invoke
                // itself. Nothing in this method calls Success or Error, so a logic that calls
                // neither ends its coroutine without the caller hearing anything.
                var request = new GetBattleReportRequest {
                    ReportId = reportId, 

                    Success = (x) => {
                        // The caller's callback runs before RaiseResponded, so listeners see the
                        // response only after the caller has handled it. If success throws, or is
                        // null (a NullReferenceException at this line), RaiseResponded is skipped
                        // for that response. The cast to IResponseRaiser reaches RaiseResponded
                        // even when the interface is implemented explicitly. The payload is the
                        // result of JsonExtensions.ToJson(x) parsed by LitJson's
                        // JsonMapper.ToObject, which gives listeners a freshly parsed, untyped
                        // JsonData tree instead of the typed response.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // The logic delegate is invoked now, with the finished request. Whether any of its
                // work runs before the first MoveNext depends on how it builds its IEnumerator,
                // because an iterator method runs nothing until it is iterated. An exception
                // thrown while the delegate itself runs leaves this method directly.
                var coro = this.GetBattleReportLogic(request);
                // Only this branch wraps the coroutine with the cancellation callback, and
                // reportProgress is not handed to it, so progress reports can come only from the
                // _api branch. Nothing here iterates the result: the caller must drive the
                // returned enumerator, for example as a Unity coroutine, for the logic to advance.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Fallback when no swap-in is set. Every argument passes through unchanged except a
            // null error, which becomes ErrorHandler. success goes over unwrapped, so this method
            // does not trigger RaiseResponded on this branch.
            return _api.GetBattleReport(reportId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// 対戦レポート取得　戦闘進行結果を取得します（保持できる世代は2世代）ダミー用処理
        /// </summary>
        public System.Func<GetBattleReportRequest, System.Collections.IEnumerator> GetBattleReportLogic { get; set; }
        #endregion "API - 対戦"

        #region "API - チャージ"
        /// <summary>
        /// Apple領収証保存　Appleから通知されたレシートを保存します
        /// </summary>
        /// <param name="appleReceipt">Apple領収証データ</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(SaveReceipt))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public System.Collections.IEnumerator SaveReceipt(string appleReceipt, Action<SaveReceiptResponse> success)
        {
            // Same forwarding as the other short overloads. The receipt string, whether null,
            // empty or filled, is passed on as is; neither overload inspects it.
            return this.SaveReceipt(appleReceipt, success, null, null, null);
        }
        /// <summary>
        /// Apple領収証保存　Appleから通知されたレシートを保存します
        /// </summary>
        /// <param name="appleReceipt">Apple領収証データ</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(SaveReceipt))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator SaveReceipt(string appleReceipt, Action<SaveReceiptResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Receipt saving follows the same swap-in-or-forward rule. A handler set here
            // intercepts only SaveReceipt, not ChargeCP, which has its own property even though
            // both take the same receipt string.
            if (this.SaveReceiptLogic != null) {
                // AppleReceipt keeps the caller's string reference; no validation or trimming
                // happens before the logic sees it.
                var request = new SaveReceiptRequest {
                    AppleReceipt = appleReceipt, 

                    Success = (x) => {
                        // Announces the SaveReceiptResponse to listeners after the caller's
                        // callback. If the logic calls Success twice, both the callback and
                        // RaiseResponded run twice, because the wrapper keeps no record of earlier
                        // calls.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // No cancellation check happens in this method before the logic is called; the
                // callback reaches this branch only through the wrapper created on the next line.
                var coro = this.SaveReceiptLogic(request);
                // The caller drives the returned wrapper, not the raw logic coroutine.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Passes the receipt straight to _api. The error default matches the swap-in branch,
            // so when the caller gives no handler, both branches report failures to the same
            // ErrorHandler.
            return _api.SaveReceipt(appleReceipt, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Apple領収証保存　Appleから通知されたレシートを保存します ダミー用処理
        /// </summary>
        public System.Func<SaveReceiptRequest, System.Collections.IEnumerator> SaveReceiptLogic { get; set; }

        /// <summary>
        /// Apple領収証検証・チャージコイン加算　Appleから通知されたレシートで領収証内容を検証し、チャージコインを加算します
        /// </summary>
        /// <param name="appleReceipt">Apple領収証データ</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(ChargeCP))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public System.Collections.IEnumerator ChargeCP(string appleReceipt, Action<ChargeCPResponse> success)
        {
            // Reuses the receipt argument unchanged and leaves error, cancellation and progress
            // null for the full ChargeCP overload.
            return this.ChargeCP(appleReceipt, success, null, null, null);
        }
        /// <summary>
        /// Apple領収証検証・チャージコイン加算　Appleから通知されたレシートで領収証内容を検証し、チャージコインを加算します
        /// </summary>
        /// <param name="appleReceipt">Apple領収証データ</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(ChargeCP))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator ChargeCP(string appleReceipt, Action<ChargeCPResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Each endpoint has its own swap-in property, so ChargeCP can be handled locally while
            // SaveReceipt, with its property left null, still reaches _api.
            if (this.ChargeCPLogic != null) {
                // After it returns, this method keeps no reference to the ChargeCPRequest. The
                // request stays reachable only through whatever the logic and its coroutine hold.
                var request = new ChargeCPRequest {
                    AppleReceipt = appleReceipt, 

                    Success = (x) => {
                        // The caller's handler runs first, then listeners get a JsonData copy of
                        // the ChargeCPResponse; the interface cast works as in the other
                        // endpoints.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // The logic gets only the request. The cancellation callback is not a field of it,
                // so the logic cannot poll for cancellation itself, and cancellation reaches this
                // branch only through RunWithCancellationToken.
                var coro = this.ChargeCPLogic(request);
                // The wrapper is created even when throwIfCancelRequested is null, which is always
                // the case through the short overload; how a null callback is handled is up to
                // RunWithCancellationToken.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Calls _api.ChargeCP with the same argument order as this overload's own parameters,
            // so a mismatch in order would go unnoticed only if two adjacent parameters shared a
            // type.
            return _api.ChargeCP(appleReceipt, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Apple領収証検証・チャージコイン加算　Appleから通知されたレシートで領収証内容を検証し、チャージコインを加算します ダミー用処理
        /// </summary>
        public System.Func<ChargeCPRequest, System.Collections.IEnumerator> ChargeCPLogic { get; set; }
        #endregion "API - チャージ"

        #region "API - クーポン"
        /// <summary>
        /// オファー報酬譲渡　報酬を取引している世界が世代終了するときに報酬が得られるプレイヤーからのみ実行できる
        /// </summary>
        /// <param name="firstOwnerId">本来もらえるはずだったプレイヤー　実際にもらうのは実行者。自分自身を指定不可</param>
        /// <param name="worldId">実行対象の世界　世界が隣合う関係にある</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(TransferOfferReward))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public System.Collections.IEnumerator TransferOfferReward(string firstOwnerId, int worldId, Action<TransferOfferRewardResponse> success)
        {
            // Sends firstOwnerId and worldId on with the optional arguments null. Neither value is
            // checked here, so an owner id equal to the calling player's own is sent on unchanged.
            return this.TransferOfferReward(firstOwnerId, worldId, success, null, null, null);
        }
        /// <summary>
        /// オファー報酬譲渡　報酬を取引している世界が世代終了するときに報酬が得られるプレイヤーからのみ実行できる
        /// </summary>
        /// <param name="firstOwnerId">本来もらえるはずだったプレイヤー　実際にもらうのは実行者。自分自身を指定不可</param>
        /// <param name="worldId">実行対象の世界　世界が隣合う関係にある</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(TransferOfferReward))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator TransferOfferReward(string firstOwnerId, int worldId, Action<TransferOfferRewardResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Swap-in check for the reward transfer; with TransferOfferRewardLogic null, both
            // identifiers go to _api as given.
            if (this.TransferOfferRewardLogic != null) {
                // Both inputs go into the request as given. A null or empty string, and any int
                // including 0 or a negative value, reach the logic untouched.
                var request = new TransferOfferRewardRequest {
                    FirstOwnerId = firstOwnerId, 
                    WorldId = worldId, 

                    Success = (x) => {
                        // Calls the caller's handler, then raises the TransferOfferRewardResponse
                        // as JsonData. An exception from either ends the lambda and propagates
                        // into whatever code inside the logic invoked Success.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // Whatever enumerator the logic returns, including null, is handed to
                // RunWithCancellationToken without a check.
                var coro = this.TransferOfferRewardLogic(request);
                // The cancellation callback goes to the wrapper, never into the request.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // The _api call takes firstOwnerId, worldId, success, error, cancellation and
            // progress, in the same order as this overload's parameters.
            return _api.TransferOfferReward(firstOwnerId, worldId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// オファー報酬譲渡　報酬を取引している世界が世代終了するときに報酬が得られるプレイヤーからのみ実行できる ダミー用処理
        /// </summary>
        public System.Func<TransferOfferRewardRequest, System.Collections.IEnumerator> TransferOfferRewardLogic { get; set; }
        #endregion "API - クーポン"

        #region "API - デッキ"
        /// <summary>
        /// DUPカードデッキコスト追加購入　指定したid（今はデッキコスト枠の序数）のDUPデッキコストを購入する
        /// </summary>
        /// <param name="upDeckCostIndex">デッキ番号　強化するデッキ枠のインデックス</param>
        /// <param name="chargeItemId">商品ID　強化をコインチャージ商品を使って行う場合に送る</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(PurchaseUpDeckCost))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public System.Collections.IEnumerator PurchaseUpDeckCost(int upDeckCostIndex, int chargeItemId, Action<PurchaseUpDeckCostResponse> success)
        {
            // Sends the deck-cost index and charge item id on, with the three optional arguments
            // left null.
            return this.PurchaseUpDeckCost(upDeckCostIndex, chargeItemId, success, null, null, null);
        }
        /// <summary>
        /// DUPカードデッキコスト追加購入　指定したid（今はデッキコスト枠の序数）のDUPデッキコストを購入する
        /// </summary>
        /// <param name="upDeckCostIndex">デッキ番号　強化するデッキ枠のインデックス</param>
        /// <param name="chargeItemId">商品ID　強化をコインチャージ商品を使って行う場合に送る</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(PurchaseUpDeckCost))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator PurchaseUpDeckCost(int upDeckCostIndex, int chargeItemId, Action<PurchaseUpDeckCostResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The property is read on every call, so the swap-in can be switched on or off between
            // calls without creating a new object.
            if (this.PurchaseUpDeckCostLogic != null) {
                // Both ints are stored as given. No range check or default is applied, so a 0
                // chargeItemId or an out-of-range index is sent like any other value.
                var request = new PurchaseUpDeckCostRequest {
                    UpDeckCostIndex = upDeckCostIndex, 
                    ChargeItemId = chargeItemId, 

                    Success = (x) => {
                        // Caller first, then listeners are notified with the parsed
                        // PurchaseUpDeckCostResponse.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // If the logic throws while building its enumerator, the exception leaves this
                // method before any coroutine exists, so the caller's error handler is not
                // involved.
                var coro = this.PurchaseUpDeckCostLogic(request);
                // The cancellation-wrapped coroutine is returned to the caller, who must iterate
                // it.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Both ints go to _api with the resolved error handler.
            return _api.PurchaseUpDeckCost(upDeckCostIndex, chargeItemId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// DUPカードデッキコスト追加購入　指定したid（今はデッキコスト枠の序数）のDUPデッキコストを購入する ダミー用処理
        /// </summary>
        public System.Func<PurchaseUpDeckCostRequest, System.Collections.IEnumerator> PurchaseUpDeckCostLogic { get; set; }
        #endregion "API - デッキ"

        #region "API - アイテム"
        /// <summary>
        /// 所持カード上限購入　カードの所持枠を拡張する
        /// </summary>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(PurchaseUpMaxCardNum))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public System.Collections.IEnumerator PurchaseUpMaxCardNum(Action<PurchaseUpMaxCardNumResponse> success)
        {
            // There is no request data to pass: only the callback is sent on, with error,
            // cancellation and progress null.
            return this.PurchaseUpMaxCardNum(success, null, null, null);
        }
        /// <summary>
        /// 所持カード上限購入　カードの所持枠を拡張する
        /// </summary>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(PurchaseUpMaxCardNum))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator PurchaseUpMaxCardNum(Action<PurchaseUpMaxCardNumResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Swap-in check for expanding card capacity.
            if (this.PurchaseUpMaxCardNumLogic != null) {
                // The request has no input fields, only the Success and Error callbacks, so the
                // logic cannot tell one call from another by the request's content.
                var request = new PurchaseUpMaxCardNumRequest {

                    Success = (x) => {
                        // The caller's callback runs first, then the PurchaseUpMaxCardNumResponse
                        // is raised to listeners.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // The logic builds its coroutine from a request that holds only callbacks.
                var coro = this.PurchaseUpMaxCardNumLogic(request);
                // Wrapped with the caller's cancellation callback, which is null when the short
                // overload was used.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Without a swap-in, only the callbacks and the resolved error handler go to _api.
            return _api.PurchaseUpMaxCardNum(success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// 所持カード上限購入　カードの所持枠を拡張する ダミー用処理
        /// </summary>
        public System.Func<PurchaseUpMaxCardNumRequest, System.Collections.IEnumerator> PurchaseUpMaxCardNumLogic { get; set; }

        /// <summary>
        /// アイテム購入
        /// </summary>
        /// <param name="chargeItemId">商品ID　強化をコインチャージ商品を使って行う場合に送る</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(PurchaseChargeItem))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public System.Collections.IEnumerator PurchaseChargeItem(int chargeItemId, Action<PurchaseChargeItemResponse> success)
        {
            // Sends the charge item id on with null error, cancellation and progress.
            return this.PurchaseChargeItem(chargeItemId, success, null, null, null);
        }
        /// <summary>
        /// アイテム購入
        /// </summary>
        /// <param name="chargeItemId">商品ID　強化をコインチャージ商品を使って行う場合に送る</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(PurchaseChargeItem))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator PurchaseChargeItem(int chargeItemId, Action<PurchaseChargeItemResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Item purchase has its own swap-in property, separate from PurchaseUpDeckCost even
            // though both carry a chargeItemId.
            if (this.PurchaseChargeItemLogic != null) {
                // chargeItemId is stored unchecked; 0 or a negative id reaches the logic as given.
                var request = new PurchaseChargeItemRequest {
                    ChargeItemId = chargeItemId, 

                    Success = (x) => {
                        // After the caller's handler returns, the PurchaseChargeItemResponse is
                        // announced as JsonData.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // Invoked synchronously here; the logic sees the request before the caller has
                // started iterating anything.
                var coro = this.PurchaseChargeItemLogic(request);
                // The caller drives the returned enumerator to run the purchase logic.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Fallback: the item id and callbacks go to _api, with ErrorHandler standing in for a
            // null error.
            return _api.PurchaseChargeItem(chargeItemId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// アイテム購入 ダミー用処理
        /// </summary>
        public System.Func<PurchaseChargeItemRequest, System.Collections.IEnumerator> PurchaseChargeItemLogic { get; set; }
        #endregion "API - アイテム"

        #region "API - Google Play"
        /// <summary>
        /// Google Propertyからの入金処理　Google Product Provider から通知された署名データにより入金処理を行う
        /// </summary>
        /// <param name="signedData">Google Play領収証データ</param>
        /// <param name="signature">Google Play署名データ</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(ChargeCpForGooglePlay))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>

        public System.Collections.IEnumerator ChargeCpForGooglePlay(System.Collections.Generic.IEnumerable<string> signedData, System.Collections.Generic.IEnumerable<string> signature, Action<ChargeCpForGooglePlayResponse> success)
        {
            // Both sequences are sent on as references, with the optional arguments null; neither
            // is enumerated here.
            return this.ChargeCpForGooglePlay(signedData, signature, success, null, null, null);
        }
        /// <summary>
        /// Google Propertyからの入金処理　Google Product Provider から通知された署名データにより入金処理を行う
        /// </summary>
        /// <param name="signedData">Google Play領収証データ</param>
        /// <param name="signature">Google Play署名データ</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(ChargeCpForGooglePlay))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator ChargeCpForGooglePlay(System.Collections.Generic.IEnumerable<string> signedData, System.Collections.Generic.IEnumerable<string> signature, Action<ChargeCpForGooglePlayResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Swap-in check for Google Play charging.
            if (this.ChargeCpForGooglePlayLogic != null) {
                // signedData and signature are stored as two separate sequence references, without
                // pairing them, comparing their lengths or materialising them. A lazily built
                // sequence is evaluated only when, and each time, the logic enumerates it, and a
                // null sequence is passed on as null.
                var request = new ChargeCpForGooglePlayRequest {
                    SignedData = signedData, 
                    Signature = signature, 

                    Success = (x) => {
                        // The caller's callback runs, then the ChargeCpForGooglePlayResponse is
                        // parsed into JsonData for listeners.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // The logic gets the request holding both sequences as given.
                var coro = this.ChargeCpForGooglePlayLogic(request);
                // Wrapped for cancellation like every swap-in branch shown here.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Fallback: both sequences go to _api as the same references, unenumerated.
            return _api.ChargeCpForGooglePlay(signedData, signature, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Google Propertyからの入金処理　Google Product Provider から通知された署名データにより入金処理を行う ダミー用処理
        /// </summary>
        public System.Func<ChargeCpForGooglePlayRequest, System.Collections.IEnumerator> ChargeCpForGooglePlayLogic { get; set; }
        #endregion "API - Google Play"

        #region "API - ガチャ"
        /// <summary>
        /// くじ追加情報取得　通常くじを使用者ランクによって難易度を下げて行うか等の追加情報を取得する（フリーくじのみ）
        /// </summary>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(GetLotInfo))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public System.Collections.IEnumerator GetLotInfo(Action<GetLotInfoResponse> success)
        {
            // Takes only the callback; error, cancellation and progress are null.
            return this.GetLotInfo(success, null, null, null);
        }
        /// <summary>
        /// くじ追加情報取得　通常くじを使用者ランクによって難易度を下げて行うか等の追加情報を取得する（フリーくじのみ）
        /// </summary>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(GetLotInfo))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator GetLotInfo(Action<GetLotInfoResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Swap-in check for the lot information lookup.
            if (this.GetLotInfoLogic != null) {
                // The request holds only callbacks; nothing identifies the player or lot type
                // here.
                var request = new GetLotInfoRequest {

                    Success = (x) => {
                        // The caller is served first, then listeners get the GetLotInfoResponse as
                        // JsonData.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // The logic's enumerator is created immediately with the callback-only request.
                var coro = this.GetLotInfoLogic(request);
                // Cancellation applies only through the returned wrapper.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Without a swap-in, the callback and resolved error handler go to _api.
            return _api.GetLotInfo(success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// くじ追加情報取得　通常くじを使用者ランクによって難易度を下げて行うか等の追加情報を取得する（フリーくじのみ） ダミー用処理
        /// </summary>
        public System.Func<GetLotInfoRequest, System.Collections.IEnumerator> GetLotInfoLogic { get; set; }

        /// <summary>
        /// くじを引く　ガチャを引く
        /// </summary>
        /// <param name="lotType">ガチャの種類　通常ガチャ:1 CPガチャ:2 シーズンガチャ:3</param>
        /// <param name="sellCardId">売却カードID配列　指定したカード番号のカードを売却しながらガチャを引く（通常くじかシーズンくじのみ）</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(DrawLot))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>

        public System.Collections.IEnumerator DrawLot(int? lotType, System.Collections.Generic.IEnumerable<int?> sellCardId, Action<DrawLotResponse> success)
        {
            // lotType is int? here, so a null passes straight through. The documented kinds 1, 2
            // and 3 are not enforced by this code.
            return this.DrawLot(lotType, sellCardId, success, null, null, null);
        }
        /// <summary>
        /// くじを引く　ガチャを引く
        /// </summary>
        /// <param name="lotType">ガチャの種類　通常ガチャ:1 CPガチャ:2 シーズンガチャ:3</param>
        /// <param name="sellCardId">売却カードID配列　指定したカード番号のカードを売却しながらガチャを引く（通常くじかシーズンくじのみ）</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(DrawLot))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator DrawLot(int? lotType, System.Collections.Generic.IEnumerable<int?> sellCardId, Action<DrawLotResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Swap-in check for drawing a lot.
            if (this.DrawLotLogic != null) {
                // LotType may be null, and SellCardId keeps the caller's IEnumerable<int?>
                // reference. That sequence is evaluated only when the logic enumerates it, and
                // again on each repeat enumeration, and null elements or a null sequence are
                // passed on. An empty sequence simply means no cards are listed.
                var request = new DrawLotRequest {
                    LotType = lotType, 
                    SellCardId = sellCardId, 

                    Success = (x) => {
                        // The caller's handler runs before the DrawLotResponse is raised as
                        // JsonData to listeners.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // Called eagerly with the request; a lazy SellCardId is still unevaluated at this
                // point unless the logic enumerates it while building its coroutine.
                var coro = this.DrawLotLogic(request);
                // The caller must iterate the returned wrapper for the draw logic to run.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Fallback: the nullable lot type and the sequence reference go to _api unchanged.
            return _api.DrawLot(lotType, sellCardId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// くじを引く　ガチャを引く ダミー用処理
        /// </summary>
        public System.Func<DrawLotRequest, System.Collections.IEnumerator> DrawLotLogic { get; set; }

        /// <summary>
        /// くじ結果ツイート　結果を投稿する
        /// </summary>
        /// <param name="lotType">ガチャの種類　通常ガチャ:1 CPガチャ:2 シーズンガチャ:3</param>
        /// <param name="card">カードデータ配列　ツイートに使うカードデータの配列</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(TweetLotResult))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>

        public System.Collections.IEnumerator TweetLotResult(int lotType, System.Collections.Generic.IEnumerable<TweetLotCard> card, Action<TweetLotResultResponse> success)
        {
            // Unlike DrawLot, lotType is a plain int here, so a null cannot be passed; the card
            // sequence is sent on as a reference.
            return this.TweetLotResult(lotType, card, success, null, null, null);
        }
        /// <summary>
        /// くじ結果ツイート　結果を投稿する
        /// </summary>
        /// <param name="lotType">ガチャの種類　通常ガチャ:1 CPガチャ:2 シーズンガチャ:3</param>
        /// <param name="card">カードデータ配列　ツイートに使うカードデータの配列</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(TweetLotResult))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator TweetLotResult(int lotType, System.Collections.Generic.IEnumerable<TweetLotCard> card, Action<TweetLotResultResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Swap-in check for posting the lot result.
            if (this.TweetLotResultLogic != null) {
                // Card keeps the caller's sequence reference, so changes to an underlying
                // collection before the logic enumerates it are visible to the logic.
                var request = new TweetLotResultRequest {
                    LotType = lotType, 
                    Card = card, 

                    Success = (x) => {
                        // The caller's handler runs, then the TweetLotResultResponse is sent to
                        // listeners as parsed JsonData.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // The logic receives the request with lotType and the card sequence.
                var coro = this.TweetLotResultLogic(request);
                // Returned wrapped with the cancellation callback.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Fallback: lotType and the card sequence go to _api as given.
            return _api.TweetLotResult(lotType, card, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// くじ結果ツイート　結果を投稿する ダミー用処理
        /// </summary>
        public System.Func<TweetLotResultRequest, System.Collections.IEnumerator> TweetLotResultLogic { get; set; }

        /// <summary>
        /// 交換でガチャを引く選択肢取得　交換を行った場合にガチャを引ける選択肢の取得
        /// </summary>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(GetBoxLotCandidates))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public System.Collections.IEnumerator GetBoxLotCandidates(Action<GetBoxLotCandidatesResponse> success)
        {
            // Takes only the callback, passing the optional arguments as null.
            return this.GetBoxLotCandidates(success, null, null, null);
        }
        /// <summary>
        /// 交換でガチャを引く選択肢取得　交換を行った場合にガチャを引ける選択肢の取得
        /// </summary>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(GetBoxLotCandidates))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator GetBoxLotCandidates(Action<GetBoxLotCandidatesResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Swap-in check for fetching box lot candidates.
            if (this.GetBoxLotCandidatesLogic != null) {
                // The request carries only the callbacks.
                var request = new GetBoxLotCandidatesRequest {

                    Success = (x) => {
                        // The caller's callback runs first; the GetBoxLotCandidatesResponse is
                        // then raised to listeners.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // The logic builds the coroutine from the callback-only request.
                var coro = this.GetBoxLotCandidatesLogic(request);
                // Cancellation reaches this branch only through this wrapper.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Fallback to _api with the resolved error handler.
            return _api.GetBoxLotCandidates(success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// 交換でガチャを引く選択肢取得　交換を行った場合にガチャを引ける選択肢の取得 ダミー用処理
        /// </summary>
        public System.Func<GetBoxLotCandidatesRequest, System.Collections.IEnumerator> GetBoxLotCandidatesLogic { get; set; }

        /// <summary>
        /// ガチャの結果を出す　指定した選択の番号の箱からガチャを引く
        /// </summary>
        /// <param name="changeCount">交換数　デッキにカードを置き換えた枚数（最大5）</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(DecideBoxLot))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public System.Collections.IEnumerator DecideBoxLot(int changeCount, Action<DecideBoxLotResponse> success)
        {
            // Sends changeCount on with null error, cancellation and progress.
            return this.DecideBoxLot(changeCount, success, null, null, null);
        }
        /// <summary>
        /// ガチャの結果を出す　指定した選択の番号の箱からガチャを引く
        /// </summary>
        /// <param name="changeCount">交換数　デッキにカードを置き換えた枚数（最大5）</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(DecideBoxLot))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator DecideBoxLot(int changeCount, Action<DecideBoxLotResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Swap-in check for deciding the box lot.
            if (this.DecideBoxLotLogic != null) {
                // changeCount is stored unchecked: the documented maximum of 5 is not enforced
                // here, so 6, 0 or a negative count reaches the logic as given.
                var request = new DecideBoxLotRequest {
                    ChangeCount = changeCount, 

                    Success = (x) => {
                        // After the caller's handler, the DecideBoxLotResponse is announced as
                        // JsonData.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // Invoked synchronously with the request holding changeCount.
                var coro = this.DecideBoxLotLogic(request);
                // Returned wrapped for cancellation; the caller iterates it.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Fallback: changeCount goes to _api unchanged.
            return _api.DecideBoxLot(changeCount, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// ガチャの結果を出す　指定した選択の番号の箱からガチャを引く ダミー用処理
        /// </summary>
        public System.Func<DecideBoxLotRequest, System.Collections.IEnumerator> DecideBoxLotLogic { get; set; }
        #endregion "API - ガチャ"

        #region "API - プッシュ通知"
        /// <summary>
        /// プッシュ通知設定取得
        /// </summary>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(GetPushNotificationSetting))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public System.Collections.IEnumerator GetPushNotificationSetting(Action<GetPushNotificationSettingResponse> success)
        {
            // Takes only the callback; error, cancellation and progress are null.
            return this.GetPushNotificationSetting(success, null, null, null);
        }
        /// <summary>
        /// プッシュ通知設定取得
        /// </summary>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(GetPushNotificationSetting))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator GetPushNotificationSetting(Action<GetPushNotificationSettingResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Swap-in check for reading notification settings.
            if (this.GetPushNotificationSettingLogic != null) {
                // The request has no input fields, only callbacks.
                var request = new GetPushNotificationSettingRequest {

                    Success = (x) => {
                        // The caller's handler runs, then the GetPushNotificationSettingResponse
                        // is raised to listeners.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // The logic creates its coroutine from the callback-only request.
                var coro = this.GetPushNotificationSettingLogic(request);
                // Wrapped with the cancellation callback.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Fallback to _api with the resolved error handler.
            return _api.GetPushNotificationSetting(success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// プッシュ通知設定取得 ダミー用処理
        /// </summary>
        public System.Func<GetPushNotificationSettingRequest, System.Collections.IEnumerator> GetPushNotificationSettingLogic { get; set; }

        /// <summary>
        /// プッシュ通知設定変更
        /// </summary>
        /// <param name="pushNotification">配列　カテゴリIDが同じだった場合は後ろにある設定値が新しいものとして採用されます。</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(SetPushNotificationSetting))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>

        public System.Collections.IEnumerator SetPushNotificationSetting(System.Collections.Generic.IEnumerable<PushNotification> pushNotification, Action<SetPushNotificationSettingResponse> success)
        {
            // The settings sequence is sent on as a reference, with the optional arguments null.
            return this.SetPushNotificationSetting(pushNotification, success, null, null, null);
        }
        /// <summary>
        /// プッシュ通知設定変更
        /// </summary>
        /// <param name="pushNotification">配列　カテゴリIDが同じだった場合は後ろにある設定値が新しいものとして採用されます。</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(SetPushNotificationSetting))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator SetPushNotificationSetting(System.Collections.Generic.IEnumerable<PushNotification> pushNotification, Action<SetPushNotificationSettingResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Swap-in check for changing notification settings.
            if (this.SetPushNotificationSettingLogic != null) {
                // The sequence keeps the caller's order and reference, and duplicates are not
                // removed here. When two entries share a category id, applying the later one is
                // left to whoever handles the request; this code hands every entry on.
                var request = new SetPushNotificationSettingRequest {
                    PushNotification = pushNotification, 

                    Success = (x) => {
                        // The caller's callback runs first, then the
                        // SetPushNotificationSettingResponse is raised as JsonData.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // The logic receives the full, unfiltered settings sequence.
                var coro = this.SetPushNotificationSettingLogic(request);
                // The caller must iterate the returned wrapper.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Fallback: the same sequence reference goes to _api.
            return _api.SetPushNotificationSetting(pushNotification, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// プッシュ通知設定変更 ダミー用処理
        /// </summary>
        public System.Func<SetPushNotificationSettingRequest, System.Collections.IEnumerator> SetPushNotificationSettingLogic { get; set; }
        #endregion "API - プッシュ通知"

        #region "API - ユーザー"
        /// <summary>
        /// 同期する　端末識別子と紐ついている情報を全て取得する
        /// </summary>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(Synchronize))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public System.Collections.IEnumerator Synchronize(Action<SynchronizeResponse> success)
        {
            // Takes only the callback; error, cancellation and progress are null.
            return this.Synchronize(success, null, null, null);
        }
        /// <summary>
        /// 同期する　端末識別子と紐ついている情報を全て取得する
        /// </summary>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(Synchronize))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator Synchronize(Action<SynchronizeResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Swap-in check for the general synchronise call; WarSynchronize and StrifeSynchronize
            // each have their own property and are not affected by this one.
            if (this.SynchronizeLogic != null) {
                // The request holds only callbacks; no device identifier is put in it here.
                var request = new SynchronizeRequest {

                    Success = (x) => {
                        // The caller's handler runs before the SynchronizeResponse is raised to
                        // listeners.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // The logic builds the coroutine from the callback-only request.
                var coro = this.SynchronizeLogic(request);
                // Cancellation applies only through this wrapper.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Fallback to _api.Synchronize with the resolved error handler.
            return _api.Synchronize(success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// 同期する　端末識別子と紐ついている情報を全て取得する ダミー用処理
        /// </summary>
        public System.Func<SynchronizeRequest, System.Collections.IEnumerator> SynchronizeLogic { get; set; }

        /// <summary>
        /// WarSynchronize呼び出し
        /// </summary>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(WarSynchronize))</param>
        public System.Collections.IEnumerator WarSynchronize(Action<WarSynchronizeResponse> success)
        {
            // Sends the callback on with error, cancellation and progress null.
            return this.WarSynchronize(success, null, null, null);
        }
        /// <summary>
        /// WarSynchronize呼び出し
        /// </summary>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(WarSynchronize))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator WarSynchronize(Action<WarSynchronizeResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Swap-in check specific to WarSynchronize.
            if (this.WarSynchronizeLogic != null) {
                // The request carries only the two callbacks.
                var request = new WarSynchronizeRequest {

                    Success = (x) => {
                        // The caller's callback runs first, then listeners get the
                        // WarSynchronizeResponse as JsonData.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // Invoked synchronously with the callback-only request.
                var coro = this.WarSynchronizeLogic(request);
                // Returned wrapped for cancellation.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Fallback to _api.WarSynchronize.
            return _api.WarSynchronize(success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// WarSynchronize ダミー用処理
        /// </summary>
        public System.Func<WarSynchronizeRequest, System.Collections.IEnumerator> WarSynchronizeLogic { get; set; }

        /// <summary>
        /// StrifeSynchronize呼び出し
        /// </summary>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(StrifeSynchronize))</param>
        public System.Collections.IEnumerator StrifeSynchronize(Action<StrifeSynchronizeResponse> success)
        {
            // Sends the callback on with error, cancellation and progress null.
            return this.StrifeSynchronize(success, null, null, null);
        }
        /// <summary>
        /// StrifeSynchronize呼び出し
        /// </summary>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(StrifeSynchronize))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator StrifeSynchronize(Action<StrifeSynchronizeResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Swap-in check specific to StrifeSynchronize.
            if (this.StrifeSynchronizeLogic != null) {
                // The request has no input fields.
                var request = new StrifeSynchronizeRequest {

                    Success = (x) => {
                        // The caller's handler runs, then the StrifeSynchronizeResponse is raised
                        // to listeners.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // The logic builds its coroutine from the callback-only request.
                var coro = this.StrifeSynchronizeLogic(request);
                // The caller must iterate the returned wrapper.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Fallback to _api.StrifeSynchronize with the resolved error handler.
            return _api.StrifeSynchronize(success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// StrifeSynchronize ダミー用処理
        /// </summary>
        public System.Func<StrifeSynchronizeRequest, System.Collections.IEnumerator> StrifeSynchronizeLogic { get; set; }
        #endregion "API - ユーザー"

        #region "API - リソースキャッシュ"
        /// <summary>
        /// リソースキャッシュ情報取得　指定開発版に対応するリソースキャッシュ情報を取得する
        /// </summary>
        /// <param name="version">バージョン　開発版を識別するバージョンPATCH部</param>
        /// <param name="target">ターゲット　リソース更新対象プラットフォーム:ios/android</param>
        /// <param name="language">言語　言語設定:ja/en</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(GetResourceInfo))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public System.Collections.IEnumerator GetResourceInfo(string version, string target, string language, Action<GetResourceInfoResponse> success)
        {
            // Sends the three strings on with the optional arguments null.
            return this.GetResourceInfo(version, target, language, success, null, null, null);
        }
        /// <summary>
        /// リソースキャッシュ情報取得　指定開発版に対応するリソースキャッシュ情報を取得する
        /// </summary>
        /// <param name="version">バージョン　開発版を識別するバージョンPATCH部</param>
        /// <param name="target">ターゲット　リソース更新対象プラットフォーム:ios/android</param>
        /// <param name="language">言語　言語設定:ja/en</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(GetResourceInfo))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator GetResourceInfo(string version, string target, string language, Action<GetResourceInfoResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Swap-in check for the resource cache lookup.
            if (this.GetResourceInfoLogic != null) {
                // Version, Target and Language are stored as given. Nothing here lowercases them
                // or limits them to the documented values, so "iOS" or an empty string reaches the
                // logic unchanged.
                var request = new GetResourceInfoRequest {
                    Version = version, 
                    Target = target, 
                    Language = language, 

                    Success = (x) => {
                        // The caller's handler runs before the GetResourceInfoResponse is
                        // announced as JsonData.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // The logic receives the request holding all three strings.
                var coro = this.GetResourceInfoLogic(request);
                // Returned wrapped with the cancellation callback.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Fallback: the three strings go to _api in the same order.
            return _api.GetResourceInfo(version, target, language, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// リソースキャッシュ情報取得　指定開発版に対応するリソースキャッシュ情報を取得する ダミー用処理
        /// </summary>
        public System.Func<GetResourceInfoRequest, System.Collections.IEnumerator> GetResourceInfoLogic { get; set; }
        #endregion "API - リソースキャッシュ"

        #region "API - マスタ"
        /// <summary>
        /// カードキャラクター取得　カード番号に対応するカードの情報を取得する
        /// </summary>
        /// <param name="cardNumber">カード番号　情報を取得するカード番号</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(GetCardCharacterMaster))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public System.Collections.IEnumerator GetCardCharacterMaster(int? cardNumber, Action<GetCardCharacterMasterResponse> success)
        {
            // cardNumber is int?, so a null card number is sent on; error, cancellation and
            // progress are null.
            return this.GetCardCharacterMaster(cardNumber, success, null, null, null);
        }
        /// <summary>
        /// カードキャラクター取得　カード番号に対応するカードの情報を取得する
        /// </summary>
        /// <param name="cardNumber">カード番号　情報を取得するカード番号</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(GetCardCharacterMaster))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator GetCardCharacterMaster(int? cardNumber, Action<GetCardCharacterMasterResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Swap-in check for player card lookups; NPC card lookups use a separate property.
            if (this.GetCardCharacterMasterLogic != null) {
                // CardNumber may be null and is stored unchecked.
                var request = new GetCardCharacterMasterRequest {
                    CardNumber = cardNumber, 

                    Success = (x) => {
                        // The caller's callback runs first, then the
                        // GetCardCharacterMasterResponse is raised to listeners.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // The logic builds the coroutine from the request holding the card number.
                var coro = this.GetCardCharacterMasterLogic(request);
                // Cancellation reaches this branch only through this wrapper.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Fallback: the nullable card number goes to _api unchanged.
            return _api.GetCardCharacterMaster(cardNumber, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// カードキャラクター取得　カード番号に対応するカードの情報を取得する ダミー用処理
        /// </summary>
        public System.Func<GetCardCharacterMasterRequest, System.Collections.IEnumerator> GetCardCharacterMasterLogic { get; set; }

        /// <summary>
        /// NPCカードキャラクター取得　カード番号に対応するNPCカードの情報を取得する
        /// </summary>
        /// <param name="cardNumber">カード番号　情報を取得するカード番号</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(GetNPCCardCharacterMaster))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public System.Collections.IEnumerator GetNPCCardCharacterMaster(int? cardNumber, Action<GetNPCCardCharacterMasterResponse> success)
        {
            // The nullable card number is sent on with error, cancellation and progress null.
            return this.GetNPCCardCharacterMaster(cardNumber, success, null, null, null);
        }
        /// <summary>
        /// NPCカードキャラクター取得　カード番号に対応するNPCカードの情報を取得する
        /// </summary>
        /// <param name="cardNumber">カード番号　情報を取得するカード番号</param>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(GetNPCCardCharacterMaster))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public IEnumerator GetNPCCardCharacterMaster(int? cardNumber, Action<GetNPCCardCharacterMasterResponse> success, 
            RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Checked independently of GetCardCharacterMasterLogic, so player and NPC lookups can
            // take different paths in the same run.
            if (this.GetNPCCardCharacterMasterLogic != null) {
                // CardNumber, null included, is stored as given.
                var request = new GetNPCCardCharacterMasterRequest {
                    CardNumber = cardNumber, 

                    Success = (x) => {
                        // The caller's handler runs, then the GetNPCCardCharacterMasterResponse is
                        // raised as JsonData.
                        success(x);
                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x)));
                    }, 
                    Error = error ?? this.ErrorHandler,
                };

                // Invoked synchronously with the request.
                var coro = this.GetNPCCardCharacterMasterLogic(request);
                // The caller iterates the returned, cancellation-wrapped enumerator.
                return RunWithCancellationToken(coro, throwIfCancelRequested);
            }

            // Fallback: the card number goes to _api as given.
            return _api.GetNPCCardCharacterMaster(cardNumber, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// NPCカードキャラクター取得　カード番号に対応するNPCカードの情報を取得する ダミー用処理
        /// </summary>
        public System.Func<GetNPCCardCharacterMasterRequest, System.Collections.IEnumerator> GetNPCCardCharacterMasterLogic { get; set; }

        /// <summary>
        /// カードスキル情報取得　カードスキルIDに対応する情報を取得する
        /// </summary>
        /// <param name="success">処理が成功した場合のデータが有るとき(void delegate(GetCardAbilityMaster))</param>
        /// <param name="error">処理でエラーが発生した場合のデータが有るとき(void delegate(Error))</param>
        /// <param name="throwIfCancelRequested">キャンセルが要求された場合の処理があるとき ※キャンセル検出に使用</param>
        /// <param name="reportProgress">通信状態の報告を受け取るための関数（void delegate(float))</param>
        public System.Collections.IEnumerator GetCardAbilityMaster(Action<GetCardAbilityMasterResponse> success)
        {
            // Takes no lookup key even though the summary mentions a skill id. Only the callback
            // is sent on, with error, cancellation and progress null, to the four-argument
            // GetCardAbilityMaster overload.
            return this.GetCardAbilityMaster(success, null, null, null);
        }
        /// <summary>
        /// カードスキル情報取得　カードスキルIDに対応する情報を取得する ダミー用処理
        /// </summary>
        public System.Func<GetCardAbilityMasterRequest, System.Collections.IEnumerator> GetCardAbilityMasterLogic { get; set; }
        #endregion "API - マスタ"
        #endregion "APIメソッド"
        #endregion "メインゲーム"
    }
}
