/*
 * Sends each of these RPCs either to a replaceable hook or to the wrapped _api client. Every short
 * overload forwards to its full overload with null error, cancellation and progress arguments. The
 * full overload checks its matching ...Logic property. When the property is set, it packs the
 * arguments into a request object whose Success callback runs the caller's handler and then raises
 * RaiseResponded with the response re-parsed from JSON, and it wraps the hook's enumerator in
 * RunWithCancellationToken. When the property is unset, it calls the same-named _api method. On
 * both paths a null error handler is replaced by the shared ErrorHandler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;



namespace Solleren.TSS.RPC
{
    public partial class APIDummyServer : APIInterface, IResponseRaiser
    {
        /// <summary>
        /// カードアビリティマスタを取得する
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">キャンセルされた場合に処理終了</param>
        public IEnumerator GetCardAbilityMaster(Action<GetCardAbilityMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The hook property is checked on every call, not cached. Assigning or clearing
            // GetCardAbilityMasterLogic at runtime switches later calls between the hook and _api
            // without rebuilding this object.
            if (GetCardAbilityMasterLogic != null)
            {
                // This RPC carries no parameters, so the request holds only the two callbacks. The
                // hook decides whether and when to invoke Success or Error, so nothing in this
                // method guarantees that either one runs.
                var request = new GetCardAbilityMasterRequest
                {
                    Success = x =>
                    {
                        // The caller's handler runs before RaiseResponded, so if it throws,
                        // listeners are not told about this response. A null success throws
                        // NullReferenceException here, when the hook invokes Success, not when
                        // GetCardAbilityMaster is called. The response is then turned into JSON
                        // text with ToJson and parsed back with JsonMapper.ToObject, so
                        // RaiseResponded receives a generic JSON value built from the typed
                        // response rather than the typed response itself.
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                // The hook delegate is called immediately, during the call to
                // GetCardAbilityMaster. Any work it does before returning its enumerator happens
                // now; work inside that enumerator waits until the caller iterates the result.
                var api = GetCardAbilityMasterLogic(request);
                // The hook's enumerator is handed to RunWithCancellationToken together with
                // throwIfCancelRequested, and that result is what the caller iterates.
                // reportProgress is not passed on this path, so progress callbacks reach only the
                // _api branch.
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // Without a hook, every argument goes straight to _api. `error ?? ErrorHandler`
                // means a caller passing null, as the short overloads do, still gets ErrorHandler.
                // On this branch success is passed unwrapped, so this method raises no
                // RaiseResponded itself.
                return _api.GetCardAbilityMaster(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// GetFacilityMasterの補完処理
        /// </summary>
        public Func<GetFacilityMasterRequest, IEnumerator> GetFacilityMasterLogic { get; set; }

        /// <summary>
        /// 施設マスタを取得する
        /// </summary>
        /// <param name="facilityId">施設ID</param>
        /// <param name="success">リクエスト成功後の処理</param>
        public IEnumerator GetFacilityMaster(int? facilityId, Action<GetFacilityMasterResponse> success)
        {
            // Shorthand for callers that need only the response. Error, cancellation check and
            // progress are all null, and the casts give each null literal its parameter type.
            // Errors therefore fall back to ErrorHandler in the full overload.
            return GetFacilityMaster(facilityId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// 施設マスタを取得する
        /// </summary>
        /// <param name="facilityId">施設ID</param>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">キャンセルされた場合に処理終了</param>
        public IEnumerator GetFacilityMaster(int? facilityId, Action<GetFacilityMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // A set GetFacilityMasterLogic replaces the _api call entirely rather than running
            // alongside it.
            if (GetFacilityMasterLogic != null)
            {
                // facilityId goes into the request unchanged, including null. For example,
                // GetFacilityMaster(null, cb) gives the hook a request whose FacilityId is null,
                // and what null means is left to the hook.
                var request = new GetFacilityMasterRequest
                {
                    FacilityId = facilityId,
                    Success = x =>
                    {
                        // Same ordering as the other wrappers: the caller's handler first, then
                        // RaiseResponded with the JSON round-tripped response.
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                // The hook receives the fully built request and returns the enumerator that drives
                // it.
                var api = GetFacilityMasterLogic(request);
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // facilityId reaches _api exactly as received: 5 stays 5 and null stays null.
                return _api.GetFacilityMaster(facilityId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// GetSkillMasterの補完処理
        /// </summary>
        public Func<GetSkillMasterRequest, IEnumerator> GetSkillMasterLogic { get; set; }

        /// <summary>
        /// スキルマスタを取得する
        /// </summary>
        /// <param name="skillId">スキルID</param>
        /// <param name="success">リクエスト成功後の処理</param>
        public IEnumerator GetSkillMaster(int? skillId, Action<GetSkillMasterResponse> success)
        {
            // Nulls for error, cancellation and progress; the full overload turns the null error
            // into ErrorHandler.
            return GetSkillMaster(skillId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// スキルマスタを取得する
        /// </summary>
        /// <param name="skillId">スキルID</param>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">キャンセルされた場合に処理終了</param>
        public IEnumerator GetSkillMaster(int? skillId, Action<GetSkillMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetSkillMasterLogic != null)
            {
                // skillId is a nullable int stored as given. Passing 12 yields SkillId 12, and
                // passing null yields a null SkillId for the hook to interpret.
                var request = new GetSkillMasterRequest
                {
                    SkillId = skillId,
                    Success = x =>
                    {
                        // If success is null, this line throws inside the hook's call to Success,
                        // not when GetSkillMaster is called.
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                var api = GetSkillMasterLogic(request);
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // The _api branch gets skillId unchanged along with the caller's
                // throwIfCancelRequested and reportProgress.
                return _api.GetSkillMaster(skillId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// GetSkillExclusionMasterの補完処理
        /// </summary>
        public Func<GetSkillExclusionMasterRequest, IEnumerator> GetSkillExclusionMasterLogic { get; set; }

        /// <summary>
        /// スキル排他マスタを取得する
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        public IEnumerator GetSkillExclusionMaster(Action<GetSkillExclusionMasterResponse> success)
        {
            // Parameterless RPC; only the success handler is supplied, and the rest default to
            // null.
            return GetSkillExclusionMaster(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// スキル排他マスタを取得する
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">キャンセルされた場合に処理終了</param>
        public IEnumerator GetSkillExclusionMaster(Action<GetSkillExclusionMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetSkillExclusionMasterLogic != null)
            {
                // No request fields besides the callbacks, because GetSkillExclusionMaster takes
                // no arguments.
                var request = new GetSkillExclusionMasterRequest
                {
                    Success = x =>
                    {
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                var api = GetSkillExclusionMasterLogic(request);
                // Cancellation for the hook path depends on RunWithCancellationToken receiving
                // throwIfCancelRequested, which may be null when called through the short
                // overload.
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // A null error from the caller becomes ErrorHandler before _api sees it.
                return _api.GetSkillExclusionMaster(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// GetMapTileMasterの補完処理
        /// </summary>
        public Func<GetMapTileMasterRequest, IEnumerator> GetMapTileMasterLogic { get; set; }

        /// <summary>
        /// マップタイルマスタを取得する
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        public IEnumerator GetMapTileMaster(Action<GetMapTileMasterResponse> success)
        {
            // Short form: error, cancellation and progress are all null.
            return GetMapTileMaster(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// マップタイルマスタを取得する
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">キャンセルされた場合に処理終了</param>
        public IEnumerator GetMapTileMaster(Action<GetMapTileMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The hook is checked per call, so tests can set GetMapTileMasterLogic just before
            // this call and clear it afterward.
            if (GetMapTileMasterLogic != null)
            {
                var request = new GetMapTileMasterRequest
                {
                    Success = x =>
                    {
                        // RaiseResponded runs only after the caller's handler returns normally.
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                var api = GetMapTileMasterLogic(request);
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // No hook: _api receives the unwrapped success, so RaiseResponded is not raised by
                // this method.
                return _api.GetMapTileMaster(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// GetChargeItemMasterの補完処理
        /// </summary>
        public Func<GetChargeItemMasterRequest, IEnumerator> GetChargeItemMasterLogic { get; set; }

        /// <summary>
        /// 課金アイテムマスタを取得する
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        public IEnumerator GetChargeItemMaster(Action<GetChargeItemMasterResponse> success)
        {
            // Forwards to the five-argument overload with null error, cancellation and progress.
            return GetChargeItemMaster(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// 課金アイテムマスタを取得する
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">キャンセルされた場合に処理終了</param>
        public IEnumerator GetChargeItemMaster(Action<GetChargeItemMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetChargeItemMasterLogic != null)
            {
                // Only Success and Error are set; the hook gets no other input for
                // GetChargeItemMaster.
                var request = new GetChargeItemMasterRequest
                {
                    Success = x =>
                    {
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                var api = GetChargeItemMasterLogic(request);
                // reportProgress is dropped on this path; only the _api branch below receives it.
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // Errors with no caller handler go to ErrorHandler.
                return _api.GetChargeItemMaster(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// GetSmallMastersの補完処理
        /// </summary>
        public Func<GetSmallMastersRequest, IEnumerator> GetSmallMastersLogic { get; set; }

        /// <summary>
        /// 軽量マスタ群を取得する
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        public IEnumerator GetSmallMasters(Action<GetSmallMastersResponse> success)
        {
            // Null defaults; the full overload substitutes ErrorHandler for the null error.
            return GetSmallMasters(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// 軽量マスタ群を取得する
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">キャンセルされた場合に処理終了</param>
        public IEnumerator GetSmallMasters(Action<GetSmallMastersResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetSmallMastersLogic != null)
            {
                // The request for GetSmallMasters holds callbacks only.
                var request = new GetSmallMastersRequest
                {
                    Success = x =>
                    {
                        // The JSON round trip happens after success(x), so listeners see the
                        // response as serialized after the handler has run.
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                var api = GetSmallMastersLogic(request);
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // All four remaining arguments reach _api, with error replaced by ErrorHandler
                // when null.
                return _api.GetSmallMasters(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// GetCpProductMasterの補完処理
        /// </summary>
        public Func<GetCpProductMasterRequest, IEnumerator> GetCpProductMasterLogic { get; set; }

        /// <summary>
        /// 課金アイテムマスタを取得する
        /// </summary>
        /// <param name="deviceName">データベース参照用デバイス名（iosは固定でios、Androidはnull）</param>
        /// <param name="success">リクエスト成功後の処理</param>
        public IEnumerator GetCpProductMaster(string deviceName, Action<GetCpProductMasterResponse> success)
        {
            // deviceName is forwarded untouched, including null, to the full overload.
            return GetCpProductMaster(deviceName, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// 課金アイテムマスタを取得する
        /// </summary>
        /// <param name="deviceName">データベース参照用デバイス名（iosは固定でios、Androidはnull）</param>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">キャンセルされた場合に処理終了</param>
        public IEnumerator GetCpProductMaster(string deviceName, Action<GetCpProductMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetCpProductMasterLogic != null)
            {
                // DeviceName is copied from the argument without checks; an empty or null string
                // reaches the hook as is.
                var request = new GetCpProductMasterRequest
                {
                    DeviceName = deviceName,
                    Success = x =>
                    {
                        // Caller first, then RaiseResponded with the JSON-parsed copy of the
                        // response.
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                var api = GetCpProductMasterLogic(request);
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // deviceName passes through unchanged to _api.
                return _api.GetCpProductMaster(deviceName, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// GetLotMasterの補完処理
        /// </summary>
		public Func<GetLotMasterRequest, IEnumerator> GetLotMasterLogic { get; set; }

        /// <summary>
        /// ロットマスタの取得
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
		public IEnumerator GetLotMaster(Action<GetLotMasterResponse> success)
        {
            // Defaults error, cancellation and progress to null.
            return GetLotMaster(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// ロットマスタの取得
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">リクエストがキャンセルされていた場合に処理終了</param>
		public IEnumerator GetLotMaster(Action<GetLotMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // A set GetLotMasterLogic takes the place of _api.GetLotMaster for every later call
            // until it is cleared.
            if (GetLotMasterLogic != null)
            {
                var request = new GetLotMasterRequest
                {
                    Success = x =>
                    {
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                // The hook is called now; its returned enumerator does the deferred work.
                var api = GetLotMasterLogic(request);
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // Falls back to _api with ErrorHandler when error is null.
                return _api.GetLotMaster(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// GetBoxLotMasterの補完処理
        /// </summary>
		public Func<GetBoxLotMasterRequest, IEnumerator> GetBoxLotMasterLogic { get; set; }

        /// <summary>
        /// ボックスガチャの取得
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
		public IEnumerator GetBoxLotMaster(Action<GetBoxLotMasterResponse> success)
        {
            // Null defaults for the remaining parameters.
            return GetBoxLotMaster(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// GetBoxLotMasterの取得
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">リクエストがキャンセルされていた場合に処理終了</param>
		public IEnumerator GetBoxLotMaster(Action<GetBoxLotMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetBoxLotMasterLogic != null)
            {
                // Callback-only request; GetBoxLotMaster has no inputs.
                var request = new GetBoxLotMasterRequest
                {
                    Success = x =>
                    {
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                var api = GetBoxLotMasterLogic(request);
                // The result the caller iterates is RunWithCancellationToken's enumerator, not the
                // hook's own.
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // Direct _api call with the caller's success and no RaiseResponded here.
                return _api.GetBoxLotMaster(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// GetUnitUnlockMasterの補完処理
        /// </summary>
		public Func<GetUnitUnlockMasterRequest, IEnumerator> GetUnitUnlockMasterLogic { get; set; }

        /// <summary>
        /// ユニット解放マスタの取得
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
		public IEnumerator GetUnitUnlockMaster(Action<GetUnitUnlockMasterResponse> success)
        {
            // Forwards with null error, cancellation and progress.
            return GetUnitUnlockMaster(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// ユニット解放マスタの取得
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">リクエストがキャンセルされていた場合に処理終了</param>
		public IEnumerator GetUnitUnlockMaster(Action<GetUnitUnlockMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetUnitUnlockMasterLogic != null)
            {
                // No parameters to copy; the request carries only Success and Error.
                var request = new GetUnitUnlockMasterRequest
                {
                    Success = x =>
                    {
                        // A throw from success stops the wrapper before RaiseResponded.
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                var api = GetUnitUnlockMasterLogic(request);
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // Hook absent: the caller's arguments pass to _api, except that a null error
                // becomes ErrorHandler.
                return _api.GetUnitUnlockMaster(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// GetWarTacticsMasterの補完処理
        /// </summary>
        public Func<GetWarTacticsMasterRequest, IEnumerator> GetWarTacticsMasterLogic { get; set; }

        /// <summary>
		/// 戦闘指示マスタの取得
		/// </summary>
		/// <param name="success">リクエスト成功後の処理</param>
		public IEnumerator GetWarTacticsMaster(Action<GetWarTacticsMasterResponse> success)
        {
            // Short overload with null defaults.
            return GetWarTacticsMaster(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// 戦闘指示マスタの取得
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">リクエストがキャンセルされていた場合に処理終了</param>
        public IEnumerator GetWarTacticsMaster(Action<GetWarTacticsMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetWarTacticsMasterLogic != null)
            {
                // Only the two callbacks; GetWarTacticsMaster takes no arguments.
                var request = new GetWarTacticsMasterRequest
                {
                    Success = x =>
                    {
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                // The hook runs immediately with the prepared request.
                var api = GetWarTacticsMasterLogic(request);
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // _api receives reportProgress, which the hook path never sees.
                return _api.GetWarTacticsMaster(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// GetStrifeTacticsMasterの補完処理
        /// </summary>
        public Func<GetStrifeTacticsMasterRequest, IEnumerator> GetStrifeTacticsMasterLogic { get; set; }

        /// <summary>
		/// 闘争指示マスタの取得
		/// </summary>
		/// <param name="success">リクエスト成功後の処理</param>
		public IEnumerator GetStrifeTacticsMaster(Action<GetStrifeTacticsMasterResponse> success)
        {
            // Null error, cancellation and progress.
            return GetStrifeTacticsMaster(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// 闘争指示マスタの取得
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">リクエストがキャンセルされていた場合に処理終了</param>
        public IEnumerator GetStrifeTacticsMaster(Action<GetStrifeTacticsMasterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetStrifeTacticsMasterLogic != null)
            {
                // Callbacks only; this RPC carries no fields.
                var request = new GetStrifeTacticsMasterRequest
                {
                    Success = x =>
                    {
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                var api = GetStrifeTacticsMasterLogic(request);
                // Wraps the hook's enumerator with throwIfCancelRequested, which may be null.
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // ErrorHandler replaces a null error before the _api call.
                return _api.GetStrifeTacticsMaster(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// GetMedalPrizeListの補完処理
        /// </summary>
		public Func<GetMedalPrizeListRequest, IEnumerator> GetMedalPrizeListLogic { get; set; }

        /// <summary>
        /// バトルメダル交換アイテムマスタの取得
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
		public IEnumerator GetMedalPrizeList(Action<GetMedalPrizeListResponse> success)
        {
            // Defaults the trailing arguments to null.
            return GetMedalPrizeList(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// バトルメダル交換アイテムマスタの取得
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">リクエストがキャンセルされていた場合に処理終了</param>
		public IEnumerator GetMedalPrizeList(Action<GetMedalPrizeListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetMedalPrizeListLogic != null)
            {
                // The request holds no list filters, only the callbacks.
                var request = new GetMedalPrizeListRequest
                {
                    Success = x =>
                    {
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                var api = GetMedalPrizeListLogic(request);
                // The caller iterates the enumerator returned by RunWithCancellationToken.
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // No hook: _api handles the request with the caller's success passed unwrapped.
                return _api.GetMedalPrizeList(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// ExchangeMedalPrizeの補完処理
        /// </summary>
		public Func<ExchangeMedalPrizeRequest, IEnumerator> ExchangeMedalPrizeLogic { get; set; }

        /// <summary>
        /// バトルメダルをアイテムと交換する
        /// </summary>
        /// <param name="prizeId">交換アイテムID</param>
        /// <param name="success">リクエスト成功後の処理</param>
		public IEnumerator ExchangeMedalPrize(int prizeId, Action<ExchangeMedalPrizeResponse> success)
        {
            // prizeId is a plain int, so a value is always present; the other arguments default to
            // null.
            return ExchangeMedalPrize(prizeId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// バトルメダルをアイテムと交換する
        /// </summary>
        /// <param name="prizeId">交換アイテムID</param>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">リクエストがキャンセルされていた場合に処理終了</param>
		public IEnumerator ExchangeMedalPrize(int prizeId, Action<ExchangeMedalPrizeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ExchangeMedalPrizeLogic != null)
            {
                // PrizeId is set from prizeId without range checks; 0 or negative values reach the
                // hook unchanged.
                var request = new ExchangeMedalPrizeRequest
                {
                    PrizeId = prizeId,
                    Success = x =>
                    {
                        // Runs after the hook reports success. The caller's handler sees the typed
                        // response before listeners receive the JSON copy.
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                var api = ExchangeMedalPrizeLogic(request);
                // The hook's enumerator is wrapped for cancellation; reportProgress is not used
                // here.
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // prizeId and the caller's success pass straight to _api.
                return _api.ExchangeMedalPrize(prizeId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// GetPresentItemListの補完処理
        /// </summary>
		public Func<GetPresentItemListRequest, IEnumerator> GetPresentItemListLogic { get; set; }

        /// <summary>
		/// 受取可能な贈答品の一覧取得
		/// </summary>
		/// <param name="success">リクエスト成功後の処理</param>
		public IEnumerator GetPresentItemList(Action<GetPresentItemListResponse> success)
        {
            // Null defaults for error, cancellation and progress.
            return GetPresentItemList(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// 受取可能な贈答品の一覧取得
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">リクエストがキャンセルされていた場合に処理終了</param>
        public IEnumerator GetPresentItemList(Action<GetPresentItemListResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetPresentItemListLogic != null)
            {
                // No parameters; the request carries only the two callbacks.
                var request = new GetPresentItemListRequest
                {
                    Success = x =>
                    {
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                var api = GetPresentItemListLogic(request);
                // The hook's enumerator goes through RunWithCancellationToken before being
                // returned.
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // Falls back to _api, with ErrorHandler standing in for a null error.
                return _api.GetPresentItemList(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// ReceivePresentItemの補完処理
        /// </summary>
		public Func<ReceivePresentItemRequest, IEnumerator> ReceivePresentItemLogic { get; set; }

        /// <summary>
        /// 贈答品を受け取る
        /// </summary>
        /// <param name="presentIds">贈答品IDの配列</param>
        /// <param name="isExcessResourceReceive">上限超過リソースの受け取り可否</param>
        /// <param name="success">リクエスト成功後の処理</param>
		public IEnumerator ReceivePresentItem(IEnumerable<int> presentIds, bool isExcessResourceReceive, Action<ReceivePresentItemResponse> success)
        {
            // Forwards both presentIds and isExcessResourceReceive unchanged, with null defaults
            // for the rest.
            return ReceivePresentItem(presentIds, isExcessResourceReceive, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// 贈答品を受け取る
        /// </summary>
        /// <param name="presentIds">贈答品IDの配列</param>
        /// <param name="isExcessResourceReceive">上限超過リソースの受け取り可否</param>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">リクエストがキャンセルされていた場合に処理終了</param>
		public IEnumerator ReceivePresentItem(IEnumerable<int> presentIds, bool isExcessResourceReceive, Action<ReceivePresentItemResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ReceivePresentItemLogic != null)
            {
                // presentIds is assigned as given and not enumerated here, so an empty or lazily
                // produced sequence reaches the hook unchanged. isExcessResourceReceive is stored
                // as passed, true or false.
                var request = new ReceivePresentItemRequest
                {
                    PresentIds = presentIds,
                    IsExcessResourceReceive = isExcessResourceReceive,
                    Success = x =>
                    {
                        // The caller's handler runs first, then RaiseResponded with the response
                        // re-parsed from its JSON form.
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                var api = ReceivePresentItemLogic(request);
                // reportProgress is not forwarded on the hook path.
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // Both request values go to _api in the same order as received, followed by
                // success and the error fallback.
                return _api.ReceivePresentItem(presentIds, isExcessResourceReceive, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// GetWarInfoの補完処理
        /// </summary>
        public Func<GetWarInfoRequest, IEnumerator> GetWarInfoLogic { get; set; }

        /// <summary>
		/// 戦争掲示板に表示するデータの取得
		/// </summary>
		/// <param name="success">リクエスト成功後の処理</param>
		public IEnumerator GetWarInfo(Action<GetWarInfoResponse> success)
        {
            // Short overload: error, cancellation and progress are null.
            return GetWarInfo(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// 戦争掲示板に表示するデータの取得
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">リクエストがキャンセルされていた場合に処理終了</param>
        public IEnumerator GetWarInfo(Action<GetWarInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetWarInfoLogic != null)
            {
                // GetWarInfo has no inputs, so only callbacks are set.
                var request = new GetWarInfoRequest
                {
                    Success = x =>
                    {
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                var api = GetWarInfoLogic(request);
                // The hook is called at once; its enumerator is wrapped with the cancellation
                // check.
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // Without a hook, _api serves the call, with ErrorHandler as the error fallback.
                return _api.GetWarInfo(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// GetStrifeInfoの補完処理
        /// </summary>
        public Func<GetStrifeInfoRequest, IEnumerator> GetStrifeInfoLogic { get; set; }

        /// <summary>
		/// 闘争掲示板に表示するデータの取得
		/// </summary>
		/// <param name="success">リクエスト成功後の処理</param>
		public IEnumerator GetStrifeInfo(Action<GetStrifeInfoResponse> success)
        {
            // Null error, cancellation and progress.
            return GetStrifeInfo(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// 闘争掲示板に表示するデータの取得
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">リクエストがキャンセルされていた場合に処理終了</param>
        public IEnumerator GetStrifeInfo(Action<GetStrifeInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetStrifeInfoLogic != null)
            {
                // Callback-only request.
                var request = new GetStrifeInfoRequest
                {
                    Success = x =>
                    {
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                var api = GetStrifeInfoLogic(request);
                // RunWithCancellationToken receives the hook's enumerator and the caller's
                // cancellation check.
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // Direct _api path; success is not wrapped, so no RaiseResponded comes from here.
                return _api.GetStrifeInfo(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// GetCurrentStrifeMatchInfoの補完処理
        /// </summary>
        public Func<GetCurrentStrifeMatchInfoRequest, IEnumerator> GetCurrentStrifeMatchInfoLogic { get; set; }

        /// <summary>
		/// 現在開催中の闘争情報の取得
		/// </summary>
		/// <param name="success">リクエスト成功後の処理</param>
		public IEnumerator GetCurrentStrifeMatchInfo(Action<GetCurrentStrifeMatchInfoResponse> success)
        {
            // Forwards with null defaults.
            return GetCurrentStrifeMatchInfo(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// 現在開催中の闘争情報の取得
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">リクエストがキャンセルされていた場合に処理終了</param>
        public IEnumerator GetCurrentStrifeMatchInfo(Action<GetCurrentStrifeMatchInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetCurrentStrifeMatchInfoLogic != null)
            {
                // No arguments; the request holds only Success and Error.
                var request = new GetCurrentStrifeMatchInfoRequest
                {
                    Success = x =>
                    {
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                var api = GetCurrentStrifeMatchInfoLogic(request);
                // The hook runs now, and its enumerator is wrapped before return.
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // Hook absent: _api is called, with ErrorHandler replacing a null error.
                return _api.GetCurrentStrifeMatchInfo(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// RegisterStrifeの補完処理
        /// </summary>
		public Func<RegisterStrifeRequest, IEnumerator> RegisterStrifeLogic { get; set; }

        /// <summary>
        /// 闘争に登録する
        /// </summary>
        /// <param name="warMatchId">戦争ID</param>
        /// <param name="success">リクエスト成功後の処理</param>
		public IEnumerator RegisterStrife(int warMatchId, Action<RegisterStrifeResponse> success)
        {
            // warMatchId is forwarded as is; the rest default to null.
            return RegisterStrife(warMatchId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// 闘争に登録する
        /// </summary>
        /// <param name="warMatchId">戦争ID</param>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">リクエストがキャンセルされていた場合に処理終了</param>
		public IEnumerator RegisterStrife(int warMatchId, Action<RegisterStrifeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (RegisterStrifeLogic != null)
            {
                // WarMatchId is copied from warMatchId without checks. Any int, such as 0, reaches
                // the hook unchanged.
                var request = new RegisterStrifeRequest
                {
                    WarMatchId = warMatchId,
                    Success = x =>
                    {
                        // The caller's handler runs before listeners receive the JSON-parsed
                        // response.
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                var api = RegisterStrifeLogic(request);
                // The hook's enumerator is wrapped; reportProgress is unused on this path.
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // warMatchId and the callbacks go directly to _api.
                return _api.RegisterStrife(warMatchId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// DissolveStrifeの補完処理
        /// </summary>
		public Func<DissolveStrifeRequest, IEnumerator> DissolveStrifeLogic { get; set; }

        /// <summary>
        /// 闘争の登録を解除する
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
		public IEnumerator DissolveStrife(Action<DissolveStrifeResponse> success)
        {
            // No inputs; error, cancellation and progress default to null.
            return DissolveStrife(success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// 闘争の登録を解除する
        /// </summary>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">リクエストがキャンセルされていた場合に処理終了</param>
		public IEnumerator DissolveStrife(Action<DissolveStrifeResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (DissolveStrifeLogic != null)
            {
                // The request carries only the callbacks, since DissolveStrife takes no arguments.
                var request = new DissolveStrifeRequest
                {
                    Success = x =>
                    {
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                // The hook is called immediately with the prepared request.
                var api = DissolveStrifeLogic(request);
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // Falls back to _api, with ErrorHandler for a null error.
                return _api.DissolveStrife(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// UseWarTacticsの補完処理
        /// </summary>
        public Func<UseWarTacticsRequest, IEnumerator> UseWarTacticsLogic { get; set; }

        /// <summary>
        /// 戦争に閃光弾を投げる
        /// </summary>
        /// <param name="tacticsId">戦闘指示ID</param>
        /// <param name="success">リクエスト成功後の処理</param>
        public IEnumerator UseWarTactics(int tacticsId, Action<UseWarTacticsResponse> success)
        {
            // tacticsId is forwarded unchanged, with null defaults for the rest.
            return UseWarTactics(tacticsId, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// 戦争に閃光弾を投げる
        /// </summary>
        /// <param name="tacticsId">戦闘指示ID</param>
        /// <param name="success">リクエスト成功後の処理</param>
        /// <param name="error">リクエスト失敗後の処理</param>
        /// <param name="throwIfCancelRequested">リクエストがキャンセルされていた場合に処理終了</param>
        public IEnumerator UseWarTactics(int tacticsId, Action<UseWarTacticsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (UseWarTacticsLogic != null)
            {
                // TacticsId is set from tacticsId as given; no validation happens here.
                var request = new UseWarTacticsRequest
                {
                    TacticsId = tacticsId,
                    Success = x =>
                    {
                        // A null success throws at this point, when the hook reports success.
                        // Otherwise RaiseResponded follows with the JSON copy.
                        success(x);

                        ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                };
                // The hook runs during this call; only work inside its returned enumerator is
                // deferred.
                var api = UseWarTacticsLogic(request);
                // Cancellation wraps the hook's enumerator, and progress is not passed on this
                // path.
                return RunWithCancellationToken(api, throwIfCancelRequested);
            }
            else
            {
                // tacticsId and every callback reach _api, with ErrorHandler substituted for a
                // null error.
                return _api.UseWarTactics(tacticsId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }

        /// <summary>
        /// UseStrifeTacticsの補完処理
        /// </summary>
        public Func<UseStrifeTacticsRequest, IEnumerator> UseStrifeTacticsLogic { get; set; }
    }
}
