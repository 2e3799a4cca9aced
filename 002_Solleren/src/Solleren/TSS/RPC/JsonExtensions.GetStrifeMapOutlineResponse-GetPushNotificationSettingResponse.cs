/*
 * Converts RPC response objects to and from LitJson JsonData nodes, with one ToJson and Create
 * pair per response type, as one slice of a static partial extension class. Each ToJson writes the
 * literal text null for a null response and otherwise returns the response's own ToString. Each
 * Create first returns null for any node that is not a JSON object. It then builds the response in
 * an object initializer that reads snake_case keys through GetValueOrDefault, converts scalars
 * with JsonData's explicit casts, and passes nested objects and arrays on to other Create
 * overloads. The second Create argument only selects an overload: its static type, given as a
 * typed null, decides which overload runs, and nested reads chain into further Create overloads
 * the same way.
 */
using LitJson.Solleren;
using System.Collections.Generic;
using System.Collections;

namespace Solleren.TSS.RPC
{
	public static partial class JsonExtensions
	{
		/// <summary>
		/// A null item becomes the four-character JSON token null rather than an empty string or an
		/// exception, so a missing response still produces valid JSON text; every ToJson in this
		/// class has this same two-way shape.
		/// </summary>
		public static string ToJson( this GetStrifeMapOutlineResponse item )
		{
			// Any non-null item is turned into text by its own ToString, so what a serialised
			// response looks like depends entirely on that override.
			return item == null ? "null" : item.ToString();
		}
		
		/// <summary>
		/// C# cannot overload on return type alone, so the dummy parameter carries the target type
		/// instead. Callers write jsonData.Create((GetStrifeMapOutlineResponse)null), and the value
		/// of dummy is never read, only its declared type.
		/// </summary>
		public static GetStrifeMapOutlineResponse Create( this JsonData jsonData , GetStrifeMapOutlineResponse dummy )
		{
			// The null test must come before IsObject, because reading a member through a null
			// reference would throw. Arrays, strings, numbers and booleans also fail IsObject, so
			// input such as [1,2] gives null rather than a half-filled response.
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// For input {"strife_map_tile_info_id":"x7"} the result has StrifeMapTileInfoId set to
			// "x7". Keys that are not named here are ignored, because only the listed keys are
			// read.
			return new GetStrifeMapOutlineResponse() { 
				StrifeMapTileInfoId =		(string)( jsonData.GetValueOrDefault( "strife_map_tile_info_id" ) )
			};
		}
		
		/// <summary>
		/// Same null-to-"null" rule as the other ToJson methods; nothing about BaseCapture types is
		/// inspected here.
		/// </summary>
		public static string ToJson( this GetBaseCaptureListResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static GetBaseCaptureListResponse Create( this JsonData jsonData , GetBaseCaptureListResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// InfoList goes to the List<BaseCaptureInfo> overload, but BaseCaptureNotification
			// takes a different path. The sub-node is written back to JSON text and re-read by
			// JsonMapper as List<string>, and when the key is absent ContainsKey short-circuits,
			// so the property is null and the mapper is never called.
			return new GetBaseCaptureListResponse() { 
				InfoList =		 					jsonData.GetValueOrDefault( "info_list" ).Create( (List<BaseCaptureInfo>)null ),
				BaseCaptureNotification =		jsonData.ContainsKey( "base_capture_notification" ) ? JsonMapper.ToObject<List<string>>( jsonData["base_capture_notification"].ToJson() ) : null
			};
		}
		
		public static string ToJson( this GetBaseCaptureDetailResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static GetBaseCaptureDetailResponse Create( this JsonData jsonData , GetBaseCaptureDetailResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Detail is handed to the BaseCaptureDetail overload, so this property receives
			// whatever that overload returns for the node found under detail.
			return new GetBaseCaptureDetailResponse() { 
				Detail =		 						jsonData.GetValueOrDefault( "detail" ).Create( (BaseCaptureDetail)null )
			};
		}
		
		public static string ToJson( this RegisterBaseCaptureResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static RegisterBaseCaptureResponse Create( this JsonData jsonData , RegisterBaseCaptureResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Parses the list the same way as GetBaseCaptureListResponse, and adds
			// RegisterErrorMessage through JsonData's explicit string conversion.
			return new RegisterBaseCaptureResponse() { 
				InfoList =		 					jsonData.GetValueOrDefault( "info_list" ).Create( (List<BaseCaptureInfo>)null ),
				RegisterErrorMessage =			(string)( jsonData.GetValueOrDefault( "register_error_message" ) )
			};
		}
		
		public static string ToJson( this DeleteBaseCaptureResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static DeleteBaseCaptureResponse Create( this JsonData jsonData , DeleteBaseCaptureResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Only info_list is read. It goes through the same List<BaseCaptureInfo> overload as
			// the list and register responses, so all three produce the same list type.
			return new DeleteBaseCaptureResponse() { 
				InfoList =		 					jsonData.GetValueOrDefault( "info_list" ).Create( (List<BaseCaptureInfo>)null )
			};
		}
		
		public static string ToJson( this SetBookmarkMapResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static SetBookmarkMapResponse Create( this JsonData jsonData , SetBookmarkMapResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// bookmark_map selects the single BookmarkMap overload here. GetBookmarkMapResponse
			// reads the same key as List<BookmarkMap>, so the JSON shape under this key differs
			// between the two responses.
			return new SetBookmarkMapResponse() { 
				BookmarkMap =		 				jsonData.GetValueOrDefault( "bookmark_map" ).Create( (BookmarkMap)null )
			};
		}
		
		public static string ToJson( this GetBookmarkMapResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static GetBookmarkMapResponse Create( this JsonData jsonData , GetBookmarkMapResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// The cast to List<BookmarkMap> picks the list overload, so bookmark_map is read as an
			// array here and not as one object.
			return new GetBookmarkMapResponse() { 
				BookmarkMap =		 				jsonData.GetValueOrDefault( "bookmark_map" ).Create( (List<BookmarkMap>)null )
			};
		}
		
		public static string ToJson( this DeleteBookmarkMapResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static DeleteBookmarkMapResponse Create( this JsonData jsonData , DeleteBookmarkMapResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// The plain int cast goes through JsonData's explicit int conversion. The property is
			// a non-nullable int, unlike the int? conversions used for reload_time and
			// reward_grade further down.
			return new DeleteBookmarkMapResponse() { 
				BookmarkMapId =		 				(int)( jsonData.GetValueOrDefault( "bookmark_map_id" ) )
			};
		}
		
		public static string ToJson( this SetAllianceBookmarkMapResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static SetAllianceBookmarkMapResponse Create( this JsonData jsonData , SetAllianceBookmarkMapResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Mirrors SetBookmarkMapResponse, with the same key and the same single BookmarkMap
			// overload, but builds the alliance response type.
			return new SetAllianceBookmarkMapResponse() { 
				BookmarkMap =		 				jsonData.GetValueOrDefault( "bookmark_map" ).Create( (BookmarkMap)null )
			};
		}
		
		public static string ToJson( this DeleteAllianceBookmarkMapResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static DeleteAllianceBookmarkMapResponse Create( this JsonData jsonData , DeleteAllianceBookmarkMapResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Same shape as DeleteBookmarkMapResponse. The two types share a key name but each has
			// its own overload, because the dummy's type decides which one runs.
			return new DeleteAllianceBookmarkMapResponse() { 
				BookmarkMapId =		 				(int)( jsonData.GetValueOrDefault( "bookmark_map_id" ) )
			};
		}
		
		public static string ToJson( this GetDelayQueueResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static GetDelayQueueResponse Create( this JsonData jsonData , GetDelayQueueResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// ReloadTime uses the int? conversion, the only nullable scalar in this response,
			// while Queue goes to the List<DelayQueue> overload.
			return new GetDelayQueueResponse() { 
				Queue =		 						jsonData.GetValueOrDefault( "queue" ).Create( (List<DelayQueue>)null ),
				ReloadTime =		 					(int?)( jsonData.GetValueOrDefault( "reload_time" ) )
			};
		}
		
		public static string ToJson( this UnionLevelUpResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static UnionLevelUpResponse Create( this JsonData jsonData , UnionLevelUpResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Object-initializer assignments run top to bottom on a fresh instance, and that
			// instance is returned only after all of them succeed. If any conversion throws,
			// result_type for example, the exception reaches the caller and no partly built
			// response escapes.
			return new UnionLevelUpResponse() { 
				Card =		 						jsonData.GetValueOrDefault( "card" ).Create( (CardCharacter)null ),
				ResultType =		 					(int)( jsonData.GetValueOrDefault( "result_type" ) ),
				HelpMessage =		 				(string)( jsonData.GetValueOrDefault( "help_message" ) ),
				AllianceLevel =		 				(int)( jsonData.GetValueOrDefault( "alliance_level" ) ),
				Resource =		 					jsonData.GetValueOrDefault( "resource" ).Create( (ResourceSet)null )
			};
		}
		
		public static string ToJson( this UnionAddSkillResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static UnionAddSkillResponse Create( this JsonData jsonData , UnionAddSkillResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Shares the card, result_type, help_message and resource handling of
			// UnionLevelUpResponse, but reads user_point through the UserPoint overload in place
			// of alliance_level.
			return new UnionAddSkillResponse() { 
				Card =		 						jsonData.GetValueOrDefault( "card" ).Create( (CardCharacter)null ),
				ResultType =		 					(int)( jsonData.GetValueOrDefault( "result_type" ) ),
				HelpMessage =		 				(string)( jsonData.GetValueOrDefault( "help_message" ) ),
				Resource =		 					jsonData.GetValueOrDefault( "resource" ).Create( (ResourceSet)null ),
				UserPoint =		 					jsonData.GetValueOrDefault( "user_point" ).Create( (UserPoint)null )
			};
		}
		
		public static string ToJson( this SetUnitCardCharacterResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static SetUnitCardCharacterResponse Create( this JsonData jsonData , SetUnitCardCharacterResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// card selects List<CardCharacter> here, whereas the two union responses read the same
			// key through the single CardCharacter overload. The expected JSON shape of card
			// therefore depends on which response is being built.
			return new SetUnitCardCharacterResponse() { 
				Card =		 						jsonData.GetValueOrDefault( "card" ).Create( (List<CardCharacter>)null )
			};
		}
		
		public static string ToJson( this SetWarUnitCardCharacterResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static SetWarUnitCardCharacterResponse Create( this JsonData jsonData , SetWarUnitCardCharacterResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Same single card list as SetUnitCardCharacterResponse, producing the war variant.
			return new SetWarUnitCardCharacterResponse() { 
				Card =		 						jsonData.GetValueOrDefault( "card" ).Create( (List<CardCharacter>)null )
			};
		}
		
		public static string ToJson( this SetStrifeUnitCardCharacterResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static SetStrifeUnitCardCharacterResponse Create( this JsonData jsonData , SetStrifeUnitCardCharacterResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Same again for the strife variant. The three unit card responses differ only in the
			// type they construct.
			return new SetStrifeUnitCardCharacterResponse() { 
				Card =		 						jsonData.GetValueOrDefault( "card" ).Create( (List<CardCharacter>)null )
			};
		}
		
		public static string ToJson( this TerritoryToVillageResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static TerritoryToVillageResponse Create( this JsonData jsonData , TerritoryToVillageResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// action_type and queue are the pair shared by the territory and village conversion
			// responses, with queue parsed by the single QueueTerritory overload.
			return new TerritoryToVillageResponse() { 
				ActionType =		 					(int)( jsonData.GetValueOrDefault( "action_type" ) ),
				Queue =		 						jsonData.GetValueOrDefault( "queue" ).Create( (QueueTerritory)null )
			};
		}
		
		public static string ToJson( this WarTerritoryToVillageResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static WarTerritoryToVillageResponse Create( this JsonData jsonData , WarTerritoryToVillageResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Adds tactics_point to the shared action_type and queue pair, using a non-nullable
			// int cast.
			return new WarTerritoryToVillageResponse() { 
				ActionType =		 					(int)( jsonData.GetValueOrDefault( "action_type" ) ),
				Queue =		 						jsonData.GetValueOrDefault( "queue" ).Create( (QueueTerritory)null ),
				TacticsPoint =		 				(int)( jsonData.GetValueOrDefault( "tactics_point" ) )
			};
		}
		
		public static string ToJson( this LevelUpTerritoryResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static LevelUpTerritoryResponse Create( this JsonData jsonData , LevelUpTerritoryResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Same action_type and queue reading as TerritoryToVillageResponse; only the
			// constructed type differs.
			return new LevelUpTerritoryResponse() { 
				ActionType =		 					(int)( jsonData.GetValueOrDefault( "action_type" ) ),
				Queue =		 						jsonData.GetValueOrDefault( "queue" ).Create( (QueueTerritory)null )
			};
		}
		
		public static string ToJson( this RemoveTerritoryResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static RemoveTerritoryResponse Create( this JsonData jsonData , RemoveTerritoryResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Identical key set and overloads to the level-up response above.
			return new RemoveTerritoryResponse() { 
				ActionType =		 					(int)( jsonData.GetValueOrDefault( "action_type" ) ),
				Queue =		 						jsonData.GetValueOrDefault( "queue" ).Create( (QueueTerritory)null )
			};
		}
		
		public static string ToJson( this VillageToTerritoryResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static VillageToTerritoryResponse Create( this JsonData jsonData , VillageToTerritoryResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Same pair again for the reverse conversion. Unlike its war counterpart's opposite
			// direction, it reads no tactics_point.
			return new VillageToTerritoryResponse() { 
				ActionType =		 					(int)( jsonData.GetValueOrDefault( "action_type" ) ),
				Queue =		 						jsonData.GetValueOrDefault( "queue" ).Create( (QueueTerritory)null )
			};
		}
		
		public static string ToJson( this WarVillageToTerritoryResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static WarVillageToTerritoryResponse Create( this JsonData jsonData , WarVillageToTerritoryResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// The war variant of this conversion reads only action_type and queue; tactics_point
			// is read only by WarTerritoryToVillageResponse and CancelWarQueueTerritoryResponse.
			return new WarVillageToTerritoryResponse() { 
				ActionType =		 					(int)( jsonData.GetValueOrDefault( "action_type" ) ),
				Queue =		 						jsonData.GetValueOrDefault( "queue" ).Create( (QueueTerritory)null )
			};
		}
		
		public static string ToJson( this CancelQueueTerritoryResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static CancelQueueTerritoryResponse Create( this JsonData jsonData , CancelQueueTerritoryResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// The cancellation response replaces queue with resource_status, which is parsed by
			// the ResourceStatus overload.
			return new CancelQueueTerritoryResponse() { 
				ActionType =		 					(int)( jsonData.GetValueOrDefault( "action_type" ) ),
				ResourceStatus =		 				jsonData.GetValueOrDefault( "resource_status" ).Create( (ResourceStatus)null )
			};
		}
		
		public static string ToJson( this CancelWarQueueTerritoryResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static CancelWarQueueTerritoryResponse Create( this JsonData jsonData , CancelWarQueueTerritoryResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// The war cancellation adds tactics_point in the same way as
			// WarTerritoryToVillageResponse.
			return new CancelWarQueueTerritoryResponse() { 
				ActionType =		 					(int)( jsonData.GetValueOrDefault( "action_type" ) ),
				ResourceStatus =		 				jsonData.GetValueOrDefault( "resource_status" ).Create( (ResourceStatus)null ),
				TacticsPoint =		 				(int)( jsonData.GetValueOrDefault( "tactics_point" ) )
			};
		}
		
		public static string ToJson( this GetDungeonResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static GetDungeonResponse Create( this JsonData jsonData , GetDungeonResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Dungeon, Results and DungeonQueues each go to a different list overload. The two
			// unit counts and the message are scalars read with the explicit int and string
			// conversions.
			return new GetDungeonResponse() { 
				Dungeon =		 					jsonData.GetValueOrDefault( "dungeon" ).Create( (List<Dungeon>)null ),
				HuntingUnitMaxNum =		 			(int)( jsonData.GetValueOrDefault( "hunting_unit_max_num" ) ),
				HuntingUnitNum =		 				(int)( jsonData.GetValueOrDefault( "hunting_unit_num" ) ),
				Message =		 					(string)( jsonData.GetValueOrDefault( "message" ) ),
				Results =		 					jsonData.GetValueOrDefault( "results" ).Create( (List<DungeonReport>)null ),
				DungeonQueues =		 				jsonData.GetValueOrDefault( "dungeon_queues" ).Create( (List<QueueBattle>)null )
			};
		}
		
		public static string ToJson( this SeeDungeonReportResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static SeeDungeonReportResponse Create( this JsonData jsonData , SeeDungeonReportResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// No property is read. Any JSON object, even {}, yields a new response built by the
			// parameterless constructor, while non-object input still yields null, so the null
			// check is the only thing a caller can learn from this result.
			return new SeeDungeonReportResponse( 
				);
		}
		
		public static string ToJson( this HuntDungeonResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static HuntDungeonResponse Create( this JsonData jsonData , HuntDungeonResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Reads a single QueueBattle under dungeon_queue, in the singular. GetDungeonResponse
			// and ReduceTimeDungeonHuntResponse read a list of the same element type under
			// dungeon_queues.
			return new HuntDungeonResponse() { 
				DungeonQueue =		 				jsonData.GetValueOrDefault( "dungeon_queue" ).Create( (QueueBattle)null )
			};
		}
		
		public static string ToJson( this ReduceTimeDungeonHuntResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static ReduceTimeDungeonHuntResponse Create( this JsonData jsonData , ReduceTimeDungeonHuntResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Pairs the dungeon queue list with a UserPoint, using the same overloads as
			// GetDungeonResponse and the other responses that carry points.
			return new ReduceTimeDungeonHuntResponse() { 
				DungeonQueues =		 				jsonData.GetValueOrDefault( "dungeon_queues" ).Create( (List<QueueBattle>)null ),
				UserPoint =		 					jsonData.GetValueOrDefault( "user_point" ).Create( (UserPoint)null )
			};
		}
		
		public static string ToJson( this GetDuelResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		/// <summary>
		/// next_duel_time, permit_dissolve_time and limit_dissolve_time are stored as raw strings;
		/// this method does no date parsing.
		/// </summary>
		public static GetDuelResponse Create( this JsonData jsonData , GetDuelResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Twenty-two properties are set in listed order. MaxRarity passes default(Rarity?) to
			// pick a nullable-enum overload, reward_grade uses the int? conversion, and
			// notification_message takes the ContainsKey and JsonMapper path, so when that key is
			// absent the property is null.
			return new GetDuelResponse() { 
				Grade =		 						(int)( jsonData.GetValueOrDefault( "grade" ) ),
				Point =		 						(int)( jsonData.GetValueOrDefault( "point" ) ),
				Rank =		 						(int)( jsonData.GetValueOrDefault( "rank" ) ),
				RewardGrade =		 				(int?)( jsonData.GetValueOrDefault( "reward_grade" ) ),
				Reward =		 						jsonData.GetValueOrDefault( "reward" ).Create( (List<RewardItem>)null ),
				Message =		 					(string)( jsonData.GetValueOrDefault( "message" ) ),
				RecordWin =		 					(int)( jsonData.GetValueOrDefault( "record_win" ) ),
				RecordLose =		 					(int)( jsonData.GetValueOrDefault( "record_lose" ) ),
				NextDuelTime =		 				(string)( jsonData.GetValueOrDefault( "next_duel_time" ) ),
				DuelDeck =		 					jsonData.GetValueOrDefault( "duel_deck" ).Create( (DuelDeck)null ),
				CanEntry =		 					(bool)( jsonData.GetValueOrDefault( "can_entry" ) ),
				LeagueDuelVisible =		 			(bool)( jsonData.GetValueOrDefault( "league_duel_visible" ) ),
				LeagueDuel =		 					jsonData.GetValueOrDefault( "league_duel" ).Create( (LeagueDuel)null ),
				ChainDuel =		 					jsonData.GetValueOrDefault( "chain_duel" ).Create( (ChainDuel)null ),
				PermitDissolveTime =		 			(string)( jsonData.GetValueOrDefault( "permit_dissolve_time" ) ),
				LimitDissolveTime =		 			(string)( jsonData.GetValueOrDefault( "limit_dissolve_time" ) ),
				MaxCost =		 					(int)( jsonData.GetValueOrDefault( "max_cost" ) ),
				MaxRarity =		 					jsonData.GetValueOrDefault( "max_rarity" ).Create( default( Rarity? ) ),
				NotificationMessage =		 		jsonData.ContainsKey( "notification_message" ) ? JsonMapper.ToObject<List<string>>( jsonData["notification_message"].ToJson() ) : null,
				DuelReport =		 					jsonData.GetValueOrDefault( "duel_report" ).Create( (List<DuelReport>)null ),
				IsLimitedtimeDuelNoticePageConfirmed =		(bool)( jsonData.GetValueOrDefault( "is_limitedtime_duel_notice_page_confirmed" ) ),
				CardRarityCollaboPointBonusList =		jsonData.GetValueOrDefault( "card_rarity_collabo_point_bonus_list" ).Create( (List<CardRarityCollaboPointBonus>)null )
			};
		}
		
		public static string ToJson( this GetDuelCardCharacterResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static GetDuelCardCharacterResponse Create( this JsonData jsonData , GetDuelCardCharacterResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Reads only the card list, through the same List<CardCharacter> overload as the unit
			// card responses.
			return new GetDuelCardCharacterResponse() { 
				Card =		 						jsonData.GetValueOrDefault( "card" ).Create( (List<CardCharacter>)null )
			};
		}
		
		public static string ToJson( this RegisterDuelResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static RegisterDuelResponse Create( this JsonData jsonData , RegisterDuelResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Reads message, registered and card. The registered flag goes through JsonData's
			// explicit bool conversion.
			return new RegisterDuelResponse() { 
				Message =		 					(string)( jsonData.GetValueOrDefault( "message" ) ),
				Registered =		 					(bool)( jsonData.GetValueOrDefault( "registered" ) ),
				Card =		 						jsonData.GetValueOrDefault( "card" ).Create( (List<CardCharacter>)null )
			};
		}
		
		public static string ToJson( this DissolveDuelResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static DissolveDuelResponse Create( this JsonData jsonData , DissolveDuelResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// As with SeeDungeonReportResponse, the object's contents are not read; only the
			// IsObject test decides between null and a new instance.
			return new DissolveDuelResponse( 
				
			);
		}
		
		public static string ToJson( this RegisterChainDuelResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static RegisterChainDuelResponse Create( this JsonData jsonData , RegisterChainDuelResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Same three keys and overloads as RegisterDuelResponse, building the chain duel type
			// instead.
			return new RegisterChainDuelResponse() { 
				Message =		 					(string)( jsonData.GetValueOrDefault( "message" ) ),
				Registered =		 					(bool)( jsonData.GetValueOrDefault( "registered" ) ),
				Card =		 						jsonData.GetValueOrDefault( "card" ).Create( (List<CardCharacter>)null )
			};
		}
		
		public static string ToJson( this DissolveChainDuelResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static DissolveChainDuelResponse Create( this JsonData jsonData , DissolveChainDuelResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Another response that carries no data: any object yields an empty instance, and any
			// other node yields null.
			return new DissolveChainDuelResponse( 
				
			);
		}
		
		public static string ToJson( this AcquireRewardResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static AcquireRewardResponse Create( this JsonData jsonData , AcquireRewardResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Again, no keys are read; the only thing that varies with the input is whether the
			// result is null.
			return new AcquireRewardResponse( 
				
			);
		}
		
		public static string ToJson( this GetLeagueDuelMemberOrderInfoResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static GetLeagueDuelMemberOrderInfoResponse Create( this JsonData jsonData , GetLeagueDuelMemberOrderInfoResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// This key is written with an upper-case I, unlike the all-lowercase keys elsewhere in
			// this file. If you change it, keep it spelled exactly as the payload sends it.
			return new GetLeagueDuelMemberOrderInfoResponse() { 
				LeagueDuelMatchInfo =		 		jsonData.GetValueOrDefault( "league_duel_match_Info" ).Create( (List<LeagueDuelMatchInfo>)null ),
				OpponentTeamName =		 			(string)( jsonData.GetValueOrDefault( "opponent_team_name" ) ),
				FinishedMatchCount =		 			(int)( jsonData.GetValueOrDefault( "finished_match_count" ) )
			};
		}
		
		public static string ToJson( this RegisterLeagueDuelMemberInfoResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static RegisterLeagueDuelMemberInfoResponse Create( this JsonData jsonData , RegisterLeagueDuelMemberInfoResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Empty-constructed like the dissolve responses, so only the IsObject gate matters for
			// this type.
			return new RegisterLeagueDuelMemberInfoResponse( 
				
			);
		}
		
		public static string ToJson( this GetBattleReportResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static GetBattleReportResponse Create( this JsonData jsonData , GetBattleReportResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Nine properties: a title string, three booleans, one BattleReportCardInfo list for
			// each side, two BattleActionInfo lists and one BattleTurnInfo list.
			return new GetBattleReportResponse() { 
				Title =		 						(string)( jsonData.GetValueOrDefault( "title" ) ),
				IsWin =		 						(bool)( jsonData.GetValueOrDefault( "is_win" ) ),
				IsNpcAlly =		 					(bool)( jsonData.GetValueOrDefault( "is_npc_ally" ) ),
				IsNpcEnemy =		 					(bool)( jsonData.GetValueOrDefault( "is_npc_enemy" ) ),
				AllyCardInfo =		 				jsonData.GetValueOrDefault( "ally_card_info" ).Create( (List<BattleReportCardInfo>)null ),
				EnemyCardInfo =		 				jsonData.GetValueOrDefault( "enemy_card_info" ).Create( (List<BattleReportCardInfo>)null ),
				PropertyInfo =		 				jsonData.GetValueOrDefault( "property_info" ).Create( (List<BattleActionInfo>)null ),
				UsuallySkillInfo =		 			jsonData.GetValueOrDefault( "usually_skill_info" ).Create( (List<BattleActionInfo>)null ),
				TurnInfo =		 					jsonData.GetValueOrDefault( "turn_info" ).Create( (List<BattleTurnInfo>)null )
			};
		}
		
		public static string ToJson( this SaveReceiptResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static SaveReceiptResponse Create( this JsonData jsonData , SaveReceiptResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// total_purchase_amount is read as a string, not a number, so this method applies no
			// numeric conversion or rounding to it.
			return new SaveReceiptResponse() { 
				SaveState =		 					(int)( jsonData.GetValueOrDefault( "save_state" ) ),
				CompletedUserName =		 			(string)( jsonData.GetValueOrDefault( "completed_user_name" ) ),
				CompletedWorldName =		 			(string)( jsonData.GetValueOrDefault( "completed_world_name" ) ),
				TotalPurchaseAmount =		 		(string)( jsonData.GetValueOrDefault( "total_purchase_amount" ) )
			};
		}
		
		public static string ToJson( this ChargeCPResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static ChargeCPResponse Create( this JsonData jsonData , ChargeCPResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Carries only a UserPoint, parsed by the same overload used across the point-bearing
			// responses.
			return new ChargeCPResponse() { 
				UserPoint =		 					jsonData.GetValueOrDefault( "user_point" ).Create( (UserPoint)null )
			};
		}
		
		public static string ToJson( this TransferOfferRewardResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static TransferOfferRewardResponse Create( this JsonData jsonData , TransferOfferRewardResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Same single UserPoint read as ChargeCPResponse.
			return new TransferOfferRewardResponse() { 
				UserPoint =		 					jsonData.GetValueOrDefault( "user_point" ).Create( (UserPoint)null )
			};
		}
		
		public static string ToJson( this PurchaseUpDeckCostResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static PurchaseUpDeckCostResponse Create( this JsonData jsonData , PurchaseUpDeckCostResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// A message string plus a LoginUserInfo parsed by its own overload.
			return new PurchaseUpDeckCostResponse() { 
				Message =		 					(string)( jsonData.GetValueOrDefault( "message" ) ),
				LoginUserInfo =		 				jsonData.GetValueOrDefault( "login_user_info" ).Create( (LoginUserInfo)null )
			};
		}
		
		public static string ToJson( this PurchaseUpMaxCardNumResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static PurchaseUpMaxCardNumResponse Create( this JsonData jsonData , PurchaseUpMaxCardNumResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Reads both LoginUserInfo and LotInfo, each through its own overload.
			return new PurchaseUpMaxCardNumResponse() { 
				LoginUserInfo =		 				jsonData.GetValueOrDefault( "login_user_info" ).Create( (LoginUserInfo)null ),
				LotInfo =		 					jsonData.GetValueOrDefault( "lot_info" ).Create( (LotInfo)null )
			};
		}
		
		public static string ToJson( this PurchaseChargeItemResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static PurchaseChargeItemResponse Create( this JsonData jsonData , PurchaseChargeItemResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Same two keys and overloads as PurchaseUpDeckCostResponse.
			return new PurchaseChargeItemResponse() { 
				Message =		 					(string)( jsonData.GetValueOrDefault( "message" ) ),
				LoginUserInfo =		 				jsonData.GetValueOrDefault( "login_user_info" ).Create( (LoginUserInfo)null )
			};
		}
		
		public static string ToJson( this ChargeCpForGooglePlayResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static ChargeCpForGooglePlayResponse Create( this JsonData jsonData , ChargeCpForGooglePlayResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// signed_data takes the ContainsKey and JsonMapper path into List<string>, so an
			// absent key gives null rather than an empty list. is_charge is a plain bool
			// conversion.
			return new ChargeCpForGooglePlayResponse() { 
				UserPoint =		 					jsonData.GetValueOrDefault( "user_point" ).Create( (UserPoint)null ),
				SignedData =		 					jsonData.ContainsKey( "signed_data" ) ? JsonMapper.ToObject<List<string>>( jsonData["signed_data"].ToJson() ) : null,
				IsCharge =		 					(bool)( jsonData.GetValueOrDefault( "is_charge" ) )
			};
		}
		
		public static string ToJson( this GetLotInfoResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static GetLotInfoResponse Create( this JsonData jsonData , GetLotInfoResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Reads only lot_info, using the same LotInfo overload as the purchase and draw
			// responses.
			return new GetLotInfoResponse() { 
				LotInfo =		 					jsonData.GetValueOrDefault( "lot_info" ).Create( (LotInfo)null )
			};
		}
		
		public static string ToJson( this DrawLotResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static DrawLotResponse Create( this JsonData jsonData , DrawLotResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// card is a list of DrawnLotCard here, a different element type from the CardCharacter
			// lists read under the same key elsewhere, and the overload is picked by that element
			// type.
			return new DrawLotResponse() { 
				Card =		 						jsonData.GetValueOrDefault( "card" ).Create( (List<DrawnLotCard>)null ),
				LotInfo =		 					jsonData.GetValueOrDefault( "lot_info" ).Create( (LotInfo)null ),
				UserPoint =		 					jsonData.GetValueOrDefault( "user_point" ).Create( (UserPoint)null ),
				TweetMessage =		 				(string)( jsonData.GetValueOrDefault( "tweet_message" ) ),
				TweetMessageForChanceLot =		(string)( jsonData.GetValueOrDefault( "tweet_message_for_chance_lot" ) )
			};
		}
		
		public static string ToJson( this TweetLotResultResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static TweetLotResultResponse Create( this JsonData jsonData , TweetLotResultResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Reads a UserPoint, a LotInfo and a result message, using overloads shared with
			// DrawLotResponse.
			return new TweetLotResultResponse() { 
				UserPoint =		 					jsonData.GetValueOrDefault( "user_point" ).Create( (UserPoint)null ),
				LotInfo =		 					jsonData.GetValueOrDefault( "lot_info" ).Create( (LotInfo)null ),
				ResultMessage =		 				(string)( jsonData.GetValueOrDefault( "result_message" ) )
			};
		}
		
		public static string ToJson( this GetBoxLotCandidatesResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static GetBoxLotCandidatesResponse Create( this JsonData jsonData , GetBoxLotCandidatesResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Reads the candidate list through the List<BoxCandidate> overload.
			return new GetBoxLotCandidatesResponse() { 
				BoxCandidates =		 				jsonData.GetValueOrDefault( "box_candidates" ).Create( (List<BoxCandidate>)null )
			};
		}
		
		public static string ToJson( this DecideBoxLotResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static DecideBoxLotResponse Create( this JsonData jsonData , DecideBoxLotResponse dummy )
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return null;
			}
			
			// Reads a single BoxLotInfo object through its own overload.
			return new DecideBoxLotResponse() { 
				BoxLotInfo =		 					jsonData.GetValueOrDefault( "box_lot_info" ).Create( (BoxLotInfo)null )
			};
		}
		
		/// <summary>
		/// A null item gives the literal text null, and any other item gives its ToString output,
		/// as with every other response type here.
		/// </summary>
		public static string ToJson( this GetPushNotificationSettingResponse item )
		{
			return item == null ? "null" : item.ToString();
		}
	}
}
