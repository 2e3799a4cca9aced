/*
 * Lets individual RPC calls be replaced with local coroutine logic, while any call whose
 * replacement is unset goes unchanged to the wrapped _api object. Most operations here share one
 * pattern: an assignable XLogic delegate property, a short overload that passes null for the
 * error, cancellation and progress arguments, and a full overload that picks the route. When the
 * delegate is set, the arguments are packed into a request object. Its Success callback first runs
 * the caller's callback and then raises the responded notification with a JSON round trip of the
 * response, and the delegate's enumerator is wrapped by RunWithCancellationToken. When the
 * delegate is null, the call goes to _api instead. On both routes a null error handler is replaced
 * by the shared ErrorHandler.
 */
namespace Solleren.TSS.RPC
{
	public partial class APIDummyServer: APIInterface, IResponseRaiser
	{
		#region GetKakaoFriendsInfo
		/// <summary>
		/// The route is chosen again on every call, so assigning or clearing
		/// GetKakaoFriendsInfoLogic between calls switches later calls without any other setup. An
		/// enumerator that was already returned keeps the route it was built on.
		/// </summary>
		public System.Collections.IEnumerator GetKakaoFriendsInfo(int userId, int greetingType, System.Collections.Generic.IEnumerable<string> kakaoFriendsIdList, System.Action<GetKakaoFriendsInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// The route depends only on this null check. An unassigned delegate makes the call
			// behave like the wrapped API, except that a null error handler becomes ErrorHandler.
			if(GetKakaoFriendsInfoLogic!=null)
			{
				// The delegate is called at once to obtain its enumerator. The Success wrapper
				// runs the caller's callback before raising the responded notification, so
				// observers see the response after the caller has handled it. If the caller's
				// callback throws, the notification is not raised. The response goes through
				// ToJson and back through JsonMapper.ToObject, so observers receive a parsed JSON
				// form rather than the typed response object.
				var _enumerator = GetKakaoFriendsInfoLogic(new GetKakaoFriendsInfoRequest(){ UserId = userId, GreetingType = greetingType, KakaoFriendsIdList = kakaoFriendsIdList, Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				// The caller gets the wrapped enumerator rather than the delegate's own, so
				// stepping it runs the delegate's steps through RunWithCancellationToken with the
				// caller's cancellation callback. That callback is null when one of the short
				// overloads started the call.
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				// Forwarding keeps this method's argument order and only changes error. Example: a
				// call with error null reaches _api with ErrorHandler in that slot, while
				// throwIfCancelRequested and reportProgress are passed on exactly as given, nulls
				// included.
				return _api.GetKakaoFriendsInfo(userId, greetingType, kakaoFriendsIdList, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
		
		#region GetKakaoGreetingCount
		/// <summary>
		/// Hook for GetKakaoGreetingCount. On the hook route, the caller's success callback runs
		/// only when the hook calls the request's Success, and failures reach the caller only
		/// through the request's Error.
		/// </summary>
		public System.Func<GetKakaoGreetingCountRequest,System.Collections.IEnumerator> GetKakaoGreetingCountLogic { get; set; }
		/// <summary>
		/// Example: GetKakaoGreetingCount(5, 1, cb) becomes the full call with error,
		/// throwIfCancelRequested and reportProgress all null. Errors then go to ErrorHandler on
		/// either route.
		/// </summary>
		public System.Collections.IEnumerator GetKakaoGreetingCount(int userId, int greetingType, System.Action<GetKakaoGreetingCountResponse> success)
		{
			return GetKakaoGreetingCount(userId, greetingType, success, null, null, null);
		}
		
		/// <summary>
		/// Both entry points end here, so any change to the routing in this overload also changes
		/// what the short form does.
		/// </summary>
		public System.Collections.IEnumerator GetKakaoGreetingCount(int userId, int greetingType, System.Action<GetKakaoGreetingCountResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if(GetKakaoGreetingCountLogic!=null)
			{
				// The cast reaches RaiseResponded through IResponseRaiser, which compiles whether
				// that member is implemented explicitly or implicitly on this class.
				var _enumerator = GetKakaoGreetingCountLogic(new GetKakaoGreetingCountRequest(){ UserId = userId, GreetingType = greetingType, Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				// The fallback receives the same userId and greetingType the request would have
				// carried, so both routes see identical inputs.
				return _api.GetKakaoGreetingCount(userId, greetingType, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
		
		#region IsSendKakaoGreeting
		/// <summary>
		/// Hook for IsSendKakaoGreeting. A hook set here has no effect on any other operation,
		/// because each operation checks only its own property.
		/// </summary>
		public System.Func<IsSendKakaoGreetingRequest,System.Collections.IEnumerator> IsSendKakaoGreetingLogic { get; set; }
		/// <summary>
		/// toKakaoId is passed on as given, with no checks at this layer, whichever route is taken.
		/// </summary>
		public System.Collections.IEnumerator IsSendKakaoGreeting(int userId, string toKakaoId, int greetingType, System.Action<IsSendKakaoGreetingResponse> success)
		{
			return IsSendKakaoGreeting(userId, toKakaoId, greetingType, success, null, null, null);
		}
		
		public System.Collections.IEnumerator IsSendKakaoGreeting(int userId, string toKakaoId, int greetingType, System.Action<IsSendKakaoGreetingResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if(IsSendKakaoGreetingLogic!=null)
			{
				// The request gets ToKakaoId between UserId and GreetingType, matching the
				// parameter order. The field names, not their order, decide what the hook reads.
				var _enumerator = IsSendKakaoGreetingLogic(new IsSendKakaoGreetingRequest(){ UserId = userId, ToKakaoId = toKakaoId, GreetingType = greetingType, Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				// The fallback keeps the toKakaoId-before-greetingType order. Swapping two
				// arguments of different types here would not compile.
				return _api.IsSendKakaoGreeting(userId, toKakaoId, greetingType, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
		
		#region SetKakaoGreetingNotice
		/// <summary>
		/// Hook for SetKakaoGreetingNotice. It takes the same three inputs as IsSendKakaoGreeting,
		/// but uses its own request and response types.
		/// </summary>
		public System.Func<SetKakaoGreetingNoticeRequest,System.Collections.IEnumerator> SetKakaoGreetingNoticeLogic { get; set; }
		public System.Collections.IEnumerator SetKakaoGreetingNotice(int userId, string toKakaoId, int greetingType, System.Action<SetKakaoGreetingNoticeResponse> success)
		{
			return SetKakaoGreetingNotice(userId, toKakaoId, greetingType, success, null, null, null);
		}
		
		public System.Collections.IEnumerator SetKakaoGreetingNotice(int userId, string toKakaoId, int greetingType, System.Action<SetKakaoGreetingNoticeResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if(SetKakaoGreetingNoticeLogic!=null)
			{
				// The hook's response is passed to ToJson only after the caller's success callback
				// returns, so any change the caller makes to that object appears in the JSON the
				// observers get.
				var _enumerator = SetKakaoGreetingNoticeLogic(new SetKakaoGreetingNoticeRequest(){ UserId = userId, ToKakaoId = toKakaoId, GreetingType = greetingType, Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				return _api.SetKakaoGreetingNotice(userId, toKakaoId, greetingType, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
		
		#region KakaoMessageBlock
		/// <summary>
		/// Hook for KakaoMessageBlock. The request carries both flags separately.
		/// </summary>
		public System.Func<KakaoMessageBlockRequest,System.Collections.IEnumerator> KakaoMessageBlockLogic { get; set; }
		/// <summary>
		/// isMessageBlocked and isUpdate are both bool, so the compiler cannot catch them being
		/// swapped in any of the three places they are passed on.
		/// </summary>
		public System.Collections.IEnumerator KakaoMessageBlock(int userId, bool isMessageBlocked, bool isUpdate, System.Action<KakaoMessageBlockResponse> success)
		{
			return KakaoMessageBlock(userId, isMessageBlocked, isUpdate, success, null, null, null);
		}
		
		public System.Collections.IEnumerator KakaoMessageBlock(int userId, bool isMessageBlocked, bool isUpdate, System.Action<KakaoMessageBlockResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if(KakaoMessageBlockLogic!=null)
			{
				// Each flag goes into the request field of the same name. The hook decides what
				// isUpdate means for isMessageBlocked.
				var _enumerator = KakaoMessageBlockLogic(new KakaoMessageBlockRequest(){ UserId = userId, IsMessageBlocked = isMessageBlocked, IsUpdate = isUpdate, Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				return _api.KakaoMessageBlock(userId, isMessageBlocked, isUpdate, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
		
		#region Get1758playLoginToken
		/// <summary>
		/// Hook for Get1758playLoginToken. This is one of the few operations here whose request
		/// carries no user or world id.
		/// </summary>
		public System.Func<Get1758playLoginTokenRequest,System.Collections.IEnumerator> Get1758playLoginTokenLogic { get; set; }
		/// <summary>
		/// otPassword and userIp are both strings, so their order must stay the same across the
		/// short form, the request and the _api call.
		/// </summary>
		public System.Collections.IEnumerator Get1758playLoginToken(string otPassword, string userIp, System.Action<Get1758playLoginTokenResponse> success)
		{
			return Get1758playLoginToken(otPassword, userIp, success, null, null, null);
		}
		
		public System.Collections.IEnumerator Get1758playLoginToken(string otPassword, string userIp, System.Action<Get1758playLoginTokenResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if(Get1758playLoginTokenLogic!=null)
			{
				// The two strings are placed into OtPassword and UserIp by name, so the hook
				// cannot receive them swapped even if the parameter order changes.
				var _enumerator = Get1758playLoginTokenLogic(new Get1758playLoginTokenRequest(){ OtPassword = otPassword, UserIp = userIp, Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				return _api.Get1758playLoginToken(otPassword, userIp, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
		
		#region Create1758playTransactionID
		/// <summary>
		/// Hook for Create1758playTransactionID. Its request carries userId, worldId and itemId.
		/// </summary>
		public System.Func<Create1758playTransactionIDRequest,System.Collections.IEnumerator> Create1758playTransactionIDLogic { get; set; }
		public System.Collections.IEnumerator Create1758playTransactionID(int userId, int worldId, string itemId, System.Action<Create1758playTransactionIDResponse> success)
		{
			return Create1758playTransactionID(userId, worldId, itemId, success, null, null, null);
		}
		
		public System.Collections.IEnumerator Create1758playTransactionID(int userId, int worldId, string itemId, System.Action<Create1758playTransactionIDResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if(Create1758playTransactionIDLogic!=null)
			{
				// userId and worldId are both int and are assigned by field name. A swap in the
				// short form, however, would still pass through unnoticed.
				var _enumerator = Create1758playTransactionIDLogic(new Create1758playTransactionIDRequest(){ UserId = userId, WorldId = worldId, ItemId = itemId, Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				return _api.Create1758playTransactionID(userId, worldId, itemId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
		
		#region GetNoticeUpdateDate
		/// <summary>
		/// Hook for GetNoticeUpdateDate. The operation has no inputs, so the hook gets a request
		/// holding only Success and Error.
		/// </summary>
		public System.Func<GetNoticeUpdateDateRequest,System.Collections.IEnumerator> GetNoticeUpdateDateLogic { get; set; }
		/// <summary>
		/// Example: GetNoticeUpdateDate(cb) becomes GetNoticeUpdateDate(cb, null, null, null), so
		/// the response reaches cb and errors reach ErrorHandler.
		/// </summary>
		public System.Collections.IEnumerator GetNoticeUpdateDate(System.Action<GetNoticeUpdateDateResponse> success)
		{
			return GetNoticeUpdateDate(success, null, null, null);
		}
		
		public System.Collections.IEnumerator GetNoticeUpdateDate(System.Action<GetNoticeUpdateDateResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if(GetNoticeUpdateDateLogic!=null)
			{
				// With no data fields, the request only carries the callbacks. The hook decides on
				// its own what response to produce.
				var _enumerator = GetNoticeUpdateDateLogic(new GetNoticeUpdateDateRequest(){ Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				return _api.GetNoticeUpdateDate(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
		
		#region GetRecommendedAlliance
		/// <summary>
		/// Hook for GetRecommendedAlliance. Like GetNoticeUpdateDate, this operation passes only
		/// callbacks.
		/// </summary>
		public System.Func<GetRecommendedAllianceRequest,System.Collections.IEnumerator> GetRecommendedAllianceLogic { get; set; }
		public System.Collections.IEnumerator GetRecommendedAlliance(System.Action<GetRecommendedAllianceResponse> success)
		{
			return GetRecommendedAlliance(success, null, null, null);
		}
		
		public System.Collections.IEnumerator GetRecommendedAlliance(System.Action<GetRecommendedAllianceResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if(GetRecommendedAllianceLogic!=null)
			{
				// The responded notification is raised for this response just as it is for every
				// other operation that goes through a hook.
				var _enumerator = GetRecommendedAllianceLogic(new GetRecommendedAllianceRequest(){ Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				return _api.GetRecommendedAlliance(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
		
		#region RequestJoinAlliance
		/// <summary>
		/// Hook for RequestJoinAlliance. The request's only data field is AllianceId.
		/// </summary>
		public System.Func<RequestJoinAllianceRequest,System.Collections.IEnumerator> RequestJoinAllianceLogic { get; set; }
		public System.Collections.IEnumerator RequestJoinAlliance(int allianceId, System.Action<RequestJoinAllianceResponse> success)
		{
			return RequestJoinAlliance(allianceId, success, null, null, null);
		}
		
		public System.Collections.IEnumerator RequestJoinAlliance(int allianceId, System.Action<RequestJoinAllianceResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if(RequestJoinAllianceLogic!=null)
			{
				// allianceId is copied into the request as an int value, with no range check at
				// this layer.
				var _enumerator = RequestJoinAllianceLogic(new RequestJoinAllianceRequest(){ AllianceId = allianceId, Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				return _api.RequestJoinAlliance(allianceId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
		
		#region GetGameWorld
		/// <summary>
		/// Hook for GetGameWorld. Its request carries the login token and two version strings.
		/// </summary>
		public System.Func<GetGameWorldRequest,System.Collections.IEnumerator> GetGameWorldLogic { get; set; }
		/// <summary>
		/// loginToken, clientVersion and contractVersion are all strings, so only their position
		/// keeps them apart in the short form and in the _api call.
		/// </summary>
		public System.Collections.IEnumerator GetGameWorld(string loginToken, string clientVersion, string contractVersion, System.Action<GetGameWorldResponse> success)
		{
			return GetGameWorld(loginToken, clientVersion, contractVersion, success, null, null, null);
		}
		
		public System.Collections.IEnumerator GetGameWorld(string loginToken, string clientVersion, string contractVersion, System.Action<GetGameWorldResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if(GetGameWorldLogic!=null)
			{
				// The versions are assigned by name, so a hook reading ContractVersion gets the
				// third argument, not the second.
				var _enumerator = GetGameWorldLogic(new GetGameWorldRequest(){ LoginToken = loginToken, ClientVersion = clientVersion, ContractVersion = contractVersion, Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				return _api.GetGameWorld(loginToken, clientVersion, contractVersion, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
		
		#region UserLoginWorld
		/// <summary>
		/// Hook for UserLoginWorld. It takes the widest mix of argument types in this group of
		/// operations, including a nullable flag.
		/// </summary>
		public System.Func<UserLoginWorldRequest,System.Collections.IEnumerator> UserLoginWorldLogic { get; set; }
		/// <summary>
		/// canOffer is a bool?, so a caller can pass null. That null travels on unchanged to the
		/// request or to _api.
		/// </summary>
		public System.Collections.IEnumerator UserLoginWorld(string contractVersion, string loginToken, int worldId, string deviceName, string deviceToken, bool? canOffer, System.Action<UserLoginWorldResponse> success)
		{
			return UserLoginWorld(contractVersion, loginToken, worldId, deviceName, deviceToken, canOffer, success, null, null, null);
		}
		
		public System.Collections.IEnumerator UserLoginWorld(string contractVersion, string loginToken, int worldId, string deviceName, string deviceToken, bool? canOffer, System.Action<UserLoginWorldResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if(UserLoginWorldLogic!=null)
			{
				// CanOffer keeps the caller's nullable value, so a hook has to handle the null
				// case itself.
				var _enumerator = UserLoginWorldLogic(new UserLoginWorldRequest(){ ContractVersion = contractVersion, LoginToken = loginToken, WorldId = worldId, DeviceName = deviceName, DeviceToken = deviceToken, CanOffer = canOffer, Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				// contractVersion comes before loginToken here, which is the reverse of
				// GetGameWorld. Both are strings, so a swap would still compile.
				return _api.UserLoginWorld(contractVersion, loginToken, worldId, deviceName, deviceToken, canOffer, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
		
		#region GetDirectionInfo
		/// <summary>
		/// Hook for GetDirectionInfo. Like the other operations without inputs, its request carries
		/// only Success and Error.
		/// </summary>
		public System.Func<GetDirectionInfoRequest,System.Collections.IEnumerator> GetDirectionInfoLogic { get; set; }
		public System.Collections.IEnumerator GetDirectionInfo(System.Action<GetDirectionInfoResponse> success)
		{
			return GetDirectionInfo(success, null, null, null);
		}
		
		public System.Collections.IEnumerator GetDirectionInfo(System.Action<GetDirectionInfoResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if(GetDirectionInfoLogic!=null)
			{
				// Example: with the hook set, GetDirectionInfo(cb) returns the wrapped enumerator,
				// and cb runs only when the hook calls the request's Success.
				var _enumerator = GetDirectionInfoLogic(new GetDirectionInfoRequest(){ Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				return _api.GetDirectionInfo(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
		
		#region CheckElnotixTransferCode
		/// <summary>
		/// Hook for CheckElnotixTransferCode. Its two inputs are the same pair that UserRegist also
		/// takes.
		/// </summary>
		public System.Func<CheckElnotixTransferCodeRequest,System.Collections.IEnumerator> CheckElnotixTransferCodeLogic { get; set; }
		public System.Collections.IEnumerator CheckElnotixTransferCode(string firstOwnerId, string elnotixTransferCode, System.Action<CheckElnotixTransferCodeResponse> success)
		{
			return CheckElnotixTransferCode(firstOwnerId, elnotixTransferCode, success, null, null, null);
		}
		
		public System.Collections.IEnumerator CheckElnotixTransferCode(string firstOwnerId, string elnotixTransferCode, System.Action<CheckElnotixTransferCodeResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if(CheckElnotixTransferCodeLogic!=null)
			{
				// FirstOwnerId and ElnotixTransferCode are set by name, so the hook sees them
				// under the same names UserRegist uses.
				var _enumerator = CheckElnotixTransferCodeLogic(new CheckElnotixTransferCodeRequest(){ FirstOwnerId = firstOwnerId, ElnotixTransferCode = elnotixTransferCode, Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				return _api.CheckElnotixTransferCode(firstOwnerId, elnotixTransferCode, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
		
		#region UserRegist
		/// <summary>
		/// Hook for UserRegist. This operation has the longest parameter list in this group.
		/// </summary>
		public System.Func<UserRegistRequest,System.Collections.IEnumerator> UserRegistLogic { get; set; }
		/// <summary>
		/// There are ten data arguments: six strings and three ints before the final two strings.
		/// Because so many share a type, a misordered argument still compiles, so each forward
		/// below must follow exactly this order.
		/// </summary>
		public System.Collections.IEnumerator UserRegist(string invitationCode, string loginToken, string userName, int cardNumber, int worldId, int directionId, string deviceName, string deviceToken, string firstOwnerId, string elnotixTransferCode, System.Action<UserRegistResponse> success)
		{
			return UserRegist(invitationCode, loginToken, userName, cardNumber, worldId, directionId, deviceName, deviceToken, firstOwnerId, elnotixTransferCode, success, null, null, null);
		}
		
		public System.Collections.IEnumerator UserRegist(string invitationCode, string loginToken, string userName, int cardNumber, int worldId, int directionId, string deviceName, string deviceToken, string firstOwnerId, string elnotixTransferCode, System.Action<UserRegistResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if(UserRegistLogic!=null)
			{
				// Every parameter becomes the request field of the same name, for example
				// deviceName into DeviceName. The hook therefore never depends on argument order.
				var _enumerator = UserRegistLogic(new UserRegistRequest(){ InvitationCode = invitationCode, LoginToken = loginToken, UserName = userName, CardNumber = cardNumber, WorldId = worldId, DirectionId = directionId, DeviceName = deviceName, DeviceToken = deviceToken, FirstOwnerId = firstOwnerId, ElnotixTransferCode = elnotixTransferCode, Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				// The fallback repeats all ten data arguments in the declared order, followed by
				// success, the resolved error handler, and the cancellation and progress
				// callbacks.
				return _api.UserRegist(invitationCode, loginToken, userName, cardNumber, worldId, directionId, deviceName, deviceToken, firstOwnerId, elnotixTransferCode, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
		
		#region GetTakingOverWorld
		/// <summary>
		/// Hook for GetTakingOverWorld. Its request carries a login token and a world id.
		/// </summary>
		public System.Func<GetTakingOverWorldRequest,System.Collections.IEnumerator> GetTakingOverWorldLogic { get; set; }
		public System.Collections.IEnumerator GetTakingOverWorld(string loginToken, int worldId, System.Action<GetTakingOverWorldResponse> success)
		{
			return GetTakingOverWorld(loginToken, worldId, success, null, null, null);
		}
		
		public System.Collections.IEnumerator GetTakingOverWorld(string loginToken, int worldId, System.Action<GetTakingOverWorldResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if(GetTakingOverWorldLogic!=null)
			{
				// WorldId here holds the caller's worldId. GetSubWorldCardCharacter below uses a
				// separate SubWorldId field.
				var _enumerator = GetTakingOverWorldLogic(new GetTakingOverWorldRequest(){ LoginToken = loginToken, WorldId = worldId, Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				return _api.GetTakingOverWorld(loginToken, worldId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
		
		#region GetSubWorldCardCharacter
		/// <summary>
		/// Hook for GetSubWorldCardCharacter. Its request carries a login token and a sub-world id.
		/// </summary>
		public System.Func<GetSubWorldCardCharacterRequest,System.Collections.IEnumerator> GetSubWorldCardCharacterLogic { get; set; }
		public System.Collections.IEnumerator GetSubWorldCardCharacter(string loginToken, int subWorldId, System.Action<GetSubWorldCardCharacterResponse> success)
		{
			return GetSubWorldCardCharacter(loginToken, subWorldId, success, null, null, null);
		}
		
		public System.Collections.IEnumerator GetSubWorldCardCharacter(string loginToken, int subWorldId, System.Action<GetSubWorldCardCharacterResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if(GetSubWorldCardCharacterLogic!=null)
			{
				// subWorldId is stored under SubWorldId, so a hook written for
				// GetTakingOverWorld's WorldId field would not fit this request.
				var _enumerator = GetSubWorldCardCharacterLogic(new GetSubWorldCardCharacterRequest(){ LoginToken = loginToken, SubWorldId = subWorldId, Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				return _api.GetSubWorldCardCharacter(loginToken, subWorldId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
		
		#region TakeOverUserRegist
		/// <summary>
		/// Hook for TakeOverUserRegist. Its request adds a list of sub-world cards to the
		/// registration data.
		/// </summary>
		public System.Func<TakeOverUserRegistRequest,System.Collections.IEnumerator> TakeOverUserRegistLogic { get; set; }
		/// <summary>
		/// worldId and selectWorldId are both int and sit next to each other, so their order must
		/// be kept in every forward.
		/// </summary>
		public System.Collections.IEnumerator TakeOverUserRegist(string loginToken, string userName, int worldId, int selectWorldId, int directionId, string deviceName, string deviceToken, System.Collections.Generic.IEnumerable<string> subWorldCards, System.Action<TakeOverUserRegistResponse> success)
		{
			return TakeOverUserRegist(loginToken, userName, worldId, selectWorldId, directionId, deviceName, deviceToken, subWorldCards, success, null, null, null);
		}
		
		public System.Collections.IEnumerator TakeOverUserRegist(string loginToken, string userName, int worldId, int selectWorldId, int directionId, string deviceName, string deviceToken, System.Collections.Generic.IEnumerable<string> subWorldCards, System.Action<TakeOverUserRegistResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if(TakeOverUserRegistLogic!=null)
			{
				// SubWorldCards receives the caller's sequence object as given. The hook
				// enumerates it however and whenever it chooses.
				var _enumerator = TakeOverUserRegistLogic(new TakeOverUserRegistRequest(){ LoginToken = loginToken, UserName = userName, WorldId = worldId, SelectWorldId = selectWorldId, DirectionId = directionId, DeviceName = deviceName, DeviceToken = deviceToken, SubWorldCards = subWorldCards, Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				return _api.TakeOverUserRegist(loginToken, userName, worldId, selectWorldId, directionId, deviceName, deviceToken, subWorldCards, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
		
		#region SetBirthdate
		/// <summary>
		/// Hook for SetBirthdate. The birthdate travels as a string.
		/// </summary>
		public System.Func<SetBirthdateRequest,System.Collections.IEnumerator> SetBirthdateLogic { get; set; }
		public System.Collections.IEnumerator SetBirthdate(string birthdate, System.Action<SetBirthdateResponse> success)
		{
			return SetBirthdate(birthdate, success, null, null, null);
		}
		
		public System.Collections.IEnumerator SetBirthdate(string birthdate, System.Action<SetBirthdateResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if(SetBirthdateLogic!=null)
			{
				// Birthdate is not parsed or validated at this layer. The hook or the wrapped API
				// sees the caller's text exactly as given.
				var _enumerator = SetBirthdateLogic(new SetBirthdateRequest(){ Birthdate = birthdate, Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				return _api.SetBirthdate(birthdate, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
		
		#region DispatchUnit
		/// <summary>
		/// Hook for DispatchUnit. Its request carries a unit id, a move type and a target position.
		/// </summary>
		public System.Func<DispatchUnitRequest,System.Collections.IEnumerator> DispatchUnitLogic { get; set; }
		/// <summary>
		/// Example: DispatchUnit(7, 2, 10, 20, cb) becomes the full call with nulls for the error,
		/// cancellation and progress arguments, so unitId 7 reaches the request's UnitId field or
		/// _api unchanged.
		/// </summary>
		public System.Collections.IEnumerator DispatchUnit(int unitId, int moveType, int targetX, int targetY, System.Action<DispatchUnitResponse> success)
		{
			return DispatchUnit(unitId, moveType, targetX, targetY, success, null, null, null);
		}
		
		public System.Collections.IEnumerator DispatchUnit(int unitId, int moveType, int targetX, int targetY, System.Action<DispatchUnitResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if(DispatchUnitLogic!=null)
			{
				// targetX and targetY go into TargetX and TargetY by name, so with the hook set,
				// 10 and 20 arrive as X and Y regardless of argument order.
				var _enumerator = DispatchUnitLogic(new DispatchUnitRequest(){ UnitId = unitId, MoveType = moveType, TargetX = targetX, TargetY = targetY, Success = (x=>{ success.Invoke(x); ((IResponseRaiser)this).RaiseResponded(LitJson.Solleren.JsonMapper.ToObject(x.ToJson())); }), Error = error ?? ErrorHandler, });
				return this.RunWithCancellationToken(_enumerator, throwIfCancelRequested);
			}
			else
			{
				// All four ints are positional here. Swapping targetX and targetY would compile
				// and still reach _api.
				return _api.DispatchUnit(unitId, moveType, targetX, targetY, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
			}
		}
		#endregion
	}
}
