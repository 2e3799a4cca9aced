/*
 * Holds the parameters for the dummy server's calls, one nested class per call. Each class pairs
 * its parameters with a Success callback typed to the response named in its IDummyRequest generic
 * argument, and most also carry an RpcoderErrorHandler named Error. Each ToString turns the
 * parameters into one JSON object. It formats every property as a "snake_case_key":value entry,
 * collects the entries in a list in declaration order, joins them with commas and wraps them in
 * braces. Scalars are written through ToJson, and sequences become bracketed, comma-joined lists
 * of per-element ToJson results. Some properties are tested for null first so they emit a literal
 * null, and classes without parameters render as exactly {}.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.Util;
using Solleren;

namespace Solleren.TSS.RPC
{
    public partial class APIDummyServer : APIInterface, IResponseRaiser
    {
        public partial class GetDelayQueueRequest : IDummyRequest<GetDelayQueueResponse> {
            /// <summary>
            /// The callback's parameter type is the same response type named in the IDummyRequest
            /// generic argument. Keep the two in step when adding or renaming a request.
            /// </summary>
            public System.Action<GetDelayQueueResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            /// <summary>
            /// Serializes the two queue id sequences, each guarded by its own null test. A null
            /// sequence yields the literal null, while an empty one yields []. For example,
            /// CityQueueId null with BattleQueueId empty gives
            /// {"city_queue_id":null,"battle_queue_id":[]}.
            /// </summary>
            public override string ToString ()
            {
                // Each element passes through ToJson, and the results are comma-joined inside
                // square brackets. Square brackets need no escaping in a format string, unlike
                // braces.
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"city_queue_id\":{0}", CityQueueId != null ? string.Format("[{0}]", string.Join(",",(Enumerable.Select(CityQueueId, i => i.ToJson())).ToArray())) : "null")
                    ,string.Format("\"battle_queue_id\":{0}", BattleQueueId != null ? string.Format("[{0}]", string.Join(",",(Enumerable.Select(BattleQueueId, i => i.ToJson())).ToArray())) : "null")
                };
                // The outer braces are concatenated outside string.Format because a literal brace
                // inside a format string would have to be doubled. ToArray supplies the string[]
                // that this Join overload takes.
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Carries one base card, a sequence of material cards and two flags. After the empty
        /// constructor, BaseCardId is 0, both flags are false and MaterialCardId is null until
        /// assigned.
        /// </summary>
        public class UnionLevelUpRequest : IDummyRequest<UnionLevelUpResponse> {
            public UnionLevelUpRequest() {
            }
            public int BaseCardId{ get; set; }
            /// <summary>
            /// Must be assigned before ToString runs. It is handed to Enumerable.Select without a
            /// null test, and Select throws ArgumentNullException for a null source.
            /// </summary>
            public IEnumerable<int> MaterialCardId{ get; set; }
            public bool ChargeFlg{ get; set; }
            /// <summary>
            /// Serialized as dry_run next to charge_flg. Both are bools, so both keys appear in
            /// every body, false when never set.
            /// </summary>
            public bool DryRun{ get; set; }
            public System.Action<UnionLevelUpResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                // With MaterialCardId holding ids a then b, the second entry reads
                // "material_card_id":[a.ToJson(),b.ToJson()], in source order. An empty sequence
                // gives "material_card_id":[].
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"base_card_id\":{0}", BaseCardId.ToJson())
                    ,string.Format("\"material_card_id\":[{0}]", string.Join(",",(Enumerable.Select(MaterialCardId, i => i.ToJson())).ToArray()))
                    ,string.Format("\"charge_flg\":{0}", ChargeFlg.ToJson())
                    ,string.Format("\"dry_run\":{0}", DryRun.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Here MaterialCardId is a single int rather than a sequence, so it is written as one
        /// scalar value rather than a bracketed list.
        /// </summary>
        public class UnionAddSkillRequest : IDummyRequest<UnionAddSkillResponse> {
            public UnionAddSkillRequest() {
            }
            public int SkillId{ get; set; }
            public int BaseCardId{ get; set; }
            public int MaterialCardId{ get; set; }
            public bool ChargeFlg{ get; set; }
            public System.Action<UnionAddSkillResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            /// <summary>
            /// All four properties are value types, so each key is present in every body. Any
            /// never-set value goes out as 0 or false.
            /// </summary>
            public override string ToString ()
            {
                // Keys appear in the order skill_id, base_card_id, material_card_id, charge_flg,
                // which follows the list order rather than the property declaration order.
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"skill_id\":{0}", SkillId.ToJson())
                    ,string.Format("\"base_card_id\":{0}", BaseCardId.ToJson())
                    ,string.Format("\"material_card_id\":{0}", MaterialCardId.ToJson())
                    ,string.Format("\"charge_flg\":{0}", ChargeFlg.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Assigns a list of cards to a unit in a village. CardId holds nullable ints, so
        /// individual slots in the list may be null.
        /// </summary>
        public class SetUnitCardCharacterRequest : IDummyRequest<SetUnitCardCharacterResponse> {
            public SetUnitCardCharacterRequest() {
            }
            public int VillageId{ get; set; }
            public int UnitId{ get; set; }
            /// <summary>
            /// A null CardId as a whole is written as the literal null by the test in ToString. A
            /// null element inside the sequence is passed to ToJson, which decides its rendering.
            /// </summary>
            public IEnumerable<int?> CardId{ get; set; }
            public System.Action<SetUnitCardCharacterResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            /// <summary>
            /// With CardId null, the body ends in "card_id":null}. With CardId empty, it ends in
            /// "card_id":[]}. Otherwise it lists one ToJson result per element, in order.
            /// </summary>
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"village_id\":{0}", VillageId.ToJson())
                    ,string.Format("\"unit_id\":{0}", UnitId.ToJson())
                    ,string.Format("\"card_id\":{0}", CardId != null ? string.Format("[{0}]", string.Join(",",(Enumerable.Select(CardId, i => i.ToJson())).ToArray())) : "null")
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Same properties, keys and null handling as SetUnitCardCharacterRequest. Only the request
        /// and response types differ, so the serialized bodies of the two cannot be told apart.
        /// </summary>
        public class SetWarUnitCardCharacterRequest : IDummyRequest<SetWarUnitCardCharacterResponse> {
            public SetWarUnitCardCharacterRequest() {
            }
            public int VillageId{ get; set; }
            public int UnitId{ get; set; }
            public IEnumerable<int?> CardId{ get; set; }
            public System.Action<SetWarUnitCardCharacterResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                // village_id and unit_id are ints and always emitted. Only card_id has the null
                // branch.
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"village_id\":{0}", VillageId.ToJson())
                    ,string.Format("\"unit_id\":{0}", UnitId.ToJson())
                    ,string.Format("\"card_id\":{0}", CardId != null ? string.Format("[{0}]", string.Join(",",(Enumerable.Select(CardId, i => i.ToJson())).ToArray())) : "null")
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// A third request with the same village_id, unit_id and card_id body shape. Only its
        /// response type separates it from the unit and war variants.
        /// </summary>
        public class SetStrifeUnitCardCharacterRequest : IDummyRequest<SetStrifeUnitCardCharacterResponse> {
            public SetStrifeUnitCardCharacterRequest() {
            }
            public int VillageId{ get; set; }
            public int UnitId{ get; set; }
            public IEnumerable<int?> CardId{ get; set; }
            public System.Action<SetStrifeUnitCardCharacterResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                // Identical construction to the other two unit card requests. A change to key
                // names or null handling would need to be made in all three to keep their bodies
                // alike.
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"village_id\":{0}", VillageId.ToJson())
                    ,string.Format("\"unit_id\":{0}", UnitId.ToJson())
                    ,string.Format("\"card_id\":{0}", CardId != null ? string.Format("[{0}]", string.Join(",",(Enumerable.Select(CardId, i => i.ToJson())).ToArray())) : "null")
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// The first of several requests whose body is exactly one village_id entry. Because the
        /// key set is identical across them, the intended call is identified only by the request
        /// and response types.
        /// </summary>
        public class TerritoryToVillageRequest : IDummyRequest<TerritoryToVillageResponse> {
            public TerritoryToVillageRequest() {
            }
            /// <summary>
            /// Defaults to 0 when never set, and 0 is serialized like any other value rather than
            /// omitted.
            /// </summary>
            public int VillageId{ get; set; }
            public System.Action<TerritoryToVillageResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                // A one-element list still goes through the join, which adds no comma. The result
                // is {"village_id":X}, where X is VillageId.ToJson().
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"village_id\":{0}", VillageId.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Same single village_id body as TerritoryToVillageRequest, answered with
        /// WarTerritoryToVillageResponse.
        /// </summary>
        public class WarTerritoryToVillageRequest : IDummyRequest<WarTerritoryToVillageResponse> {
            public WarTerritoryToVillageRequest() {
            }
            public int VillageId{ get; set; }
            public System.Action<WarTerritoryToVillageResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"village_id\":{0}", VillageId.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Body is again the single village_id entry. Nothing else about the territory is sent.
        /// </summary>
        public class LevelUpTerritoryRequest : IDummyRequest<LevelUpTerritoryResponse> {
            public LevelUpTerritoryRequest() {
            }
            public int VillageId{ get; set; }
            public System.Action<LevelUpTerritoryResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"village_id\":{0}", VillageId.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Another single village_id request; its body is indistinguishable from the other
        /// territory calls.
        /// </summary>
        public class RemoveTerritoryRequest : IDummyRequest<RemoveTerritoryResponse> {
            public RemoveTerritoryRequest() {
            }
            public int VillageId{ get; set; }
            public System.Action<RemoveTerritoryResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"village_id\":{0}", VillageId.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Carries only VillageId. The village-to-territory direction is expressed by the type
        /// alone, not by any field.
        /// </summary>
        public class VillageToTerritoryRequest : IDummyRequest<VillageToTerritoryResponse> {
            public VillageToTerritoryRequest() {
            }
            public int VillageId{ get; set; }
            public System.Action<VillageToTerritoryResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"village_id\":{0}", VillageId.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// War counterpart of VillageToTerritoryRequest with the same one-key body.
        /// </summary>
        public class WarVillageToTerritoryRequest : IDummyRequest<WarVillageToTerritoryResponse> {
            public WarVillageToTerritoryRequest() {
            }
            public int VillageId{ get; set; }
            public System.Action<WarVillageToTerritoryResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"village_id\":{0}", VillageId.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Sends only the village_id of the queue to cancel.
        /// </summary>
        public class CancelQueueTerritoryRequest : IDummyRequest<CancelQueueTerritoryResponse> {
            public CancelQueueTerritoryRequest() {
            }
            public int VillageId{ get; set; }
            public System.Action<CancelQueueTerritoryResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"village_id\":{0}", VillageId.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// War counterpart of CancelQueueTerritoryRequest. Same one-key body, different response
        /// type.
        /// </summary>
        public class CancelWarQueueTerritoryRequest : IDummyRequest<CancelWarQueueTerritoryResponse> {
            public CancelWarQueueTerritoryRequest() {
            }
            public int VillageId{ get; set; }
            public System.Action<CancelWarQueueTerritoryResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"village_id\":{0}", VillageId.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Takes no parameters. ToString joins an empty list into an empty string, so the body is
        /// exactly {}.
        /// </summary>
        public class GetDungeonRequest : IDummyRequest<GetDungeonResponse> {
            public GetDungeonRequest() {
            }
            public System.Action<GetDungeonResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                // The empty initializer keeps the same build-then-join shape as requests with
                // parameters, so adding a field later only means adding a list entry.
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public class SeeDungeonReportRequest : IDummyRequest<SeeDungeonReportResponse> {
            public SeeDungeonReportRequest() {
            }
            /// <summary>
            /// Serialized as dungeon_report_id. It is 0 if never assigned.
            /// </summary>
            public int DungeonReportId{ get; set; }
            public System.Action<SeeDungeonReportResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"dungeon_report_id\":{0}", DungeonReportId.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public class HuntDungeonRequest : IDummyRequest<HuntDungeonResponse> {
            public HuntDungeonRequest() {
            }
            /// <summary>
            /// Three int ids, emitted in the order dungeon_id, unit_id, hunt_time_id. Each is 0 if
            /// never set.
            /// </summary>
            public int DungeonId{ get; set; }
            public int UnitId{ get; set; }
            public int HuntTimeId{ get; set; }
            public System.Action<HuntDungeonResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"dungeon_id\":{0}", DungeonId.ToJson())
                    ,string.Format("\"unit_id\":{0}", UnitId.ToJson())
                    ,string.Format("\"hunt_time_id\":{0}", HuntTimeId.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Parameterless, so its body is {}.
        /// </summary>
        public class ReduceTimeDungeonHuntRequest : IDummyRequest<ReduceTimeDungeonHuntResponse> {
            public ReduceTimeDungeonHuntRequest() {
            }
            public System.Action<ReduceTimeDungeonHuntResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Parameterless, so its body is {}.
        /// </summary>
        public class GetDuelRequest : IDummyRequest<GetDuelResponse> {
            public GetDuelRequest() {
            }
            public System.Action<GetDuelResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public class GetDuelCardCharacterRequest : IDummyRequest<GetDuelCardCharacterResponse> {
            public GetDuelCardCharacterRequest() {
            }
            /// <summary>
            /// A bool, so every body carries is_chain_duel, false by default.
            /// </summary>
            public bool IsChainDuel{ get; set; }
            public System.Action<GetDuelCardCharacterResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"is_chain_duel\":{0}", IsChainDuel.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public class RegisterDuelRequest : IDummyRequest<RegisterDuelResponse> {
            public RegisterDuelRequest() {
            }
            /// <summary>
            /// A single DuelDeck rendered by its own ToJson without a null test. How an unassigned
            /// deck is written therefore depends on that ToJson.
            /// </summary>
            public DuelDeck Deck{ get; set; }
            public System.Action<RegisterDuelResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                // The deck's JSON is inserted as-is as the value of "deck". No brackets are added,
                // unlike the sequence form in RegisterChainDuelRequest.
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"deck\":{0}", Deck.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Parameterless, so its body is {}.
        /// </summary>
        public class DissolveDuelRequest : IDummyRequest<DissolveDuelResponse> {
            public DissolveDuelRequest() {
            }
            public System.Action<DissolveDuelResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public class RegisterChainDuelRequest : IDummyRequest<RegisterChainDuelResponse> {
            public RegisterChainDuelRequest() {
            }
            /// <summary>
            /// A sequence of decks, serialized as a bracketed list. It reaches Enumerable.Select
            /// without a null test, so it must be non-null before ToString runs.
            /// </summary>
            public IEnumerable<DuelDeck> Deck{ get; set; }
            public System.Action<RegisterChainDuelResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                // Decks d1 then d2 give "deck":[d1.ToJson(),d2.ToJson()]. Select and Join keep the
                // source order.
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"deck\":[{0}]", string.Join(",",(Enumerable.Select(Deck, i => i.ToJson())).ToArray()))
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Parameterless, so its body is {}.
        /// </summary>
        public class DissolveChainDuelRequest : IDummyRequest<DissolveChainDuelResponse> {
            public DissolveChainDuelRequest() {
            }
            public System.Action<DissolveChainDuelResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public class AcquireRewardRequest : IDummyRequest<AcquireRewardResponse> {
            public AcquireRewardRequest() {
            }
            /// <summary>
            /// Must be non-null before ToString, since it is passed straight to Enumerable.Select.
            /// An empty sequence is allowed and yields "duel_id":[].
            /// </summary>
            public IEnumerable<int> DuelId{ get; set; }
            public System.Action<AcquireRewardResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"duel_id\":[{0}]", string.Join(",",(Enumerable.Select(DuelId, i => i.ToJson())).ToArray()))
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Parameterless, so its body is {}.
        /// </summary>
        public class GetLeagueDuelMemberOrderInfoRequest : IDummyRequest<GetLeagueDuelMemberOrderInfoResponse> {
            public GetLeagueDuelMemberOrderInfoRequest() {
            }
            public System.Action<GetLeagueDuelMemberOrderInfoResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public class RegisterLeagueDuelMemberInfoRequest : IDummyRequest<RegisterLeagueDuelMemberInfoResponse> {
            public RegisterLeagueDuelMemberInfoRequest() {
            }
            /// <summary>
            /// Written in source order as user_ids. ids x then y give [x.ToJson(),y.ToJson()]. Must
            /// be non-null, as it goes to Enumerable.Select unchecked.
            /// </summary>
            public IEnumerable<int> UserIds{ get; set; }
            public System.Action<RegisterLeagueDuelMemberInfoResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"user_ids\":[{0}]", string.Join(",",(Enumerable.Select(UserIds, i => i.ToJson())).ToArray()))
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public class GetBattleReportRequest : IDummyRequest<GetBattleReportResponse> {
            public GetBattleReportRequest() {
            }
            /// <summary>
            /// Serialized as report_id. It is 0 if never set.
            /// </summary>
            public int ReportId{ get; set; }
            public System.Action<GetBattleReportResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"report_id\":{0}", ReportId.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public class SaveReceiptRequest : IDummyRequest<SaveReceiptResponse> {
            public SaveReceiptRequest() {
            }
            /// <summary>
            /// Passed to ToJson without the explicit null test that GetResourceInfoRequest applies
            /// to its strings. A null value is written however ToJson handles null.
            /// </summary>
            public string AppleReceipt{ get; set; }
            public System.Action<SaveReceiptResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"apple_receipt\":{0}", AppleReceipt.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public class ChargeCPRequest : IDummyRequest<ChargeCPResponse> {
            public ChargeCPRequest() {
            }
            /// <summary>
            /// Same single apple_receipt body as SaveReceiptRequest. Only the response type
            /// differs.
            /// </summary>
            public string AppleReceipt{ get; set; }
            public System.Action<ChargeCPResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"apple_receipt\":{0}", AppleReceipt.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public class TransferOfferRewardRequest : IDummyRequest<TransferOfferRewardResponse> {
            public TransferOfferRewardRequest() {
            }
            /// <summary>
            /// A string owner id and an int world id, emitted as first_owner_id then world_id. Only
            /// WorldId has a guaranteed default of 0.
            /// </summary>
            public string FirstOwnerId{ get; set; }
            public int WorldId{ get; set; }
            public System.Action<TransferOfferRewardResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"first_owner_id\":{0}", FirstOwnerId.ToJson())
                    ,string.Format("\"world_id\":{0}", WorldId.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public class PurchaseUpDeckCostRequest : IDummyRequest<PurchaseUpDeckCostResponse> {
            public PurchaseUpDeckCostRequest() {
            }
            /// <summary>
            /// Two ints emitted as up_deck_cost_index then charge_item_id. Both default to 0.
            /// </summary>
            public int UpDeckCostIndex{ get; set; }
            public int ChargeItemId{ get; set; }
            public System.Action<PurchaseUpDeckCostResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"up_deck_cost_index\":{0}", UpDeckCostIndex.ToJson())
                    ,string.Format("\"charge_item_id\":{0}", ChargeItemId.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Parameterless, so its body is {}.
        /// </summary>
        public class PurchaseUpMaxCardNumRequest : IDummyRequest<PurchaseUpMaxCardNumResponse> {
            public PurchaseUpMaxCardNumRequest() {
            }
            public System.Action<PurchaseUpMaxCardNumResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public class PurchaseChargeItemRequest : IDummyRequest<PurchaseChargeItemResponse> {
            public PurchaseChargeItemRequest() {
            }
            /// <summary>
            /// Serialized as the single charge_item_id entry. It is 0 if never set.
            /// </summary>
            public int ChargeItemId{ get; set; }
            public System.Action<PurchaseChargeItemResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"charge_item_id\":{0}", ChargeItemId.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public class ChargeCpForGooglePlayRequest : IDummyRequest<ChargeCpForGooglePlayResponse> {
            public ChargeCpForGooglePlayRequest() {
            }
            /// <summary>
            /// SignedData and Signature are serialized independently, each as its own array in its
            /// own order. Any pairing of elements by position is up to whoever fills them.
            /// </summary>
            public IEnumerable<string> SignedData{ get; set; }
            public IEnumerable<string> Signature{ get; set; }
            public System.Action<ChargeCpForGooglePlayResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                // Both sequences go to Enumerable.Select unchecked, so both must be non-null.
                // Either may be empty and then appears as [].
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"signed_data\":[{0}]", string.Join(",",(Enumerable.Select(SignedData, i => i.ToJson())).ToArray()))
                    ,string.Format("\"signature\":[{0}]", string.Join(",",(Enumerable.Select(Signature, i => i.ToJson())).ToArray()))
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Parameterless, so its body is {}.
        /// </summary>
        public class GetLotInfoRequest : IDummyRequest<GetLotInfoResponse> {
            public GetLotInfoRequest() {
            }
            public System.Action<GetLotInfoResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public class DrawLotRequest : IDummyRequest<DrawLotResponse> {
            public DrawLotRequest() {
            }
            /// <summary>
            /// Nullable. The explicit test writes a null LotType as the literal null instead of
            /// passing it to ToJson.
            /// </summary>
            public int? LotType{ get; set; }
            /// <summary>
            /// A null sequence becomes null and an empty one becomes []. Null elements inside it
            /// are left to ToJson.
            /// </summary>
            public IEnumerable<int?> SellCardId{ get; set; }
            public System.Action<DrawLotResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                // With neither property set, the result is {"lot_type":null,"sell_card_id":null},
                // since both start null after the empty constructor.
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"lot_type\":{0}", LotType != null ? LotType.ToJson() : "null")
                    ,string.Format("\"sell_card_id\":{0}", SellCardId != null ? string.Format("[{0}]", string.Join(",",(Enumerable.Select(SellCardId, i => i.ToJson())).ToArray())) : "null")
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public class TweetLotResultRequest : IDummyRequest<TweetLotResultResponse> {
            public TweetLotResultRequest() {
            }
            /// <summary>
            /// A plain int here, unlike the nullable LotType of DrawLotRequest, so it is always
            /// written through ToJson and defaults to 0.
            /// </summary>
            public int LotType{ get; set; }
            /// <summary>
            /// Each TweetLotCard is rendered by its own ToJson. The sequence must be non-null,
            /// since it reaches Enumerable.Select unchecked.
            /// </summary>
            public IEnumerable<TweetLotCard> Card{ get; set; }
            public System.Action<TweetLotResultResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"lot_type\":{0}", LotType.ToJson())
                    ,string.Format("\"card\":[{0}]", string.Join(",",(Enumerable.Select(Card, i => i.ToJson())).ToArray()))
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Parameterless, so its body is {}.
        /// </summary>
        public class GetBoxLotCandidatesRequest : IDummyRequest<GetBoxLotCandidatesResponse> {
            public GetBoxLotCandidatesRequest() {
            }
            public System.Action<GetBoxLotCandidatesResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public class DecideBoxLotRequest : IDummyRequest<DecideBoxLotResponse> {
            public DecideBoxLotRequest() {
            }
            /// <summary>
            /// Serialized as change_count. It is 0 if never set.
            /// </summary>
            public int ChangeCount{ get; set; }
            public System.Action<DecideBoxLotResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"change_count\":{0}", ChangeCount.ToJson())
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Parameterless, so its body is {}.
        /// </summary>
        public class GetPushNotificationSettingRequest : IDummyRequest<GetPushNotificationSettingResponse> {
            public GetPushNotificationSettingRequest() {
            }
            public System.Action<GetPushNotificationSettingResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public class SetPushNotificationSettingRequest : IDummyRequest<SetPushNotificationSettingResponse> {
            public SetPushNotificationSettingRequest() {
            }
            /// <summary>
            /// The property shares its name with its element type. Inside ToString,
            /// PushNotification refers to the property, whose elements are each rendered by ToJson.
            /// </summary>
            public IEnumerable<PushNotification> PushNotification{ get; set; }
            public System.Action<SetPushNotificationSettingResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                // Must be non-null before ToString runs. An empty sequence yields
                // "push_notification":[].
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"push_notification\":[{0}]", string.Join(",",(Enumerable.Select(PushNotification, i => i.ToJson())).ToArray()))
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Parameterless, so its body is {}.
        /// </summary>
        public class SynchronizeRequest : IDummyRequest<SynchronizeResponse> {
            public SynchronizeRequest() {
            }
            public System.Action<SynchronizeResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Parameterless like SynchronizeRequest. The two differ only in response type.
        /// </summary>
        public class WarSynchronizeRequest : IDummyRequest<WarSynchronizeResponse> {
            public WarSynchronizeRequest() {
            }
            public System.Action<WarSynchronizeResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        /// <summary>
        /// Parameterless like the other two synchronize requests, giving the same {} body.
        /// </summary>
        public class StrifeSynchronizeRequest : IDummyRequest<StrifeSynchronizeResponse> {
            public StrifeSynchronizeRequest() {
            }
            public System.Action<StrifeSynchronizeResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public class GetResourceInfoRequest : IDummyRequest<GetResourceInfoResponse> {
            public GetResourceInfoRequest() {
            }
            /// <summary>
            /// Version, Target and Language are all strings that start null.
            /// </summary>
            public string Version{ get; set; }
            public string Target{ get; set; }
            public string Language{ get; set; }
            public System.Action<GetResourceInfoResponse> Success {get; set;}
            public RpcoderErrorHandler Error {get; set;}
            public override string ToString ()
            {
                // Each of the three strings is tested for null on its own, so any mix of set and
                // unset values is accepted. With only Version set, the body is
                // {"version":V,"target":null,"language":null}, where V is Version.ToJson().
                System.Collections.Generic.List<string> arr = new System.Collections.Generic.List<string> {
                    string.Format("\"version\":{0}", Version != null ? Version.ToJson() : "null")
                    ,string.Format("\"target\":{0}", Target != null ? Target.ToJson() : "null")
                    ,string.Format("\"language\":{0}", Language != null ? Language.ToJson() : "null")
                };
                return "{" + string.Join(",", arr.ToArray()) + "}";
            }
        }

        public partial class GetCardCharacterMasterRequest : IDummyRequest<GetCardCharacterMasterResponse> {
            /// <summary>
            /// The constructor sets nothing, so CardNumber starts null rather than 0.
            /// </summary>
            public GetCardCharacterMasterRequest() {
            }
            /// <summary>
            /// Nullable, so "no card number" can be told apart from card number 0.
            /// </summary>
            public int? CardNumber{ get; set; }
            /// <summary>
            /// Receives the GetCardCharacterMasterResponse, matching the generic argument of
            /// IDummyRequest.
            /// </summary>
            public System.Action<GetCardCharacterMasterResponse> Success {get; set;}
        }
    }
}
