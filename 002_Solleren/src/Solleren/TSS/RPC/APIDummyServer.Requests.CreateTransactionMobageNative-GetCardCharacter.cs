#pragma warning disable 1591
using Rpcoder = Solleren.TSS.RPC;

namespace Solleren.TSS.RPC
{
	public partial class APIDummyServer : APIInterface, IResponseRaiser
	{
		/// <summary>
		/// モバゲーネイティブアプリアイテム購入リクエスト用リンク（価格ポイント方式）
		/// </summary>
		public partial class CreateTransactionMobageNativeRequest : IDummyRequest<CreateTransactionMobageNativeResponse>
		{
			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// Each entry is one ready-made "key":value pair, and the keys are written out
				// literally. Renaming a property therefore leaves the wire name unchanged, and
				// renaming a key here changes what the server receives. Entries appear in the
				// output in array order.
				string[] parameters = new string[]{
					"\"mobage_user_id\":" + Rpcoder.JsonExtensions.ToJson(MobageUserId),
					"\"user_id_hash\":" + Rpcoder.JsonExtensions.ToJson(UserIdHash),
					"\"world_id\":" + Rpcoder.JsonExtensions.ToJson(WorldId),
					"\"item_id\":" + Rpcoder.JsonExtensions.ToJson(ItemId),
					"\"device_name\":" + Rpcoder.JsonExtensions.ToJson(DeviceName)
				};
				// Joining with commas and wrapping in braces gives one flat JSON object, for
				// example {"mobage_user_id":5,...,"device_name":"x"}. Nothing here checks for
				// duplicate keys, so each key string in the array must stay unique.
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// モバゲーネイティブアプリアイテム購入確認
		/// </summary>
		public partial class ChargeCpMobageNativeRequest : IDummyRequest<ChargeCpMobageNativeResponse>
		{
			/// <summary>モバゲーユーザ取得API.user_idのmobage上の英数字文字列12桁</summary>
			public int MobageUserId
			{
				get;
				set;
			}

			/// <summary>モバゲーユーザー取得API.user_id_hashのmobage上の32ケタの文字列</summary>
			public string UserIdHash
			{
				get;
				set;
			}

			/// <summary>ワールドID</summary>
			public int WorldId
			{
				get;
				set;
			}

			/// <summary>トランザクションID</summary>
			public string TransactionId
			{
				get;
				set;
			}

			/// <summary>端末名</summary>
			public string DeviceName
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<ChargeCpMobageNativeResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// The keys follow the property order of this class and are spelled out by hand, so
				// a new property only reaches the payload once a matching entry is added here.
				string[] parameters = new string[]{
					"\"mobage_user_id\":" + Rpcoder.JsonExtensions.ToJson(MobageUserId),
					"\"user_id_hash\":" + Rpcoder.JsonExtensions.ToJson(UserIdHash),
					"\"world_id\":" + Rpcoder.JsonExtensions.ToJson(WorldId),
					"\"transaction_id\":" + Rpcoder.JsonExtensions.ToJson(TransactionId),
					"\"device_name\":" + Rpcoder.JsonExtensions.ToJson(DeviceName)
				};
				// With five entries this yields four commas and no trailing comma, which keeps the
				// object valid JSON.
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// モバゲーネイティブアプリ招待リクエスト用リンク
		/// </summary>
		public partial class SendInviteMobageNativeRequest : IDummyRequest<SendInviteMobageNativeResponse>
		{
			/// <summary>モバゲーユーザ取得API.user_idのmobage上の英数字文字列12桁</summary>
			public int MobageUserId
			{
				get;
				set;
			}

			/// <summary>モバゲーユーザー取得API.user_id_hashのmobage上の32ケタの文字列</summary>
			public string UserIdHash
			{
				get;
				set;
			}

			/// <summary>招待者ID</summary>
			public string InviteUserIds
			{
				get;
				set;
			}

			/// <summary>端末名</summary>
			public string DeviceName
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<SendInviteMobageNativeResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// InviteUserIds is a single string, not a list, so it is written as one JSON value
				// rather than an array. Any list the server expects has to be encoded inside that
				// string by the caller.
				string[] parameters = new string[]{
					"\"mobage_user_id\":" + Rpcoder.JsonExtensions.ToJson(MobageUserId),
					"\"user_id_hash\":" + Rpcoder.JsonExtensions.ToJson(UserIdHash),
					"\"invite_user_ids\":" + Rpcoder.JsonExtensions.ToJson(InviteUserIds),
					"\"device_name\":" + Rpcoder.JsonExtensions.ToJson(DeviceName)
				};
				// The result is a single flat object with no nesting, so every value has to be a
				// scalar that ToJson can render.
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// モバゲー審査前チェック
		/// </summary>
		public partial class GetBeforeExaminationMobageNativeRequest : IDummyRequest<GetBeforeExaminationMobageNativeResponse>
		{
			/// <summary>端末名</summary>
			public string DeviceName
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<GetBeforeExaminationMobageNativeResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// With a single entry, string.Join adds no separator and the result is
				// {"device_name":...}.
				string[] parameters = new string[]{
					"\"device_name\":" + Rpcoder.JsonExtensions.ToJson(DeviceName)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// モバゲーネイティブアプリログイン情報登録・更新
		/// </summary>
		public partial class UpdateLoginInfoMobageNativeRequest : IDummyRequest<UpdateLoginInfoMobageNativeResponse>
		{
			/// <summary>モバゲーユーザ取得API.user_idのmobage上の英数字文字列12桁</summary>
			public int MobageUserId
			{
				get;
				set;
			}

			/// <summary>モバゲーユーザー取得API.user_id_hashのmobage上の32ケタの文字列</summary>
			public string UserIdHash
			{
				get;
				set;
			}

			/// <summary>ログイントークン</summary>
			public string LoginToken
			{
				get;
				set;
			}

			/// <summary>ワールドID</summary>
			public int WorldId
			{
				get;
				set;
			}

			/// <summary>端末名</summary>
			public string DeviceName
			{
				get;
				set;
			}

			/// <summary>モバゲー会員ランク　0：登録のみ　1：モバゲー会員　2：公認会員　3：一般公認会員　4：プラチナ公認会員</summary>
			public int MobageUserGrade
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<UpdateLoginInfoMobageNativeResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// MobageUserGrade goes out as a plain number, and nothing here limits it to the
				// grades listed on the property. Out-of-range values are sent unchanged.
				string[] parameters = new string[]{
					"\"mobage_user_id\":" + Rpcoder.JsonExtensions.ToJson(MobageUserId),
					"\"user_id_hash\":" + Rpcoder.JsonExtensions.ToJson(UserIdHash),
					"\"login_token\":" + Rpcoder.JsonExtensions.ToJson(LoginToken),
					"\"world_id\":" + Rpcoder.JsonExtensions.ToJson(WorldId),
					"\"device_name\":" + Rpcoder.JsonExtensions.ToJson(DeviceName),
					"\"mobage_user_grade\":" + Rpcoder.JsonExtensions.ToJson(MobageUserGrade)
				};
				// There are six entries and five separators, and the key order matches the array
				// order.
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// ティーストアアイテム購入リクエスト用トランザクション Transaction ID 取得
		/// </summary>
		public partial class CreateTstoreTransactionIDRequest : IDummyRequest<CreateTstoreTransactionIDResponse>
		{
			/// <summary>ユーザーID</summary>
			public int UserId
			{
				get;
				set;
			}

			/// <summary>ワールドID</summary>
			public int WorldId
			{
				get;
				set;
			}

			/// <summary>アイテムID（現金アイテム）</summary>
			public string ItemId
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<CreateTstoreTransactionIDResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// ItemId is a string while UserId and WorldId are ints, so the first two keys
				// carry JSON numbers and item_id carries whatever ToJson makes of a string.
				string[] parameters = new string[]{
					"\"user_id\":" + Rpcoder.JsonExtensions.ToJson(UserId),
					"\"world_id\":" + Rpcoder.JsonExtensions.ToJson(WorldId),
					"\"item_id\":" + Rpcoder.JsonExtensions.ToJson(ItemId)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// ティーストアアイテム購入リクエスト用
		/// </summary>
		public partial class ChargeCpTStoreRequest : IDummyRequest<ChargeCpTStoreResponse>
		{
			/// <summary>ユーザーID</summary>
			public int UserId
			{
				get;
				set;
			}

			/// <summary>ワールドID</summary>
			public int WorldId
			{
				get;
				set;
			}

			/// <summary>T STORE が決定。各支払い区分（TST_DIRECT、TST_OCB_AND_CASH、TST_OCB_AND_CELL、TST_TSCASH_AND_OCB、TST_TSCASH_AND_CELL）に応じて付与されます。</summary>
			public string Tid
			{
				get;
				set;
			}

			/// <summary>クライアントのみ保存します。</summary>
			public string Txid
			{
				get;
				set;
			}

			/// <summary>T STORE が決定します。</summary>
			public string Signdata
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<ChargeCpTStoreResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// Tid, Txid and Signdata are passed through exactly as set. Their contents are
				// decided outside this class, and this method only places them under their keys.
				string[] parameters = new string[]{
					"\"user_id\":" + Rpcoder.JsonExtensions.ToJson(UserId),
					"\"world_id\":" + Rpcoder.JsonExtensions.ToJson(WorldId),
					"\"tid\":" + Rpcoder.JsonExtensions.ToJson(Tid),
					"\"txid\":" + Rpcoder.JsonExtensions.ToJson(Txid),
					"\"signdata\":" + Rpcoder.JsonExtensions.ToJson(Signdata)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// ティーストアにてチャージ済み未消化のデータを消化
		/// </summary>
		public partial class ChargeCpTStoreFromUnsolvedRequest : IDummyRequest<ChargeCpTStoreFromUnsolvedResponse>
		{
			/// <summary>ユーザーID</summary>
			public int UserId
			{
				get;
				set;
			}

			/// <summary>ワールドID</summary>
			public int WorldId
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<ChargeCpTStoreFromUnsolvedResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// Only the two ids are sent. The "unsolved" data this call refers to is not
				// carried in the request.
				string[] parameters = new string[]{
					"\"user_id\":" + Rpcoder.JsonExtensions.ToJson(UserId),
					"\"world_id\":" + Rpcoder.JsonExtensions.ToJson(WorldId)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// カカオフレンド一覧情報取得
		/// </summary>
		public partial class GetKakaoFriendsInfoRequest : IDummyRequest<GetKakaoFriendsInfoResponse>
		{
			/// <summary>ユーザID</summary>
			public int UserId
			{
				get;
				set;
			}

			/// <summary>あいさつの種類 1:お元気ですか 2:ありがとう</summary>
			public int GreetingType
			{
				get;
				set;
			}

			/// <summary>カカオIDのリスト</summary>
			public System.Collections.Generic.IEnumerable<string> KakaoFriendsIdList
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<GetKakaoFriendsInfoResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// GreetingType is sent as a bare int, and nothing here restricts it to the values
				// listed on the property.
				string[] parameters = new string[]{
					"\"user_id\":" + Rpcoder.JsonExtensions.ToJson(UserId),
					"\"greeting_type\":" + Rpcoder.JsonExtensions.ToJson(GreetingType),
					"\"kakao_friends_id_list\":" + (KakaoFriendsIdList != null ? "[" + string.Join(",", System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(KakaoFriendsIdList, new System.Func<string, string>(i => Rpcoder.JsonExtensions.ToJson(i))))) + "]" : "null")
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// ユーザの各あいさつ種類ごとのカカオあいさつ送付通数取得
		/// </summary>
		public partial class GetKakaoGreetingCountRequest : IDummyRequest<GetKakaoGreetingCountResponse>
		{
			/// <summary>ユーザID</summary>
			public int UserId
			{
				get;
				set;
			}

			/// <summary>あいさつの種類 1:お元気ですか 2:ありがとう</summary>
			public int GreetingType
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<GetKakaoGreetingCountResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// This has the same user_id/greeting_type pair as the request above, but without
				// the friend list.
				string[] parameters = new string[]{
					"\"user_id\":" + Rpcoder.JsonExtensions.ToJson(UserId),
					"\"greeting_type\":" + Rpcoder.JsonExtensions.ToJson(GreetingType)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// カカオあいさつ通知が送られたか
		/// </summary>
		public partial class IsSendKakaoGreetingRequest : IDummyRequest<IsSendKakaoGreetingResponse>
		{
			/// <summary>ユーザID</summary>
			public int UserId
			{
				get;
				set;
			}

			/// <summary>送り先カカオID</summary>
			public string ToKakaoId
			{
				get;
				set;
			}

			/// <summary>あいさつの種類 1:お元気ですか 2:ありがとう</summary>
			public int GreetingType
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<IsSendKakaoGreetingResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// Field order is user_id, to_kakao_id, greeting_type.
				// SetKakaoGreetingNoticeRequest below builds the identical shape.
				string[] parameters = new string[]{
					"\"user_id\":" + Rpcoder.JsonExtensions.ToJson(UserId),
					"\"to_kakao_id\":" + Rpcoder.JsonExtensions.ToJson(ToKakaoId),
					"\"greeting_type\":" + Rpcoder.JsonExtensions.ToJson(GreetingType)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// カカオあいさつ未読一覧取得
		/// </summary>
		public partial class SetKakaoGreetingNoticeRequest : IDummyRequest<SetKakaoGreetingNoticeResponse>
		{
			/// <summary>ユーザID</summary>
			public int UserId
			{
				get;
				set;
			}

			/// <summary>送り先カカオID</summary>
			public string ToKakaoId
			{
				get;
				set;
			}

			/// <summary>あいさつの種類 1:お元気ですか 2:ありがとう</summary>
			public int GreetingType
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<SetKakaoGreetingNoticeResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// The keys and order are identical to IsSendKakaoGreetingRequest, so the two calls
				// differ only by which request type carries them.
				string[] parameters = new string[]{
					"\"user_id\":" + Rpcoder.JsonExtensions.ToJson(UserId),
					"\"to_kakao_id\":" + Rpcoder.JsonExtensions.ToJson(ToKakaoId),
					"\"greeting_type\":" + Rpcoder.JsonExtensions.ToJson(GreetingType)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// カカオメッセージブロック情報取得
		/// </summary>
		public partial class KakaoMessageBlockRequest : IDummyRequest<KakaoMessageBlockResponse>
		{
			/// <summary>ユーザID</summary>
			public int UserId
			{
				get;
				set;
			}

			/// <summary>メッセージブロック状態（ブロックされている:true、ブロックされていない:false）</summary>
			public bool IsMessageBlocked
			{
				get;
				set;
			}

			/// <summary>更新要求か（送られなかった:false、送られた:true）</summary>
			public bool IsUpdate
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<KakaoMessageBlockResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// Both flags are always sent, so false is sent explicitly rather than left out.
				string[] parameters = new string[]{
					"\"user_id\":" + Rpcoder.JsonExtensions.ToJson(UserId),
					"\"is_message_blocked\":" + Rpcoder.JsonExtensions.ToJson(IsMessageBlocked),
					"\"is_update\":" + Rpcoder.JsonExtensions.ToJson(IsUpdate)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// 17/play USER_IDを取得
		/// </summary>
		public partial class Get1758playLoginTokenRequest : IDummyRequest<Get1758playLoginTokenResponse>
		{
			/// <summary>認証鍵</summary>
			public string OtPassword
			{
				get;
				set;
			}

			/// <summary>IPアドレス</summary>
			public string UserIp
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<Get1758playLoginTokenResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// The two strings go out as set, and nothing in this method checks their format.
				string[] parameters = new string[]{
					"\"ot_password\":" + Rpcoder.JsonExtensions.ToJson(OtPassword),
					"\"user_ip\":" + Rpcoder.JsonExtensions.ToJson(UserIp)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// 17/PLAY決制用トランザクション Transaction ID 取得
		/// </summary>
		public partial class Create1758playTransactionIDRequest : IDummyRequest<Create1758playTransactionIDResponse>
		{
			/// <summary>ユーザーID</summary>
			public int UserId
			{
				get;
				set;
			}

			/// <summary>ワールドID</summary>
			public int WorldId
			{
				get;
				set;
			}

			/// <summary>アイテムID（現金アイテム）</summary>
			public string ItemId
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<Create1758playTransactionIDResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// The payload shape matches CreateTstoreTransactionIDRequest: user_id, world_id,
				// item_id.
				string[] parameters = new string[]{
					"\"user_id\":" + Rpcoder.JsonExtensions.ToJson(UserId),
					"\"world_id\":" + Rpcoder.JsonExtensions.ToJson(WorldId),
					"\"item_id\":" + Rpcoder.JsonExtensions.ToJson(ItemId)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// 更新確認取得
		/// </summary>
		public partial class GetNoticeUpdateDateRequest : IDummyRequest<GetNoticeUpdateDateResponse>
		{
			/// <summary>Callback for success.</summary>
			public System.Action<GetNoticeUpdateDateResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// The parameter list is empty.
				string[] parameters = new string[]{
				};
				// string.Join over an empty array returns an empty string, so this always returns
				// {}.
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// おすすめ同盟を取得
		/// </summary>
		public partial class GetRecommendedAllianceRequest : IDummyRequest<GetRecommendedAllianceResponse>
		{
			/// <summary>Callback for success.</summary>
			public System.Action<GetRecommendedAllianceResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// No values are sent for this call.
				string[] parameters = new string[]{
				};
				// With no entries, the payload is always {}.
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// 参加依頼を送信
		/// </summary>
		public partial class RequestJoinAllianceRequest : IDummyRequest<RequestJoinAllianceResponse>
		{
			/// <summary>同盟ID</summary>
			public int AllianceId
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<RequestJoinAllianceResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// A single key is sent, with AllianceId as a number.
				string[] parameters = new string[]{
					"\"alliance_id\":" + Rpcoder.JsonExtensions.ToJson(AllianceId)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// ワールド一覧を取得
		/// </summary>
		public partial class GetGameWorldRequest : IDummyRequest<GetGameWorldResponse>
		{
			/// <summary>ログイントークン</summary>
			public string LoginToken
			{
				get;
				set;
			}

			/// <summary>バージョン情報</summary>
			public string ClientVersion
			{
				get;
				set;
			}

			/// <summary>契約書バージョン</summary>
			public string ContractVersion
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<GetGameWorldResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// Only client_version gets an explicit null check. The other two strings go
				// straight to ToJson, so their output when null depends on ToJson alone.
				string[] parameters = new string[]{
					"\"login_token\":" + Rpcoder.JsonExtensions.ToJson(LoginToken),
					"\"client_version\":" + (ClientVersion != null ? Rpcoder.JsonExtensions.ToJson(ClientVersion) : "null"),
					"\"contract_version\":" + Rpcoder.JsonExtensions.ToJson(ContractVersion)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// ログインログ
		/// </summary>
		public partial class UserLoginWorldRequest : IDummyRequest<UserLoginWorldResponse>
		{
			/// <summary>契約書バージョン</summary>
			public string ContractVersion
			{
				get;
				set;
			}

			/// <summary>ログイントークン</summary>
			public string LoginToken
			{
				get;
				set;
			}

			/// <summary>ワールドID</summary>
			public int WorldId
			{
				get;
				set;
			}

			/// <summary>端末名</summary>
			public string DeviceName
			{
				get;
				set;
			}

			/// <summary>端末トークン</summary>
			public string DeviceToken
			{
				get;
				set;
			}

			/// <summary>申し込み画面へ誘導しているかどうか</summary>
			public System.Nullable<bool> CanOffer
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<UserLoginWorldResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// WorldId is an int and so always has a value. DeviceToken and CanOffer are the
				// only entries mapped to JSON null when unset.
				string[] parameters = new string[]{
					"\"contract_version\":" + Rpcoder.JsonExtensions.ToJson(ContractVersion),
					"\"login_token\":" + Rpcoder.JsonExtensions.ToJson(LoginToken),
					"\"world_id\":" + Rpcoder.JsonExtensions.ToJson(WorldId),
					"\"device_name\":" + Rpcoder.JsonExtensions.ToJson(DeviceName),
					"\"device_token\":" + (DeviceToken != null ? Rpcoder.JsonExtensions.ToJson(DeviceToken) : "null"),
					"\"can_offer\":" + (CanOffer != null ? Rpcoder.JsonExtensions.ToJson(CanOffer) : "null")
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// お知らせ表示用
		/// </summary>
		public partial class GetDirectionInfoRequest : IDummyRequest<GetDirectionInfoResponse>
		{
			/// <summary>Callback for success.</summary>
			public System.Action<GetDirectionInfoResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// The parameter list is empty.
				string[] parameters = new string[]{
				};
				// This always returns {}.
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// ヤバージ移譲コードチェック
		/// </summary>
		public partial class CheckElnotixTransferCodeRequest : IDummyRequest<CheckElnotixTransferCodeResponse>
		{
			/// <summary>ヤバージ所有者ID　友引以外は0かnull(ハッシュ)</summary>
			public string FirstOwnerId
			{
				get;
				set;
			}

			/// <summary>ヤバージ移譲コード</summary>
			public string ElnotixTransferCode
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<CheckElnotixTransferCodeResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// Both values go straight to ToJson with no null branch, unlike the same two
				// fields in UserRegistRequest.
				string[] parameters = new string[]{
					"\"first_owner_id\":" + Rpcoder.JsonExtensions.ToJson(FirstOwnerId),
					"\"elnotix_transfer_code\":" + Rpcoder.JsonExtensions.ToJson(ElnotixTransferCode)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// 初回登録
		/// </summary>
		public partial class UserRegistRequest : IDummyRequest<UserRegistResponse>
		{
			/// <summary>招待コード</summary>
			public string InvitationCode
			{
				get;
				set;
			}

			/// <summary>ログイントークン</summary>
			public string LoginToken
			{
				get;
				set;
			}

			/// <summary>ユーザー名</summary>
			public string UserName
			{
				get;
				set;
			}

			/// <summary>カードNo</summary>
			public int CardNumber
			{
				get;
				set;
			}

			/// <summary>ワールドID</summary>
			public int WorldId
			{
				get;
				set;
			}

			/// <summary>家紋NO</summary>
			public int DirectionId
			{
				get;
				set;
			}

			/// <summary>端末名</summary>
			public string DeviceName
			{
				get;
				set;
			}

			/// <summary>端末トークン</summary>
			public string DeviceToken
			{
				get;
				set;
			}

			/// <summary>ヤバージ所有者ID　友引以外は0かnull(ハッシュ)</summary>
			public string FirstOwnerId
			{
				get;
				set;
			}

			/// <summary>ヤバージ移譲コード</summary>
			public string ElnotixTransferCode
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<UserRegistResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// The optional fields invitation_code, device_token, first_owner_id and
				// elnotix_transfer_code become the bare JSON null when unset. login_token,
				// user_name and device_name get no such check.
				string[] parameters = new string[]{
					"\"invitation_code\":" + (InvitationCode != null ? Rpcoder.JsonExtensions.ToJson(InvitationCode) : "null"),
					"\"login_token\":" + Rpcoder.JsonExtensions.ToJson(LoginToken),
					"\"user_name\":" + Rpcoder.JsonExtensions.ToJson(UserName),
					"\"card_number\":" + Rpcoder.JsonExtensions.ToJson(CardNumber),
					"\"world_id\":" + Rpcoder.JsonExtensions.ToJson(WorldId),
					"\"direction_id\":" + Rpcoder.JsonExtensions.ToJson(DirectionId),
					"\"device_name\":" + Rpcoder.JsonExtensions.ToJson(DeviceName),
					"\"device_token\":" + (DeviceToken != null ? Rpcoder.JsonExtensions.ToJson(DeviceToken) : "null"),
					"\"first_owner_id\":" + (FirstOwnerId != null ? Rpcoder.JsonExtensions.ToJson(FirstOwnerId) : "null"),
					"\"elnotix_transfer_code\":" + (ElnotixTransferCode != null ? Rpcoder.JsonExtensions.ToJson(ElnotixTransferCode) : "null")
				};
				// There are ten keys, all present on every call. A missing optional value shows up
				// as null, never as an absent key.
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// 区割・管理ワールド一覧を取得
		/// </summary>
		public partial class GetTakingOverWorldRequest : IDummyRequest<GetTakingOverWorldResponse>
		{
			/// <summary>ログイントークン</summary>
			public string LoginToken
			{
				get;
				set;
			}

			/// <summary>ワールドID</summary>
			public int WorldId
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<GetTakingOverWorldResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// This sends the login token together with the world id, as two keys.
				string[] parameters = new string[]{
					"\"login_token\":" + Rpcoder.JsonExtensions.ToJson(LoginToken),
					"\"world_id\":" + Rpcoder.JsonExtensions.ToJson(WorldId)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// 区割のカード情報を取得
		/// </summary>
		public partial class GetSubWorldCardCharacterRequest : IDummyRequest<GetSubWorldCardCharacterResponse>
		{
			/// <summary>ログイントークン</summary>
			public string LoginToken
			{
				get;
				set;
			}

			/// <summary>区割ワールドID</summary>
			public int SubWorldId
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<GetSubWorldCardCharacterResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// The key is sub_world_id, distinct from the world_id used elsewhere.
				string[] parameters = new string[]{
					"\"login_token\":" + Rpcoder.JsonExtensions.ToJson(LoginToken),
					"\"sub_world_id\":" + Rpcoder.JsonExtensions.ToJson(SubWorldId)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// 区割データ移行用登録
		/// </summary>
		public partial class TakeOverUserRegistRequest : IDummyRequest<TakeOverUserRegistResponse>
		{
			/// <summary>ログイントークン</summary>
			public string LoginToken
			{
				get;
				set;
			}

			/// <summary>ユーザー名</summary>
			public string UserName
			{
				get;
				set;
			}

			/// <summary>ワールドID</summary>
			public int WorldId
			{
				get;
				set;
			}

			/// <summary>選択ワールドID</summary>
			public int SelectWorldId
			{
				get;
				set;
			}

			/// <summary>家紋NO</summary>
			public int DirectionId
			{
				get;
				set;
			}

			/// <summary>端末名</summary>
			public string DeviceName
			{
				get;
				set;
			}

			/// <summary>端末トークン</summary>
			public string DeviceToken
			{
				get;
				set;
			}

			/// <summary>区割ワールドごとに取得したカードと武将とレベル</summary>
			public System.Collections.Generic.IEnumerable<string> SubWorldCards
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<TakeOverUserRegistResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// WorldId and SelectWorldId are sent side by side as separate keys, and nothing
				// here relates one to the other.
				string[] parameters = new string[]{
					"\"login_token\":" + Rpcoder.JsonExtensions.ToJson(LoginToken),
					"\"user_name\":" + Rpcoder.JsonExtensions.ToJson(UserName),
					"\"world_id\":" + Rpcoder.JsonExtensions.ToJson(WorldId),
					"\"select_world_id\":" + Rpcoder.JsonExtensions.ToJson(SelectWorldId),
					"\"direction_id\":" + Rpcoder.JsonExtensions.ToJson(DirectionId),
					"\"device_name\":" + Rpcoder.JsonExtensions.ToJson(DeviceName),
					"\"device_token\":" + (DeviceToken != null ? Rpcoder.JsonExtensions.ToJson(DeviceToken) : "null"),
					"\"sub_world_cards\":" + (SubWorldCards != null ? "[" + string.Join(",", System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(SubWorldCards, new System.Func<string, string>(i => Rpcoder.JsonExtensions.ToJson(i))))) + "]" : "null")
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// 生年月日 登録
		/// </summary>
		public partial class SetBirthdateRequest : IDummyRequest<SetBirthdateResponse>
		{
			/// <summary>生年月日</summary>
			public string Birthdate
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<SetBirthdateResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// Birthdate is sent as the string it holds, and no date format is applied or
				// checked here.
				string[] parameters = new string[]{
					"\"birthdate\":" + Rpcoder.JsonExtensions.ToJson(Birthdate)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// 移動時に確認する時に決定された時に使うAPI
		/// </summary>
		public partial class DispatchUnitRequest : IDummyRequest<DispatchUnitResponse>
		{
			/// <summary>ユニットID</summary>
			public int UnitId
			{
				get;
				set;
			}

			/// <summary>移動タイプ 1:通常移動、2:攻撃、3:空挺、4:伝令</summary>
			public int MoveType
			{
				get;
				set;
			}

			/// <summary>目的地X</summary>
			public int TargetX
			{
				get;
				set;
			}

			/// <summary>目的地Y</summary>
			public int TargetY
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<DispatchUnitResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// MoveType is sent as an int, and nothing here limits it to the types listed on
				// the property. TargetX and TargetY go out as plain numbers, with negatives and
				// zero passed unchanged.
				string[] parameters = new string[]{
					"\"unit_id\":" + Rpcoder.JsonExtensions.ToJson(UnitId),
					"\"move_type\":" + Rpcoder.JsonExtensions.ToJson(MoveType),
					"\"target_x\":" + Rpcoder.JsonExtensions.ToJson(TargetX),
					"\"target_y\":" + Rpcoder.JsonExtensions.ToJson(TargetY)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// 移動時に確認する時に決定された時に使うAPI
		/// </summary>
		public partial class DispatchWarUnitRequest : IDummyRequest<DispatchWarUnitResponse>
		{
			/// <summary>ユニットID</summary>
			public int UnitId
			{
				get;
				set;
			}

			/// <summary>移動タイプ 1:通常移動、2:攻撃、3:空挺、4:伝令</summary>
			public int MoveType
			{
				get;
				set;
			}

			/// <summary>目的地X</summary>
			public int TargetX
			{
				get;
				set;
			}

			/// <summary>目的地Y</summary>
			public int TargetY
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<DispatchWarUnitResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// The payload is identical to DispatchUnitRequest. Only the request and response
				// types differ.
				string[] parameters = new string[]{
					"\"unit_id\":" + Rpcoder.JsonExtensions.ToJson(UnitId),
					"\"move_type\":" + Rpcoder.JsonExtensions.ToJson(MoveType),
					"\"target_x\":" + Rpcoder.JsonExtensions.ToJson(TargetX),
					"\"target_y\":" + Rpcoder.JsonExtensions.ToJson(TargetY)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// 移動時に確認する時に決定された時に使うAPI
		/// </summary>
		public partial class DispatchStrifeUnitRequest : IDummyRequest<DispatchStrifeUnitResponse>
		{
			/// <summary>ユニットID</summary>
			public int UnitId
			{
				get;
				set;
			}

			/// <summary>移動タイプ 1:通常移動、2:攻撃、3:空挺、4:伝令</summary>
			public int MoveType
			{
				get;
				set;
			}

			/// <summary>目的地X</summary>
			public int TargetX
			{
				get;
				set;
			}

			/// <summary>目的地Y</summary>
			public int TargetY
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<DispatchStrifeUnitResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// The payload is identical to DispatchUnitRequest. Only the request and response
				// types differ.
				string[] parameters = new string[]{
					"\"unit_id\":" + Rpcoder.JsonExtensions.ToJson(UnitId),
					"\"move_type\":" + Rpcoder.JsonExtensions.ToJson(MoveType),
					"\"target_x\":" + Rpcoder.JsonExtensions.ToJson(TargetX),
					"\"target_y\":" + Rpcoder.JsonExtensions.ToJson(TargetY)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// ユニット移動用
		/// </summary>
		public partial class GetUnitTroopStatusRequest : IDummyRequest<GetUnitTroopStatusResponse>
		{
			/// <summary>村ID</summary>
			public int VillageId
			{
				get;
				set;
			}

			/// <summary>目的地X</summary>
			public int TargetX
			{
				get;
				set;
			}

			/// <summary>目的地Y</summary>
			public int TargetY
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<GetUnitTroopStatusResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// The keys are village_id, target_x and target_y, so this call carries no unit_id.
				string[] parameters = new string[]{
					"\"village_id\":" + Rpcoder.JsonExtensions.ToJson(VillageId),
					"\"target_x\":" + Rpcoder.JsonExtensions.ToJson(TargetX),
					"\"target_y\":" + Rpcoder.JsonExtensions.ToJson(TargetY)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// ユニット移動用
		/// </summary>
		public partial class GetWarUnitTroopStatusRequest : IDummyRequest<GetWarUnitTroopStatusResponse>
		{
			/// <summary>村ID</summary>
			public int VillageId
			{
				get;
				set;
			}

			/// <summary>目的地X</summary>
			public int TargetX
			{
				get;
				set;
			}

			/// <summary>目的地Y</summary>
			public int TargetY
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<GetWarUnitTroopStatusResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// The payload has the same three keys as GetUnitTroopStatusRequest.
				string[] parameters = new string[]{
					"\"village_id\":" + Rpcoder.JsonExtensions.ToJson(VillageId),
					"\"target_x\":" + Rpcoder.JsonExtensions.ToJson(TargetX),
					"\"target_y\":" + Rpcoder.JsonExtensions.ToJson(TargetY)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// ユニット移動用
		/// </summary>
		public partial class GetStrifeUnitTroopStatusRequest : IDummyRequest<GetStrifeUnitTroopStatusResponse>
		{
			/// <summary>村ID</summary>
			public int VillageId
			{
				get;
				set;
			}

			/// <summary>目的地X</summary>
			public int TargetX
			{
				get;
				set;
			}

			/// <summary>目的地Y</summary>
			public int TargetY
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<GetStrifeUnitTroopStatusResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// The payload has the same three keys as GetUnitTroopStatusRequest.
				string[] parameters = new string[]{
					"\"village_id\":" + Rpcoder.JsonExtensions.ToJson(VillageId),
					"\"target_x\":" + Rpcoder.JsonExtensions.ToJson(TargetX),
					"\"target_y\":" + Rpcoder.JsonExtensions.ToJson(TargetY)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// ユニットキャンセル用
		/// </summary>
		public partial class CancelQueueBattleRequest : IDummyRequest<CancelQueueBattleResponse>
		{
			/// <summary>キューID</summary>
			public int QueueId
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<CancelQueueBattleResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// Only the queue id is sent, and the cancel variants below build the same payload.
				string[] parameters = new string[]{
					"\"queue_id\":" + Rpcoder.JsonExtensions.ToJson(QueueId)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// ユニットキャンセル用
		/// </summary>
		public partial class CancelWarQueueBattleRequest : IDummyRequest<CancelWarQueueBattleResponse>
		{
			/// <summary>キューID</summary>
			public int QueueId
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<CancelWarQueueBattleResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// The payload is identical to CancelQueueBattleRequest.
				string[] parameters = new string[]{
					"\"queue_id\":" + Rpcoder.JsonExtensions.ToJson(QueueId)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// ユニットキャンセル用
		/// </summary>
		public partial class CancelStrifeQueueBattleRequest : IDummyRequest<CancelStrifeQueueBattleResponse>
		{
			/// <summary>キューID</summary>
			public int QueueId
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<CancelStrifeQueueBattleResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// The payload is identical to CancelQueueBattleRequest.
				string[] parameters = new string[]{
					"\"queue_id\":" + Rpcoder.JsonExtensions.ToJson(QueueId)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// 兵士生産！
		/// </summary>
		public partial class TrainTroopRequest : IDummyRequest<TrainTroopResponse>
		{
			/// <summary>カードID</summary>
			public int CardId
			{
				get;
				set;
			}

			/// <summary>生産数</summary>
			public int TrainCount
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<TrainTroopResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// TrainCount goes out as given, and no lower or upper bound is applied here.
				string[] parameters = new string[]{
					"\"card_id\":" + Rpcoder.JsonExtensions.ToJson(CardId),
					"\"train_count\":" + Rpcoder.JsonExtensions.ToJson(TrainCount)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// 兵士生産キャンセル
		/// </summary>
		public partial class CancelTrainTroopRequest : IDummyRequest<CancelTrainTroopResponse>
		{
			/// <summary>キューID</summary>
			public int QueueId
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<CancelTrainTroopResponse> Success
			{
				get;
				set;
			}

			/// <summary>Callback for error.</summary>
			public RpcoderErrorHandler Error
			{
				get;
				set;
			}

			/// <summary>FormatterInherentJsonSerializer will call this method to convert the request structure into JSON.</summary>
			public override string ToString()
			{
				// Only queue_id is sent, in the same shape as the battle-queue cancels.
				string[] parameters = new string[]{
					"\"queue_id\":" + Rpcoder.JsonExtensions.ToJson(QueueId)
				};
				return "{" + string.Join(",", parameters) + "}";
			}
		}

		/// <summary>
		/// カード詳細
		/// </summary>
		public partial class GetCardCharacterRequest : IDummyRequest<GetCardCharacterResponse>
		{
			/// <summary>カードNOID</summary>
			public System.Collections.Generic.IEnumerable<System.Nullable<int>> CardId
			{
				get;
				set;
			}

			/// <summary>出陣操作をしているカードか</summary>
			public System.Nullable<int> DeckType
			{
				get;
				set;
			}

			/// <summary>Callback for success.</summary>
			public System.Action<GetCardCharacterResponse> Success
			{
				get;
				set;
			}
		}
	}
}
