/*
 * Each method here wraps one server endpoint as a Unity coroutine. It builds a JsonData argument
 * object, posts it to BaseUrl plus a fixed path through PostTextFromWww, and hands the text reply
 * to ParseResponse together with a delegate that builds the endpoint's typed response. The short
 * overloads return the enumerator of the full overload, passing null error, cancellation and
 * progress callbacks. The full overloads are iterators, so no request starts until the caller
 * enumerates them, usually by starting them as a coroutine; every step of the post is yielded back
 * out. The reply and the failure text reach the method through two closures that write its locals.
 * Failure text takes precedence: it is reported through the error handler with the TIMEOUT code,
 * and parsing is skipped.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    ///<summary>
    ///API ClassName : API
    ///ResponseForamt : Json
    ///</summary>
    public partial class API : APIInterface, IResponseRaiser
    {
        ///<summary>
        ///Path : /pvp/register_league_duel_member_info.php
        ///</summary>
        ///<param name="userIds">int[] : user_ids</param>
        ///<param name="success">RegisterLeagueDuelMemberInfoResponse</param>
        ///<param name="error">RpcoderErrorHandler</param>
        ///<param name="throwIfCancelRequested">Raise OperationCanceledException if you want to cancel web request.</param>
        ///<param name="reportProgress">%-float</param>
        ///<returns>coroutine</returns>
        public IEnumerator RegisterLeagueDuelMemberInfo(IEnumerable<int> userIds, Action<RegisterLeagueDuelMemberInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The path is kept apart from BaseUrl because the same string is used twice: in the
            // request URL and in the debug-only error text in the failure branch below.
            var path =  "/pvp/register_league_duel_member_info.php";
            // A fresh JsonData is built on every call and forms the whole request body. In debug
            // builds it is serialized again into the error message, so every key set here appears
            // in both the request and the diagnostics.
            var args = new JsonData();
            // Sent under "user_ids" with no null check, unlike DrawLot's optional arguments, so
            // the ToJsonData extension is always invoked on userIds. For userIds {3, 7}, the body
            // carries those two ids under that single key.
            args["user_ids"] = userIds.ToJsonData(null);
            // Stays null until the result callback given to PostTextFromWww assigns it.
            // ParseResponse receives whatever value it holds once the loop below finishes.
            string result = null;
            // A non-null errorText after the loop is the only failure signal this method tests
            // itself. Whether result was ever assigned is not checked here.
            string errorText = null;

            // The nested enumerator is drained inline and each of its values is re-yielded, so the
            // caller's coroutine runner drives the request step by step and nothing blocks. The
            // two anonymous delegates close over result and errorText, which is how the outcome of
            // the post gets back into this method. throwIfCancelRequested and reportProgress pass
            // through untouched and are null when the short overload was used.
            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { result = x; }, delegate(string x) { errorText = x; })) yield return _;
            // The default is applied after the request but before both the failure branch and
            // ParseResponse, so neither path receives a null handler from this method.
            if(error == null) error = ErrorHandler;
            // Failure wins over a reply: if both callbacks fired, this branch is still taken and
            // the reply is never parsed.
            if(errorText != null)
            {
                // Every failure text is reported under the TIMEOUT code, and the third argument is
                // always null. Release builds get only DefaultErrorMessage. Debug builds append a
                // newline, BaseUrl + path, a space, the serialized args, another newline and the
                // raw errorText, so the message shows exactly what was posted where.
                error(TIMEOUT,
                    DefaultErrorMessage
                    + (Debug.isDebugBuild
                    ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) :
                    string.Empty), null);
                // Ends the coroutine right after the error report. Without it, ParseResponse would
                // run with a result that the failed post never supplied, and success could be
                // reached after an error.
                yield break;
            }
            // ParseResponse receives the method's own name as a string, the raw reply text, a
            // delegate that turns parsed JsonData into the typed response, a wrapper around
            // success, and the already defaulted error handler. success must not be null, because
            // the wrapper calls it directly.
            this.ParseResponse<RegisterLeagueDuelMemberInfoResponse>("RegisterLeagueDuelMemberInfo", result, delegate(JsonData jsonData) { return RegisterLeagueDuelMemberInfoResponse.Parse(jsonData); }, delegate(RegisterLeagueDuelMemberInfoResponse x) { success(x); }, error);
        }

        ///<summary>
        ///path : /battle/get_report.php
        ///</summary>
        ///<param name="reportId">Battle でもらう援報告ID</param>
        ///<param name="success">GetBattleReportResponse</param>
        ///<returns>coroutine</returns>
        public IEnumerator GetBattleReport(int reportId, Action<GetBattleReportResponse> success)
        {
            // This overload is not an iterator. It returns the full overload's enumerator, passing
            // null for error, throwIfCancelRequested and reportProgress. Errors therefore go to
            // ErrorHandler, and no cancellation check or progress report is supplied.
            return GetBattleReport(reportId, success, null, null, null);
        }
        
        ///<summary>
        ///Path : /battle/get_report.php
        ///</summary>
        ///<param name="reportId">int : Battle でもらう援報告ID</param>
        ///<param name="success">GetBattleReportResponse</param>
        ///<param name="error">RpcoderErrorHandler</param>
        ///<param name="throwIfCancelRequested">Raise OperationCanceledException if you want to cancel web request.</param>
        ///<param name="reportProgress">%-float</param>
        ///<returns>coroutine</returns>
        public IEnumerator GetBattleReport(int reportId, Action<GetBattleReportResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path =  "/battle/get_report.php";
            var args = new JsonData();
            // The report id goes out under "report_id" as a plain int; zero or negative values are
            // sent unchanged.
            args["report_id"] = reportId;
            string result = null;
            string errorText = null;

            // Same drain-and-reyield step as RegisterLeagueDuelMemberInfo. result and errorText
            // only hold meaningful values once this loop has run to completion.
            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { result = x; }, delegate(string x) { errorText = x; })) yield return _;
            // A null error from the short overload becomes ErrorHandler here, before either
            // outcome below uses it.
            if(error == null) error = ErrorHandler;
            if(errorText != null)
            {
                // Debug builds append "/battle/get_report.php", the args carrying report_id, and
                // the raw failure text to DefaultErrorMessage; release builds show only the
                // default message.
                error(TIMEOUT,
                    DefaultErrorMessage
                    + (Debug.isDebugBuild
                    ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) :
                    string.Empty), null);
                yield break;
            }
            // Reached only when no failure text arrived. Parsing and delivery to success or error
            // happen inside ParseResponse with the GetBattleReportResponse builder.
            this.ParseResponse<GetBattleReportResponse>("GetBattleReport", result, delegate(JsonData jsonData) { return GetBattleReportResponse.Parse(jsonData); }, delegate(GetBattleReportResponse x) { success(x); }, error);
        }

        ///<summary>
        ///path : /charge/save_receipt.php
        ///</summary>
        ///<param name="appleReceipt">App StoreのAPIから返ってくるレシートデータ</param>
        ///<param name="success">SaveReceiptResponse</param>
        ///<returns>coroutine</returns>
        public IEnumerator SaveReceipt(string appleReceipt, Action<SaveReceiptResponse> success)
        {
            // Forwards with null error, cancellation and progress arguments, so failures go to
            // ErrorHandler.
            return SaveReceipt(appleReceipt, success, null, null, null);
        }
        
        ///<summary>
        ///path : /charge/save_receipt.php
        ///</summary>
        ///<param name="appleReceipt">string : App StoreのAPIから返ってくるレシートデータ</param>
        ///<param name="success">SaveReceiptResponse</param>
        ///<param name="error">RpcoderErrorHandler</param>
        ///<param name="throwIfCancelRequested">Raise OperationCanceledException if you want to cancel web request.</param>
        ///<param name="reportProgress">%-float</param>
        ///<returns>coroutine</returns>
        public IEnumerator SaveReceipt(string appleReceipt, Action<SaveReceiptResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path =  "/charge/save_receipt.php";
            var args = new JsonData();
            // The receipt string is stored under "apple_receipt" as given. Nothing here checks it
            // for null or empty, in contrast with DrawLot's HasValue and null guards.
            args["apple_receipt"] = appleReceipt;
            string result = null;
            string errorText = null;

            // The receipt travels in args, so in debug builds a failed post also puts the whole
            // receipt string into the error message built below.
            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { result = x; }, delegate(string x) { errorText = x; })) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null)
            {
                error(TIMEOUT,
                    DefaultErrorMessage
                    + (Debug.isDebugBuild
                    ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) :
                    string.Empty), null);
                yield break;
            }
            // The response delivered to success is built by SaveReceiptResponse.Parse from the
            // parsed reply.
            this.ParseResponse<SaveReceiptResponse>("SaveReceipt", result, delegate(JsonData jsonData) { return SaveReceiptResponse.Parse(jsonData); }, delegate(SaveReceiptResponse x) { success(x); }, error);
        }

        ///<summary>
        ///path : /charge/charge_cp.php
        ///</summary>
        ///<param name="appleReceipt">App StoreのAPIから返ってくるレシートデータ</param>
        ///<param name="success">ChargeCPResponse</param>
        ///<returns>coroutine</returns>
        public IEnumerator ChargeCP(string appleReceipt, Action<ChargeCPResponse> success)
        {
            // Same forwarding pattern as SaveReceipt's short overload: null error, cancellation
            // and progress callbacks.
            return ChargeCP(appleReceipt, success, null, null, null);
        }
        
        ///<summary>
        ///path : /charge/charge_cp.php
        ///</summary>
        ///<param name="appleReceipt">string : App StoreのAPIから返ってくるレシートデータ</param>
        ///<param name="success">ChargeCPResponse</param>
        ///<param name="error">RpcoderErrorHandler</param>
        ///<param name="throwIfCancelRequested">Raise OperationCanceledException if you want to cancel web request.</param>
        ///<param name="reportProgress">%-float</param>
        ///<returns>coroutine</returns>
        public IEnumerator ChargeCP(string appleReceipt, Action<ChargeCPResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path =  "/charge/charge_cp.php";
            var args = new JsonData();
            // Uses the same key and argument as SaveReceipt. The two methods differ only in the
            // endpoint path and the response type parsed from the reply.
            args["apple_receipt"] = appleReceipt;
            string result = null;
            string errorText = null;

            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { result = x; }, delegate(string x) { errorText = x; })) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null)
            {
                error(TIMEOUT,
                    DefaultErrorMessage
                    + (Debug.isDebugBuild
                    ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) :
                    string.Empty), null);
                yield break;
            }
            // The reply is turned into a ChargeCPResponse, not a SaveReceiptResponse, even though
            // the request body matches SaveReceipt's.
            this.ParseResponse<ChargeCPResponse>("ChargeCP", result, delegate(JsonData jsonData) { return ChargeCPResponse.Parse(jsonData); }, delegate(ChargeCPResponse x) { success(x); }, error);
        }

        ///<summary>
        ///Path : /charge/transfer_offer_reward.php
        ///</summary>
        ///<param name="firstOwnerId">旧メンバーのユーザーID</param>
        ///<param name="worldId">ワールドID</param>
        ///<param name="success">TransferOfferRewardResponse</param>
        ///<returns>coroutine</returns>
        public IEnumerator TransferOfferReward(string firstOwnerId, int worldId, Action<TransferOfferRewardResponse> success)
        {
            // Forwards both identifying arguments unchanged, with null error, cancellation and
            // progress callbacks.
            return TransferOfferReward(firstOwnerId, worldId, success, null, null, null);
        }

        ///<summary>
        ///Path : /charge/transfer_offer_reward.php
        ///</summary>
        ///<param name="firstOwnerId">string : 旧メンバーのユーザーID</param>
        ///<param name="worldId">int : ワールドID</param>
        ///<param name="success">TransferOfferRewardResponse</param>
        ///<param name="error">RpcoderErrorHandler</param>
        ///<param name="throwIfCancelRequested">Raise OperationCanceledException if you want to cancel web request.</param>
        ///<param name="reportProgress">%-float</param>
        ///<returns>coroutine</returns>
        public IEnumerator TransferOfferReward(string firstOwnerId, int worldId, Action<TransferOfferRewardResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path =  "/charge/transfer_offer_reward.php";
            var args = new JsonData();
            // first_owner_id is sent as a string while world_id below is an int. Callers holding a
            // numeric id must convert it before calling.
            args["first_owner_id"] = firstOwnerId;
            // Both keys end up in the same args object, so the debug error text for this call
            // lists first_owner_id and world_id together.
            args["world_id"] = worldId;
            string result = null;
            string errorText = null;

            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { result = x; }, delegate(string x) { errorText = x; })) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null)
            {
                error(TIMEOUT,
                    DefaultErrorMessage
                    + (Debug.isDebugBuild
                    ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) :
                    string.Empty), null);
                yield break;
            }
            // Delivery goes through the TransferOfferRewardResponse builder once no failure text
            // was reported.
            this.ParseResponse<TransferOfferRewardResponse>("TransferOfferReward", result, delegate(JsonData jsonData) { return TransferOfferRewardResponse.Parse(jsonData); }, delegate(TransferOfferRewardResponse x) { success(x); }, error);
        }

        ///<summary>
        ///path : /charge/up_deck_cost.php
        ///</summary>
        ///<param name="upDeckCostIndex">購入する拡張コスト値が何番目か（upDeckCostIndex-1）</param>
        ///<param name="chargeItemId">購入するチャージアイテムID（15:4.99,16:9.99,17:24.99,18:49.99,19:99.99）</param>
        ///<param name="success">PurchaseUpDeckCostResponse</param>
        ///<returns>coroutine</returns>
        public IEnumerator PurchaseUpDeckCost(int upDeckCostIndex, int chargeItemId, Action<PurchaseUpDeckCostResponse> success)
        {
            // Forwards the index and item id unchanged; no range check is applied to either before
            // the request.
            return PurchaseUpDeckCost(upDeckCostIndex, chargeItemId, success, null, null, null);
        }
        
        ///<summary>
        ///path : /charge/up_deck_cost.php
        ///</summary>
        ///<param name="upDeckCostIndex">int : 購入する拡張コスト値が何番目か（upDeckCostIndex-1）</param>
        ///<param name="chargeItemId">int : 購入するチャージアイテムID（15:4.99,16:9.99,17:24.99,18:49.99,19:99.99）</param>
        ///<param name="success">PurchaseUpDeckCostResponse</param>
        ///<param name="error">RpcoderErrorHandler</param>
        ///<param name="throwIfCancelRequested">Raise OperationCanceledException if you want to cancel web request.</param>
        ///<param name="reportProgress">%-float</param>
        ///<returns>coroutine</returns>
        public IEnumerator PurchaseUpDeckCost(int upDeckCostIndex, int chargeItemId, Action<PurchaseUpDeckCostResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path =  "/charge/up_deck_cost.php";
            var args = new JsonData();
            // The index is posted exactly as the caller passes it. Any offset implied by the
            // existing parameter note has to be applied by the caller, because nothing here
            // adjusts it.
            args["up_deck_cost_index"] = upDeckCostIndex;
            // chargeItemId is sent as an int without validation against the ids listed in the
            // parameter note; an unlisted id still reaches the server.
            args["charge_item_id"] = chargeItemId;
            string result = null;
            string errorText = null;

            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { result = x; }, delegate(string x) { errorText = x; })) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null)
            {
                error(TIMEOUT,
                    DefaultErrorMessage
                    + (Debug.isDebugBuild
                    ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) :
                    string.Empty), null);
                yield break;
            }
            // The response type is PurchaseUpDeckCostResponse, built by its own Parse delegate.
            this.ParseResponse<PurchaseUpDeckCostResponse>("PurchaseUpDeckCost", result, delegate(JsonData jsonData) { return PurchaseUpDeckCostResponse.Parse(jsonData); }, delegate(PurchaseUpDeckCostResponse x) { success(x); }, error);
        }

        ///<summary>
        ///Path : /charge/up_max_card_num.php
        ///</summary>
        ///<param name="success">PurchaseUpMaxCardNumResponse</param>
        ///<returns>coroutine</returns>
        public IEnumerator PurchaseUpMaxCardNum(Action<PurchaseUpMaxCardNumResponse> success)
        {
            // The only caller-supplied value is success; the other three callbacks are null.
            return PurchaseUpMaxCardNum(success, null, null, null);
        }
        
        ///<summary>
        ///Path : /charge/up_max_card_num.php
        ///</summary>
        ///<param name="success">PurchaseUpMaxCardNumResponse</param>
        ///<param name="error">RpcoderErrorHandler</param>
        ///<param name="throwIfCancelRequested">Raise OperationCanceledException if you want to cancel web request.</param>
        ///<param name="reportProgress">%-float</param>
        ///<returns>coroutine</returns>
        public IEnumerator PurchaseUpMaxCardNum(Action<PurchaseUpMaxCardNumResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path =  "/charge/up_max_card_num.php";
            // No keys are set, so the posted args carry no fields. The endpoint path alone
            // identifies the request.
            var args = new JsonData();
            string result = null;
            string errorText = null;

            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { result = x; }, delegate(string x) { errorText = x; })) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null)
            {
                error(TIMEOUT,
                    DefaultErrorMessage
                    + (Debug.isDebugBuild
                    ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) :
                    string.Empty), null);
                yield break;
            }
            // With an empty request there is nothing call-specific in the debug error text beyond
            // the path, which makes failures of this call indistinguishable by arguments.
            this.ParseResponse<PurchaseUpMaxCardNumResponse>("PurchaseUpMaxCardNum", result, delegate(JsonData jsonData) { return PurchaseUpMaxCardNumResponse.Parse(jsonData); }, delegate(PurchaseUpMaxCardNumResponse x) { success(x); }, error);
        }

        ///<summary>
        ///path : /charge/buy_item.php
        ///tips : チャージアイテム（チャージポイント）は課金後、/charge/charge_cpでもチャージポイントが増えますが、消費型（通常のゲームの中でCPを消費する類のもの）のアイテムの場合、/charge/charge_cpでCPが増え、それを再度消費するといった仕様は用途が不透明のため、無意味な感があります。なので、そのままポイント消費型の課金を行いたい場合、私のほうで用意しました。/charge/buy_item.phpでチャージアイテムIDを指定するだけなので、このタイプの課金であればこちらをお使いくださいませ。
        ///</summary>
        ///<param name="chargeItemId">購入するチャージアイテムID（チャージポイント・消費型ポイントへ）</param>
        ///<param name="success">PurchaseChargeItemResponse</param>
        ///<returns>coroutine</returns>
        public IEnumerator PurchaseChargeItem(int chargeItemId, Action<PurchaseChargeItemResponse> success)
        {
            // Forwards chargeItemId with null error, cancellation and progress callbacks.
            return PurchaseChargeItem(chargeItemId, success, null, null, null);
        }
        
        ///<summary>
        ///path : /charge/buy_item.php
        ///tips : チャージアイテム（チャージポイント）は課金後、/charge/charge_cpでもチャージポイントが増えますが、消費型（通常のゲームの中でCPを消費する類のもの）のアイテムの場合、/charge/charge_cpでCPが増え、それを再度消費するといった仕様は用途が不透明のため、無意味な感があります。なので、そのままポイント消費型の課金を行いたい場合、私のほうで用意しました。/charge/buy_item.phpでチャージアイテムIDを指定するだけなので、このタイプの課金であればこちらをお使いくださいませ。
        ///</summary>
        ///<param name="chargeItemId">int : 購入するチャージアイテムID（チャージポイント・消費型ポイントへ）</param>
        ///<param name="success">PurchaseChargeItemResponse</param>
        ///<param name="error">RpcoderErrorHandler</param>
        ///<param name="throwIfCancelRequested">Raise OperationCanceledException if you want to cancel web request.</param>
        ///<param name="reportProgress">%-float</param>
        ///<returns>coroutine</returns>
        public IEnumerator PurchaseChargeItem(int chargeItemId, Action<PurchaseChargeItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path =  "/charge/buy_item.php";
            var args = new JsonData();
            // Only the item id is sent under "charge_item_id". Unlike PurchaseUpDeckCost, no index
            // accompanies it.
            args["charge_item_id"] = chargeItemId;
            string result = null;
            string errorText = null;

            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { result = x; }, delegate(string x) { errorText = x; })) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null)
            {
                error(TIMEOUT,
                    DefaultErrorMessage
                    + (Debug.isDebugBuild
                    ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) :
                    string.Empty), null);
                yield break;
            }
            // The PurchaseChargeItemResponse builder receives the parsed reply and its result goes
            // to success.
            this.ParseResponse<PurchaseChargeItemResponse>("PurchaseChargeItem", result, delegate(JsonData jsonData) { return PurchaseChargeItemResponse.Parse(jsonData); }, delegate(PurchaseChargeItemResponse x) { success(x); }, error);
        }

        ///<summary>
        ///path : /charge/charge_cp_for_googleplay.php
        ///</summary>
        ///<param name="signedData">Google Playから川すデータを検証し、破損していない事を確認した場合レスポンスが返る</param>
        ///<param name="signature">Google Playから川すデータを検証し、破損していない事を確認した場合レスポンスが返る</param>
        ///<param name="success">ChargeCpForGooglePlayResponse</param>
        ///<returns>coroutine</returns>
        public IEnumerator ChargeCpForGooglePlay(IEnumerable<string> signedData, IEnumerable<string> signature, Action<ChargeCpForGooglePlayResponse> success)
        {
            // Both collections are forwarded as they are; neither is copied or checked here.
            return ChargeCpForGooglePlay(signedData, signature, success, null, null, null);
        }
        
        ///<summary>
        ///path : /charge/charge_cp_for_googleplay.php
        ///</summary>
        ///<param name="signedData">string[] : Google Playから川すデータを検証し、破損していない事を確認した場合レスポンスが返る</param>
        ///<param name="signature">string[] : Google Playから川すデータを検証し、破損していない事を確認した場合レスポンスが返る</param>
        ///<param name="success">ChargeCpForGooglePlayResponse</param>
        ///<param name="error">RpcoderErrorHandler</param>
        ///<param name="throwIfCancelRequested">Raise OperationCanceledException if you want to cancel web request.</param>
        ///<param name="reportProgress">%-float</param>
        ///<returns>coroutine</returns>
        public IEnumerator ChargeCpForGooglePlay(IEnumerable<string> signedData, IEnumerable<string> signature, Action<ChargeCpForGooglePlayResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path =  "/charge/charge_cp_for_googleplay.php";
            var args = new JsonData();
            // signed_data and signature are serialized separately. Nothing here checks that the
            // two collections have equal length, so any pairing of their entries depends on the
            // caller supplying them in matching order.
            args["signed_data"] = signedData.ToJsonData(null);
            // Neither collection is null-checked, unlike DrawLot's sell_card_id, so ToJsonData is
            // always invoked on signature as well.
            args["signature"] = signature.ToJsonData(null);
            string result = null;
            string errorText = null;

            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { result = x; }, delegate(string x) { errorText = x; })) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null)
            {
                error(TIMEOUT,
                    DefaultErrorMessage
                    + (Debug.isDebugBuild
                    ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) :
                    string.Empty), null);
                yield break;
            }
            // The parsed reply becomes a ChargeCpForGooglePlayResponse handed to success.
            this.ParseResponse<ChargeCpForGooglePlayResponse>("ChargeCpForGooglePlay", result, delegate(JsonData jsonData) { return ChargeCpForGooglePlayResponse.Parse(jsonData); }, delegate(ChargeCpForGooglePlayResponse x) { success(x); }, error);
        }

        ///<summary>
        ///path : /lot/lot_info.php
        ///</summary>
        ///<param name="success">GetLotInfoResponse</param>
        ///<returns>coroutine</returns>
        public IEnumerator GetLotInfo(Action<GetLotInfoResponse> success)
        {
            // No request arguments exist for this call, so only callbacks are forwarded.
            return GetLotInfo(success, null, null, null);
        }
        
        ///<summary>
        ///path : /lot/lot_info.php
        ///</summary>
        ///<param name="success">GetLotInfoResponse</param>
        ///<param name="error">RpcoderErrorHandler</param>
        ///<param name="throwIfCancelRequested">Raise OperationCanceledException if you want to cancel web request.</param>
        ///<param name="reportProgress">%-float</param>
        ///<returns>coroutine</returns>
        public IEnumerator GetLotInfo(Action<GetLotInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path =  "/lot/lot_info.php";
            // Empty args, as in PurchaseUpMaxCardNum: the path is the whole request identity.
            var args = new JsonData();
            string result = null;
            string errorText = null;

            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { result = x; }, delegate(string x) { errorText = x; })) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null)
            {
                error(TIMEOUT,
                    DefaultErrorMessage
                    + (Debug.isDebugBuild
                    ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) :
                    string.Empty), null);
                yield break;
            }
            // The GetLotInfoResponse builder turns the parsed reply into the object passed to
            // success.
            this.ParseResponse<GetLotInfoResponse>("GetLotInfo", result, delegate(JsonData jsonData) { return GetLotInfoResponse.Parse(jsonData); }, delegate(GetLotInfoResponse x) { success(x); }, error);
        }

        ///<summary>
        ///path : /lot/draw.php
        ///</summary>
        ///<param name="lotType">1:チャージポイントで、2:CPで</param>
        ///<param name="sellCardId">売却カードID（ガチャ券ドロップで使用）</param>
        ///<param name="success">DrawLotResponse</param>
        ///<returns>coroutine</returns>
        public IEnumerator DrawLot(int? lotType, IEnumerable<int?> sellCardId, Action<DrawLotResponse> success)
        {
            // Both nullable arguments are forwarded as-is. Their null handling happens in the full
            // overload, where a null leads to the key being left out.
            return DrawLot(lotType, sellCardId, success, null, null, null);
        }
        
        ///<summary>
        ///path : /lot/draw.php
        ///</summary>
        ///<param name="lotType">int? : 1:チャージポイントで、2:CPで</param>
        ///<param name="sellCardId">int?[] : 売却カードID（ガチャ券ドロップで使用）</param>
        ///<param name="success">DrawLotResponse</param>
        ///<param name="error">RpcoderErrorHandler</param>
        ///<param name="throwIfCancelRequested">Raise OperationCanceledException if you want to cancel web request.</param>
        ///<param name="reportProgress">%-float</param>
        ///<returns>coroutine</returns>
        public IEnumerator DrawLot(int? lotType, IEnumerable<int?> sellCardId, Action<DrawLotResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path =  "/lot/draw.php";
            var args = new JsonData();
            // lot_type is added only when lotType has a value, so a null lotType omits the key
            // entirely rather than sending a null. Inside that guard, the conditional always takes
            // the Value branch. DrawLot(2, null, ...) sends only lot_type 2.
            if(lotType.HasValue) args["lot_type"] = lotType.HasValue ? (JsonData) lotType.Value : null;
            // A null collection leaves out sell_card_id, but an empty one is still sent. Elements
            // are int?, so individual entries may themselves be null when serialized.
            // DrawLot(null, null, ...) posts no fields at all.
            if(sellCardId != null) args["sell_card_id"] = sellCardId.ToJsonData(null);
            string result = null;
            string errorText = null;

            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { result = x; }, delegate(string x) { errorText = x; })) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null)
            {
                error(TIMEOUT,
                    DefaultErrorMessage
                    + (Debug.isDebugBuild
                    ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) :
                    string.Empty), null);
                yield break;
            }
            // The reply is parsed with DrawLotResponse.Parse regardless of which optional keys
            // were sent.
            this.ParseResponse<DrawLotResponse>("DrawLot", result, delegate(JsonData jsonData) { return DrawLotResponse.Parse(jsonData); }, delegate(DrawLotResponse x) { success(x); }, error);
        }

        ///<summary>
        ///path : /lot/tweet.php
        ///</summary>
        ///<param name="lotType">抽選タイプ（１：パズルポイントで、２：チャージポイントで）</param>
        ///<param name="card">ツイートするカード</param>
        ///<param name="success">TweetLotResultResponse</param>
        ///<returns>coroutine</returns>
        public IEnumerator TweetLotResult(int lotType, IEnumerable<TweetLotCard> card, Action<TweetLotResultResponse> success)
        {
            // Forwards lotType and card with null error, cancellation and progress callbacks.
            return TweetLotResult(lotType, card, success, null, null, null);
        }
        
        ///<summary>
        ///path : /lot/tweet.php
        ///</summary>
        ///<param name="lotType">int : 抽選タイプ（１：パズルポイントで、２：チャージポイントで）</param>
        ///<param name="card">TweetLotCard[] : ツイートするカード</param>
        ///<param name="success">TweetLotResultResponse</param>
        ///<param name="error">RpcoderErrorHandler</param>
        ///<param name="throwIfCancelRequested">Raise OperationCanceledException if you want to cancel web request.</param>
        ///<param name="reportProgress">%-float</param>
        ///<returns>coroutine</returns>
        public IEnumerator TweetLotResult(int lotType, IEnumerable<TweetLotCard> card, Action<TweetLotResultResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path =  "/lot/tweet.php";
            var args = new JsonData();
            // lot_type here is a plain int and is always sent, unlike DrawLot's optional int?.
            args["lot_type"] = lotType;
            // card.ToJsonData is called without the extra null argument that the int and string
            // collections receive elsewhere in this file. There is no null check on card.
            args["card"] = card.ToJsonData();
            string result = null;
            string errorText = null;

            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { result = x; }, delegate(string x) { errorText = x; })) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null)
            {
                error(TIMEOUT,
                    DefaultErrorMessage
                    + (Debug.isDebugBuild
                    ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) :
                    string.Empty), null);
                yield break;
            }
            // A TweetLotResultResponse is built from the reply once no failure text was set.
            this.ParseResponse<TweetLotResultResponse>("TweetLotResult", result, delegate(JsonData jsonData) { return TweetLotResultResponse.Parse(jsonData); }, delegate(TweetLotResultResponse x) { success(x); }, error);
        }

        ///<summary>
        ///Path : /lot/box_candidates.php
        ///</summary>
        ///<param name="success">GetBoxLotCandidatesResponse</param>
        ///<returns>coroutine</returns>
        public IEnumerator GetBoxLotCandidates(Action<GetBoxLotCandidatesResponse> success)
        {
            // Only callbacks are forwarded; the request itself has no arguments.
            return GetBoxLotCandidates(success, null, null, null);
        }
        
        ///<summary>
        ///Path : /lot/box_candidates.php
        ///</summary>
        ///<param name="success">GetBoxLotCandidatesResponse</param>
        ///<param name="error">RpcoderErrorHandler</param>
        ///<param name="throwIfCancelRequested">Raise OperationCanceledException if you want to cancel web request.</param>
        ///<param name="reportProgress">%-float</param>
        ///<returns>coroutine</returns>
        public IEnumerator GetBoxLotCandidates(Action<GetBoxLotCandidatesResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path =  "/lot/box_candidates.php";
            // No keys are set, so every call sends the same request body to
            // /lot/box_candidates.php.
            var args = new JsonData();
            string result = null;
            string errorText = null;

            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { result = x; }, delegate(string x) { errorText = x; })) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null)
            {
                error(TIMEOUT,
                    DefaultErrorMessage
                    + (Debug.isDebugBuild
                    ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) :
                    string.Empty), null);
                yield break;
            }
            // The candidates response is built by GetBoxLotCandidatesResponse.Parse and handed to
            // success.
            this.ParseResponse<GetBoxLotCandidatesResponse>("GetBoxLotCandidates", result, delegate(JsonData jsonData) { return GetBoxLotCandidatesResponse.Parse(jsonData); }, delegate(GetBoxLotCandidatesResponse x) { success(x); }, error);
        }

        ///<summary>
        ///path : /lot/decide_box.php
        ///</summary>
        ///<param name="changeCount">入れ替え回数</param>
        ///<param name="success">DecideBoxLotResponse</param>
        ///<returns>coroutine</returns>
        public IEnumerator DecideBoxLot(int changeCount, Action<DecideBoxLotResponse> success)
        {
            // Forwards changeCount unchanged with null error, cancellation and progress callbacks.
            return DecideBoxLot(changeCount, success, null, null, null);
        }
        
        ///<summary>
        ///path : /lot/decide_box.php
        ///</summary>
        ///<param name="changeCount">int : 入れ替え回数</param>
        ///<param name="success">DecideBoxLotResponse</param>
        ///<param name="error">RpcoderErrorHandler</param>
        ///<param name="throwIfCancelRequested">Raise OperationCanceledException if you want to cancel web request.</param>
        ///<param name="reportProgress">%-float</param>
        ///<returns>coroutine</returns>
        public IEnumerator DecideBoxLot(int changeCount, Action<DecideBoxLotResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path =  "/lot/decide_box.php";
            var args = new JsonData();
            // change_count is sent as a plain int, and zero or negative values are not filtered
            // here.
            args["change_count"] = changeCount;
            string result = null;
            string errorText = null;

            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { result = x; }, delegate(string x) { errorText = x; })) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null)
            {
                error(TIMEOUT,
                    DefaultErrorMessage
                    + (Debug.isDebugBuild
                    ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) :
                    string.Empty), null);
                yield break;
            }
            // The DecideBoxLotResponse builder receives the parsed reply.
            this.ParseResponse<DecideBoxLotResponse>("DecideBoxLot", result, delegate(JsonData jsonData) { return DecideBoxLotResponse.Parse(jsonData); }, delegate(DecideBoxLotResponse x) { success(x); }, error);
        }

        ///<summary>
        ///Path : /notification/notification.php
        ///</summary>
        ///<param name="success">GetPushNotificationSettingResponse</param>
        ///<returns>coroutine</returns>
        public IEnumerator GetPushNotificationSetting(Action<GetPushNotificationSettingResponse> success)
        {
            // Forwards success with null error, cancellation and progress callbacks.
            return GetPushNotificationSetting(success, null, null, null);
        }
        
        ///<summary>
        ///Path : /notification/notification.php
        ///</summary>
        ///<param name="success">GetPushNotificationSettingResponse</param>
        ///<param name="error">RpcoderErrorHandler</param>
        ///<param name="throwIfCancelRequested">Raise OperationCanceledException if you want to cancel web request.</param>
        ///<param name="reportProgress">%-float</param>
        ///<returns>coroutine</returns>
        public IEnumerator GetPushNotificationSetting(Action<GetPushNotificationSettingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path =  "/notification/notification.php";
            // Posts to the same path as SetPushNotificationSetting. The only difference in the
            // request is the absent push_notification key, so the args, not the URL, separate
            // reading from writing.
            var args = new JsonData();
            string result = null;
            string errorText = null;

            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { result = x; }, delegate(string x) { errorText = x; })) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null)
            {
                error(TIMEOUT,
                    DefaultErrorMessage
                    + (Debug.isDebugBuild
                    ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) :
                    string.Empty), null);
                yield break;
            }
            // The reply becomes a GetPushNotificationSettingResponse, a different type from the
            // one the setter parses on the same path.
            this.ParseResponse<GetPushNotificationSettingResponse>("GetPushNotificationSetting", result, delegate(JsonData jsonData) { return GetPushNotificationSettingResponse.Parse(jsonData); }, delegate(GetPushNotificationSettingResponse x) { success(x); }, error);
        }

        ///<summary>
        ///Path : /notification/notification.php
        ///</summary>
        ///<param name="pushNotification">PushNotification[]</param>
        ///<param name="success">SetPushNotificationSettingResponse</param>
        ///<returns>coroutine</returns>
        public IEnumerator SetPushNotificationSetting(IEnumerable<PushNotification> pushNotification, Action<SetPushNotificationSettingResponse> success)
        {
            // The settings collection is forwarded without copying, so it is enumerated only when
            // the full overload runs as a coroutine.
            return SetPushNotificationSetting(pushNotification, success, null, null, null);
        }
        
        ///<summary>
        ///Path : /notification/notification.php
        ///</summary>
        ///<param name="pushNotification">PushNotification[]</param>
        ///<param name="success">SetPushNotificationSettingResponse</param>
        ///<param name="error">RpcoderErrorHandler</param>
        ///<param name="throwIfCancelRequested">Raise OperationCanceledException if you want to cancel web request.</param>
        ///<param name="reportProgress">%-float</param>
        ///<returns>coroutine</returns>
        public IEnumerator SetPushNotificationSetting(IEnumerable<PushNotification> pushNotification, Action<SetPushNotificationSettingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path =  "/notification/notification.php";
            var args = new JsonData();
            // The settings go out under "push_notification" via the same no-argument ToJsonData
            // call used for TweetLotCard collections. There is no null check on pushNotification.
            args["push_notification"] = pushNotification.ToJsonData();
            string result = null;
            string errorText = null;

            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, delegate(string x) { result = x; }, delegate(string x) { errorText = x; })) yield return _;
            if(error == null) error = ErrorHandler;
            if(errorText != null)
            {
                error(TIMEOUT,
                    DefaultErrorMessage
                    + (Debug.isDebugBuild
                    ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) :
                    string.Empty), null);
                yield break;
            }
            // The parsed reply becomes a SetPushNotificationSettingResponse passed to success.
            this.ParseResponse<SetPushNotificationSettingResponse>("SetPushNotificationSetting", result, delegate(JsonData jsonData) { return SetPushNotificationSettingResponse.Parse(jsonData); }, delegate(SetPushNotificationSettingResponse x) { success(x); }, error);
        }

        ///<summary>
        ///path : /sync/synchronize.php
        ///</summary>
        ///<param name="success">SynchronizeResponse</param>
        ///<returns>coroutine</returns>
        public IEnumerator Synchronize(Action<SynchronizeResponse> success)
        {
            // Like the other short overloads, this one passes null for error, cancellation and
            // progress. Failures therefore go to ErrorHandler, and no progress is reported.
            return Synchronize(success, null, null, null);
        }
    }

}
