/*
 * Routes each RPC operation either to a replaceable in-process handler or to the wrapped `_api`
 * object, so one operation's replies can be faked without changing the call signature callers use.
 * Each operation has a short overload that passes null for error, cancellation and progress and
 * calls the full overload. The full overload checks that operation's Logic hook. If the hook is
 * set, it builds the operation's request object, wraps the caller's success callback and hands the
 * request to the hook. If not, it forwards every argument to `_api`. The nested request classes
 * carry the arguments plus Success and Error, and most of them render their arguments as a JSON
 * object string in ToString.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public partial class APIDummyServer : APIInterface, IResponseRaiser
    {
        #region UseStrifeTactics

        /// <summary>
        /// Short form: passing null for error means the full overload falls back to ErrorHandler,
        /// and null for cancellation and progress means neither is checked nor reported by this
        /// caller.
        /// </summary>
        public IEnumerator UseStrifeTactics( int tacticsId, Action<UseStrifeTacticsResponse> success )
        {
            return UseStrifeTactics( tacticsId, success, null, null, null );
        }
    
        /// <summary>
        /// Full form. This method has no yield, so it runs at call time rather than when
        /// enumerated: when a hook is set, the hook itself is invoked immediately and only the
        /// enumerator it returns is deferred. reportProgress only reaches `_api`; the dummy path
        /// never uses it, so progress callbacks stay silent when a hook handles the call.
        /// </summary>
        public IEnumerator UseStrifeTactics( int tacticsId, Action<UseStrifeTacticsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress )
        {
            // The hook is read once, here. Assigning a different hook later does not change an
            // enumerator this call has already returned, because the request and its callbacks are
            // bound now.
            if ( this.UseStrifeTacticsLogic != null )
            {
                // The request captures the caller's arguments. Error is `error ??
                // this.ErrorHandler`, so the hook receives the caller's handler when one was given
                // and the shared ErrorHandler otherwise.
                var yieldCoroutine = this.UseStrifeTacticsLogic( new UseStrifeTacticsRequest()
                {
                      TacticsId = tacticsId
                    , Success = x =>
                    {
                         // The caller's callback runs first and the event second, so if success
                         // throws, RaiseResponded is not reached for that response. success is
                         // invoked without a null check, so it must be non-null on this path. The
                         // next statement serializes the typed response to JSON text and parses it
                         // back with JsonMapper.ToObject, so response listeners receive generic
                         // JSON data rather than the typed object.
                         success( x );
                        
                         (this as IResponseRaiser).RaiseResponded( JsonMapper.ToObject( JsonExtensions.ToJson( x ) ) );

                    }
                    , Error = error ?? this.ErrorHandler
                });

                // The hook's enumerator is not returned directly. It goes to
                // RunWithCancellationToken together with throwIfCancelRequested, and the caller
                // drives what that method returns; a null from the short overload is passed on
                // unchanged.
                return RunWithCancellationToken( yieldCoroutine, throwIfCancelRequested );
            }

            // Without a hook, all arguments go to `_api` with the same ErrorHandler fallback, so
            // both paths report to the same handler when the caller supplies none.
            return _api.UseStrifeTactics( tacticsId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress );
        }

        #endregion


        #region GetEffectualWarTactics

        /// <summary>
        /// Hook for this operation; when non-null it receives a request with only Success and Error
        /// set, because the operation has no arguments, and it must return the enumerator the
        /// caller will drive.
        /// </summary>
        public Func<GetEffectualWarTacticsRequest, IEnumerator> GetEffectualWarTacticsLogic { get; set; }

        /// <summary>
        /// No-argument operation: the short overload only supplies the three trailing nulls.
        /// </summary>
        public IEnumerator GetEffectualWarTactics( Action<GetEffectualWarTacticsResponse> success )
        {
            return GetEffectualWarTactics( success, null, null, null );
        }
    
        /// <summary>
        /// Same routing as UseStrifeTactics; the request built below carries no data fields.
        /// </summary>
        public IEnumerator GetEffectualWarTactics( Action<GetEffectualWarTacticsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress )
        {
            if ( this.GetEffectualWarTacticsLogic != null )
            {
                // Only callbacks are set; the response still goes through the caller's success
                // first and then RaiseResponded as JSON data.
                var yieldCoroutine = this.GetEffectualWarTacticsLogic( new GetEffectualWarTacticsRequest()
                {
                    Success = x =>
                    {
                         success( x );
                        
                         (this as IResponseRaiser).RaiseResponded( JsonMapper.ToObject( JsonExtensions.ToJson( x ) ) );

                    }
                    , Error = error ?? this.ErrorHandler
                });

                return RunWithCancellationToken( yieldCoroutine, throwIfCancelRequested );
            }

            return _api.GetEffectualWarTactics( success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress );
        }

        #endregion


        #region GetWarControlRatio

        /// <summary>
        /// Hook receiving a request whose VillageId is the caller's villageId.
        /// </summary>
        public Func<GetWarControlRatioRequest, IEnumerator> GetWarControlRatioLogic { get; set; }

        public IEnumerator GetWarControlRatio( int villageId, Action<GetWarControlRatioResponse> success )
        {
            return GetWarControlRatio( villageId, success, null, null, null );
        }
    
        /// <summary>
        /// villageId is copied into the request as given, with no range check, so any int,
        /// including zero or negative values, reaches the hook or `_api`.
        /// </summary>
        public IEnumerator GetWarControlRatio( int villageId, Action<GetWarControlRatioResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress )
        {
            if ( this.GetWarControlRatioLogic != null )
            {
                var yieldCoroutine = this.GetWarControlRatioLogic( new GetWarControlRatioRequest()
                {
                      VillageId = villageId
                    , Success = x =>
                    {
                         success( x );
                        
                         (this as IResponseRaiser).RaiseResponded( JsonMapper.ToObject( JsonExtensions.ToJson( x ) ) );

                    }
                    , Error = error ?? this.ErrorHandler
                });

                return RunWithCancellationToken( yieldCoroutine, throwIfCancelRequested );
            }

            return _api.GetWarControlRatio( villageId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress );
        }

        #endregion


        #region GetWarMapInfo

        /// <summary>
        /// Hook for the war map query; it sees all five client-state arguments unchanged on the
        /// request.
        /// </summary>
        public Func<GetWarMapInfoRequest, IEnumerator> GetWarMapInfoLogic { get; set; }

        /// <summary>
        /// Passes the five client-state arguments through in the same order, followed by the three
        /// nulls.
        /// </summary>
        public IEnumerator GetWarMapInfo( int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, string clientLastMapSyncTime, Action<GetWarMapInfoResponse> success )
        {
            return GetWarMapInfo( clientLatestChatId, clientLastUseTacticsTime, hasTerritoryQueue, hasBattleQueue, clientLastMapSyncTime, success, null, null, null );
        }
    
        /// <summary>
        /// clientLatestChatId is nullable and stays null on the request when the caller has none.
        /// The two time values are strings and are not parsed or validated here, so their format is
        /// whatever the caller sends.
        /// </summary>
        public IEnumerator GetWarMapInfo( int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, string clientLastMapSyncTime, Action<GetWarMapInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress )
        {
            if ( this.GetWarMapInfoLogic != null )
            {
                // Field order on the request mirrors the parameter list, which keeps this path and
                // the `_api` path fed with identical values.
                var yieldCoroutine = this.GetWarMapInfoLogic( new GetWarMapInfoRequest()
                {
                      ClientLatestChatId = clientLatestChatId
                    , ClientLastUseTacticsTime = clientLastUseTacticsTime
                    , HasTerritoryQueue = hasTerritoryQueue
                    , HasBattleQueue = hasBattleQueue
                    , ClientLastMapSyncTime = clientLastMapSyncTime
                    , Success = x =>
                    {
                         success( x );
                        
                         (this as IResponseRaiser).RaiseResponded( JsonMapper.ToObject( JsonExtensions.ToJson( x ) ) );

                    }
                    , Error = error ?? this.ErrorHandler
                });

                return RunWithCancellationToken( yieldCoroutine, throwIfCancelRequested );
            }

            return _api.GetWarMapInfo( clientLatestChatId, clientLastUseTacticsTime, hasTerritoryQueue, hasBattleQueue, clientLastMapSyncTime, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress );
        }

        #endregion


        #region GetStrifeMapInfo

        /// <summary>
        /// Hook for the strife map query; it takes the same five arguments as the war map query and
        /// builds its own request type.
        /// </summary>
        public Func<GetStrifeMapInfoRequest, IEnumerator> GetStrifeMapInfoLogic { get; set; }

        public IEnumerator GetStrifeMapInfo( int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, string clientLastMapSyncTime, Action<GetStrifeMapInfoResponse> success )
        {
            return GetStrifeMapInfo( clientLatestChatId, clientLastUseTacticsTime, hasTerritoryQueue, hasBattleQueue, clientLastMapSyncTime, success, null, null, null );
        }
    
        /// <summary>
        /// Identical routing to GetWarMapInfo, differing only in request and response types and in
        /// which `_api` method is called without a hook.
        /// </summary>
        public IEnumerator GetStrifeMapInfo( int? clientLatestChatId, string clientLastUseTacticsTime, bool hasTerritoryQueue, bool hasBattleQueue, string clientLastMapSyncTime, Action<GetStrifeMapInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress )
        {
            if ( this.GetStrifeMapInfoLogic != null )
            {
                var yieldCoroutine = this.GetStrifeMapInfoLogic( new GetStrifeMapInfoRequest()
                {
                      ClientLatestChatId = clientLatestChatId
                    , ClientLastUseTacticsTime = clientLastUseTacticsTime
                    , HasTerritoryQueue = hasTerritoryQueue
                    , HasBattleQueue = hasBattleQueue
                    , ClientLastMapSyncTime = clientLastMapSyncTime
                    , Success = x =>
                    {
                         success( x );
                        
                         (this as IResponseRaiser).RaiseResponded( JsonMapper.ToObject( JsonExtensions.ToJson( x ) ) );

                    }
                    , Error = error ?? this.ErrorHandler
                });

                return RunWithCancellationToken( yieldCoroutine, throwIfCancelRequested );
            }

            return _api.GetStrifeMapInfo( clientLatestChatId, clientLastUseTacticsTime, hasTerritoryQueue, hasBattleQueue, clientLastMapSyncTime, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress );
        }

        #endregion


        #region SetWarAllianceBookmarkMap

        /// <summary>
        /// Hook for setting an alliance bookmark; it receives coordinates, name and an optional id.
        /// </summary>
        public Func<SetWarAllianceBookmarkMapRequest, IEnumerator> SetWarAllianceBookmarkMapLogic { get; set; }

        public IEnumerator SetWarAllianceBookmarkMap( int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetWarAllianceBookmarkMapResponse> success )
        {
            return SetWarAllianceBookmarkMap( mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null );
        }
    
        /// <summary>
        /// mapX and mapY are copied as given with no bounds check. bookmarkMapId is nullable and
        /// stays null on the request when omitted; bookmarkMapName is passed through even if null.
        /// </summary>
        public IEnumerator SetWarAllianceBookmarkMap( int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetWarAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress )
        {
            if ( this.SetWarAllianceBookmarkMapLogic != null )
            {
                var yieldCoroutine = this.SetWarAllianceBookmarkMapLogic( new SetWarAllianceBookmarkMapRequest()
                {
                      MapX = mapX
                    , MapY = mapY
                    , BookmarkMapName = bookmarkMapName
                    , BookmarkMapId = bookmarkMapId
                    , Success = x =>
                    {
                         success( x );
                        
                         (this as IResponseRaiser).RaiseResponded( JsonMapper.ToObject( JsonExtensions.ToJson( x ) ) );

                    }
                    , Error = error ?? this.ErrorHandler
                });

                return RunWithCancellationToken( yieldCoroutine, throwIfCancelRequested );
            }

            return _api.SetWarAllianceBookmarkMap( mapX, mapY, bookmarkMapName, bookmarkMapId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress );
        }

        #endregion


        #region SetStrifeTeamBookmarkMap

        /// <summary>
        /// Hook for the team bookmark variant; same four fields as the alliance version.
        /// </summary>
        public Func<SetStrifeTeamBookmarkMapRequest, IEnumerator> SetStrifeTeamBookmarkMapLogic { get; set; }

        public IEnumerator SetStrifeTeamBookmarkMap( int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetStrifeTeamBookmarkMapResponse> success )
        {
            return SetStrifeTeamBookmarkMap( mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null );
        }
    
        /// <summary>
        /// Same argument handling as SetWarAllianceBookmarkMap: no validation, nullable id passed
        /// through as given.
        /// </summary>
        public IEnumerator SetStrifeTeamBookmarkMap( int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetStrifeTeamBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress )
        {
            if ( this.SetStrifeTeamBookmarkMapLogic != null )
            {
                var yieldCoroutine = this.SetStrifeTeamBookmarkMapLogic( new SetStrifeTeamBookmarkMapRequest()
                {
                      MapX = mapX
                    , MapY = mapY
                    , BookmarkMapName = bookmarkMapName
                    , BookmarkMapId = bookmarkMapId
                    , Success = x =>
                    {
                         success( x );
                        
                         (this as IResponseRaiser).RaiseResponded( JsonMapper.ToObject( JsonExtensions.ToJson( x ) ) );

                    }
                    , Error = error ?? this.ErrorHandler
                });

                return RunWithCancellationToken( yieldCoroutine, throwIfCancelRequested );
            }

            return _api.SetStrifeTeamBookmarkMap( mapX, mapY, bookmarkMapName, bookmarkMapId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress );
        }

        #endregion


        #region DeleteWarAllianceBookmarkMap

        /// <summary>
        /// Hook for deleting an alliance bookmark; the request carries only the id.
        /// </summary>
        public Func<DeleteWarAllianceBookmarkMapRequest, IEnumerator> DeleteWarAllianceBookmarkMapLogic { get; set; }

        public IEnumerator DeleteWarAllianceBookmarkMap( int bookmarkMapId, Action<DeleteWarAllianceBookmarkMapResponse> success )
        {
            return DeleteWarAllianceBookmarkMap( bookmarkMapId, success, null, null, null );
        }
    
        /// <summary>
        /// Unlike the set operations, bookmarkMapId is a plain int here, so the hook always
        /// receives a value, possibly zero.
        /// </summary>
        public IEnumerator DeleteWarAllianceBookmarkMap( int bookmarkMapId, Action<DeleteWarAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress )
        {
            if ( this.DeleteWarAllianceBookmarkMapLogic != null )
            {
                var yieldCoroutine = this.DeleteWarAllianceBookmarkMapLogic( new DeleteWarAllianceBookmarkMapRequest()
                {
                      BookmarkMapId = bookmarkMapId
                    , Success = x =>
                    {
                         success( x );
                        
                         (this as IResponseRaiser).RaiseResponded( JsonMapper.ToObject( JsonExtensions.ToJson( x ) ) );

                    }
                    , Error = error ?? this.ErrorHandler
                });

                return RunWithCancellationToken( yieldCoroutine, throwIfCancelRequested );
            }

            return _api.DeleteWarAllianceBookmarkMap( bookmarkMapId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress );
        }

        #endregion


        #region DeleteStrifeTeamBookmarkMap

        /// <summary>
        /// Hook for deleting a team bookmark; mirrors the alliance delete.
        /// </summary>
        public Func<DeleteStrifeTeamBookmarkMapRequest, IEnumerator> DeleteStrifeTeamBookmarkMapLogic { get; set; }

        public IEnumerator DeleteStrifeTeamBookmarkMap( int bookmarkMapId, Action<DeleteStrifeTeamBookmarkMapResponse> success )
        {
            return DeleteStrifeTeamBookmarkMap( bookmarkMapId, success, null, null, null );
        }
    
        /// <summary>
        /// bookmarkMapId is required and copied unchanged into the request or into the `_api` call.
        /// </summary>
        public IEnumerator DeleteStrifeTeamBookmarkMap( int bookmarkMapId, Action<DeleteStrifeTeamBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress )
        {
            if ( this.DeleteStrifeTeamBookmarkMapLogic != null )
            {
                var yieldCoroutine = this.DeleteStrifeTeamBookmarkMapLogic( new DeleteStrifeTeamBookmarkMapRequest()
                {
                      BookmarkMapId = bookmarkMapId
                    , Success = x =>
                    {
                         success( x );
                        
                         (this as IResponseRaiser).RaiseResponded( JsonMapper.ToObject( JsonExtensions.ToJson( x ) ) );

                    }
                    , Error = error ?? this.ErrorHandler
                });

                return RunWithCancellationToken( yieldCoroutine, throwIfCancelRequested );
            }

            return _api.DeleteStrifeTeamBookmarkMap( bookmarkMapId, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress );
        }

        #endregion


        #region GetWarMemberInfo

        /// <summary>
        /// Hook for the war member query; its request has only Success and Error.
        /// </summary>
        public Func<GetWarMemberInfoRequest, IEnumerator> GetWarMemberInfoLogic { get; set; }

        public IEnumerator GetWarMemberInfo( Action<GetWarMemberInfoResponse> success )
        {
            return GetWarMemberInfo( success, null, null, null );
        }
    
        /// <summary>
        /// No data arguments; routing and the success-then-event order match the other operations.
        /// </summary>
        public IEnumerator GetWarMemberInfo( Action<GetWarMemberInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress )
        {
            if ( this.GetWarMemberInfoLogic != null )
            {
                var yieldCoroutine = this.GetWarMemberInfoLogic( new GetWarMemberInfoRequest()
                {
                    Success = x =>
                    {
                         success( x );
                        
                         (this as IResponseRaiser).RaiseResponded( JsonMapper.ToObject( JsonExtensions.ToJson( x ) ) );

                    }
                    , Error = error ?? this.ErrorHandler
                });

                return RunWithCancellationToken( yieldCoroutine, throwIfCancelRequested );
            }

            return _api.GetWarMemberInfo( success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress );
        }

        #endregion


        #region GetStrifeMemberInfo

        /// <summary>
        /// Hook for the strife member query, with the same shape as the war member hook.
        /// </summary>
        public Func<GetStrifeMemberInfoRequest, IEnumerator> GetStrifeMemberInfoLogic { get; set; }

        public IEnumerator GetStrifeMemberInfo( Action<GetStrifeMemberInfoResponse> success )
        {
            return GetStrifeMemberInfo( success, null, null, null );
        }
    
        /// <summary>
        /// Callback-only request; without a hook, the call goes straight to `_api` with the
        /// ErrorHandler fallback.
        /// </summary>
        public IEnumerator GetStrifeMemberInfo( Action<GetStrifeMemberInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress )
        {
            if ( this.GetStrifeMemberInfoLogic != null )
            {
                var yieldCoroutine = this.GetStrifeMemberInfoLogic( new GetStrifeMemberInfoRequest()
                {
                    Success = x =>
                    {
                         success( x );
                        
                         (this as IResponseRaiser).RaiseResponded( JsonMapper.ToObject( JsonExtensions.ToJson( x ) ) );

                    }
                    , Error = error ?? this.ErrorHandler
                });

                return RunWithCancellationToken( yieldCoroutine, throwIfCancelRequested );
            }

            return _api.GetStrifeMemberInfo( success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress );
        }

        #endregion


        #region GetPictureBox

        /// <summary>
        /// Hook for reading the picture box; no arguments reach it.
        /// </summary>
        public Func<GetPictureBoxRequest, IEnumerator> GetPictureBoxLogic { get; set; }

        public IEnumerator GetPictureBox( Action<GetPictureBoxResponse> success )
        {
            return GetPictureBox( success, null, null, null );
        }
    
        /// <summary>
        /// Returns either the hook's enumerator wrapped by RunWithCancellationToken or `_api`'s
        /// enumerator; callers drive both the same way.
        /// </summary>
        public IEnumerator GetPictureBox( Action<GetPictureBoxResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress )
        {
            if ( this.GetPictureBoxLogic != null )
            {
                var yieldCoroutine = this.GetPictureBoxLogic( new GetPictureBoxRequest()
                {
                    Success = x =>
                    {
                         success( x );
                        
                         (this as IResponseRaiser).RaiseResponded( JsonMapper.ToObject( JsonExtensions.ToJson( x ) ) );

                    }
                    , Error = error ?? this.ErrorHandler
                });

                return RunWithCancellationToken( yieldCoroutine, throwIfCancelRequested );
            }

            return _api.GetPictureBox( success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress );
        }

        #endregion


        #region AcquirePictureBoxReward

        /// <summary>
        /// Hook for acquiring a picture box reward; the request carries the reward item.
        /// </summary>
        public Func<AcquirePictureBoxRewardRequest, IEnumerator> AcquirePictureBoxRewardLogic { get; set; }

        public IEnumerator AcquirePictureBoxReward( PictureBoxRewardItem reward, Action<AcquirePictureBoxRewardResponse> success )
        {
            return AcquirePictureBoxReward( reward, success, null, null, null );
        }
    
        /// <summary>
        /// reward is placed on the request as given, with no null check, so the hook must cope with
        /// whatever the caller passed.
        /// </summary>
        public IEnumerator AcquirePictureBoxReward( PictureBoxRewardItem reward, Action<AcquirePictureBoxRewardResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress )
        {
            if ( this.AcquirePictureBoxRewardLogic != null )
            {
                var yieldCoroutine = this.AcquirePictureBoxRewardLogic( new AcquirePictureBoxRewardRequest()
                {
                      Reward = reward
                    , Success = x =>
                    {
                         success( x );
                        
                         (this as IResponseRaiser).RaiseResponded( JsonMapper.ToObject( JsonExtensions.ToJson( x ) ) );

                    }
                    , Error = error ?? this.ErrorHandler
                });

                return RunWithCancellationToken( yieldCoroutine, throwIfCancelRequested );
            }

            return _api.AcquirePictureBoxReward( reward, success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress );
        }

        #endregion


        #region GetOperatedTerritoryInfo

        /// <summary>
        /// Hook for the operated territory query, the last operation in this set; its request has
        /// only callbacks.
        /// </summary>
        public Func<GetOperatedTerritoryInfoRequest, IEnumerator> GetOperatedTerritoryInfoLogic { get; set; }

        public IEnumerator GetOperatedTerritoryInfo( Action<GetOperatedTerritoryInfoResponse> success )
        {
            return GetOperatedTerritoryInfo( success, null, null, null );
        }
    
        /// <summary>
        /// Same pattern as the other no-argument operations. When no hook is set, `_api` handles
        /// the call and receives reportProgress.
        /// </summary>
        public IEnumerator GetOperatedTerritoryInfo( Action<GetOperatedTerritoryInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress )
        {
            if ( this.GetOperatedTerritoryInfoLogic != null )
            {
                var yieldCoroutine = this.GetOperatedTerritoryInfoLogic( new GetOperatedTerritoryInfoRequest()
                {
                    Success = x =>
                    {
                         success( x );
                        
                         (this as IResponseRaiser).RaiseResponded( JsonMapper.ToObject( JsonExtensions.ToJson( x ) ) );

                    }
                    , Error = error ?? this.ErrorHandler
                });

                return RunWithCancellationToken( yieldCoroutine, throwIfCancelRequested );
            }

            // The fallback to `_api` keeps real behaviour for this operation whenever no dummy
            // hook has been assigned.
            return _api.GetOperatedTerritoryInfo( success, error ?? this.ErrorHandler, throwIfCancelRequested, reportProgress );
        }

        #endregion

        /// <summary>
        /// Request with no data fields; only the callbacks travel with it.
        /// </summary>
        public class GetForceLoginWorldRequest : IDummyRequest<GetForceLoginWorldResponse>
        {
            public GetForceLoginWorldRequest() {}
            /// <summary>
            /// Success and Error are left out of ToString, so printing a request shows only its
            /// arguments, never its callbacks.
            /// </summary>
            public Action<GetForceLoginWorldResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString()
            {
                // The array is empty, so string.Join returns an empty string and ToString yields
                // exactly {} .
                var parameters = new string[]
                {
                    
                };

                return "{" + string.Join(",", parameters) + "}";
            }
        }
        /// <summary>
        /// Request whose two fields are both optional, each guarded in ToString.
        /// </summary>
        public class GetForceLoginUserRequest : IDummyRequest<GetForceLoginUserResponse>
        {
            public GetForceLoginUserRequest() {}
            public int? UserId { get; set; }
            public string UserName { get; set; }
            public Action<GetForceLoginUserResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString()
            {
                // Each slot is a quoted snake_case key plus its value. With both properties unset,
                // the output is {"user_id":null,"user_name":null}, because HasValue and the null
                // check pick the literal null instead of calling ToJson.
                var parameters = new string[]
                {
                      "\"user_id\":" + (UserId.HasValue? UserId.ToJson() : "null")
                    , "\"user_name\":" + (UserName != null? UserName.ToJson() : "null")
                };

                return "{" + string.Join( ",", parameters ) + "}";
            }
        }
        /// <summary>
        /// Request for forced login, with required device fields and optional admin fields.
        /// </summary>
        public class ForceLoginRequest : IDummyRequest<ForceLoginResponse>
        {
            public ForceLoginRequest() {}
            public string ContractVersion { get; set; }
            public int UserId { get; set; }
            public string DeviceName { get; set; }
            public string DeviceToken { get; set; }
            public bool IsNotStealth { get; set; }
            public string AdminName { get; set; }
            public string AdminPasswd { get; set; }
            public string AdminUnixtimestamp { get; set; }
            public string AdminHash { get; set; }
            public Action<ForceLoginResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString()
            {
                // ContractVersion, UserId, DeviceName and IsNotStealth are written with ToJson
                // directly. The other five are guarded, so each of those becomes the literal null
                // when unset. Keys follow the property order.
                var parameters = new string[]
                {
                      "\"contract_version\":" + ContractVersion.ToJson()
                    , "\"user_id\":" + UserId.ToJson()
                    , "\"device_name\":" + DeviceName.ToJson()
                    , "\"device_token\":" + (DeviceToken != null? DeviceToken.ToJson() : "null")
                    , "\"is_not_stealth\":" + IsNotStealth.ToJson()
                    , "\"admin_name\":" + (AdminName != null? AdminName.ToJson() : "null")
                    , "\"admin_passwd\":" + (AdminPasswd != null? AdminPasswd.ToJson() : "null")
                    , "\"admin_unixtimestamp\":" + (AdminUnixtimestamp != null? AdminUnixtimestamp.ToJson() : "null")
                    , "\"admin_hash\":" + (AdminHash != null? AdminHash.ToJson() : "null")
                };

                return "{" + string.Join( ",", parameters ) + "}";
            }
        }
        /// <summary>
        /// Login request with two required strings and four optional values.
        /// </summary>
        public class UserLoginGameOAuthRequest : IDummyRequest<UserLoginGameOAuthResponse>
        {
            public UserLoginGameOAuthRequest() {}
            public string ContractVersion { get; set; }
            public string LoginToken { get; set; }
            public string DeviceName { get; set; }
            public string DeviceToken { get; set; }
            public string ClientVersion { get; set; }
            public bool? IsMobageSession { get; set; }
            public Action<UserLoginGameOAuthResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString()
            {
                // IsMobageSession is a nullable bool, so HasValue decides between its ToJson text
                // and null. The three optional strings use a null check, and ContractVersion and
                // DeviceName are written unguarded.
                var parameters = new string[]
                {
                      "\"contract_version\":" + ContractVersion.ToJson()
                    , "\"login_token\":" + (LoginToken != null? LoginToken.ToJson() : "null")
                    , "\"device_name\":" + DeviceName.ToJson()
                    , "\"device_token\":" + (DeviceToken != null? DeviceToken.ToJson() : "null")
                    , "\"client_version\":" + (ClientVersion != null? ClientVersion.ToJson() : "null")
                    , "\"is_mobage_session\":" + (IsMobageSession.HasValue? IsMobageSession.ToJson() : "null")
                };

                return "{" + string.Join( ",", parameters ) + "}";
            }
        }
        /// <summary>
        /// Single-field request; ToString produces one key, access_token.
        /// </summary>
        public class GetFacebookLoginTokenRequest : IDummyRequest<GetFacebookLoginTokenResponse>
        {
            public GetFacebookLoginTokenRequest() {}
            public string AccessToken { get; set; }
            public Action<GetFacebookLoginTokenResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString()
            {
                // A one-element array means string.Join adds no comma, giving {"access_token":...}
                // with the value from ToJson.
                var parameters = new string[]
                {
                      "\"access_token\":" + AccessToken.ToJson()
                };

                return "{" + string.Join( ",", parameters ) + "}";
            }
        }
        /// <summary>
        /// Single-field request whose only key in ToString is kakao_id.
        /// </summary>
        public class GetKakaoLoginTokenRequest : IDummyRequest<GetKakaoLoginTokenResponse>
        {
            public GetKakaoLoginTokenRequest() {}
            public string KakaoId { get; set; }
            public Action<GetKakaoLoginTokenResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString()
            {
                var parameters = new string[]
                {
                      "\"kakao_id\":" + KakaoId.ToJson()
                };

                return "{" + string.Join( ",", parameters ) + "}";
            }
        }
        /// <summary>
        /// Request carrying only ContractVersion, which is rendered unguarded.
        /// </summary>
        public class UserLoginGameOAuthDenaRequest : IDummyRequest<UserLoginGameOAuthDenaResponse>
        {
            public UserLoginGameOAuthDenaRequest() {}
            public string ContractVersion { get; set; }
            public Action<UserLoginGameOAuthDenaResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString()
            {
                var parameters = new string[]
                {
                      "\"contract_version\":" + ContractVersion.ToJson()
                };

                return "{" + string.Join( ",", parameters ) + "}";
            }
        }
        /// <summary>
        /// Request carrying only DeviceName, under the key device_name.
        /// </summary>
        public class GetOAuthTokenMobageNativeRequest : IDummyRequest<GetOAuthTokenMobageNativeResponse>
        {
            public GetOAuthTokenMobageNativeRequest() {}
            public string DeviceName { get; set; }
            public Action<GetOAuthTokenMobageNativeResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString()
            {
                var parameters = new string[]
                {
                      "\"device_name\":" + DeviceName.ToJson()
                };

                return "{" + string.Join( ",", parameters ) + "}";
            }
        }
        /// <summary>
        /// Request with seven fields, two of them non-nullable ints.
        /// </summary>
        public class AuthorizeMobageNativeRequest : IDummyRequest<AuthorizeMobageNativeResponse>
        {
            public AuthorizeMobageNativeRequest() {}
            public int MobageUserId { get; set; }
            public string UserIdHash { get; set; }
            public string Verifier { get; set; }
            public string OauthToken { get; set; }
            public string LoginToken { get; set; }
            public string DeviceName { get; set; }
            public int MobageUserGrade { get; set; }
            public Action<AuthorizeMobageNativeResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }

            public override string ToString()
            {
                // Only LoginToken is null-guarded. MobageUserId and MobageUserGrade are ints and
                // always produce a value, and the remaining strings go straight to ToJson, in the
                // order of the properties above.
                var parameters = new string[]
                {
                      "\"mobage_user_id\":" + MobageUserId.ToJson()
                    , "\"user_id_hash\":" + UserIdHash.ToJson()
                    , "\"verifier\":" + Verifier.ToJson()
                    , "\"oauth_token\":" + OauthToken.ToJson()
                    , "\"login_token\":" + (LoginToken != null? LoginToken.ToJson() : "null")
                    , "\"device_name\":" + DeviceName.ToJson()
                    , "\"mobage_user_grade\":" + MobageUserGrade.ToJson()
                };

                return "{" + string.Join( ",", parameters ) + "}";
            }
        }
        public partial class CreateTransactionMobageNativeRequest : IDummyRequest<CreateTransactionMobageNativeResponse>
        {
            /// <summary>
            /// Partial class: this declaration supplies the constructor and data properties, and it
            /// declares no ToString of its own.
            /// </summary>
            public CreateTransactionMobageNativeRequest() {}
            public int MobageUserId { get; set; }
            public string UserIdHash { get; set; }
            public int WorldId { get; set; }
            public string ItemId { get; set; }
            public string DeviceName { get; set; }
            public Action<CreateTransactionMobageNativeResponse> Success { get; set; }
            public RpcoderErrorHandler Error { get; set; }
        }
    }
}
