/*
 * Routes each of a set of game RPC calls either to a replaceable local handler or on to the
 * wrapped _api object. Every call has a settable Func property that takes a request object and
 * returns a coroutine enumerator. When that property is set, the arguments are packed into the
 * request with wrapped Success and Error callbacks, and the hook's enumerator is returned through
 * RunWithCancellationToken. When it is unset, the same arguments go unchanged to the matching _api
 * method. Each short overload forwards to the full one with no error handler, cancellation check
 * or progress reporter, and responses delivered by a hook are also announced through
 * IResponseRaiser as parsed JSON.
 */
namespace Solleren.TSS.RPC
{
    public partial class APIDummyServer : APIInterface, IResponseRaiser
    {
        // ---------------------------------------------------------------
        // setStrifeUnitCardCharacter
        // ---------------------------------------------------------------
        #region setStrifeUnitCardCharacter

        public System.Collections.IEnumerator SetStrifeUnitCardCharacter(int villageId, int unitId, System.Collections.Generic.IEnumerable<int?> cardId, System.Action<SetStrifeUnitCardCharacterResponse> success)
            => SetStrifeUnitCardCharacter(villageId, unitId, cardId, success, null, null, null);
        /// <summary>
        /// Full form for this call. The hook property is read once per invocation, so assigning
        /// SetStrifeUnitCardCharacterLogic afterwards does not change an enumerator already
        /// returned. Example: with the hook set and error null, the request carries villageId,
        /// unitId and cardId, its Error is ErrorHandler, and the hook's enumerator comes back
        /// wrapped by RunWithCancellationToken together with throwIfCancelRequested.
        /// </summary>
        public System.Collections.IEnumerator SetStrifeUnitCardCharacter(int villageId, int unitId, System.Collections.Generic.IEnumerable<int?> cardId, System.Action<SetStrifeUnitCardCharacterResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // A non-null hook takes precedence over _api. reportProgress is not put into the
            // request or given to the hook, so only the _api branch is ever passed it.
            if (SetStrifeUnitCardCharacterLogic != null)
            {
                // The hook is invoked here, before the caller begins enumerating the result.
                // Whether its work also runs now depends on the hook: an iterator method defers
                // its body until the first MoveNext. cardId is stored as the same sequence object,
                // so a deferred query is evaluated whenever the hook enumerates it, and null
                // entries pass through unchanged.
                var inner = SetStrifeUnitCardCharacterLogic(new SetStrifeUnitCardCharacterRequest
                {
                    VillageId = villageId,
                    UnitId = unitId,
                    CardId = cardId,

                    Success = _ => {
                        // The caller's callback runs first and the response is announced after it,
                        // so if success throws, RaiseResponded is not reached for that response. A
                        // null success throws NullReferenceException here, at the moment the hook
                        // reports success rather than when the method is called.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // RunWithCancellationToken receives the hook's enumerator and the cancellation
                // check, which is null when the short overload was used.
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.SetStrifeUnitCardCharacter(villageId, unitId, cardId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // territoryToVillage
        // ---------------------------------------------------------------
        #region territoryToVillage

        public System.Func<TerritoryToVillageRequest, System.Collections.IEnumerator> TerritoryToVillageLogic { get; set; }
        /// <summary>
        /// Short overload, equivalent to the full form with error, throwIfCancelRequested and
        /// reportProgress all null. Failures therefore go to ErrorHandler, and no cancellation
        /// check or progress reporter is supplied.
        /// </summary>
        public System.Collections.IEnumerator TerritoryToVillage(int villageId, System.Action<TerritoryToVillageResponse> success)
            => TerritoryToVillage(villageId, success, null, null, null);
        /// <summary>
        /// Example without a hook: TerritoryToVillage(5, cb) arrives here with null for the last
        /// three arguments. TerritoryToVillageLogic is null, so the call becomes
        /// _api.TerritoryToVillage(5, cb, ErrorHandler, null, null), and the method returns
        /// whatever enumerator _api produces.
        /// </summary>
        public System.Collections.IEnumerator TerritoryToVillage(int villageId, System.Action<TerritoryToVillageResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (TerritoryToVillageLogic != null)
            {
                var inner = TerritoryToVillageLogic(new TerritoryToVillageRequest
                {
                    VillageId = villageId,

                    Success = _ => {
                        // The response is serialized with its own ToJson and parsed back with
                        // JsonMapper.ToObject. Listeners of RaiseResponded therefore get a JSON
                        // tree built from that text, not the typed TerritoryToVillageResponse
                        // instance.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // Only the hook path goes through RunWithCancellationToken. The else branch
                // returns _api's enumerator directly and hands the cancellation check to _api as
                // an argument.
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.TerritoryToVillage(villageId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // warTerritoryToVillage
        // ---------------------------------------------------------------
        #region warTerritoryToVillage

        public System.Func<WarTerritoryToVillageRequest, System.Collections.IEnumerator> WarTerritoryToVillageLogic { get; set; }
        /// <summary>
        /// Short overload; it adds nothing but the three null trailing arguments.
        /// </summary>
        public System.Collections.IEnumerator WarTerritoryToVillage(int villageId, System.Action<WarTerritoryToVillageResponse> success)
            => WarTerritoryToVillage(villageId, success, null, null, null);
        /// <summary>
        /// Routing matches TerritoryToVillage but uses its own hook property and its own request
        /// and response types, so setting one of these hooks never affects the other call.
        /// </summary>
        public System.Collections.IEnumerator WarTerritoryToVillage(int villageId, System.Action<WarTerritoryToVillageResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // When the property is null at call time, no request object is built and this class
            // does not call RaiseResponded for the result; that path is left entirely to _api.
            if (WarTerritoryToVillageLogic != null)
            {
                var inner = WarTerritoryToVillageLogic(new WarTerritoryToVillageRequest
                {
                    VillageId = villageId,

                    Success = _ => {
                        // Error is assigned the caller's handler or ErrorHandler directly, without
                        // a wrapper. A failure reported by the hook therefore reaches that handler
                        // with no RaiseResponded call; only successes are announced.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.WarTerritoryToVillage(villageId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // levelUpTerritory
        // ---------------------------------------------------------------
        #region levelUpTerritory

        public System.Func<LevelUpTerritoryRequest, System.Collections.IEnumerator> LevelUpTerritoryLogic { get; set; }
        /// <summary>
        /// Short overload; a caller that needs its own error handler or a cancellation check must
        /// use the full form below.
        /// </summary>
        public System.Collections.IEnumerator LevelUpTerritory(int villageId, System.Action<LevelUpTerritoryResponse> success)
            => LevelUpTerritory(villageId, success, null, null, null);
        /// <summary>
        /// The village id is the only argument carried into LevelUpTerritoryRequest. Apart from it,
        /// the request holds just the two callbacks assigned below.
        /// </summary>
        public System.Collections.IEnumerator LevelUpTerritory(int villageId, System.Action<LevelUpTerritoryResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (LevelUpTerritoryLogic != null)
            {
                // The object initializer builds a new request on every call, so a hook may keep or
                // change a request without affecting later calls.
                var inner = LevelUpTerritoryLogic(new LevelUpTerritoryRequest
                {
                    VillageId = villageId,

                    Success = _ => {
                        // If the hook invokes Success more than once, both the caller's callback
                        // and the response announcement run once for each invocation; nothing here
                        // counts or blocks repeats.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.LevelUpTerritory(villageId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // removeTerritory
        // ---------------------------------------------------------------
        #region removeTerritory

        public System.Func<RemoveTerritoryRequest, System.Collections.IEnumerator> RemoveTerritoryLogic { get; set; }
        /// <summary>
        /// Short overload; it keeps the same argument order as the full form and only appends
        /// nulls.
        /// </summary>
        public System.Collections.IEnumerator RemoveTerritory(int villageId, System.Action<RemoveTerritoryResponse> success)
            => RemoveTerritory(villageId, success, null, null, null);
        /// <summary>
        /// In both branches a null error is replaced by ErrorHandler, so failures go to the same
        /// handler by default whichever path serves the call.
        /// </summary>
        public System.Collections.IEnumerator RemoveTerritory(int villageId, System.Action<RemoveTerritoryResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (RemoveTerritoryLogic != null)
            {
                // The request is created and handed to the hook in one expression. The hook gets
                // no other reference to the caller's arguments than what this request holds.
                var inner = RemoveTerritoryLogic(new RemoveTerritoryRequest
                {
                    VillageId = villageId,

                    Success = _ => {
                        // Success is a lambda that captures success and this. The hook only ever
                        // sees this wrapper, never the caller's delegate itself.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // Returning does not complete the call by itself. Success or Error fires only when
                // the hook invokes it, which for an iterator-based hook happens as the returned
                // enumerator is advanced.
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.RemoveTerritory(villageId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // villageToTerritory
        // ---------------------------------------------------------------
        #region villageToTerritory

        public System.Func<VillageToTerritoryRequest, System.Collections.IEnumerator> VillageToTerritoryLogic { get; set; }
        /// <summary>
        /// Short overload forwarding with null error, cancellation check and progress reporter.
        /// </summary>
        public System.Collections.IEnumerator VillageToTerritory(int villageId, System.Action<VillageToTerritoryResponse> success)
            => VillageToTerritory(villageId, success, null, null, null);
        /// <summary>
        /// Example: with VillageToTerritoryLogic set and error given as h, the hook receives a
        /// request whose VillageId is the passed id and whose Error is h itself, not ErrorHandler.
        /// ErrorHandler is used only when error is null.
        /// </summary>
        public System.Collections.IEnumerator VillageToTerritory(int villageId, System.Action<VillageToTerritoryResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (VillageToTerritoryLogic != null)
            {
                // The hook's return value is used as the enumerator to run. If the hook returns
                // null, that null is what RunWithCancellationToken receives.
                var inner = VillageToTerritoryLogic(new VillageToTerritoryRequest
                {
                    VillageId = villageId,

                    Success = _ => {
                        // success is called with the exact response object the hook passed in; the
                        // JSON conversion on the next line works from that same object after the
                        // caller's callback has seen it.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // throwIfCancelRequested is passed as received, including null from the short
                // overload.
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.VillageToTerritory(villageId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // warVillageToTerritory
        // ---------------------------------------------------------------
        #region warVillageToTerritory

        public System.Func<WarVillageToTerritoryRequest, System.Collections.IEnumerator> WarVillageToTerritoryLogic { get; set; }
        /// <summary>
        /// Short overload for this call; only the response callback is required.
        /// </summary>
        public System.Collections.IEnumerator WarVillageToTerritory(int villageId, System.Action<WarVillageToTerritoryResponse> success)
            => WarVillageToTerritory(villageId, success, null, null, null);
        /// <summary>
        /// Routing matches VillageToTerritory but uses a separate hook property and separate
        /// request and response types.
        /// </summary>
        public System.Collections.IEnumerator WarVillageToTerritory(int villageId, System.Action<WarVillageToTerritoryResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (WarVillageToTerritoryLogic != null)
            {
                // Only VillageId is copied into the request. The progress reporter is dropped on
                // this path.
                var inner = WarVillageToTerritoryLogic(new WarVillageToTerritoryRequest
                {
                    VillageId = villageId,

                    Success = _ => {
                        // The response must support ToJson, because the next line calls it on
                        // every successful hook response before the announcement.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // Only this path is wrapped by RunWithCancellationToken.
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.WarVillageToTerritory(villageId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // cancelQueueTerritory
        // ---------------------------------------------------------------
        #region cancelQueueTerritory

        public System.Func<CancelQueueTerritoryRequest, System.Collections.IEnumerator> CancelQueueTerritoryLogic { get; set; }
        /// <summary>
        /// Short overload; equivalent to the full form with three null trailing arguments.
        /// </summary>
        public System.Collections.IEnumerator CancelQueueTerritory(int villageId, System.Action<CancelQueueTerritoryResponse> success)
            => CancelQueueTerritory(villageId, success, null, null, null);
        /// <summary>
        /// Example without a hook: CancelQueueTerritory(7, cb, h, check, p) becomes
        /// _api.CancelQueueTerritory(7, cb, h, check, p), so every argument, including the progress
        /// reporter, is passed through unchanged.
        /// </summary>
        public System.Collections.IEnumerator CancelQueueTerritory(int villageId, System.Action<CancelQueueTerritoryResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (CancelQueueTerritoryLogic != null)
            {
                // The request is built only when a hook exists, so the else branch allocates no
                // request object.
                var inner = CancelQueueTerritoryLogic(new CancelQueueTerritoryRequest
                {
                    VillageId = villageId,

                    Success = _ => {
                        // The response announcement is raised through the IResponseRaiser
                        // interface, which this class implements, after the caller's callback
                        // returns.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // The hook's enumerator and the caller's cancellation check are combined here. The
                // else branch gives the check to _api instead.
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.CancelQueueTerritory(villageId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // cancelWarQueueTerritory
        // ---------------------------------------------------------------
        #region cancelWarQueueTerritory

        public System.Func<CancelWarQueueTerritoryRequest, System.Collections.IEnumerator> CancelWarQueueTerritoryLogic { get; set; }
        /// <summary>
        /// Short overload; same shape as the other territory calls, taking just a village id and a
        /// callback.
        /// </summary>
        public System.Collections.IEnumerator CancelWarQueueTerritory(int villageId, System.Action<CancelWarQueueTerritoryResponse> success)
            => CancelWarQueueTerritory(villageId, success, null, null, null);
        /// <summary>
        /// Uses its own hook, CancelWarQueueTerritoryLogic, separate from
        /// CancelQueueTerritoryLogic, so the two calls can be handled or forwarded independently.
        /// </summary>
        public System.Collections.IEnumerator CancelWarQueueTerritory(int villageId, System.Action<CancelWarQueueTerritoryResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (CancelWarQueueTerritoryLogic != null)
            {
                // VillageId is the only data field copied from the arguments into
                // CancelWarQueueTerritoryRequest.
                var inner = CancelWarQueueTerritoryLogic(new CancelWarQueueTerritoryRequest
                {
                    VillageId = villageId,

                    Success = _ => {
                        // The lambda parameter named _ is the response object; it is used twice,
                        // once for the caller and once for the JSON announcement.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // The cancellation check is not called here; it is handed to
                // RunWithCancellationToken together with the enumerator.
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.CancelWarQueueTerritory(villageId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // getDungeon
        // ---------------------------------------------------------------
        #region getDungeon

        public System.Func<GetDungeonRequest, System.Collections.IEnumerator> GetDungeonLogic { get; set; }
        /// <summary>
        /// Takes no request data, so the short overload has only the callback to pass on.
        /// </summary>
        public System.Collections.IEnumerator GetDungeon(System.Action<GetDungeonResponse> success)
            => GetDungeon(success, null, null, null);
        /// <summary>
        /// With no input arguments, the hook's request holds only the Success and Error callbacks.
        /// </summary>
        public System.Collections.IEnumerator GetDungeon(System.Action<GetDungeonResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (GetDungeonLogic != null)
            {
                // The request has no data fields to set; the initializer fills in the callbacks
                // alone.
                var inner = GetDungeonLogic(new GetDungeonRequest
                {

                    Success = _ => {
                        // A hook that never calls Success or Error leaves both the caller's
                        // callback and the announcement unrun.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // The enumerator returned here represents the hook's work, not a completed result.
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.GetDungeon(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // seeDungeonReport
        // ---------------------------------------------------------------
        #region seeDungeonReport

        public System.Func<SeeDungeonReportRequest, System.Collections.IEnumerator> SeeDungeonReportLogic { get; set; }
        /// <summary>
        /// Short overload; dungeonReportId is passed through unchanged.
        /// </summary>
        public System.Collections.IEnumerator SeeDungeonReport(int dungeonReportId, System.Action<SeeDungeonReportResponse> success)
            => SeeDungeonReport(dungeonReportId, success, null, null, null);
        /// <summary>
        /// Example: SeeDungeonReport(12, cb) with a hook set gives the hook a request with
        /// DungeonReportId 12 and Error set to ErrorHandler; without a hook it calls
        /// _api.SeeDungeonReport(12, cb, ErrorHandler, null, null).
        /// </summary>
        public System.Collections.IEnumerator SeeDungeonReport(int dungeonReportId, System.Action<SeeDungeonReportResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (SeeDungeonReportLogic != null)
            {
                // The field name in the request matches the parameter name, which is
                // DungeonReportId here rather than VillageId.
                var inner = SeeDungeonReportLogic(new SeeDungeonReportRequest
                {
                    DungeonReportId = dungeonReportId,

                    Success = _ => {
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.SeeDungeonReport(dungeonReportId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // huntDungeon
        // ---------------------------------------------------------------
        #region huntDungeon

        public System.Func<HuntDungeonRequest, System.Collections.IEnumerator> HuntDungeonLogic { get; set; }
        /// <summary>
        /// Short overload; the three ids keep their order dungeonId, unitId, huntTimeId.
        /// </summary>
        public System.Collections.IEnumerator HuntDungeon(int dungeonId, int unitId, int huntTimeId, System.Action<HuntDungeonResponse> success)
            => HuntDungeon(dungeonId, unitId, huntTimeId, success, null, null, null);
        /// <summary>
        /// Both branches pass the three ids in the same order, so a hook and _api see identical
        /// values for a given call.
        /// </summary>
        public System.Collections.IEnumerator HuntDungeon(int dungeonId, int unitId, int huntTimeId, System.Action<HuntDungeonResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (HuntDungeonLogic != null)
            {
                // Each of the three ints is copied into its own named request field; a hook reads
                // them by name, not by position.
                var inner = HuntDungeonLogic(new HuntDungeonRequest
                {
                    DungeonId = dungeonId,
                    UnitId = unitId,
                    HuntTimeId = huntTimeId,

                    Success = _ => {
                        // The caller's callback must return normally for the response to be
                        // announced; an exception here skips the announcement.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // As elsewhere, reportProgress is not forwarded on the hook path.
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.HuntDungeon(dungeonId, unitId, huntTimeId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // reduceTimeDungeonHunt
        // ---------------------------------------------------------------
        #region reduceTimeDungeonHunt

        public System.Func<ReduceTimeDungeonHuntRequest, System.Collections.IEnumerator> ReduceTimeDungeonHuntLogic { get; set; }
        /// <summary>
        /// Takes no request data; only the callback is required.
        /// </summary>
        public System.Collections.IEnumerator ReduceTimeDungeonHunt(System.Action<ReduceTimeDungeonHuntResponse> success)
            => ReduceTimeDungeonHunt(success, null, null, null);
        /// <summary>
        /// The request carries only the two callbacks, because the call has no inputs.
        /// </summary>
        public System.Collections.IEnumerator ReduceTimeDungeonHunt(System.Action<ReduceTimeDungeonHuntResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (ReduceTimeDungeonHuntLogic != null)
            {
                var inner = ReduceTimeDungeonHuntLogic(new ReduceTimeDungeonHuntRequest
                {

                    Success = _ => {
                        // The announced JSON is parsed from text, so changing it does not change
                        // the response object the caller received.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // The hook's enumerator is returned only after being passed through
                // RunWithCancellationToken.
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.ReduceTimeDungeonHunt(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // getDuel
        // ---------------------------------------------------------------
        #region getDuel

        public System.Func<GetDuelRequest, System.Collections.IEnumerator> GetDuelLogic { get; set; }
        /// <summary>
        /// Short overload with no inputs other than the callback.
        /// </summary>
        public System.Collections.IEnumerator GetDuel(System.Action<GetDuelResponse> success)
            => GetDuel(success, null, null, null);
        /// <summary>
        /// Routing is decided by GetDuelLogic alone; a null property sends the call to
        /// _api.GetDuel.
        /// </summary>
        public System.Collections.IEnumerator GetDuel(System.Action<GetDuelResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (GetDuelLogic != null)
            {
                // A new GetDuelRequest holding only the callbacks is created for each call.
                var inner = GetDuelLogic(new GetDuelRequest
                {

                    Success = _ => {
                        // The response reaches the caller before listeners of RaiseResponded see
                        // it.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.GetDuel(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // getDuelCardCharacter
        // ---------------------------------------------------------------
        #region getDuelCardCharacter

        public System.Func<GetDuelCardCharacterRequest, System.Collections.IEnumerator> GetDuelCardCharacterLogic { get; set; }
        /// <summary>
        /// Short overload; isChainDuel is passed through unchanged.
        /// </summary>
        public System.Collections.IEnumerator GetDuelCardCharacter(bool isChainDuel, System.Action<GetDuelCardCharacterResponse> success)
            => GetDuelCardCharacter(isChainDuel, success, null, null, null);
        /// <summary>
        /// The bool is copied into the request as IsChainDuel, so one hook serves both values and
        /// must branch on the field itself.
        /// </summary>
        public System.Collections.IEnumerator GetDuelCardCharacter(bool isChainDuel, System.Action<GetDuelCardCharacterResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (GetDuelCardCharacterLogic != null)
            {
                // The hook is called with the request at once; only its returned enumerator is
                // deferred to the caller.
                var inner = GetDuelCardCharacterLogic(new GetDuelCardCharacterRequest
                {
                    IsChainDuel = isChainDuel,

                    Success = _ => {
                        // Successful hook responses are announced; failures are not, since Error
                        // is not wrapped.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.GetDuelCardCharacter(isChainDuel, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // registerDuel
        // ---------------------------------------------------------------
        #region registerDuel

        public System.Func<RegisterDuelRequest, System.Collections.IEnumerator> RegisterDuelLogic { get; set; }
        /// <summary>
        /// Short overload; deck is passed on as received.
        /// </summary>
        public System.Collections.IEnumerator RegisterDuel(DuelDeck deck, System.Action<RegisterDuelResponse> success)
            => RegisterDuel(deck, success, null, null, null);
        /// <summary>
        /// deck goes into the request as received, or is passed to _api unchanged; this method
        /// performs no checks on it, including for null.
        /// </summary>
        public System.Collections.IEnumerator RegisterDuel(DuelDeck deck, System.Action<RegisterDuelResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (RegisterDuelLogic != null)
            {
                // The request's Deck field holds the same value the caller passed.
                var inner = RegisterDuelLogic(new RegisterDuelRequest
                {
                    Deck = deck,

                    Success = _ => {
                        // The response announcement comes from this call's own lambda, so each
                        // registration call announces its own response independently.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.RegisterDuel(deck, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // dissolveDuel
        // ---------------------------------------------------------------
        #region dissolveDuel

        public System.Func<DissolveDuelRequest, System.Collections.IEnumerator> DissolveDuelLogic { get; set; }
        /// <summary>
        /// Short overload with no inputs other than the callback.
        /// </summary>
        public System.Collections.IEnumerator DissolveDuel(System.Action<DissolveDuelResponse> success)
            => DissolveDuel(success, null, null, null);
        /// <summary>
        /// With no inputs, the only difference between the two paths is whether the hook or _api
        /// produces the enumerator.
        /// </summary>
        public System.Collections.IEnumerator DissolveDuel(System.Action<DissolveDuelResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (DissolveDuelLogic != null)
            {
                // The request contains only the two callbacks.
                var inner = DissolveDuelLogic(new DissolveDuelRequest
                {

                    Success = _ => {
                        // A null success throws here only on the hook path, when the hook reports
                        // a result.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.DissolveDuel(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // registerChainDuel
        // ---------------------------------------------------------------
        #region registerChainDuel

        public System.Func<RegisterChainDuelRequest, System.Collections.IEnumerator> RegisterChainDuelLogic { get; set; }
        /// <summary>
        /// Short overload; the deck sequence is forwarded unchanged.
        /// </summary>
        public System.Collections.IEnumerator RegisterChainDuel(System.Collections.Generic.IEnumerable<DuelDeck> deck, System.Action<RegisterChainDuelResponse> success)
            => RegisterChainDuel(deck, success, null, null, null);
        /// <summary>
        /// The sequence of decks is stored without enumeration, so its length, order and contents
        /// are those seen whenever the hook or _api enumerates it.
        /// </summary>
        public System.Collections.IEnumerator RegisterChainDuel(System.Collections.Generic.IEnumerable<DuelDeck> deck, System.Action<RegisterChainDuelResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (RegisterChainDuelLogic != null)
            {
                // Deck holds the caller's sequence object; a deferred query behind it is not
                // evaluated here.
                var inner = RegisterChainDuelLogic(new RegisterChainDuelRequest
                {
                    Deck = deck,

                    Success = _ => {
                        // The caller's callback runs before the response is converted to JSON and
                        // raised.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.RegisterChainDuel(deck, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // dissolveChainDuel
        // ---------------------------------------------------------------
        #region dissolveChainDuel

        public System.Func<DissolveChainDuelRequest, System.Collections.IEnumerator> DissolveChainDuelLogic { get; set; }
        /// <summary>
        /// Short overload for this call; only the callback is required.
        /// </summary>
        public System.Collections.IEnumerator DissolveChainDuel(System.Action<DissolveChainDuelResponse> success)
            => DissolveChainDuel(success, null, null, null);
        /// <summary>
        /// Routing is decided by DissolveChainDuelLogic alone, independent of DissolveDuelLogic.
        /// </summary>
        public System.Collections.IEnumerator DissolveChainDuel(System.Action<DissolveChainDuelResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (DissolveChainDuelLogic != null)
            {
                // The request has no data fields, only the callbacks.
                var inner = DissolveChainDuelLogic(new DissolveChainDuelRequest
                {

                    Success = _ => {
                        // Each success reported by the hook produces exactly one caller callback
                        // and one announcement.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.DissolveChainDuel(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // acquireReward
        // ---------------------------------------------------------------
        #region acquireReward

        public System.Func<AcquireRewardRequest, System.Collections.IEnumerator> AcquireRewardLogic { get; set; }
        /// <summary>
        /// Short overload; duelId is forwarded unchanged.
        /// </summary>
        public System.Collections.IEnumerator AcquireReward(System.Collections.Generic.IEnumerable<int> duelId, System.Action<AcquireRewardResponse> success)
            => AcquireReward(duelId, success, null, null, null);
        /// <summary>
        /// An empty duelId sequence is passed along like any other, since this method applies no
        /// checks to the sequence; what an empty or null sequence means is decided by the hook or
        /// _api.
        /// </summary>
        public System.Collections.IEnumerator AcquireReward(System.Collections.Generic.IEnumerable<int> duelId, System.Action<AcquireRewardResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (AcquireRewardLogic != null)
            {
                // DuelId stores the caller's sequence object, not a snapshot of its values.
                var inner = AcquireRewardLogic(new AcquireRewardRequest
                {
                    DuelId = duelId,

                    Success = _ => {
                        // The announcement uses JsonMapper.ToObject on the response's own ToJson
                        // text.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.AcquireReward(duelId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // getLeagueDuelMemberOrderInfo
        // ---------------------------------------------------------------
        #region getLeagueDuelMemberOrderInfo

        public System.Func<GetLeagueDuelMemberOrderInfoRequest, System.Collections.IEnumerator> GetLeagueDuelMemberOrderInfoLogic { get; set; }
        /// <summary>
        /// Short overload with no inputs other than the callback.
        /// </summary>
        public System.Collections.IEnumerator GetLeagueDuelMemberOrderInfo(System.Action<GetLeagueDuelMemberOrderInfoResponse> success)
            => GetLeagueDuelMemberOrderInfo(success, null, null, null);
        /// <summary>
        /// Routing is decided by whether GetLeagueDuelMemberOrderInfoLogic is null at call time.
        /// </summary>
        public System.Collections.IEnumerator GetLeagueDuelMemberOrderInfo(System.Action<GetLeagueDuelMemberOrderInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (GetLeagueDuelMemberOrderInfoLogic != null)
            {
                // A new request holding only the callbacks is created on every call.
                var inner = GetLeagueDuelMemberOrderInfoLogic(new GetLeagueDuelMemberOrderInfoRequest
                {

                    Success = _ => {
                        // A throwing caller callback prevents the announcement for this response.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.GetLeagueDuelMemberOrderInfo(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion


        // ---------------------------------------------------------------
        // registerLeagueDuelMemberInfo
        // ---------------------------------------------------------------
        #region registerLeagueDuelMemberInfo

        public System.Func<RegisterLeagueDuelMemberInfoRequest, System.Collections.IEnumerator> RegisterLeagueDuelMemberInfoLogic { get; set; }
        /// <summary>
        /// Short overload; userIds is forwarded unchanged.
        /// </summary>
        public System.Collections.IEnumerator RegisterLeagueDuelMemberInfo(System.Collections.Generic.IEnumerable<int> userIds, System.Action<RegisterLeagueDuelMemberInfoResponse> success)
            => RegisterLeagueDuelMemberInfo(userIds, success, null, null, null);
        /// <summary>
        /// Example without a hook: RegisterLeagueDuelMemberInfo(ids, cb) calls
        /// _api.RegisterLeagueDuelMemberInfo(ids, cb, ErrorHandler, null, null) with the same
        /// sequence object ids.
        /// </summary>
        public System.Collections.IEnumerator RegisterLeagueDuelMemberInfo(System.Collections.Generic.IEnumerable<int> userIds, System.Action<RegisterLeagueDuelMemberInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (RegisterLeagueDuelMemberInfoLogic != null)
            {
                // UserIds holds the caller's sequence as received, not enumerated or copied here.
                var inner = RegisterLeagueDuelMemberInfoLogic(new RegisterLeagueDuelMemberInfoRequest
                {
                    UserIds = userIds,

                    Success = _ => {
                        // The caller's callback runs first, then the response is raised to
                        // IResponseRaiser listeners.
                        success(_);
                        ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(_.ToJson()));
                    },
                    Error = error ?? ErrorHandler,
                });
                // The hook's enumerator is combined with the caller's cancellation check and
                // returned.
                return RunWithCancellationToken(inner, throwIfCancelRequested);
            }
            else
                return _api.RegisterLeagueDuelMemberInfo(userIds, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        #endregion
    }
}
