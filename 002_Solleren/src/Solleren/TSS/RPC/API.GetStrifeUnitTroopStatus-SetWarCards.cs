/*
 * Wraps a set of game server endpoints (strife troop status, cancelling battle, war and strife
 * queues, troop training, card detail, sale and protection, union skill stock, skill removal and
 * the war deck) as Unity coroutine methods on the partial API class. Each full overload puts its
 * arguments into a LitJson object under snake_case keys and passes it, with BaseUrl plus a fixed
 * path, to PostTextFromWww. It then re-yields every step of that request, so the caller's
 * coroutine runner drives the network work. The response or error text comes back through
 * callbacks that write to locals, and those locals are read only after enumeration has finished. A
 * reported error goes to the error handler with the TIMEOUT code; otherwise the text goes to
 * ParseResponse, together with a per-endpoint name and a parser for the typed response.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using LitJson.Solleren;
using Solleren.Script.Util;

namespace Solleren.TSS.RPC
{
    public partial class API : APIInterface, IResponseRaiser
    {
        /// <summary>
        /// 自分が戦争情報APIを見に行ける拠点情報取得 unit_troop_status.php
        /// getStrifeUnitTroopStatus
        /// </summary>
        /// <param name="villageId">所持自軍拠点のID</param>
        /// <param name="targetX">見に行きたい拠点のX座標</param>
        /// <param name="targetY">見に行きたい拠点のY座標</param>
        public IEnumerator GetStrifeUnitTroopStatus(int villageId, int targetX, int targetY, Action<GetStrifeUnitTroopStatusResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The path is appended to BaseUrl when the request is built, so it must start with a
            // slash. It is also reused in the debug error message, so the message names the exact
            // URL that failed.
            var path = "/strife/unit_troop_status.php";
            // Because this method is an iterator, none of this body runs until the caller first
            // advances the returned enumerator. Building the arguments and starting the request
            // both wait for the coroutine to be started.
            var args = new JsonData();
            // The keys are the server's snake_case parameter names, and the integers are stored as
            // JSON numbers. For example, villageId 5, targetX 10 and targetY -3 serialize as
            // {"village_id":5,"target_x":10,"target_y":-3}.
            args["village_id"] = villageId;
            args["target_x"] = targetX;
            args["target_y"] = targetY;
            // Both locals start as null, and only the callbacks given to PostTextFromWww assign
            // them. After the loop, a null errorText is the only signal that the request did not
            // report a failure.
            string responseText = null;
            string errorText = null;
            // PostTextFromWww returns an enumerable rather than running the request at once. The
            // two lambdas capture the locals above, which is how the result reaches this method
            // once the enumeration ends.
            var request = this.PostTextFromWww(
                BaseUrl + path,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            );
            // Forwarding each item lets the outer coroutine scheduler wait on whatever the request
            // yields, such as a web request in progress. If the caller stops enumerating early,
            // the code after this loop never runs, and neither success nor error is invoked.
            foreach (var item in request) {
                yield return item;
            }
            
            // The fallback is read only after the request has finished. A null handler, as passed
            // by every short overload, therefore resolves to whatever ErrorHandler holds at
            // completion time, not at call time.
            if (error == null) {
                error = ErrorHandler;
            }
            // Any failure text reported by the request goes down this branch, whatever its cause.
            // Every such failure is surfaced with the TIMEOUT code, and ParseResponse is skipped.
            if (errorText != null) {
                // Players see only DefaultErrorMessage. In a Unity development build or in the
                // editor, Debug.isDebugBuild is true, so the full URL, the serialized arguments
                // and the raw error text are appended on separate lines for diagnosis. The last
                // argument passed to the handler is null.
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            } else {
                // The name string labels this endpoint for ParseResponse. The first lambda turns
                // the parsed JsonData into the typed response, and the second hands that object to
                // the caller's success callback. The same error handler is passed on, so failures
                // found while parsing reach the same place as transport failures.
                this.ParseResponse("GetStrifeUnitTroopStatus", responseText, jsonData => GetStrifeUnitTroopStatusResponse.Parse(jsonData), x => success(x), error);
            }
        }
        
        /// <summary>
        /// 防衛キャンセル cancel.php
        /// cancelQueueBattle
        /// </summary>
        /// <param name="queueId">queueId</param>
        public IEnumerator CancelQueueBattle(int queueId, Action<CancelQueueBattleResponse> success)
        {
            // This is not an iterator, so it returns the full overload's enumerator immediately,
            // and nothing is sent until that enumerator is driven. Passing null for the handler
            // means ErrorHandler is used.
            return CancelQueueBattle(queueId, success, null, null, null);
        }
        /// <summary>
        /// This cancels a battle queue entry identified by queueId. It follows the same request,
        /// forward, then dispatch sequence as the troop status call, and differs only in its path,
        /// its single argument and its response type.
        /// </summary>
        public IEnumerator CancelQueueBattle(int queueId, Action<CancelQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The battle, war and strife cancel methods all send the same queue_id argument. Only
            // this path and the response class chosen for parsing tell them apart, so swapping a
            // path silently targets a different queue kind.
            var path = "/battle/cancel.php";
            var args = new JsonData();
            args["queue_id"] = queueId;
            string responseText = null;
            string errorText = null;
            var request = this.PostTextFromWww(
                BaseUrl + path,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            );
            foreach (var item in request) {
                yield return item;
            }
            
            if (error == null) {
                error = ErrorHandler;
            }
            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            } else {
                this.ParseResponse("CancelQueueBattle", responseText, jsonData => CancelQueueBattleResponse.Parse(jsonData), x => success(x), error);
            }
        }
        
        /// <summary>
        /// 攻撃キャンセル war/cancel.php
        /// cancelWarQueueBattle
        /// </summary>
        /// <param name="queueId">queueId</param>
        public IEnumerator CancelWarQueueBattle(int queueId, Action<CancelWarQueueBattleResponse> success)
        {
            // This forwards to the full overload with no error handler, cancel check or progress
            // callback. The call still completes through success or ErrorHandler once it is
            // driven.
            return CancelWarQueueBattle(queueId, success, null, null, null);
        }
        public IEnumerator CancelWarQueueBattle(int queueId, Action<CancelWarQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // This path is under war rather than battle or strife. Otherwise the request is the
            // same as in the other cancel methods, and the response is parsed as
            // CancelWarQueueBattleResponse.
            var path = "/war/cancel.php";
            var args = new JsonData();
            args["queue_id"] = queueId;
            string responseText = null;
            string errorText = null;
            var request = this.PostTextFromWww(
                BaseUrl + path,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            );
            foreach (var item in request) {
                yield return item;
            }
            
            if (error == null) {
                error = ErrorHandler;
            }
            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            } else {
                this.ParseResponse("CancelWarQueueBattle", responseText, jsonData => CancelWarQueueBattleResponse.Parse(jsonData), x => success(x), error);
            }
        }
        
        /// <summary>
        /// 戦争防衛キャンセル strife/cancel.php
        /// cancelStrifeQueueBattle
        /// </summary>
        /// <param name="queueId">queueId</param>
        public IEnumerator CancelStrifeQueueBattle(int queueId, Action<CancelStrifeQueueBattleResponse> success)
        {
            // This is the short form for cancelling a strife queue entry, and it relies on the
            // default error handler.
            return CancelStrifeQueueBattle(queueId, success, null, null, null);
        }
        public IEnumerator CancelStrifeQueueBattle(int queueId, Action<CancelStrifeQueueBattleResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // This path is under strife, and its response is parsed as
            // CancelStrifeQueueBattleResponse. The argument shape matches the other two cancel
            // endpoints.
            var path = "/strife/cancel.php";
            var args = new JsonData();
            args["queue_id"] = queueId;
            string responseText = null;
            string errorText = null;
            var request = this.PostTextFromWww(
                BaseUrl + path,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            );
            foreach (var item in request) {
                yield return item;
            }
            
            if (error == null) {
                error = ErrorHandler;
            }
            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            } else {
                this.ParseResponse("CancelStrifeQueueBattle", responseText, jsonData => CancelStrifeQueueBattleResponse.Parse(jsonData), x => success(x), error);
            }
        }
        
        /// <summary>
        /// 訓練 train_troop.php
        /// trainTroop
        /// </summary>
        /// <param name="cardId">カード ID</param>
        /// <param name="trainCount">訓練回数</param>
        public IEnumerator TrainTroop(int cardId, int trainCount, Action<TrainTroopResponse> success)
        {
            return TrainTroop(cardId, trainCount, success, null, null, null);
        }
        /// <summary>
        /// This requests training for the card identified by cardId, repeated trainCount times, and
        /// delivers TrainTroopResponse to success.
        /// </summary>
        public IEnumerator TrainTroop(int cardId, int trainCount, Action<TrainTroopResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/card/train_troop.php";
            var args = new JsonData();
            args["card_id"] = cardId;
            // The count is sent as given, with no range check on the client. Zero or negative
            // values reach the server unchanged, for example {"card_id":12,"train_count":0}.
            args["train_count"] = trainCount;
            string responseText = null;
            string errorText = null;
            var request = this.PostTextFromWww(
                BaseUrl + path,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            );
            foreach (var item in request) {
                yield return item;
            }
            
            if (error == null) {
                error = ErrorHandler;
            }
            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            } else {
                this.ParseResponse("TrainTroop", responseText, jsonData => TrainTroopResponse.Parse(jsonData), x => success(x), error);
            }
        }
        
        /// <summary>
        /// 訓練キャンセル cancel_train_troop.php
        /// cancelTrainTroop
        /// </summary>
        /// <param name="queueId">キューid</param>
        public IEnumerator CancelTrainTroop(int queueId, Action<CancelTrainTroopResponse> success)
        {
            return CancelTrainTroop(queueId, success, null, null, null);
        }
        public IEnumerator CancelTrainTroop(int queueId, Action<CancelTrainTroopResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // This path and the one for TrainTroop sit under the same card directory. Cancelling
            // here takes the queue id for the training entry rather than the card id.
            var path = "/card/cancel_train_troop.php";
            var args = new JsonData();
            args["queue_id"] = queueId;
            string responseText = null;
            string errorText = null;
            var request = this.PostTextFromWww(
                BaseUrl + path,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            );
            foreach (var item in request) {
                yield return item;
            }
            
            if (error == null) {
                error = ErrorHandler;
            }
            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            } else {
                this.ParseResponse("CancelTrainTroop", responseText, jsonData => CancelTrainTroopResponse.Parse(jsonData), x => success(x), error);
            }
        }
        
        /// <summary>
        /// カード詳細  card_character.php
        /// getCardCharacter
        /// </summary>
        /// <param name="cardId">カードID</param>
        /// <param name="deckType">デッキタイプ</param>
        public IEnumerator GetCardCharacter(IEnumerable<int?> cardId, int? deckType, Action<GetCardCharacterResponse> success)
        {
            return GetCardCharacter(cardId, deckType, success, null, null, null);
        }
        /// <summary>
        /// This is the only method in this group whose arguments are optional. Each null parameter
        /// leaves its key out of the request entirely, rather than sending a JSON null.
        /// </summary>
        public IEnumerator GetCardCharacter(IEnumerable<int?> cardId, int? deckType, Action<GetCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/card/card_character.php";
            var args = new JsonData();
            // The card id sequence is converted to JsonData by the ToJsonData extension. It can
            // hold null elements, because the element type is int?. When cardId itself is null,
            // the card_id key is omitted.
            if (cardId != null) args["card_id"] = cardId.ToJsonData(null);
            // The outer test already guarantees that deckType has a value. The inner conditional
            // therefore always takes the cast branch and stores deckType.Value as a JSON number.
            if (deckType != null) args["deck_type"] = deckType != null ? (JsonData)deckType.Value : null;
            string responseText = null;
            string errorText = null;
            var request = this.PostTextFromWww(
                BaseUrl + path,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            );
            foreach (var item in request) {
                yield return item;
            }
            
            if (error == null) {
                error = ErrorHandler;
            }
            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            } else {
                this.ParseResponse("GetCardCharacter", responseText, jsonData => GetCardCharacterResponse.Parse(jsonData), x => success(x), error);
            }
        }
        
        /// <summary>
        /// カードの売却 remove.php
        /// sellCardCharacter
        /// </summary>
        /// <param name="cardId">カードID</param>
        public IEnumerator SellCardCharacter(IEnumerable<int> cardId, Action<SellCardCharacterResponse> success)
        {
            return SellCardCharacter(cardId, success, null, null, null);
        }
        /// <summary>
        /// This sells the cards in cardId. Unlike GetCardCharacter, the sequence here is not
        /// null-checked before it is converted, so callers are expected to pass a sequence, even an
        /// empty one.
        /// </summary>
        public IEnumerator SellCardCharacter(IEnumerable<int> cardId, Action<SellCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/card/remove.php";
            var args = new JsonData();
            // The whole sequence is sent under the single key card_id, so several cards are
            // handled in one request.
            args["card_id"] = cardId.ToJsonData(null);
            string responseText = null;
            string errorText = null;
            var request = this.PostTextFromWww(
                BaseUrl + path,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            );
            foreach (var item in request) {
                yield return item;
            }
            
            if (error == null) {
                error = ErrorHandler;
            }
            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            } else {
                this.ParseResponse("SellCardCharacter", responseText, jsonData => SellCardCharacterResponse.Parse(jsonData), x => success(x), error);
            }
        }
        /// <summary>
        /// カードプロテクト protect.php
        /// protectCardCharacter
        /// </summary>
        /// <param name="cardId">カードID。複数指定可能</param>
        /// <param name="protectFlg">プロテクトフラグ。0:off(非保護),1:on(保護)</param>
        public IEnumerator ProtectCardCharacter(IEnumerable<int> cardId, bool protectFlg, Action<ProtectCardCharacterResponse> success)
        {
            return ProtectCardCharacter(cardId, protectFlg, success, null, null, null);
        }
        public IEnumerator ProtectCardCharacter(IEnumerable<int> cardId, bool protectFlg, Action<ProtectCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/card/protect.php";
            var args = new JsonData();
            // Several cards can be protected or unprotected in one request. The same protectFlg
            // applies to every id in the sequence.
            args["card_id"] = cardId.ToJsonData(null);
            // The flag is stored as a JSON boolean. true sends "protect_flg":true, and false sends
            // "protect_flg":false.
            args["protect_flg"] = protectFlg;
            
            string responseText = null;
            string errorText = null;
            var request = this.PostTextFromWww(
                BaseUrl + path,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            );
            foreach (var item in request) {
                yield return item;
            }
            
            if (error == null) {
                error = ErrorHandler;
            }
            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            } else {
                this.ParseResponse("ProtectCardCharacter", responseText, jsonData => ProtectCardCharacterResponse.Parse(jsonData), x => success(x), error);
            }
        }
        
        /// <summary>
        /// 端末スキル使用予約 reserve_stock_skill.php
        /// reserveSkillStock
        /// </summary>
        /// <param name="cardId">カード id</param>
        /// <param name="skillId">スキル id</param>
        public IEnumerator ReserveSkillStock(int cardId, int skillId, Action<ReserveSkillStockResponse> success)
        {
            return ReserveSkillStock(cardId, skillId, success, null, null, null);
        }
        /// <summary>
        /// This reserves a skill for later use on one card. The card and skill ids are the same
        /// pair that CheckSkillStock sends, but this call targets the reserve endpoint instead of
        /// the check endpoint.
        /// </summary>
        public IEnumerator ReserveSkillStock(int cardId, int skillId, Action<ReserveSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // This endpoint and the other skill stock calls here, apart from DeleteSkillStock,
            // live under union on the server.
            var path = "/union/reserve_stock_skill.php";
            var args = new JsonData();
            args["card_id"] = cardId;
            args["skill_id"] = skillId;
            string responseText = null;
            string errorText = null;
            var request = this.PostTextFromWww(
                BaseUrl + path,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            );
            foreach (var item in request) {
                yield return item;
            }
            
            if (error == null) {
                error = ErrorHandler;
            }
            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            } else {
                this.ParseResponse("ReserveSkillStock", responseText, jsonData => ReserveSkillStockResponse.Parse(jsonData), x => success(x), error);
            }
        }
        
        /// <summary>
        /// スキルストックの登録 add_stock_skill.php
        /// unionAddSkillStock
        /// </summary>
        /// <param name="cardId">カード id</param>
        /// <param name="stockId">スキルストック id</param>
        public IEnumerator UnionAddSkillStock(int cardId, int stockId, Action<UnionAddSkillStockResponse> success)
        {
            return UnionAddSkillStock(cardId, stockId, success, null, null, null);
        }
        /// <summary>
        /// This registers a skill stock entry, identified by stockId, to the card identified by
        /// cardId. Both values are sent as plain JSON numbers.
        /// </summary>
        public IEnumerator UnionAddSkillStock(int cardId, int stockId, Action<UnionAddSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/union/add_stock_skill.php";
            var args = new JsonData();
            args["card_id"] = cardId;
            args["stock_id"] = stockId;
            string responseText = null;
            string errorText = null;
            var request = this.PostTextFromWww(
                BaseUrl + path,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            );
            foreach (var item in request) {
                yield return item;
            }
            
            if (error == null) {
                error = ErrorHandler;
            }
            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            } else {
                this.ParseResponse("UnionAddSkillStock", responseText, jsonData => UnionAddSkillStockResponse.Parse(jsonData), x => success(x), error);
            }
        }
        
        /// <summary>
        /// スキル限界突破 skill_limit_break.php
        /// unionSkillLimitBreak
        /// </summary>
        /// <param name="skillId">チェックスキル id</param>
        /// <param name="baseCardId">主カード id</param>
        /// <param name="materialCardId">素材カード id</param>
        public IEnumerator UnionSkillLimitBreak(int skillId, int baseCardId, int materialCardId, Action<UnionSkillLimitBreakResponse> success)
        {
            return UnionSkillLimitBreak(skillId, baseCardId, materialCardId, success, null, null, null);
        }
        /// <summary>
        /// This needs three ids: the skill being checked, the base card that keeps the result, and
        /// the material card. Swapping baseCardId and materialCardId sends them under the wrong
        /// keys, and nothing on the client side catches that.
        /// </summary>
        public IEnumerator UnionSkillLimitBreak(int skillId, int baseCardId, int materialCardId, Action<UnionSkillLimitBreakResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/union/skill_limit_break.php";
            var args = new JsonData();
            args["skill_id"] = skillId;
            args["base_card_id"] = baseCardId;
            args["material_card_id"] = materialCardId;
            string responseText = null;
            string errorText = null;
            var request = this.PostTextFromWww(
                BaseUrl + path,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            );
            foreach (var item in request) {
                yield return item;
            }
            
            if (error == null) {
                error = ErrorHandler;
            }
            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            } else {
                this.ParseResponse("UnionSkillLimitBreak", responseText, jsonData => UnionSkillLimitBreakResponse.Parse(jsonData), x => success(x), error);
            }
        }
        
        /// <summary>
        /// スキルストック取得 get_stock_skill.php
        /// getSkillStock
        /// </summary>
        public IEnumerator GetSkillStock(Action<GetSkillStockResponse> success)
        {
            return GetSkillStock(success, null, null, null);
        }
        public IEnumerator GetSkillStock(Action<GetSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/union/get_stock_skill.php";
            // No fields are added, so the request carries an argument object with no keys. The
            // same object is what appears in the debug error message when this call fails.
            var args = new JsonData();
            string responseText = null;
            string errorText = null;
            var request = this.PostTextFromWww(
                BaseUrl + path,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            );
            foreach (var item in request) {
                yield return item;
            }
            
            if (error == null) {
                error = ErrorHandler;
            }
            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            } else {
                this.ParseResponse("GetSkillStock", responseText, jsonData => GetSkillStockResponse.Parse(jsonData), x => success(x), error);
            }
        }
        
        /// <summary>
        /// スキルストックチェック check_skillstock.php
        /// checkSkillStock
        /// </summary>
        /// <param name="cardId">カード id</param>
        /// <param name="skillId">スキル id</param>
        public IEnumerator CheckSkillStock(int cardId, int skillId, Action<CheckSkillStockResponse> success)
        {
            return CheckSkillStock(cardId, skillId, success, null, null, null);
        }
        /// <summary>
        /// This sends the same card and skill pair as ReserveSkillStock to the check endpoint. It
        /// lets a caller ask about a stock skill without making a reservation.
        /// </summary>
        public IEnumerator CheckSkillStock(int cardId, int skillId, Action<CheckSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/union/check_skillstock.php";
            var args = new JsonData();
            args["card_id"] = cardId;
            args["skill_id"] = skillId;
            string responseText = null;
            string errorText = null;
            var request = this.PostTextFromWww(
                BaseUrl + path,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            );
            foreach (var item in request) {
                yield return item;
            }
            
            if (error == null) {
                error = ErrorHandler;
            }
            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            } else {
                this.ParseResponse("CheckSkillStock", responseText, jsonData => CheckSkillStockResponse.Parse(jsonData), x => success(x), error);
            }
        }

        /// <summary>
        /// スキルストック破棄 delete_skill_stock.php
        /// deleteSkillStock
        /// </summary>
        /// <param name="stockId">ストック スキル id</param>
        public IEnumerator DeleteSkillStock(int stockId, Action<DeleteSkillStockResponse> success)
        {
            return DeleteSkillStock(stockId, success, null, null, null);
        }
        public IEnumerator DeleteSkillStock(int stockId, Action<DeleteSkillStockResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Unlike the other stock skill calls, this endpoint is under card rather than union.
            // It takes the stock entry's id rather than a card or skill id.
            var path = "/card/delete_skill_stock.php";
            var args = new JsonData();
            args["stock_id"] = stockId;
            string responseText = null;
            string errorText = null;
            var request = this.PostTextFromWww(
                BaseUrl + path,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            );
            foreach (var item in request) {
                yield return item;
            }
            
            if (error == null) {
                error = ErrorHandler;
            }
            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            } else {
                this.ParseResponse("DeleteSkillStock", responseText, jsonData => DeleteSkillStockResponse.Parse(jsonData), x => success(x), error);
            }
        }
        
        /// <summary>
        /// スキル登録解除 delete_skill.php
        /// deleteSkill
        /// </summary>
        /// <param name="skillId">スキルID</param>
        /// <param name="cardId">カード ID</param>
        /// <param name="chargeFlg">料金フラグ。true:有料,false:無料</param>
        public IEnumerator DeleteSkill(int skillId, int cardId, bool chargeFlg, Action<DeleteSkillResponse> success)
        {
            return DeleteSkill(skillId, cardId, chargeFlg, success, null, null, null);
        }
        /// <summary>
        /// This removes a skill from a card. chargeFlg selects the paid or free variant and is sent
        /// as a JSON boolean next to the two ids.
        /// </summary>
        public IEnumerator DeleteSkill(int skillId, int cardId, bool chargeFlg, Action<DeleteSkillResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/card/delete_skill.php";
            var args = new JsonData();
            args["skill_id"] = skillId;
            args["card_id"] = cardId;
            // The flag passes through unchanged. For example, skillId 3, cardId 8 and chargeFlg
            // true serialize as {"skill_id":3,"card_id":8,"charge_flg":true}.
            args["charge_flg"] = chargeFlg;
            string responseText = null;
            string errorText = null;
            var request = this.PostTextFromWww(
                BaseUrl + path,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            );
            foreach (var item in request) {
                yield return item;
            }
            
            if (error == null) {
                error = ErrorHandler;
            }
            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            } else {
                this.ParseResponse("DeleteSkill", responseText, jsonData => DeleteSkillResponse.Parse(jsonData), x => success(x), error);
            }
        }
        
        /// <summary>
        /// 戦争のカードデッキセット set_war_card.php
        /// setWarCards
        /// </summary>
        /// <param name="cardIds">カードデッキセット</param>
        public IEnumerator SetWarCards(IEnumerable<int?> cardIds, Action<SetWarCardsResponse> success)
        {
            // This forwards the deck's nullable card ids to the five-argument overload, with a
            // null error handler and no cancel or progress callbacks. As with the other short
            // forms, the request only starts once the returned enumerator is driven.
            return SetWarCards(cardIds, success, null, null, null);
        }
        
    }
}
