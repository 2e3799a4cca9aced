/*
 * Converts the Rarity, Element, BaseCaptureState and AlliancePost enums, and a set of login,
 * payment, greeting and alliance response types, between C# values and LitJson data through
 * overloads of one static partial extension class. Enums are written as their integer values, both
 * into JsonData and into JSON text, and are read back by casting the integer held in the JsonData.
 * Reading uses Create overloads that differ only in the type of a second argument that is never
 * read, so a caller picks the target type by passing a typed null or default value. Response
 * readers call those same overloads for nested objects and lists. A null JsonData, or one of the
 * wrong shape, gives null for lists and responses and a fallback value for plain enums.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public static partial class JsonExtensions
	{
		#region Rarity

		/// <summary>
		/// Maps each element to its integer, or to a null int when it has no value, so a missing
		/// entry stays null in the result instead of turning into a number. The generic list helper
		/// builds the JsonData shape itself.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<Rarity?> list)
		{
			return list.ToJsonData(x => (x.HasValue) ? (int)x : (int?)null);
		}

		/// <summary>
		/// Serializes each element with the single-value ToJson overload and passes the strings to
		/// the generic list helper, so one element is written the same way as a single value.
		/// </summary>
		public static string ToJson(this IEnumerable<Rarity> list)
		{
			return list.ToJson(x => x.ToJson());
		}

		/// <summary>
		/// Each element goes through the nullable single-value overload, so elements with no value
		/// take whatever form that overload writes.
		/// </summary>
		public static string ToJson(this IEnumerable<Rarity?> list)
		{
			return list.ToJson(x => x.ToJson());
		}
		
		/// <summary>
		/// The dummy argument is never read; only its static type selects this overload, so callers
		/// pass default(Rarity). A null JsonData gives default(Rarity), the zero value. Any other
		/// input is cast from its integer with no range check, so 7 becomes (Rarity)7 whether or
		/// not a member has that value.
		/// </summary>
		public static Rarity Create(this JsonData jsonData, Rarity dummy)
		{
			if (jsonData == null) {
				return default(Rarity);
			}
			
			return (Rarity)(int)jsonData;
		}
		
		/// <summary>
		/// There is no null test here. The result depends entirely on the int? conversion: a
		/// conversion with no value gives a null Rarity?, and a value such as 2 gives (Rarity)2.
		/// </summary>
		public static Rarity? Create(this JsonData jsonData, Rarity? dummy)
		{
			var i = (int?)jsonData;
			
			return !i.HasValue ? null : (Rarity?)i.Value;
		}

		/// <summary>
		/// Returns null, not an empty list, when the input is null or is not an array, while an
		/// empty array gives an empty list. Each element is read with the non-nullable overload, so
		/// an element that is a null reference becomes default(Rarity).
		/// </summary>
		public static List<Rarity> Create(this JsonData jsonData, List<Rarity> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) {
				return null;
			}
			
			var list = new List<Rarity>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(jsonData[i].Create(default(Rarity)));
			}
			return list;
		}
		
		/// <summary>
		/// Walks the array like the non-nullable reader, but reads each element with the nullable
		/// overload, which keeps positions and nulls. For example, an array holding 1, no value and
		/// 3 gives a three-item list with null in the middle.
		/// </summary>
		public static List<Rarity?> Create(this JsonData jsonData, List<Rarity?> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) {
				return null;
			}
			
			var list = new List<Rarity?>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(jsonData[i].Create((Rarity?)null));
			}
			return list;
		}
		
		#endregion
		
		#region Element
		/// <summary>
		/// Each named case and the fallback return string.Empty, so every value gives an empty
		/// description, including an integer that matches no member.
		/// </summary>
		public static string GetDescription(this Element item)
		{
			switch (item) {
			case Element.None:
				return string.Empty;
			case Element.Fire:
				return string.Empty;
			case Element.Water:
				return string.Empty;
			case Element.Wind:
				return string.Empty;
			case Element.Earth:
				return string.Empty;
			case Element.Light:
				return string.Empty;
			case Element.Dark:
				return string.Empty;
			}

			return string.Empty;
		}

		/// <summary>
		/// Returns the enum's integer, which the JsonData return type takes through an implicit
		/// conversion. The member's name never appears in the output.
		/// </summary>
		public static JsonData ToJsonData(this Element item)
		{
			return (int)item;
		}

		/// <summary>
		/// A missing value is converted as a null int, so the JsonData records that no value is
		/// present instead of writing an integer.
		/// </summary>
		public static JsonData ToJsonData(this Element? item)
		{
			return (item.HasValue) ? (int)item : (int?)null;
		}

		/// <summary>
		/// Writes the integer form as JSON text. For example, an Element whose value is 3 is
		/// written as the text for 3, not as the member name.
		/// </summary>
		public static string ToJson(this Element item)
		{
			return ((int)item).ToJson();
		}

		/// <summary>
		/// An empty nullable becomes the literal text null. A present value reuses the non-nullable
		/// overload, so both overloads write the same text for the same value.
		/// </summary>
		public static string ToJson(this Element? item)
		{
			return (item.HasValue) ? item.Value.ToJson() : "null";
		}

		public static JsonData ToJsonData(this IEnumerable<Element> list)
		{
			return list.ToJsonData(x => (int)x);
		}

		public static JsonData ToJsonData(this IEnumerable<Element?> list)
		{
			// Casting each element to int? keeps missing values as null entries rather than
			// dropping them or writing zero.
			return list.ToJsonData(x => (int?)x);
		}

		public static string ToJson(this IEnumerable<Element> list)
		{
			return list.ToJson(x => x.ToJson());
		}

		public static string ToJson(this IEnumerable<Element?> list)
		{
			return list.ToJson(x => x.ToJson());
		}
		
		/// <summary>
		/// A null JsonData gives the named member Element.None, while the Rarity reader gives
		/// default(Rarity). The two rules match only when None is the member whose value is zero.
		/// Any other integer is cast unchecked.
		/// </summary>
		public static Element Create(this JsonData jsonData, Element dummy)
		{
			if (jsonData == null) {
				return Element.None;
			}
			
			return (Element)(int)jsonData;
		}
		
		/// <summary>
		/// Like the Rarity version, this relies on the int? conversion alone to decide between null
		/// and a cast value.
		/// </summary>
		public static Element? Create(this JsonData jsonData, Element? dummy)
		{
			var i = (int?)jsonData;
			
			return !i.HasValue ? null : (Element?)i.Value;
		}

		/// <summary>
		/// Passes Element.None as the dummy only so the compiler picks the scalar overload. Null
		/// elements therefore come back as Element.None.
		/// </summary>
		public static List<Element> Create(this JsonData jsonData, List<Element> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) {
				return null;
			}
			
			var list = new List<Element>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(jsonData[i].Create(Element.None));
			}
			return list;
		}
		
		/// <summary>
		/// Reads each element through the nullable scalar overload, so an element with no value
		/// stays null at its position. A null or non-array input gives null.
		/// </summary>
		public static List<Element?> Create(this JsonData jsonData, List<Element?> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) {
				return null;
			}
			
			var list = new List<Element?>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(jsonData[i].Create((Element?)null));
			}
			return list;
		}
		
		#endregion

		#region BaseCaptureState
		/// <summary>
		/// Follows the same pattern as the Element description: all three named cases and the
		/// fallback return string.Empty.
		/// </summary>
		public static string GetDescription(this BaseCaptureState item)
		{
			switch (item) {
			case BaseCaptureState.None:
				return string.Empty;
			case BaseCaptureState.NpcStaying:
				return string.Empty;
			case BaseCaptureState.Destroying:
				return string.Empty;
			}

			return string.Empty;
		}

		public static JsonData ToJsonData(this BaseCaptureState item)
		{
			return (int)item;
		}

		public static JsonData ToJsonData(this BaseCaptureState? item)
		{
			// A missing value becomes a null int, so no state number is written for it.
			return (item.HasValue) ? (int)item : (int?)null;
		}

		public static string ToJson(this BaseCaptureState item)
		{
			return ((int)item).ToJson();
		}

		public static string ToJson(this BaseCaptureState? item)
		{
			// No value gives the literal text null. Otherwise the integer text comes from the
			// non-nullable overload.
			return (item.HasValue) ? item.Value.ToJson() : "null";
		}

		public static JsonData ToJsonData(this IEnumerable<BaseCaptureState> list)
		{
			return list.ToJsonData(x => (int)x);
		}

		public static JsonData ToJsonData(this IEnumerable<BaseCaptureState?> list)
		{
			return list.ToJsonData(x => (int?)x);
		}

		public static string ToJson(this IEnumerable<BaseCaptureState> list)
		{
			return list.ToJson(x => x.ToJson());
		}

		public static string ToJson(this IEnumerable<BaseCaptureState?> list)
		{
			return list.ToJson(x => x.ToJson());
		}
		
		/// <summary>
		/// A null JsonData falls back to BaseCaptureState.None. Any other input is cast from its
		/// integer without checking that a member with that value exists.
		/// </summary>
		public static BaseCaptureState Create(this JsonData jsonData, BaseCaptureState dummy)
		{
			if (jsonData == null) {
				return BaseCaptureState.None;
			}
			
			return (BaseCaptureState)(int)jsonData;
		}
		
		public static BaseCaptureState? Create(this JsonData jsonData, BaseCaptureState? dummy)
		{
			var i = (int?)jsonData;
			
			return !i.HasValue ? null : (BaseCaptureState?)i.Value;
		}

		/// <summary>
		/// Null or non-array input gives null. Elements that are null references become
		/// BaseCaptureState.None.
		/// </summary>
		public static List<BaseCaptureState> Create(this JsonData jsonData, List<BaseCaptureState> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) {
				return null;
			}
			
			var list = new List<BaseCaptureState>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(jsonData[i].Create(BaseCaptureState.None));
			}
			return list;
		}
		
		/// <summary>
		/// Nullable elements keep their nulls and positions, so the list has the same length as the
		/// array.
		/// </summary>
		public static List<BaseCaptureState?> Create(this JsonData jsonData, List<BaseCaptureState?> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) {
				return null;
			}
			
			var list = new List<BaseCaptureState?>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(jsonData[i].Create((BaseCaptureState?)null));
			}
			return list;
		}
		
		#endregion

		#region AlliancePost
		/// <summary>
		/// Every post, named or not, gets an empty description from a case or from the fallback.
		/// </summary>
		public static string GetDescription(this AlliancePost item)
		{
			switch (item) {
			case AlliancePost.None:
				return string.Empty;
			case AlliancePost.Leader:
				return string.Empty;
			case AlliancePost.SubLeader:
				return string.Empty;
			case AlliancePost.Strategist:
				return string.Empty;
			case AlliancePost.Diplomat:
				return string.Empty;
			}

			return string.Empty;
		}

		public static JsonData ToJsonData(this AlliancePost item)
		{
			return (int)item;
		}

		public static JsonData ToJsonData(this AlliancePost? item)
		{
			return (item.HasValue) ? (int)item : (int?)null;
		}

		public static string ToJson(this AlliancePost item)
		{
			return ((int)item).ToJson();
		}

		public static string ToJson(this AlliancePost? item)
		{
			// An absent post is written as the literal text null, not as the integer of
			// AlliancePost.None.
			return (item.HasValue) ? item.Value.ToJson() : "null";
		}

		public static JsonData ToJsonData(this IEnumerable<AlliancePost> list)
		{
			return list.ToJsonData(x => (int)x);
		}

		public static JsonData ToJsonData(this IEnumerable<AlliancePost?> list)
		{
			return list.ToJsonData(x => (int?)x);
		}

		public static string ToJson(this IEnumerable<AlliancePost> list)
		{
			return list.ToJson(x => x.ToJson());
		}

		public static string ToJson(this IEnumerable<AlliancePost?> list)
		{
			return list.ToJson(x => x.ToJson());
		}
		
		/// <summary>
		/// A null JsonData gives AlliancePost.None. Other input is cast from its integer, so an
		/// unexpected number such as 9 becomes (AlliancePost)9 rather than an error here.
		/// </summary>
		public static AlliancePost Create(this JsonData jsonData, AlliancePost dummy)
		{
			if (jsonData == null) {
				return AlliancePost.None;
			}
			
			return (AlliancePost)(int)jsonData;
		}
		
		public static AlliancePost? Create(this JsonData jsonData, AlliancePost? dummy)
		{
			var i = (int?)jsonData;
			
			return !i.HasValue ? null : (AlliancePost?)i.Value;
		}

		/// <summary>
		/// Reads each element with the scalar reader, so null elements become AlliancePost.None.
		/// Null or non-array input gives null.
		/// </summary>
		public static List<AlliancePost> Create(this JsonData jsonData, List<AlliancePost> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) {
				return null;
			}
			
			var list = new List<AlliancePost>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(jsonData[i].Create(AlliancePost.None));
			}
			return list;
		}
		
		/// <summary>
		/// Keeps element nulls. The cast of null to AlliancePost? only chooses the nullable
		/// overload.
		/// </summary>
		public static List<AlliancePost?> Create(this JsonData jsonData, List<AlliancePost?> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) {
				return null;
			}
			
			var list = new List<AlliancePost?>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(jsonData[i].Create((AlliancePost?)null));
			}
			return list;
		}
		
		#endregion

		#region Response
		#region GetForceLoginWorldResponse

		/// <summary>
		/// A null response gives the literal text null. Otherwise the text comes from the response
		/// type's own ToString, so any change there changes this output. The same holds for every
		/// response writer below.
		/// </summary>
		public static string ToJson(this GetForceLoginWorldResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		/// <summary>
		/// Any input that is not a JSON object, including arrays and scalars, gives null. The
		/// game_world value goes through the List&lt;GameWorld&gt; Create overload, chosen by the
		/// typed null argument.
		/// </summary>
		public static GetForceLoginWorldResponse Create(this JsonData jsonData, GetForceLoginWorldResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new GetForceLoginWorldResponse()
			{
				GameWorld = jsonData.GetValueOrDefault("game_world").Create((List<GameWorld>)null)
			};
		}
		#endregion

		#region GetForceLoginUserResponse

		public static string ToJson(this GetForceLoginUserResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		/// <summary>
		/// The user value is read through the List&lt;SimpleUser&gt; overload, again chosen only by
		/// the cast null.
		/// </summary>
		public static GetForceLoginUserResponse Create(this JsonData jsonData, GetForceLoginUserResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new GetForceLoginUserResponse()
			{
				User = jsonData.GetValueOrDefault("user").Create((List<SimpleUser>)null)
			};
		}
		#endregion

		#region ForceLoginResponse

		public static string ToJson(this ForceLoginResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static ForceLoginResponse Create(this JsonData jsonData, ForceLoginResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// login_user_info is read as a nested LoginUserInfo through its own Create overload.
			// collabo_id uses a nullable int cast, unlike the plain int casts elsewhere.
			return new ForceLoginResponse()
			{
				LoginUserInfo = jsonData.GetValueOrDefault("login_user_info").Create((LoginUserInfo)null),
				CollaboId = (int?)jsonData.GetValueOrDefault("collabo_id")
			};
		}
		#endregion

		#region UserLoginGameOAuthResponse

		public static string ToJson(this UserLoginGameOAuthResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static UserLoginGameOAuthResponse Create(this JsonData jsonData, UserLoginGameOAuthResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Reads four fields by their snake_case keys: two strings and two flags with plain
			// bool casts. The key text must match the incoming JSON exactly, or the field is read
			// from whatever GetValueOrDefault returns for a missing key.
			return new UserLoginGameOAuthResponse()
			{
				LoginToken = (string)jsonData.GetValueOrDefault("login_token"),
				AgreementFlg = (bool)jsonData.GetValueOrDefault("agreement_flg"),
				IsActivated = (bool)jsonData.GetValueOrDefault("is_activated"),
				FirstOwnerId = (string)jsonData.GetValueOrDefault("first_owner_id")
			};
		}
		#endregion

		#region GetFacebookLoginTokenResponse

		public static string ToJson(this GetFacebookLoginTokenResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		/// <summary>
		/// Reads only the login_token key, the same key used by the Kakao, Mobage-authorize and
		/// 1758play readers.
		/// </summary>
		public static GetFacebookLoginTokenResponse Create(this JsonData jsonData, GetFacebookLoginTokenResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new GetFacebookLoginTokenResponse()
			{
				LoginToken = (string)jsonData.GetValueOrDefault("login_token")
			};
		}
		#endregion

		#region GetKakaoLoginTokenResponse

		public static string ToJson(this GetKakaoLoginTokenResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static GetKakaoLoginTokenResponse Create(this JsonData jsonData, GetKakaoLoginTokenResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Has the same single-field shape as the Facebook reader, mapping login_token to
			// LoginToken.
			return new GetKakaoLoginTokenResponse()
			{
				LoginToken = (string)jsonData.GetValueOrDefault("login_token")
			};
		}
		#endregion

		#region UserLoginGameOAuthDenaResponse

		public static string ToJson(this UserLoginGameOAuthDenaResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static UserLoginGameOAuthDenaResponse Create(this JsonData jsonData, UserLoginGameOAuthDenaResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Reads the token and agreement flag only. It lacks the activation and owner fields of
			// the general OAuth response.
			return new UserLoginGameOAuthDenaResponse()
			{
				LoginToken = (string)jsonData.GetValueOrDefault("login_token"),
				AgreementFlg = (bool)jsonData.GetValueOrDefault("agreement_flg")
			};
		}
		#endregion

		#region GetOAuthTokenMobageNativeResponse

		public static string ToJson(this GetOAuthTokenMobageNativeResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static GetOAuthTokenMobageNativeResponse Create(this JsonData jsonData, GetOAuthTokenMobageNativeResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// The key is oauth_token, while the property is spelled OauthToken.
			return new GetOAuthTokenMobageNativeResponse()
			{
				OauthToken = (string)jsonData.GetValueOrDefault("oauth_token")
			};
		}
		#endregion

		#region AuthorizeMobageNativeResponse

		public static string ToJson(this AuthorizeMobageNativeResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static AuthorizeMobageNativeResponse Create(this JsonData jsonData, AuthorizeMobageNativeResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Maps the token to LoginToken, not to the OauthToken property of the previous
			// response.
			return new AuthorizeMobageNativeResponse()
			{
				LoginToken = (string)jsonData.GetValueOrDefault("login_token")
			};
		}
		#endregion

		#region CreateTransactionMobageNativeResponse

		public static string ToJson(this CreateTransactionMobageNativeResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static CreateTransactionMobageNativeResponse Create(this JsonData jsonData, CreateTransactionMobageNativeResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// The transaction_id string is copied as is; no format is checked.
			return new CreateTransactionMobageNativeResponse()
			{
				TransactionId = (string)jsonData.GetValueOrDefault("transaction_id")
			};
		}
		#endregion

		#region ChargeCpMobageNativeResponse

		public static string ToJson(this ChargeCpMobageNativeResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static ChargeCpMobageNativeResponse Create(this JsonData jsonData, ChargeCpMobageNativeResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// user_point is read as a nested UserPoint through its Create overload. The T-store
			// charge readers use the same key and overload.
			return new ChargeCpMobageNativeResponse()
			{
				UserPoint = jsonData.GetValueOrDefault("user_point").Create((UserPoint)null)
			};
		}
		#endregion

		#region SendInviteMobageNativeResponse

		public static string ToJson(this SendInviteMobageNativeResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static SendInviteMobageNativeResponse Create(this JsonData jsonData, SendInviteMobageNativeResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// All three counts use plain int casts, so each key is read as a required integer.
			return new SendInviteMobageNativeResponse()
			{
				InviteCnt = (int)jsonData.GetValueOrDefault("invite_cnt"),
				AlreadyCnt = (int)jsonData.GetValueOrDefault("already_cnt"),
				PresentCnt = (int)jsonData.GetValueOrDefault("present_cnt")
			};
		}
		#endregion

		#region GetBeforeExaminationMobageNativeResponse

		public static string ToJson(this GetBeforeExaminationMobageNativeResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static GetBeforeExaminationMobageNativeResponse Create(this JsonData jsonData, GetBeforeExaminationMobageNativeResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Both flags are plain bool casts read from their snake_case keys.
			return new GetBeforeExaminationMobageNativeResponse()
			{
				IsIosSandboxMode = (bool)jsonData.GetValueOrDefault("is_ios_sandbox_mode"),
				IsBeforeExamination = (bool)jsonData.GetValueOrDefault("is_before_examination")
			};
		}
		#endregion

		#region UpdateLoginInfoMobageNativeResponse

		public static string ToJson(this UpdateLoginInfoMobageNativeResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static UpdateLoginInfoMobageNativeResponse Create(this JsonData jsonData, UpdateLoginInfoMobageNativeResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// The key carries a new_ prefix and maps to NewLoginToken, not to LoginToken.
			return new UpdateLoginInfoMobageNativeResponse()
			{
				NewLoginToken = (string)jsonData.GetValueOrDefault("new_login_token")
			};
		}
		#endregion

		#region CreateTstoreTransactionIDResponse

		public static string ToJson(this CreateTstoreTransactionIDResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static CreateTstoreTransactionIDResponse Create(this JsonData jsonData, CreateTstoreTransactionIDResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Reads the tid key into Tid, the same mapping as the 1758play transaction reader.
			return new CreateTstoreTransactionIDResponse()
			{
				Tid = (string)jsonData.GetValueOrDefault("tid")
			};
		}
		#endregion

		#region ChargeCpTStoreResponse

		public static string ToJson(this ChargeCpTStoreResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static ChargeCpTStoreResponse Create(this JsonData jsonData, ChargeCpTStoreResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Combines three scalar fields, an int status and two strings, with a nested UserPoint
			// read through its own overload.
			return new ChargeCpTStoreResponse()
			{
				Status = (int)jsonData.GetValueOrDefault("status"),
				Detail = (string)jsonData.GetValueOrDefault("detail"),
				Message = (string)jsonData.GetValueOrDefault("message"),
				UserPoint = jsonData.GetValueOrDefault("user_point").Create((UserPoint)null)
			};
		}
		#endregion

		#region ChargeCpTStoreFromUnsolvedResponse

		public static string ToJson(this ChargeCpTStoreFromUnsolvedResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static ChargeCpTStoreFromUnsolvedResponse Create(this JsonData jsonData, ChargeCpTStoreFromUnsolvedResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// item_id_lst is handled differently from the other lists here. Its presence is
			// checked first and an absent key gives null. A present value is written back to JSON
			// text and parsed with JsonMapper.ToObject<List<string>>, instead of going through a
			// Create overload.
			return new ChargeCpTStoreFromUnsolvedResponse()
			{
				ItemIdLst = jsonData.ContainsKey("item_id_lst") ? JsonMapper.ToObject<List<string>>(jsonData["item_id_lst"].ToJson()) : null,
				UserPoint = jsonData.GetValueOrDefault("user_point").Create((UserPoint)null)
			};
		}
		#endregion

		#region GetKakaoFriendsInfoResponse

		public static string ToJson(this GetKakaoFriendsInfoResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static GetKakaoFriendsInfoResponse Create(this JsonData jsonData, GetKakaoFriendsInfoResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// friends_info_list is read through the List<KakaoFriendInfo> overload. Null or
			// non-object input gives null for the whole response.
			return new GetKakaoFriendsInfoResponse()
			{
				FriendsInfoList = jsonData.GetValueOrDefault("friends_info_list").Create((List<KakaoFriendInfo>)null)
			};
		}
		#endregion

		#region GetKakaoGreetingCountResponse

		public static string ToJson(this GetKakaoGreetingCountResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static GetKakaoGreetingCountResponse Create(this JsonData jsonData, GetKakaoGreetingCountResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// The three daily fields use plain int and string casts. The monthly counts,
			// friend_update_count and has_present use nullable casts, so those properties are
			// nullable. Both reset times stay as strings and are not parsed into dates.
			return new GetKakaoGreetingCountResponse()
			{
				GreetingCount = (int)jsonData.GetValueOrDefault("greeting_count"),
				GreetingMaxCount = (int)jsonData.GetValueOrDefault("greeting_max_count"),
				GreetingResetTime = (string)jsonData.GetValueOrDefault("greeting_reset_time"),
				MonthlyGreetingCount = (int?)jsonData.GetValueOrDefault("monthly_greeting_count"),
				MonthlyGreetingMaxCount = (int?)jsonData.GetValueOrDefault("monthly_greeting_max_count"),
				MonthlyGreetingResetTime = (string)jsonData.GetValueOrDefault("monthly_greeting_reset_time"),
				FriendUpdateCount = (int?)jsonData.GetValueOrDefault("friend_update_count"),
				HasPresent = (bool?)jsonData.GetValueOrDefault("has_present")
			};
		}
		#endregion

		#region IsSendKakaoGreetingResponse

		public static string ToJson(this IsSendKakaoGreetingResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static IsSendKakaoGreetingResponse Create(this JsonData jsonData, IsSendKakaoGreetingResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// The single flag uses a plain bool cast.
			return new IsSendKakaoGreetingResponse()
			{
				IsSendGreeting = (bool)jsonData.GetValueOrDefault("is_send_greeting")
			};
		}
		#endregion

		#region SetKakaoGreetingNoticeResponse

		public static string ToJson(this SetKakaoGreetingNoticeResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static SetKakaoGreetingNoticeResponse Create(this JsonData jsonData, SetKakaoGreetingNoticeResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// greeting_reward is read through the List<RewardItem> overload selected by the cast
			// null.
			return new SetKakaoGreetingNoticeResponse()
			{
				GreetingReward = jsonData.GetValueOrDefault("greeting_reward").Create((List<RewardItem>)null)
			};
		}
		#endregion

		#region KakaoMessageBlockResponse

		public static string ToJson(this KakaoMessageBlockResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static KakaoMessageBlockResponse Create(this JsonData jsonData, KakaoMessageBlockResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Copies is_message_blocked into IsMessageBlocked with a plain bool cast.
			return new KakaoMessageBlockResponse()
			{
				IsMessageBlocked = (bool)jsonData.GetValueOrDefault("is_message_blocked")
			};
		}
		#endregion

		#region Get1758playLoginTokenResponse

		public static string ToJson(this Get1758playLoginTokenResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static Get1758playLoginTokenResponse Create(this JsonData jsonData, Get1758playLoginTokenResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// The key hagame_accountId is mixed case, unlike the snake_case hagame_userid beside
			// it, and must stay exactly as written. The user id is read as an int and the account
			// id as a string.
			return new Get1758playLoginTokenResponse()
			{
				LoginToken = (string)jsonData.GetValueOrDefault("login_token"),
				HagameUserid = (int)jsonData.GetValueOrDefault("hagame_userid"),
				HagameAccountId = (string)jsonData.GetValueOrDefault("hagame_accountId")
			};
		}
		#endregion

		#region Create1758playTransactionIDResponse

		public static string ToJson(this Create1758playTransactionIDResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static Create1758playTransactionIDResponse Create(this JsonData jsonData, Create1758playTransactionIDResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Maps tid to Tid, as the T-store transaction reader does.
			return new Create1758playTransactionIDResponse()
			{
				Tid = (string)jsonData.GetValueOrDefault("tid")
			};
		}
		#endregion

		#region GetNoticeUpdateDateResponse

		public static string ToJson(this GetNoticeUpdateDateResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static GetNoticeUpdateDateResponse Create(this JsonData jsonData, GetNoticeUpdateDateResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// update_date is kept as a raw string; any date parsing happens elsewhere.
			return new GetNoticeUpdateDateResponse()
			{
				UpdateDate = (string)jsonData.GetValueOrDefault("update_date")
			};
		}
		#endregion

		#region GetRecommendedAllianceResponse

		public static string ToJson(this GetRecommendedAllianceResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static GetRecommendedAllianceResponse Create(this JsonData jsonData, GetRecommendedAllianceResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Reads a list of RecommendedAlliance through its overload, plus a plain warning_text
			// string.
			return new GetRecommendedAllianceResponse()
			{
				RecommendedAlliance = jsonData.GetValueOrDefault("recommended_alliance").Create((List<RecommendedAlliance>)null),
				WarningText = (string)jsonData.GetValueOrDefault("warning_text")
			};
		}
		#endregion

		#region RequestJoinAllianceResponse

		public static string ToJson(this RequestJoinAllianceResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static RequestJoinAllianceResponse Create(this JsonData jsonData, RequestJoinAllianceResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Reads no fields. Any JSON object, even an empty one, gives a new empty response,
			// while null or non-object input gives null.
			return new RequestJoinAllianceResponse();
		}
		#endregion

		#region GetGameWorldResponse

		public static string ToJson(this GetGameWorldResponse item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static GetGameWorldResponse Create(this JsonData jsonData, GetGameWorldResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Uses the same key and the same List<GameWorld> overload as the force-login world
			// reader, so both responses read game_world identically.
			return new GetGameWorldResponse()
			{
				GameWorld = jsonData.GetValueOrDefault("game_world").Create((List<GameWorld>)null)
			};
		}
		#endregion

		#region UserLoginWorldResponse

		/// <summary>
		/// A null response gives the literal text null, and otherwise the text comes from the
		/// type's ToString, matching the other response writers.
		/// </summary>
		public static string ToJson(this UserLoginWorldResponse item)
		{
			return item == null ? "null" : item.ToString();
		}
		#endregion
		#endregion
	}
}
