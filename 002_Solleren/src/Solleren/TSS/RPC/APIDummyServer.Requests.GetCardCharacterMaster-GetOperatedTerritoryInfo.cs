/*
 * Request objects for a set of RPC calls, nested inside APIDummyServer. Each one holds the call's
 * input values, a Success callback typed to its own response class, and an RpcoderErrorHandler for
 * failures. Every class implements IDummyRequest<T>, so code that knows only the response type can
 * set and read both callbacks the same way. Each ToString renders the inputs as a flat JSON
 * object. It adds one "key":value string per input to a list, joins the entries with commas in the
 * order they were added, and wraps the result in braces. Nullable inputs are checked and written
 * as the literal null when unset; other inputs go straight to JsonExtensions.ToJson.
 */
using Solleren.TSS.ClientModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
namespace Solleren.TSS.RPC
{
    public partial class APIDummyServer:APIInterface,IResponseRaiser
    {
        public partial class GetCardCharacterMasterRequest:IDummyRequest<GetCardCharacterMasterResponse>
        {
            /// <summary>
            /// Failure callback required by IDummyRequest; every request class in this file carries
            /// the same RpcoderErrorHandler type, whatever its response type.
            /// </summary>
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            /// <summary>
            /// Renders the single card_number key. An unset CardNumber gives {"card_number":null};
            /// otherwise the value text comes from JsonExtensions.ToJson, wrapped as
            /// {"card_number":...}.
            /// </summary>
            public override string ToString()
            {
                List<string> parameters=new List<string>();
                parameters.Add("\"card_number\":"+((CardNumber!=null)?JsonExtensions.ToJson(CardNumber):"null"));

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// Takes the same single card_number input as GetCardCharacterMasterRequest and produces
        /// the same ToString text. The two differ only in the response type their Success callback
        /// receives.
        /// </summary>
        public class GetNPCCardCharacterMasterRequest:IDummyRequest<GetNPCCardCharacterMasterResponse>
        {
            public GetNPCCardCharacterMasterRequest()
            {
            }
            /// <summary>
            /// Nullable, so a request built with the empty constructor and never assigned
            /// serializes this key as null rather than as a number.
            /// </summary>
            public int? CardNumber{get;set;}
            /// <summary>
            /// Callback slot typed to this request's response class. The IDummyRequest contract
            /// exposes it so generic code can assign and read it without knowing the concrete
            /// request.
            /// </summary>
            public Action<GetNPCCardCharacterMasterResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();
                // The key name is a fixed string, so renaming the property does not change the key
                // in the output.
                parameters.Add("\"card_number\":"+((CardNumber!=null)?JsonExtensions.ToJson(CardNumber):"null"));

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// Takes no inputs. The parameter list stays empty, and String.Join over an empty array
        /// returns an empty string, so ToString returns exactly {}.
        /// </summary>
        public class GetCardAbilityMasterRequest:IDummyRequest<GetCardAbilityMasterResponse>
        {
            public GetCardAbilityMasterRequest()
            {
            }
            public Action<GetCardAbilityMasterResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// Single optional input, facility_id.
        /// </summary>
        public class GetFacilityMasterRequest:IDummyRequest<GetFacilityMasterResponse>
        {
            public GetFacilityMasterRequest()
            {
            }
            public int? FacilityId{get;set;}
            public Action<GetFacilityMasterResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();
                // Example: FacilityId = 7 gives "{" + "\"facility_id\":" + ToJson(7) + "}", while
                // an unset FacilityId gives {"facility_id":null}.
                parameters.Add("\"facility_id\":"+((FacilityId!=null)?JsonExtensions.ToJson(FacilityId):"null"));

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// Single optional input, skill_id, rendered the same way as facility_id above.
        /// </summary>
        public class GetSkillMasterRequest:IDummyRequest<GetSkillMasterResponse>
        {
            public GetSkillMasterRequest()
            {
            }
            public int? SkillId{get;set;}
            public Action<GetSkillMasterResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();
                // A null SkillId skips ToJson entirely and writes the four characters null, so
                // ToJson is only ever called with a value here.
                parameters.Add("\"skill_id\":"+((SkillId!=null)?JsonExtensions.ToJson(SkillId):"null"));

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {} because nothing is added to the list.
        /// </summary>
        public class GetSkillExclusionMasterRequest:IDummyRequest<GetSkillExclusionMasterResponse>
        {
            public GetSkillExclusionMasterRequest()
            {
            }
            public Action<GetSkillExclusionMasterResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {}.
        /// </summary>
        public class GetMapTileMasterRequest:IDummyRequest<GetMapTileMasterResponse>
        {
            public GetMapTileMasterRequest()
            {
            }
            public Action<GetMapTileMasterResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {}.
        /// </summary>
        public class GetChargeItemMasterRequest:IDummyRequest<GetChargeItemMasterResponse>
        {
            public GetChargeItemMasterRequest()
            {
            }
            public Action<GetChargeItemMasterResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {}.
        /// </summary>
        public class GetSmallMastersRequest:IDummyRequest<GetSmallMastersResponse>
        {
            public GetSmallMastersRequest()
            {
            }
            public Action<GetSmallMastersResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// Single string input, device_name.
        /// </summary>
        public class GetCpProductMasterRequest:IDummyRequest<GetCpProductMasterResponse>
        {
            public GetCpProductMasterRequest()
            {
            }
            public string DeviceName{get;set;}
            public Action<GetCpProductMasterResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();
                // Unlike the other string inputs in this file, DeviceName has no null branch and
                // is always handed to JsonExtensions.ToJson. The text for a null DeviceName
                // therefore depends on ToJson itself.
                parameters.Add("\"device_name\":"+(JsonExtensions.ToJson(DeviceName)));

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {}.
        /// </summary>
        public class GetLotMasterRequest:IDummyRequest<GetLotMasterResponse>
        {
            public GetLotMasterRequest()
            {
            }
            public Action<GetLotMasterResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {}.
        /// </summary>
        public class GetBoxLotMasterRequest:IDummyRequest<GetBoxLotMasterResponse>
        {
            public GetBoxLotMasterRequest()
            {
            }
            public Action<GetBoxLotMasterResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {}.
        /// </summary>
        public class GetUnitUnlockMasterRequest:IDummyRequest<GetUnitUnlockMasterResponse>
        {
            public GetUnitUnlockMasterRequest()
            {
            }
            public Action<GetUnitUnlockMasterResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {}.
        /// </summary>
        public class GetWarTacticsMasterRequest:IDummyRequest<GetWarTacticsMasterResponse>
        {
            public GetWarTacticsMasterRequest()
            {
            }
            public Action<GetWarTacticsMasterResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {}.
        /// </summary>
        public class GetStrifeTacticsMasterRequest:IDummyRequest<GetStrifeTacticsMasterResponse>
        {
            public GetStrifeTacticsMasterRequest()
            {
            }
            public Action<GetStrifeTacticsMasterResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {}.
        /// </summary>
        public class GetMedalPrizeListRequest:IDummyRequest<GetMedalPrizeListResponse>
        {
            public GetMedalPrizeListRequest()
            {
            }
            public Action<GetMedalPrizeListResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// Single required input, prize_id.
        /// </summary>
        public class ExchangeMedalPrizeRequest:IDummyRequest<ExchangeMedalPrizeResponse>
        {
            public ExchangeMedalPrizeRequest()
            {
            }
            /// <summary>
            /// A plain int, so it can never be null. An instance whose PrizeId was never set still
            /// writes prize_id, with ToJson(0).
            /// </summary>
            public int PrizeId{get;set;}
            public Action<ExchangeMedalPrizeResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();
                parameters.Add("\"prize_id\":"+(JsonExtensions.ToJson(PrizeId)));

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {}.
        /// </summary>
        public class GetPresentItemListRequest:IDummyRequest<GetPresentItemListResponse>
        {
            public GetPresentItemListRequest()
            {
            }
            public Action<GetPresentItemListResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// Two inputs: a sequence of present ids and a boolean flag, written in that order.
        /// </summary>
        public class ReceivePresentItemRequest:IDummyRequest<ReceivePresentItemResponse>
        {
            public ReceivePresentItemRequest()
            {
            }
            /// <summary>
            /// Must be non-null before ToString is called, because Enumerable.Select throws
            /// ArgumentNullException on a null source. An empty sequence is accepted and renders as
            /// "present_ids":[].
            /// </summary>
            public IEnumerable<int> PresentIds{get;set;}
            public bool IsExcessResourceReceive{get;set;}
            public Action<ReceivePresentItemResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();
                            // Each id is passed to ToJson on its own and the results are joined
                            // with commas inside hand-written brackets. Example: ids {3,5} give
                            // "present_ids":[ToJson(3),ToJson(5)].
                            parameters.Add("\"present_ids\":["+String.Join(",",PresentIds.Select(i=>JsonExtensions.ToJson(i)).ToArray())+"]");
            // A bool defaults to false, so this key is written even when the flag was never
            // assigned.
            parameters.Add("\"is_excess_resource_receive\":"+(JsonExtensions.ToJson(IsExcessResourceReceive)));

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {}.
        /// </summary>
        public class GetWarInfoRequest:IDummyRequest<GetWarInfoResponse>
        {
            public GetWarInfoRequest()
            {
            }
            public Action<GetWarInfoResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {}.
        /// </summary>
        public class GetStrifeInfoRequest:IDummyRequest<GetStrifeInfoResponse>
        {
            public GetStrifeInfoRequest()
            {
            }
            public Action<GetStrifeInfoResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {}.
        /// </summary>
        public class GetCurrentStrifeMatchInfoRequest:IDummyRequest<GetCurrentStrifeMatchInfoResponse>
        {
            public GetCurrentStrifeMatchInfoRequest()
            {
            }
            public Action<GetCurrentStrifeMatchInfoResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// Single required input, war_match_id.
        /// </summary>
        public class RegisterStrifeRequest:IDummyRequest<RegisterStrifeResponse>
        {
            public RegisterStrifeRequest()
            {
            }
            /// <summary>
            /// A non-nullable int; when never assigned it is written as ToJson(0).
            /// </summary>
            public int WarMatchId{get;set;}
            public Action<RegisterStrifeResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();
                parameters.Add("\"war_match_id\":"+(JsonExtensions.ToJson(WarMatchId)));

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {}.
        /// </summary>
        public class DissolveStrifeRequest:IDummyRequest<DissolveStrifeResponse>
        {
            public DissolveStrifeRequest()
            {
            }
            public Action<DissolveStrifeResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// Single required input, tactics_id.
        /// </summary>
        public class UseWarTacticsRequest:IDummyRequest<UseWarTacticsResponse>
        {
            public UseWarTacticsRequest()
            {
            }
            /// <summary>
            /// Same key name as UseStrifeTacticsRequest.TacticsId. The two requests produce
            /// identical ToString text for the same id and are told apart only by class and
            /// response type.
            /// </summary>
            public int TacticsId{get;set;}
            public Action<UseWarTacticsResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();
                parameters.Add("\"tactics_id\":"+(JsonExtensions.ToJson(TacticsId)));

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// Mirror of UseWarTacticsRequest with its own response type; both write the tactics_id
        /// key.
        /// </summary>
        public class UseStrifeTacticsRequest:IDummyRequest<UseStrifeTacticsResponse>
        {
            public UseStrifeTacticsRequest()
            {
            }
            public int TacticsId{get;set;}
            public Action<UseStrifeTacticsResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();
                parameters.Add("\"tactics_id\":"+(JsonExtensions.ToJson(TacticsId)));

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {}.
        /// </summary>
        public class GetEffectualWarTacticsRequest:IDummyRequest<GetEffectualWarTacticsResponse>
        {
            public GetEffectualWarTacticsRequest()
            {
            }
            public Action<GetEffectualWarTacticsResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// Single required input, village_id.
        /// </summary>
        public class GetWarControlRatioRequest:IDummyRequest<GetWarControlRatioResponse>
        {
            public GetWarControlRatioRequest()
            {
            }
            /// <summary>
            /// A non-nullable int, so village_id is always present in the output, as ToJson(0) when
            /// unset.
            /// </summary>
            public int VillageId{get;set;}
            public Action<GetWarControlRatioResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();
                parameters.Add("\"village_id\":"+(JsonExtensions.ToJson(VillageId)));

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// Five inputs, written in this order: chat id, tactics time, two queue flags and map sync
        /// time.
        /// </summary>
        public class GetWarMapInfoRequest:IDummyRequest<GetWarMapInfoResponse>
        {
            public GetWarMapInfoRequest()
            {
            }
            /// <summary>
            /// The only nullable number here. The two time strings below are also null-checked,
            /// while the two bools always go through ToJson.
            /// </summary>
            public int? ClientLatestChatId{get;set;}
            public string ClientLastUseTacticsTime{get;set;}
            public bool HasTerritoryQueue{get;set;}
            public bool HasBattleQueue{get;set;}
            public string ClientLastMapSyncTime{get;set;}
            public Action<GetWarMapInfoResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();
                // With a default instance, ToString gives client_latest_chat_id,
                // client_last_use_tactics_time and client_last_map_sync_time as null. It gives
                // has_territory_queue and has_battle_queue as ToJson(false).
                parameters.Add("\"client_latest_chat_id\":"+((ClientLatestChatId!=null)?JsonExtensions.ToJson(ClientLatestChatId):"null"));
            parameters.Add("\"client_last_use_tactics_time\":"+((ClientLastUseTacticsTime!=null)?JsonExtensions.ToJson(ClientLastUseTacticsTime):"null"));
            parameters.Add("\"has_territory_queue\":"+(JsonExtensions.ToJson(HasTerritoryQueue)));
            parameters.Add("\"has_battle_queue\":"+(JsonExtensions.ToJson(HasBattleQueue)));
            parameters.Add("\"client_last_map_sync_time\":"+((ClientLastMapSyncTime!=null)?JsonExtensions.ToJson(ClientLastMapSyncTime):"null"));

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// Same five inputs, key names and key order as GetWarMapInfoRequest; only the response
        /// type differs. A field changed in one of the two is not reflected in the other.
        /// </summary>
        public class GetStrifeMapInfoRequest:IDummyRequest<GetStrifeMapInfoResponse>
        {
            public GetStrifeMapInfoRequest()
            {
            }
            /// <summary>
            /// Nullable; an unset value is written as null, not as a number.
            /// </summary>
            public int? ClientLatestChatId{get;set;}
            public string ClientLastUseTacticsTime{get;set;}
            public bool HasTerritoryQueue{get;set;}
            public bool HasBattleQueue{get;set;}
            public string ClientLastMapSyncTime{get;set;}
            public Action<GetStrifeMapInfoResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();
                // Keys are written in the same order as GetWarMapInfoRequest: chat id, tactics
                // time, territory queue, battle queue, sync time.
                parameters.Add("\"client_latest_chat_id\":"+((ClientLatestChatId!=null)?JsonExtensions.ToJson(ClientLatestChatId):"null"));
            parameters.Add("\"client_last_use_tactics_time\":"+((ClientLastUseTacticsTime!=null)?JsonExtensions.ToJson(ClientLastUseTacticsTime):"null"));
            parameters.Add("\"has_territory_queue\":"+(JsonExtensions.ToJson(HasTerritoryQueue)));
            parameters.Add("\"has_battle_queue\":"+(JsonExtensions.ToJson(HasBattleQueue)));
            parameters.Add("\"client_last_map_sync_time\":"+((ClientLastMapSyncTime!=null)?JsonExtensions.ToJson(ClientLastMapSyncTime):"null"));

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// Map coordinates plus an optional name and an optional bookmark id. MapX and MapY are
        /// always written; the other two fall back to null.
        /// </summary>
        public class SetWarAllianceBookmarkMapRequest:IDummyRequest<SetWarAllianceBookmarkMapResponse>
        {
            public SetWarAllianceBookmarkMapRequest()
            {
            }
            public int MapX{get;set;}
            public int MapY{get;set;}
            public string BookmarkMapName{get;set;}
            /// <summary>
            /// Nullable here, while the delete requests below take a plain int, so a set request
            /// may omit the id and a delete request always sends one.
            /// </summary>
            public int? BookmarkMapId{get;set;}
            public Action<SetWarAllianceBookmarkMapResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();
                parameters.Add("\"map_x\":"+(JsonExtensions.ToJson(MapX)));
            parameters.Add("\"map_y\":"+(JsonExtensions.ToJson(MapY)));
            parameters.Add("\"bookmark_map_name\":"+((BookmarkMapName!=null)?JsonExtensions.ToJson(BookmarkMapName):"null"));
            // Example: MapX = 2, MapY = 4 with nothing else set gives
            // "map_x":ToJson(2),"map_y":ToJson(4),"bookmark_map_name":null,"bookmark_map_id":null.
            parameters.Add("\"bookmark_map_id\":"+((BookmarkMapId!=null)?JsonExtensions.ToJson(BookmarkMapId):"null"));

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// Same four inputs and keys as SetWarAllianceBookmarkMapRequest, answered by a different
        /// response type.
        /// </summary>
        public class SetStrifeTeamBookmarkMapRequest:IDummyRequest<SetStrifeTeamBookmarkMapResponse>
        {
            public SetStrifeTeamBookmarkMapRequest()
            {
            }
            public int MapX{get;set;}
            public int MapY{get;set;}
            public string BookmarkMapName{get;set;}
            /// <summary>
            /// Nullable, like its counterpart in the alliance request; an unset id becomes
            /// bookmark_map_id:null.
            /// </summary>
            public int? BookmarkMapId{get;set;}
            public Action<SetStrifeTeamBookmarkMapResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();
                parameters.Add("\"map_x\":"+(JsonExtensions.ToJson(MapX)));
            parameters.Add("\"map_y\":"+(JsonExtensions.ToJson(MapY)));
            parameters.Add("\"bookmark_map_name\":"+((BookmarkMapName!=null)?JsonExtensions.ToJson(BookmarkMapName):"null"));
            parameters.Add("\"bookmark_map_id\":"+((BookmarkMapId!=null)?JsonExtensions.ToJson(BookmarkMapId):"null"));

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// Single required bookmark id.
        /// </summary>
        public class DeleteWarAllianceBookmarkMapRequest:IDummyRequest<DeleteWarAllianceBookmarkMapResponse>
        {
            public DeleteWarAllianceBookmarkMapRequest()
            {
            }
            /// <summary>
            /// Non-nullable, so an instance never assigned an id still writes bookmark_map_id as
            /// ToJson(0) rather than null.
            /// </summary>
            public int BookmarkMapId{get;set;}
            public Action<DeleteWarAllianceBookmarkMapResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();
                parameters.Add("\"bookmark_map_id\":"+(JsonExtensions.ToJson(BookmarkMapId)));

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// Same single bookmark_map_id key as DeleteWarAllianceBookmarkMapRequest, with its own
        /// response type.
        /// </summary>
        public class DeleteStrifeTeamBookmarkMapRequest:IDummyRequest<DeleteStrifeTeamBookmarkMapResponse>
        {
            public DeleteStrifeTeamBookmarkMapRequest()
            {
            }
            /// <summary>
            /// Non-nullable; never null in the output.
            /// </summary>
            public int BookmarkMapId{get;set;}
            public Action<DeleteStrifeTeamBookmarkMapResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();
                parameters.Add("\"bookmark_map_id\":"+(JsonExtensions.ToJson(BookmarkMapId)));

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {}.
        /// </summary>
        public class GetWarMemberInfoRequest:IDummyRequest<GetWarMemberInfoResponse>
        {
            public GetWarMemberInfoRequest()
            {
            }
            public Action<GetWarMemberInfoResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {}.
        /// </summary>
        public class GetStrifeMemberInfoRequest:IDummyRequest<GetStrifeMemberInfoResponse>
        {
            public GetStrifeMemberInfoRequest()
            {
            }
            public Action<GetStrifeMemberInfoResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {}.
        /// </summary>
        public class GetPictureBoxRequest:IDummyRequest<GetPictureBoxResponse>
        {
            public GetPictureBoxRequest()
            {
            }
            public Action<GetPictureBoxResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// Single object input, reward.
        /// </summary>
        public class AcquirePictureBoxRewardRequest:IDummyRequest<AcquirePictureBoxRewardResponse>
        {
            public AcquirePictureBoxRewardRequest()
            {
            }
            public PictureBoxRewardItem Reward{get;set;}
            public Action<AcquirePictureBoxRewardResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();
                // The whole PictureBoxRewardItem is passed to ToJson without a null check, so how
                // its fields, or a null reward, are written is decided inside
                // JsonExtensions.ToJson.
                parameters.Add("\"reward\":"+(JsonExtensions.ToJson(Reward)));

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// No inputs; ToString yields {}.
        /// </summary>
        public class GetOperatedTerritoryInfoRequest:IDummyRequest<GetOperatedTerritoryInfoResponse>
        {
            public GetOperatedTerritoryInfoRequest()
            {
            }
            public Action<GetOperatedTerritoryInfoResponse> Success{get;set;}
            public RpcoderErrorHandler Error {
                get;
                set;
            }
            public override string ToString()
            {
                List<string> parameters=new List<string>();

                return "{"+String.Join(",",parameters.ToArray())+"}";
            }
        }
        /// <summary>
        /// Contract shared by every request class in this file. T binds the Success callback to the
        /// matching response class, while Error has the same handler type for all of them.
        /// </summary>
        public interface IDummyRequest<T>
        {
            Action<T> Success { get; set; }
            RpcoderErrorHandler Error { get; set; }
        }
    }
}
