using System;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    public partial class APIDummyServer
    {
        public partial class GetCardCharacterRequest : IDummyRequest<GetCardCharacterResponse>
        {
            /// <summary>
            /// Holds the handler for a failed call; nothing in this class reads it, and ToString
            /// leaves it out, so setting it changes no output here.
            /// </summary>
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            /// <summary>
            /// Builds the parameter string in the same key order as the array below; the callbacks
            /// are never included, only call parameters.
            /// </summary>
            public override string ToString()
            {
                // A null CardId becomes the literal null rather than an empty list, so a missing
                // sequence and an empty one are told apart: null gives "card_id":null, an empty
                // sequence gives "card_id":[] because string.Join over no items returns an empty
                // string.
                string[] parameters = new string[] {
                    $"\"card_id\":" + (CardId != null ? "[" + string.Join(",", CardId.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
                    $"\"deck_type\":" + (DeckType != null ? DeckType.ToJson() : "null"),
                };
                // string.Join only puts commas between entries, so two entries give {a,b} with no
                // trailing comma; the trailing comma inside the array initializer above is C#
                // syntax and does not reach the output.
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Same layout as the other requests, with a single list-valued parameter rendered as a
        /// bracketed list.
        /// </summary>
        public class SellCardCharacterRequest : IDummyRequest<SellCardCharacterResponse>
        {
            /// <summary>
            /// Must be non-null before ToString is called: the list is built with Select without a
            /// null check, and Select on a null source throws ArgumentNullException.
            /// </summary>
            public IEnumerable<int> CardId { get; set; }
            /// <summary>
            /// Callback that receives the typed response; the request only stores it and ToString
            /// ignores it.
            /// </summary>
            public Action<SellCardCharacterResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            /// <summary>
            /// An empty CardId sequence still yields a valid object: {"card_id":[]}.
            /// </summary>
            public override string ToString()
            {
                // Each id is rendered by its own ToJson call and the results are joined with
                // commas inside brackets, so three ids give three comma-separated entries in their
                // enumeration order.
                string[] parameters = new string[] {
                    $"\"card_id\":" + "[" + string.Join(",", CardId.Select(i => i.ToJson()).ToArray()) + "]",
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Adds a flag alongside the id list, so the output always has exactly two keys, card_id
        /// then protect_flg.
        /// </summary>
        public class ProtectCardCharacterRequest : IDummyRequest<ProtectCardCharacterResponse>
        {
            /// <summary>
            /// Read by Select with no null guard, so it has to be set before ToString runs.
            /// </summary>
            public IEnumerable<int> CardId { get; set; }
            /// <summary>
            /// A plain bool, so it always has a value; an unset flag is rendered from false, never
            /// omitted.
            /// </summary>
            public bool ProtectFlg { get; set; }
            public Action<ProtectCardCharacterResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // Key order is fixed by this array; the list comes first and the flag second.
                string[] parameters = new string[] {
                    $"\"card_id\":" + "[" + string.Join(",", CardId.Select(i => i.ToJson()).ToArray()) + "]",
                    $"\"protect_flg\":" + ProtectFlg.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Two int parameters; value types cannot be null, so both keys are always present and no
        /// null branch is needed.
        /// </summary>
        public class ReserveSkillStockRequest : IDummyRequest<ReserveSkillStockResponse>
        {
            public int CardId { get; set; }
            public int SkillId { get; set; }
            public Action<ReserveSkillStockResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // For CardId 10 and SkillId 7 the result is "{" + "\"card_id\":" + 10.ToJson() +
                // "," + "\"skill_id\":" + 7.ToJson() + "}".
                string[] parameters = new string[] {
                    $"\"card_id\":" + CardId.ToJson(),
                    $"\"skill_id\":" + SkillId.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Same two-int shape as ReserveSkillStockRequest, but the second key is stock_id rather
        /// than skill_id.
        /// </summary>
        public class UnionAddSkillStockRequest : IDummyRequest<UnionAddSkillStockResponse>
        {
            public int CardId { get; set; }
            public int StockId { get; set; }
            public Action<UnionAddSkillStockResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // The $ prefix on these keys has no interpolation holes, so each key is a plain
                // string literal.
                string[] parameters = new string[] {
                    $"\"card_id\":" + CardId.ToJson(),
                    $"\"stock_id\":" + StockId.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Three int parameters rendered in declaration order; a default-constructed instance still
        /// emits all three keys with the rendering of 0.
        /// </summary>
        public class UnionSkillLimitBreakRequest : IDummyRequest<UnionSkillLimitBreakResponse>
        {
            public int SkillId { get; set; }
            public int BaseCardId { get; set; }
            public int MaterialCardId { get; set; }
            public Action<UnionSkillLimitBreakResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // The order here, skill_id, base_card_id, material_card_id, is the order the keys
                // appear in the output; reordering these lines reorders the string.
                string[] parameters = new string[] {
                    $"\"skill_id\":" + SkillId.ToJson(),
                    $"\"base_card_id\":" + BaseCardId.ToJson(),
                    $"\"material_card_id\":" + MaterialCardId.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Has no call parameters, only the two callbacks.
        /// </summary>
        public class GetSkillStockRequest : IDummyRequest<GetSkillStockResponse>
        {
            public Action<GetSkillStockResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // An empty array: string.Join returns an empty string, so ToString returns exactly
                // {}.
                string[] parameters = new string[] {
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Same parameter shape and key names as ReserveSkillStockRequest; the two differ only in
        /// their response type.
        /// </summary>
        public class CheckSkillStockRequest : IDummyRequest<CheckSkillStockResponse>
        {
            public int CardId { get; set; }
            public int SkillId { get; set; }
            public Action<CheckSkillStockResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // Both ints are always written, so a caller cannot leave either key out of the
                // output.
                string[] parameters = new string[] {
                    $"\"card_id\":" + CardId.ToJson(),
                    $"\"skill_id\":" + SkillId.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// One int parameter; the output always has a single stock_id key.
        /// </summary>
        public class DeleteSkillStockRequest : IDummyRequest<DeleteSkillStockResponse>
        {
            public int StockId { get; set; }
            public Action<DeleteSkillStockResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                    $"\"stock_id\":" + StockId.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Mixes two ints and a bool; all three are value types, so every key is always written.
        /// </summary>
        public class DeleteSkillRequest : IDummyRequest<DeleteSkillResponse>
        {
            public int SkillId { get; set; }
            public int CardId { get; set; }
            /// <summary>
            /// Unset means false, which is what ToString renders for a new instance.
            /// </summary>
            public bool ChargeFlg { get; set; }
            public Action<DeleteSkillResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // Output order is skill_id, card_id, charge_flg, which differs from the order in
                // some other requests that put card_id first.
                string[] parameters = new string[] {
                    $"\"skill_id\":" + SkillId.ToJson(),
                    $"\"card_id\":" + CardId.ToJson(),
                    $"\"charge_flg\":" + ChargeFlg.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Takes a sequence whose items are nullable ints, so a slot in the list can hold no card.
        /// </summary>
        public class SetWarCardsRequest : IDummyRequest<SetWarCardsResponse>
        {
            /// <summary>
            /// Both the sequence and its items may be null: a null sequence is written as null,
            /// while null items are each passed to ToJson, which decides how they appear inside the
            /// brackets.
            /// </summary>
            public IEnumerable<int?> CardIds { get; set; }
            public Action<SetWarCardsResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // With CardIds of three items, one of them null, the output still has three
                // bracketed entries, one ToJson result per item in order; the null check guards
                // only the sequence itself.
                string[] parameters = new string[] {
                    $"\"card_ids\":" + (CardIds != null ? "[" + string.Join(",", CardIds.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Identical in shape and rendering to SetWarCardsRequest; only the response type differs.
        /// </summary>
        public class SetStrifeCardsRequest : IDummyRequest<SetStrifeCardsResponse>
        {
            public IEnumerable<int?> CardIds { get; set; }
            public Action<SetStrifeCardsResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // Same null handling as SetWarCardsRequest: a null sequence gives "card_ids":null
                // and an empty one gives "card_ids":[].
                string[] parameters = new string[] {
                    $"\"card_ids\":" + (CardIds != null ? "[" + string.Join(",", CardIds.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Parameterless request; its string form is always {}.
        /// </summary>
        public class GetWarCardsRequest : IDummyRequest<GetWarCardsResponse>
        {
            public Action<GetWarCardsResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // No entries, so string.Join yields an empty string between the braces.
                string[] parameters = new string[] {
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Parameterless like GetWarCardsRequest and rendered the same way, as {}.
        /// </summary>
        public class GetStrifeCardsRequest : IDummyRequest<GetStrifeCardsResponse>
        {
            public Action<GetStrifeCardsResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// No call parameters; ToString produces {}.
        /// </summary>
        public class GetCardsForWarDeckBuildingRequest : IDummyRequest<GetCardsForWarDeckBuildingResponse>
        {
            public Action<GetCardsForWarDeckBuildingResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// No call parameters; ToString produces {}.
        /// </summary>
        public class GetCardsForStrifeDeckBuildingRequest : IDummyRequest<GetCardsForStrifeDeckBuildingResponse>
        {
            public Action<GetCardsForStrifeDeckBuildingResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// No call parameters; ToString produces {}.
        /// </summary>
        public class GetTransitionFromWarFooterRequest : IDummyRequest<GetTransitionFromWarFooterResponse>
        {
            public Action<GetTransitionFromWarFooterResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Combines required ints, an optional int and a bool; only FacilityId can be absent.
        /// </summary>
        public class BuildFacilityRequest : IDummyRequest<BuildFacilityResponse>
        {
            public int VillageId { get; set; }
            public int PanelId { get; set; }
            /// <summary>
            /// Nullable, so it gets the null branch in ToString; when unset the key is still
            /// written, with the value null, rather than dropped.
            /// </summary>
            public int? FacilityId { get; set; }
            /// <summary>
            /// Plain bool, so an unset value renders as false.
            /// </summary>
            public bool UseCp { get; set; }
            public Action<BuildFacilityResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // For VillageId 1, PanelId 4, no FacilityId and UseCp false, the facility_id entry
                // is the literal null and the other three come from ToJson, in the order
                // village_id, panel_id, facility_id, use_cp.
                string[] parameters = new string[] {
                    $"\"village_id\":" + VillageId.ToJson(),
                    $"\"panel_id\":" + PanelId.ToJson(),
                    $"\"facility_id\":" + (FacilityId != null ? FacilityId.ToJson() : "null"),
                    $"\"use_cp\":" + UseCp.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Same village and panel pair as BuildFacilityRequest without the facility and cost
        /// parameters.
        /// </summary>
        public class RemoveFacilityRequest : IDummyRequest<RemoveFacilityResponse>
        {
            public int VillageId { get; set; }
            public int PanelId { get; set; }
            public Action<RemoveFacilityResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // Both ints are always written; there is no optional field here.
                string[] parameters = new string[] {
                    $"\"village_id\":" + VillageId.ToJson(),
                    $"\"panel_id\":" + PanelId.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// One int parameter rendered under queue_id.
        /// </summary>
        public class CancelQueueFacilityRequest : IDummyRequest<CancelQueueFacilityResponse>
        {
            public int QueueId { get; set; }
            public Action<CancelQueueFacilityResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // A single entry, so no comma appears in the output.
                string[] parameters = new string[] {
                    $"\"queue_id\":" + QueueId.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Same queue_id-only shape as CancelQueueFacilityRequest.
        /// </summary>
        public class ReturnTroopsNowRequest : IDummyRequest<ReturnTroopsNowResponse>
        {
            public int QueueId { get; set; }
            public Action<ReturnTroopsNowResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                    $"\"queue_id\":" + QueueId.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Same queue_id-only shape; only the response type sets it apart from
        /// ReturnTroopsNowRequest.
        /// </summary>
        public class ReturnWarTroopsNowRequest : IDummyRequest<ReturnWarTroopsNowResponse>
        {
            public int QueueId { get; set; }
            public Action<ReturnWarTroopsNowResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                    $"\"queue_id\":" + QueueId.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// One int parameter rendered under unit_id.
        /// </summary>
        public class ReturnReinforceTroopsWaitingRequest : IDummyRequest<ReturnReinforceTroopsWaitingResponse>
        {
            public int UnitId { get; set; }
            public Action<ReturnReinforceTroopsWaitingResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                    $"\"unit_id\":" + UnitId.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Same unit_id-only shape as ReturnReinforceTroopsWaitingRequest with its own response
        /// type.
        /// </summary>
        public class ReturnWarReinforceTroopsWaitingRequest : IDummyRequest<ReturnWarReinforceTroopsWaitingResponse>
        {
            public int UnitId { get; set; }
            public Action<ReturnWarReinforceTroopsWaitingResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                    $"\"unit_id\":" + UnitId.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Same unit_id-only shape, paired with the strife response type.
        /// </summary>
        public class ReturnStrifeReinforceTroopsWaitingRequest : IDummyRequest<ReturnStrifeReinforceTroopsWaitingResponse>
        {
            public int UnitId { get; set; }
            public Action<ReturnStrifeReinforceTroopsWaitingResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                    $"\"unit_id\":" + UnitId.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// One int parameter rendered under village_id.
        /// </summary>
        public class FinishConstructionNowRequest : IDummyRequest<FinishConstructionNowResponse>
        {
            public int VillageId { get; set; }
            public Action<FinishConstructionNowResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                    $"\"village_id\":" + VillageId.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Pairs an int id with a string name.
        /// </summary>
        public class SetVillageNameRequest : IDummyRequest<SetVillageNameResponse>
        {
            public int VillageId { get; set; }
            /// <summary>
            /// Unlike BookmarkMapName further down, this string is passed to ToJson with no null
            /// check, so a null name reaches ToJson directly.
            /// </summary>
            public string VillageName { get; set; }
            public Action<SetVillageNameResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // Output has two keys, village_id then village_name.
                string[] parameters = new string[] {
                    $"\"village_id\":" + VillageId.ToJson(),
                    $"\"village_name\":" + VillageName.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Parameterless; ToString returns {}.
        /// </summary>
        public class CheckNewInfoRequest : IDummyRequest<CheckNewInfoResponse>
        {
            public Action<CheckNewInfoResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// One optional int; when it is null the output is {"message_id_c":null}.
        /// </summary>
        public class CheckOneLineMessageRequest : IDummyRequest<CheckOneLineMessageResponse>
        {
            public int? MessageIdC { get; set; }
            public Action<CheckOneLineMessageResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // The null check keeps ToJson from being called on an empty nullable; a value is
                // rendered through ToJson.
                string[] parameters = new string[] {
                    $"\"message_id_c\":" + (MessageIdC != null ? MessageIdC.ToJson() : "null"),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Mixes an optional starting id with a required count.
        /// </summary>
        public class GetOneLineMessagesRequest : IDummyRequest<GetOneLineMessagesResponse>
        {
            /// <summary>
            /// May be null, in which case the key is written with the literal null; MessageCount
            /// has no such branch and is always rendered.
            /// </summary>
            public int? LatestMessageId { get; set; }
            public int MessageCount { get; set; }
            public Action<GetOneLineMessagesResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // With no LatestMessageId and MessageCount 20, the output starts with
                // "latest_message_id":null followed by the message_count entry from 20.ToJson().
                string[] parameters = new string[] {
                    $"\"latest_message_id\":" + (LatestMessageId != null ? LatestMessageId.ToJson() : "null"),
                    $"\"message_count\":" + MessageCount.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Parameterless; ToString returns {}.
        /// </summary>
        public class GetUserPrefsRequest : IDummyRequest<GetUserPrefsResponse>
        {
            public Action<GetUserPrefsResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Carries a string payload and an optional flag.
        /// </summary>
        public class SetUserPrefsRequest : IDummyRequest<SetUserPrefsResponse>
        {
            /// <summary>
            /// Passed to ToJson without a null check, so whatever ToJson does with null decides the
            /// data entry.
            /// </summary>
            public string Data { get; set; }
            /// <summary>
            /// A nullable bool has three states: null gives the literal null, and true or false are
            /// rendered by ToJson, so the output can tell unset apart from false.
            /// </summary>
            public bool? PartialUpdate { get; set; }
            public Action<SetUserPrefsResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                    $"\"data\":" + Data.ToJson(),
                    $"\"partial_update\":" + (PartialUpdate != null ? PartialUpdate.ToJson() : "null"),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Two required coordinates and an optional length.
        /// </summary>
        public class GetMapRequest : IDummyRequest<GetMapResponse>
        {
            public int MapX { get; set; }
            public int MapY { get; set; }
            /// <summary>
            /// Optional; when unset the output carries "side_length":null rather than leaving the
            /// key out.
            /// </summary>
            public int? SideLength { get; set; }
            public Action<GetMapResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // Keys come out as map_x, map_y, side_length in that order.
                string[] parameters = new string[] {
                    $"\"map_x\":" + MapX.ToJson(),
                    $"\"map_y\":" + MapY.ToJson(),
                    $"\"side_length\":" + (SideLength != null ? SideLength.ToJson() : "null"),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Same parameters, keys and null handling as GetMapRequest; only the response type
        /// differs.
        /// </summary>
        public class GetWarMapRequest : IDummyRequest<GetWarMapResponse>
        {
            public int MapX { get; set; }
            public int MapY { get; set; }
            public int? SideLength { get; set; }
            public Action<GetWarMapResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // Same rendering as GetMapRequest: both coordinates always, side_length null when
                // unset.
                string[] parameters = new string[] {
                    $"\"map_x\":" + MapX.ToJson(),
                    $"\"map_y\":" + MapY.ToJson(),
                    $"\"side_length\":" + (SideLength != null ? SideLength.ToJson() : "null"),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Same parameters, keys and null handling as GetMapRequest, paired with the strife
        /// response type.
        /// </summary>
        public class GetStrifeMapRequest : IDummyRequest<GetStrifeMapResponse>
        {
            public int MapX { get; set; }
            public int MapY { get; set; }
            public int? SideLength { get; set; }
            public Action<GetStrifeMapResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                    $"\"map_x\":" + MapX.ToJson(),
                    $"\"map_y\":" + MapY.ToJson(),
                    $"\"side_length\":" + (SideLength != null ? SideLength.ToJson() : "null"),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Two ints written under the keys ix and iy.
        /// </summary>
        public class GetMapOutlineRequest : IDummyRequest<GetMapOutlineResponse>
        {
            public int Ix { get; set; }
            public int Iy { get; set; }
            public Action<GetMapOutlineResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // Both are value types, so both keys are always present.
                string[] parameters = new string[] {
                    $"\"ix\":" + Ix.ToJson(),
                    $"\"iy\":" + Iy.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Same ix and iy shape as GetMapOutlineRequest.
        /// </summary>
        public class GetWarMapOutlineRequest : IDummyRequest<GetWarMapOutlineResponse>
        {
            public int Ix { get; set; }
            public int Iy { get; set; }
            public Action<GetWarMapOutlineResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                    $"\"ix\":" + Ix.ToJson(),
                    $"\"iy\":" + Iy.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Same ix and iy shape, paired with the strife outline response.
        /// </summary>
        public class GetStrifeMapOutlineRequest : IDummyRequest<GetStrifeMapOutlineResponse>
        {
            public int Ix { get; set; }
            public int Iy { get; set; }
            public Action<GetStrifeMapOutlineResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                    $"\"ix\":" + Ix.ToJson(),
                    $"\"iy\":" + Iy.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// A single bool; unset renders from false.
        /// </summary>
        public class GetBaseCaptureListRequest : IDummyRequest<GetBaseCaptureListResponse>
        {
            public bool RequireNotification { get; set; }
            public Action<GetBaseCaptureListResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                    $"\"require_notification\":" + RequireNotification.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Takes one Position value, rendered through its own ToJson, so the shape of that nested
        /// value is decided by ToJson, not here.
        /// </summary>
        public class GetBaseCaptureDetailRequest : IDummyRequest<GetBaseCaptureDetailResponse>
        {
            public Position MapPos { get; set; }
            public Action<GetBaseCaptureDetailResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // The Position has no null check before ToJson.
                string[] parameters = new string[] {
                    $"\"map_pos\":" + MapPos.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Same single map_pos parameter and rendering as GetBaseCaptureDetailRequest.
        /// </summary>
        public class RegisterBaseCaptureRequest : IDummyRequest<RegisterBaseCaptureResponse>
        {
            public Position MapPos { get; set; }
            public Action<RegisterBaseCaptureResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                    $"\"map_pos\":" + MapPos.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// One int id rendered under base_capture_id.
        /// </summary>
        public class DeleteBaseCaptureRequest : IDummyRequest<DeleteBaseCaptureResponse>
        {
            public int BaseCaptureId { get; set; }
            public Action<DeleteBaseCaptureResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                    $"\"base_capture_id\":" + BaseCaptureId.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Required coordinates plus an optional name and an optional id.
        /// </summary>
        public class SetBookmarkMapRequest : IDummyRequest<SetBookmarkMapResponse>
        {
            public int MapX { get; set; }
            public int MapY { get; set; }
            /// <summary>
            /// Guarded with a null check, so an unset name is written as the literal null without
            /// calling ToJson.
            /// </summary>
            public string BookmarkMapName { get; set; }
            /// <summary>
            /// Optional id; null is written as the literal null.
            /// </summary>
            public int? BookmarkMapId { get; set; }
            public Action<SetBookmarkMapResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // All four keys are always present in the order map_x, map_y, bookmark_map_name,
                // bookmark_map_id, with unset optionals shown as null.
                string[] parameters = new string[] {
                    $"\"map_x\":" + MapX.ToJson(),
                    $"\"map_y\":" + MapY.ToJson(),
                    $"\"bookmark_map_name\":" + (BookmarkMapName != null ? BookmarkMapName.ToJson() : "null"),
                    $"\"bookmark_map_id\":" + (BookmarkMapId != null ? BookmarkMapId.ToJson() : "null"),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// One optional id; when unset the output is {"bookmark_map_id":null}.
        /// </summary>
        public class GetBookmarkMapRequest : IDummyRequest<GetBookmarkMapResponse>
        {
            public int? BookmarkMapId { get; set; }
            public Action<GetBookmarkMapResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                    $"\"bookmark_map_id\":" + (BookmarkMapId != null ? BookmarkMapId.ToJson() : "null"),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Here the id is a plain int rather than int?, so it is always rendered, and 0 is written
        /// when it is unset.
        /// </summary>
        public class DeleteBookmarkMapRequest : IDummyRequest<DeleteBookmarkMapResponse>
        {
            public int BookmarkMapId { get; set; }
            public Action<DeleteBookmarkMapResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                    $"\"bookmark_map_id\":" + BookmarkMapId.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Same parameters, key order and null handling as SetBookmarkMapRequest, with its own
        /// response type.
        /// </summary>
        public class SetAllianceBookmarkMapRequest : IDummyRequest<SetAllianceBookmarkMapResponse>
        {
            public int MapX { get; set; }
            public int MapY { get; set; }
            public string BookmarkMapName { get; set; }
            public int? BookmarkMapId { get; set; }
            public Action<SetAllianceBookmarkMapResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                    $"\"map_x\":" + MapX.ToJson(),
                    $"\"map_y\":" + MapY.ToJson(),
                    $"\"bookmark_map_name\":" + (BookmarkMapName != null ? BookmarkMapName.ToJson() : "null"),
                    $"\"bookmark_map_id\":" + (BookmarkMapId != null ? BookmarkMapId.ToJson() : "null"),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        /// <summary>
        /// Required int id like DeleteBookmarkMapRequest; always written.
        /// </summary>
        public class DeleteAllianceBookmarkMapRequest : IDummyRequest<DeleteAllianceBookmarkMapResponse>
        {
            public int BookmarkMapId { get; set; }
            public Action<DeleteAllianceBookmarkMapResponse> Success { get; set; }
            public RpcoderErrorHandler Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                string[] parameters = new string[] {
                    $"\"bookmark_map_id\":" + BookmarkMapId.ToJson(),
                };
                return "{" + string.Join(",", parameters) + "}";
            }
        }

        public partial class GetDelayQueueRequest : IDummyRequest<GetDelayQueueResponse>
        {
            /// <summary>
            /// Sequence of nullable ints; neither the sequence nor its items are checked or
            /// rendered by anything in this class.
            /// </summary>
            public IEnumerable<int?> CityQueueId { get; set; }
            /// <summary>
            /// Same element type as CityQueueId, held separately so the two id groups stay apart.
            /// </summary>
            public IEnumerable<int?> BattleQueueId { get; set; }
        }
    }
}
