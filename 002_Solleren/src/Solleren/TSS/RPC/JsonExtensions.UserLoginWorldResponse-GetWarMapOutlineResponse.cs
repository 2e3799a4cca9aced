/*
 * Turns parsed JSON objects from RPC replies into typed response objects, and turns those objects
 * back into text. Each response type gets a Create extension on JsonData whose second argument is
 * a typed null, used only to pick the overload. Create returns null for anything that is not a
 * JSON object. Otherwise it reads fixed snake_case keys into the matching properties and hands
 * nested objects and lists to the Create overload for their own type. Each ToJson extension defers
 * to the object's ToString and writes the JSON literal null for a null reference; the methods
 * share no state, so call order does not matter.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public static partial class JsonExtensions
	{
		/// <summary>
		/// Builds the login-to-world response. The dummy argument is never read: a call like
		/// data.Create((UserLoginWorldResponse)null) exists only so C# can choose this overload
		/// among the many Create extensions with the same first parameter. The result is null when
		/// the node is null or is an array, string, number or bool, so callers must check for null
		/// before reading properties.
		/// </summary>
		public static UserLoginWorldResponse Create(this JsonData jsonData, UserLoginWorldResponse dummy)
		{
			// Both checks are needed: the null test covers an absent node, and IsObject rejects a
			// node of another JSON kind, so a reply of [] yields null rather than a response
			// object.
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Only the listed keys are read, so extra keys in the object are ignored. The
			// birthdate, purchase amount and the three war times stay as strings and are not
			// parsed into dates or numbers here. The login_user_info node goes through the
			// LoginUserInfo overload, so its parsing rules live there.
			return new UserLoginWorldResponse {
				IsHistoryMode = (bool)jsonData.GetValueOrDefault("is_history_mode"),
				LoginUserInfo = jsonData.GetValueOrDefault("login_user_info").Create((LoginUserInfo)null),
				Birthdate = (string)jsonData.GetValueOrDefault("birthdate"),
				TotalPurchaseAmount = (string)jsonData.GetValueOrDefault("total_purchase_amount"),
				WarMatchingTime = (string)jsonData.GetValueOrDefault("war_matching_time"),
				WarStartTime = (string)jsonData.GetValueOrDefault("war_start_time"),
				WarEndTime = (string)jsonData.GetValueOrDefault("war_end_time"),
				CollaboId = (int?)jsonData.GetValueOrDefault("collabo_id")
			};
		}

		/// <summary>
		/// Text form of a direction-info response; a non-null item yields whatever its ToString
		/// returns, so the format is set by the response type, not by this method.
		/// </summary>
		public static string ToJson(this GetDirectionInfoResponse item)
		{
			// The null check comes first, so a null argument never reaches ToString and gives the
			// four-character JSON token null instead of an empty string.
			return item != null ? item.ToString() : "null";
		}

		public static GetDirectionInfoResponse Create(this JsonData jsonData, GetDirectionInfoResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// enabled_direction_ids is not read through GetValueOrDefault. When the key is
			// present, its node is written back to JSON text and parsed again by
			// JsonMapper.ToObject into a List<int>; for example, [2,5] becomes a two-item list.
			// When the key is absent the property is null, which stays distinct from the empty
			// list that [] produces.
			return new GetDirectionInfoResponse {
				EnabledDirectionIds = jsonData.ContainsKey("enabled_direction_ids") ? JsonMapper.ToObject<List<int>>(jsonData["enabled_direction_ids"].ToJson()) : null
			};
		}

		public static string ToJson(this CheckElnotixTransferCodeResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static CheckElnotixTransferCodeResponse Create(this JsonData jsonData, CheckElnotixTransferCodeResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Only elnotix_user_name is read, as a string; any other keys in the object are
			// ignored.
			return new CheckElnotixTransferCodeResponse {
				ElnotixUserName = (string)jsonData.GetValueOrDefault("elnotix_user_name")
			};
		}

		public static string ToJson(this UserRegistResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		/// <summary>
		/// Reads the same three keys with the same casts as TakeOverUserRegistResponse, and as the
		/// matching part of UserLoginWorldResponse, so a key rename must be repeated in each of
		/// them.
		/// </summary>
		public static UserRegistResponse Create(this JsonData jsonData, UserRegistResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new UserRegistResponse {
				LoginUserInfo = jsonData.GetValueOrDefault("login_user_info").Create((LoginUserInfo)null),
				Birthdate = (string)jsonData.GetValueOrDefault("birthdate"),
				TotalPurchaseAmount = (string)jsonData.GetValueOrDefault("total_purchase_amount")
			};
		}

		public static string ToJson(this GetTakingOverWorldResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static GetTakingOverWorldResponse Create(this JsonData jsonData, GetTakingOverWorldResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Mixes list nodes and plain numbers. taking_over_world and taking_over_items go to
			// the List<TakingOverWorldInfo> and List<TakingOverWorldItem> overloads. cp and
			// taking_over_card_num are cast straight to non-nullable int, so the property itself
			// cannot record that a key was absent.
			return new GetTakingOverWorldResponse {
				TakingOverWorld = jsonData.GetValueOrDefault("taking_over_world").Create((List<TakingOverWorldInfo>)null),
				Cp = (int)jsonData.GetValueOrDefault("cp"),
				TakingOverItems = jsonData.GetValueOrDefault("taking_over_items").Create((List<TakingOverWorldItem>)null),
				TakingOverCardNum = (int)jsonData.GetValueOrDefault("taking_over_card_num")
			};
		}

		public static string ToJson(this GetSubWorldCardCharacterResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static GetSubWorldCardCharacterResponse Create(this JsonData jsonData, GetSubWorldCardCharacterResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Reads the singular key card into a List<CardCharacter>, exactly as
			// GetCardCharacterResponse does.
			return new GetSubWorldCardCharacterResponse {
				Card = jsonData.GetValueOrDefault("card").Create((List<CardCharacter>)null)
			};
		}

		public static string ToJson(this TakeOverUserRegistResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static TakeOverUserRegistResponse Create(this JsonData jsonData, TakeOverUserRegistResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new TakeOverUserRegistResponse {
				LoginUserInfo = jsonData.GetValueOrDefault("login_user_info").Create((LoginUserInfo)null),
				Birthdate = (string)jsonData.GetValueOrDefault("birthdate"),
				TotalPurchaseAmount = (string)jsonData.GetValueOrDefault("total_purchase_amount")
			};
		}

		public static string ToJson(this SetBirthdateResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		/// <summary>
		/// Sets no properties, so the result only says whether the reply was a JSON object (a
		/// non-null empty response) or anything else (null). ProtectCardCharacter, DeleteSkill,
		/// SetWarCards, SetStrifeCards and SetUserPrefs follow the same pattern.
		/// </summary>
		public static SetBirthdateResponse Create(this JsonData jsonData, SetBirthdateResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new SetBirthdateResponse {
			};
		}

		public static string ToJson(this DispatchUnitResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static DispatchUnitResponse Create(this JsonData jsonData, DispatchUnitResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// action_type is cast to a non-nullable int and queue is built by the QueueBattle
			// overload. The War and Strife dispatch responses, and the three cancel-battle
			// responses below, read the same two keys in the same way.
			return new DispatchUnitResponse {
				ActionType = (int)jsonData.GetValueOrDefault("action_type"),
				Queue = jsonData.GetValueOrDefault("queue").Create((QueueBattle)null)
			};
		}

		public static string ToJson(this DispatchWarUnitResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static DispatchWarUnitResponse Create(this JsonData jsonData, DispatchWarUnitResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new DispatchWarUnitResponse {
				ActionType = (int)jsonData.GetValueOrDefault("action_type"),
				Queue = jsonData.GetValueOrDefault("queue").Create((QueueBattle)null)
			};
		}

		public static string ToJson(this DispatchStrifeUnitResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static DispatchStrifeUnitResponse Create(this JsonData jsonData, DispatchStrifeUnitResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new DispatchStrifeUnitResponse {
				ActionType = (int)jsonData.GetValueOrDefault("action_type"),
				Queue = jsonData.GetValueOrDefault("queue").Create((QueueBattle)null)
			};
		}

		public static string ToJson(this GetUnitTroopStatusResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static GetUnitTroopStatusResponse Create(this JsonData jsonData, GetUnitTroopStatusResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Reads four keys, of which the War and Strife troop-status variants read only the
			// first two. enemy_combat_power targets an int? property, so unlike the plain int
			// casts elsewhere the property can be null.
			return new GetUnitTroopStatusResponse {
				UnitTroopStatus = jsonData.GetValueOrDefault("unit_troop_status").Create((List<UnitTroopStatus>)null),
				EnemyCombatPower = (int?)jsonData.GetValueOrDefault("enemy_combat_power"),
				BaseCaptureDetail = jsonData.GetValueOrDefault("base_capture_detail").Create((BaseCaptureDetail)null),
				CardRarityCollaboPointBonusList = jsonData.GetValueOrDefault("card_rarity_collabo_point_bonus_list").Create((List<CardRarityCollaboPointBonus>)null)
			};
		}

		public static string ToJson(this GetWarUnitTroopStatusResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static GetWarUnitTroopStatusResponse Create(this JsonData jsonData, GetWarUnitTroopStatusResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new GetWarUnitTroopStatusResponse {
				UnitTroopStatus = jsonData.GetValueOrDefault("unit_troop_status").Create((List<UnitTroopStatus>)null),
				EnemyCombatPower = (int?)jsonData.GetValueOrDefault("enemy_combat_power")
			};
		}

		public static string ToJson(this GetStrifeUnitTroopStatusResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static GetStrifeUnitTroopStatusResponse Create(this JsonData jsonData, GetStrifeUnitTroopStatusResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new GetStrifeUnitTroopStatusResponse {
				UnitTroopStatus = jsonData.GetValueOrDefault("unit_troop_status").Create((List<UnitTroopStatus>)null),
				EnemyCombatPower = (int?)jsonData.GetValueOrDefault("enemy_combat_power")
			};
		}

		public static string ToJson(this CancelQueueBattleResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static CancelQueueBattleResponse Create(this JsonData jsonData, CancelQueueBattleResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// A cancel-battle reply has the same two keys and overloads as a dispatch reply, so a
			// change to the queue type in one shape has a counterpart in the other.
			return new CancelQueueBattleResponse {
				ActionType = (int)jsonData.GetValueOrDefault("action_type"),
				Queue = jsonData.GetValueOrDefault("queue").Create((QueueBattle)null)
			};
		}

		public static string ToJson(this CancelWarQueueBattleResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static CancelWarQueueBattleResponse Create(this JsonData jsonData, CancelWarQueueBattleResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new CancelWarQueueBattleResponse {
				ActionType = (int)jsonData.GetValueOrDefault("action_type"),
				Queue = jsonData.GetValueOrDefault("queue").Create((QueueBattle)null)
			};
		}

		public static string ToJson(this CancelStrifeQueueBattleResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static CancelStrifeQueueBattleResponse Create(this JsonData jsonData, CancelStrifeQueueBattleResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new CancelStrifeQueueBattleResponse {
				ActionType = (int)jsonData.GetValueOrDefault("action_type"),
				Queue = jsonData.GetValueOrDefault("queue").Create((QueueBattle)null)
			};
		}

		public static string ToJson(this TrainTroopResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static TrainTroopResponse Create(this JsonData jsonData, TrainTroopResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Like the dispatch responses, except that the queue node is parsed as QueueTroop
			// rather than QueueBattle. Passing the wrong typed null here would send the node to a
			// different parser.
			return new TrainTroopResponse {
				ActionType = (int)jsonData.GetValueOrDefault("action_type"),
				Queue = jsonData.GetValueOrDefault("queue").Create((QueueTroop)null)
			};
		}

		public static string ToJson(this CancelTrainTroopResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static CancelTrainTroopResponse Create(this JsonData jsonData, CancelTrainTroopResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Carries resource_status instead of a queue, the same shape
			// CancelQueueFacilityResponse uses.
			return new CancelTrainTroopResponse {
				ActionType = (int)jsonData.GetValueOrDefault("action_type"),
				ResourceStatus = jsonData.GetValueOrDefault("resource_status").Create((ResourceStatus)null)
			};
		}

		public static string ToJson(this GetCardCharacterResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static GetCardCharacterResponse Create(this JsonData jsonData, GetCardCharacterResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new GetCardCharacterResponse {
				Card = jsonData.GetValueOrDefault("card").Create((List<CardCharacter>)null)
			};
		}

		public static string ToJson(this SellCardCharacterResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static SellCardCharacterResponse Create(this JsonData jsonData, SellCardCharacterResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Reads user_point with the UserPoint overload and resource with the ResourceSet
			// overload. ResourceSet is a different type from the ResourceStatus read by the
			// facility and troop-cancel responses.
			return new SellCardCharacterResponse {
				UserPoint = jsonData.GetValueOrDefault("user_point").Create((UserPoint)null),
				Resource = jsonData.GetValueOrDefault("resource").Create((ResourceSet)null)
			};
		}

		public static string ToJson(this ProtectCardCharacterResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static ProtectCardCharacterResponse Create(this JsonData jsonData, ProtectCardCharacterResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new ProtectCardCharacterResponse {
			};
		}

		public static string ToJson(this ReserveSkillStockResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static ReserveSkillStockResponse Create(this JsonData jsonData, ReserveSkillStockResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// The key here is the plural cards, as in UnionAddSkillStock and the deck-building
			// responses. GetCardCharacterResponse and GetSubWorldCardCharacterResponse read the
			// singular card into a list instead, so each key text must match the server exactly.
			return new ReserveSkillStockResponse {
				UserPoint = jsonData.GetValueOrDefault("user_point").Create((UserPoint)null),
				Cards = jsonData.GetValueOrDefault("cards").Create((List<CardCharacter>)null)
			};
		}

		public static string ToJson(this UnionAddSkillStockResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static UnionAddSkillStockResponse Create(this JsonData jsonData, UnionAddSkillStockResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new UnionAddSkillStockResponse {
				Cards = jsonData.GetValueOrDefault("cards").Create((List<CardCharacter>)null)
			};
		}

		public static string ToJson(this UnionSkillLimitBreakResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static UnionSkillLimitBreakResponse Create(this JsonData jsonData, UnionSkillLimitBreakResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Here card goes to the single CardCharacter overload, not the list one, so the same
			// key name is parsed differently than in GetCardCharacterResponse. help_message stays
			// a string.
			return new UnionSkillLimitBreakResponse {
				Card = jsonData.GetValueOrDefault("card").Create((CardCharacter)null),
				HelpMessage = (string)jsonData.GetValueOrDefault("help_message")
			};
		}

		public static string ToJson(this GetSkillStockResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static GetSkillStockResponse Create(this JsonData jsonData, GetSkillStockResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// skill_stock is read as a List<SkillStock>, and DeleteSkillStockResponse reads the
			// same key into the same list type.
			return new GetSkillStockResponse {
				SkillStock = jsonData.GetValueOrDefault("skill_stock").Create((List<SkillStock>)null)
			};
		}

		public static string ToJson(this CheckSkillStockResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static CheckSkillStockResponse Create(this JsonData jsonData, CheckSkillStockResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Combines a nested object, a string and a number: skill goes to the Skill overload,
			// warning_message stays a string, and stock_quantity is cast to non-nullable int.
			return new CheckSkillStockResponse {
				Skill = jsonData.GetValueOrDefault("skill").Create((Skill)null),
				WarningMessage = (string)jsonData.GetValueOrDefault("warning_message"),
				StockQuantity = (int)jsonData.GetValueOrDefault("stock_quantity")
			};
		}

		public static string ToJson(this DeleteSkillStockResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static DeleteSkillStockResponse Create(this JsonData jsonData, DeleteSkillStockResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new DeleteSkillStockResponse {
				SkillStock = jsonData.GetValueOrDefault("skill_stock").Create((List<SkillStock>)null)
			};
		}

		public static string ToJson(this DeleteSkillResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static DeleteSkillResponse Create(this JsonData jsonData, DeleteSkillResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new DeleteSkillResponse {
			};
		}

		public static string ToJson(this SetWarCardsResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static SetWarCardsResponse Create(this JsonData jsonData, SetWarCardsResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new SetWarCardsResponse {
			};
		}

		public static string ToJson(this SetStrifeCardsResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static SetStrifeCardsResponse Create(this JsonData jsonData, SetStrifeCardsResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new SetStrifeCardsResponse {
			};
		}

		public static string ToJson(this GetWarCardsResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static GetWarCardsResponse Create(this JsonData jsonData, GetWarCardsResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// card_ids is parsed the way enabled_direction_ids is, by re-serialising the node and
			// mapping it, but into List<int?>. The element type therefore allows null slots, where
			// GetDirectionInfoResponse uses List<int>. An absent key gives a null list rather than
			// an empty one.
			return new GetWarCardsResponse {
				CardIds = jsonData.ContainsKey("card_ids") ? JsonMapper.ToObject<List<int?>>(jsonData["card_ids"].ToJson()) : null
			};
		}

		public static string ToJson(this GetStrifeCardsResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static GetStrifeCardsResponse Create(this JsonData jsonData, GetStrifeCardsResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Same key, same List<int?> element type and same round trip through JsonMapper as
			// GetWarCardsResponse.
			return new GetStrifeCardsResponse {
				CardIds = jsonData.ContainsKey("card_ids") ? JsonMapper.ToObject<List<int?>>(jsonData["card_ids"].ToJson()) : null
			};
		}

		public static string ToJson(this GetCardsForWarDeckBuildingResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static GetCardsForWarDeckBuildingResponse Create(this JsonData jsonData, GetCardsForWarDeckBuildingResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// The War and Strife deck-building responses both read cards into a
			// List<CardCharacter> and differ only in response type.
			return new GetCardsForWarDeckBuildingResponse {
				Cards = jsonData.GetValueOrDefault("cards").Create((List<CardCharacter>)null)
			};
		}

		public static string ToJson(this GetCardsForStrifeDeckBuildingResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static GetCardsForStrifeDeckBuildingResponse Create(this JsonData jsonData, GetCardsForStrifeDeckBuildingResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new GetCardsForStrifeDeckBuildingResponse {
				Cards = jsonData.GetValueOrDefault("cards").Create((List<CardCharacter>)null)
			};
		}

		public static string ToJson(this GetTransitionFromWarFooterResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static GetTransitionFromWarFooterResponse Create(this JsonData jsonData, GetTransitionFromWarFooterResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// is_transition_strife is cast to non-nullable bool, as is_history_mode is in the
			// login response.
			return new GetTransitionFromWarFooterResponse {
				IsTransitionStrife = (bool)jsonData.GetValueOrDefault("is_transition_strife")
			};
		}

		public static string ToJson(this BuildFacilityResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static BuildFacilityResponse Create(this JsonData jsonData, BuildFacilityResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// The widest facility response. Besides action_type and a QueueFacility queue it reads
			// resource_status and user_point, while RemoveFacility reads only the first two and
			// CancelQueueFacility reads only action_type and resource_status.
			return new BuildFacilityResponse {
				ActionType = (int)jsonData.GetValueOrDefault("action_type"),
				Queue = jsonData.GetValueOrDefault("queue").Create((QueueFacility)null),
				ResourceStatus = jsonData.GetValueOrDefault("resource_status").Create((ResourceStatus)null),
				UserPoint = jsonData.GetValueOrDefault("user_point").Create((UserPoint)null)
			};
		}

		public static string ToJson(this RemoveFacilityResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static RemoveFacilityResponse Create(this JsonData jsonData, RemoveFacilityResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new RemoveFacilityResponse {
				ActionType = (int)jsonData.GetValueOrDefault("action_type"),
				Queue = jsonData.GetValueOrDefault("queue").Create((QueueFacility)null)
			};
		}

		public static string ToJson(this CancelQueueFacilityResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static CancelQueueFacilityResponse Create(this JsonData jsonData, CancelQueueFacilityResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new CancelQueueFacilityResponse {
				ActionType = (int)jsonData.GetValueOrDefault("action_type"),
				ResourceStatus = jsonData.GetValueOrDefault("resource_status").Create((ResourceStatus)null)
			};
		}

		public static string ToJson(this ReturnTroopsNowResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static ReturnTroopsNowResponse Create(this JsonData jsonData, ReturnTroopsNowResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Reads unit and user_point, and ReturnWarTroopsNowResponse reads identical keys with
			// identical overloads.
			return new ReturnTroopsNowResponse {
				Unit = jsonData.GetValueOrDefault("unit").Create((Unit)null),
				UserPoint = jsonData.GetValueOrDefault("user_point").Create((UserPoint)null)
			};
		}

		public static string ToJson(this ReturnWarTroopsNowResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static ReturnWarTroopsNowResponse Create(this JsonData jsonData, ReturnWarTroopsNowResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new ReturnWarTroopsNowResponse {
				Unit = jsonData.GetValueOrDefault("unit").Create((Unit)null),
				UserPoint = jsonData.GetValueOrDefault("user_point").Create((UserPoint)null)
			};
		}

		public static string ToJson(this ReturnReinforceTroopsWaitingResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static ReturnReinforceTroopsWaitingResponse Create(this JsonData jsonData, ReturnReinforceTroopsWaitingResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// The queue key here is return_queue, not queue, though it goes to the same
			// QueueBattle overload. The War and Strife reinforce-waiting variants use the same
			// key.
			return new ReturnReinforceTroopsWaitingResponse {
				Unit = jsonData.GetValueOrDefault("unit").Create((Unit)null),
				ReturnQueue = jsonData.GetValueOrDefault("return_queue").Create((QueueBattle)null)
			};
		}

		public static string ToJson(this ReturnWarReinforceTroopsWaitingResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static ReturnWarReinforceTroopsWaitingResponse Create(this JsonData jsonData, ReturnWarReinforceTroopsWaitingResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new ReturnWarReinforceTroopsWaitingResponse {
				Unit = jsonData.GetValueOrDefault("unit").Create((Unit)null),
				ReturnQueue = jsonData.GetValueOrDefault("return_queue").Create((QueueBattle)null)
			};
		}

		public static string ToJson(this ReturnStrifeReinforceTroopsWaitingResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static ReturnStrifeReinforceTroopsWaitingResponse Create(this JsonData jsonData, ReturnStrifeReinforceTroopsWaitingResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new ReturnStrifeReinforceTroopsWaitingResponse {
				Unit = jsonData.GetValueOrDefault("unit").Create((Unit)null),
				ReturnQueue = jsonData.GetValueOrDefault("return_queue").Create((QueueBattle)null)
			};
		}

		public static string ToJson(this FinishConstructionNowResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static FinishConstructionNowResponse Create(this JsonData jsonData, FinishConstructionNowResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Returns only a nested login_user_info, parsed by the same overload the login and
			// registration responses use.
			return new FinishConstructionNowResponse {
				LoginUserInfo = jsonData.GetValueOrDefault("login_user_info").Create((LoginUserInfo)null)
			};
		}

		public static string ToJson(this SetVillageNameResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static SetVillageNameResponse Create(this JsonData jsonData, SetVillageNameResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new SetVillageNameResponse {
				Village = jsonData.GetValueOrDefault("village").Create((Village)null)
			};
		}

		public static string ToJson(this CheckNewInfoResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static CheckNewInfoResponse Create(this JsonData jsonData, CheckNewInfoResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// dungeon_queues is a list, read with the List<QueueBattle> overload rather than the
			// single QueueBattle overload used for queue keys elsewhere.
			return new CheckNewInfoResponse {
				Notification = jsonData.GetValueOrDefault("notification").Create((NewInfoNotification)null),
				ResourceStatus = jsonData.GetValueOrDefault("resource_status").Create((ResourceStatus)null),
				UserPoint = jsonData.GetValueOrDefault("user_point").Create((UserPoint)null),
				DungeonQueues = jsonData.GetValueOrDefault("dungeon_queues").Create((List<QueueBattle>)null)
			};
		}

		public static string ToJson(this CheckOneLineMessageResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static CheckOneLineMessageResponse Create(this JsonData jsonData, CheckOneLineMessageResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// message_id_s is read as a nullable int, while reload_time is cast to non-nullable
			// int, as it is in GetOneLineMessagesResponse.
			return new CheckOneLineMessageResponse {
				MessageIdS = (int?)jsonData.GetValueOrDefault("message_id_s"),
				ReloadTime = (int)jsonData.GetValueOrDefault("reload_time")
			};
		}

		public static string ToJson(this GetOneLineMessagesResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static GetOneLineMessagesResponse Create(this JsonData jsonData, GetOneLineMessagesResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new GetOneLineMessagesResponse {
				Messages = jsonData.GetValueOrDefault("messages").Create((List<OneLineMessage>)null),
				ReloadTime = (int)jsonData.GetValueOrDefault("reload_time")
			};
		}

		public static string ToJson(this GetUserPrefsResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static GetUserPrefsResponse Create(this JsonData jsonData, GetUserPrefsResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// data is kept as an opaque string, and any structure inside it is not parsed here.
			return new GetUserPrefsResponse {
				Data = (string)jsonData.GetValueOrDefault("data")
			};
		}

		public static string ToJson(this SetUserPrefsResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static SetUserPrefsResponse Create(this JsonData jsonData, SetUserPrefsResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new SetUserPrefsResponse {
			};
		}

		public static string ToJson(this GetMapResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static GetMapResponse Create(this JsonData jsonData, GetMapResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// map_tile goes to List<MapTile> here but to List<WarMapTile> in the War and Strife
			// map responses. The same key therefore reaches different overloads depending on the
			// response type.
			return new GetMapResponse {
				MapTile = jsonData.GetValueOrDefault("map_tile").Create((List<MapTile>)null),
				QueueTerritory = jsonData.GetValueOrDefault("queue_territory").Create((List<QueueTerritory>)null)
			};
		}

		public static string ToJson(this GetWarMapResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static GetWarMapResponse Create(this JsonData jsonData, GetWarMapResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			return new GetWarMapResponse {
				MapTile = jsonData.GetValueOrDefault("map_tile").Create((List<WarMapTile>)null),
				AllianceWarScoreList = jsonData.GetValueOrDefault("alliance_war_score_list").Create((List<AllianceWarScore>)null)
			};
		}

		public static string ToJson(this GetStrifeMapResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static GetStrifeMapResponse Create(this JsonData jsonData, GetStrifeMapResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// Matches GetWarMapResponse except for the score list: team_strife_score_list is read
			// into List<TeamStrifeScore> instead of alliance_war_score_list into
			// List<AllianceWarScore>.
			return new GetStrifeMapResponse {
				MapTile = jsonData.GetValueOrDefault("map_tile").Create((List<WarMapTile>)null),
				TeamStrifeScoreList = jsonData.GetValueOrDefault("team_strife_score_list").Create((List<TeamStrifeScore>)null)
			};
		}

		public static string ToJson(this GetMapOutlineResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static GetMapOutlineResponse Create(this JsonData jsonData, GetMapOutlineResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// map_tile_info_id is cast to string, and the War outline response below reads
			// war_map_tile_info_id the same way.
			return new GetMapOutlineResponse {
				MapTileInfoId = (string)jsonData.GetValueOrDefault("map_tile_info_id")
			};
		}

		public static string ToJson(this GetWarMapOutlineResponse item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static GetWarMapOutlineResponse Create(this JsonData jsonData, GetWarMapOutlineResponse dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
				return null;
			// As with every Create here, a null or non-object node gives null, and a JSON object
			// gives a response whose single property comes from war_map_tile_info_id.
			return new GetWarMapOutlineResponse {
				WarMapTileInfoId = (string)jsonData.GetValueOrDefault("war_map_tile_info_id")
			};
		}
	}
}
