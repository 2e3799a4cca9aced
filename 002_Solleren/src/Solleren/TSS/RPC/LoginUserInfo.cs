/*
 * Bundles session, server time, user points, resources, user, alliance, villages, cards, units,
 * quests, action queues, skill and charge costs, notifications and event flags into one object.
 * The large constructor copies each argument into the property of the same name. ToString writes
 * all of them back out as one JSON object with snake_case keys in property order. Parsing runs
 * through JsonMapper.ToObject and JsonData.Create, as in the sibling RPC types. LoadJson returns
 * the parsed object instead of filling the receiver.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    public class LoginUserInfo : IJsonLoadable<LoginUserInfo>
    {
                public LoginUserInfo(){}
        /// <summary>
        /// Parameters map one to one, in order, onto the properties below. Adding a field means
        /// extending this signature, the property list and the fields array in ToString together,
        /// or the new value will not be serialized.
        /// </summary>
        public LoginUserInfo(string sessionId,string serverTime,UserPoint userPoint,ResourceStatus resourceStatus,SimpleUser simpleUser,Alliance alliance,AlliancePost alliancePostType,List<Village> village,List<CardCharacter> card,List<Unit> unit,int maxCardNum,int rewardExtendedCardNum,string castleFallEndDate,bool isTutorial,Quest quest,Quest keyQuest,List<QueueBattle> queueBattle,List<QueueFacility> queueFacility,List<QueueTerritory> queueTerritory,List<QueueTroop> queueTroop,int allianceLevel,int unionProbabilityCharge,int unionSkillCost,int deleteSkillCost,List<double> reduceTimeRequiredTrainElement,LoginBonus loginBonus,double requiredHpRatioForDeck,string tileVersion,bool isSoldCp,List<ChargeStatus> chargeStatus,List<ChargeStatus> addcostStatus,List<BookmarkMap> allianceBookmarkMap,NewInfoNotification notification,int? messageIdS,int messageReloadTime,int dispatchCancellationLimitTime,int? travelTimeRatioOfTroops,string beginnerProtectedDate,int? limitedtimeDuelStatus,CampaignInfo campaignInfo,bool isHoldLeagueDuel,bool isHoldChainDuel,bool hasRemoveTerritoryAuthorization)
        {
            SessionId=sessionId;
            ServerTime=serverTime;
            UserPoint=userPoint;
            ResourceStatus=resourceStatus;
            SimpleUser=simpleUser;
            Alliance=alliance;
            AlliancePostType=alliancePostType;
            Village=village;
            Card=card;
            Unit=unit;
            MaxCardNum=maxCardNum;
            RewardExtendedCardNum=rewardExtendedCardNum;
            CastleFallEndDate=castleFallEndDate;
            IsTutorial=isTutorial;
            Quest=quest;
            KeyQuest=keyQuest;
            QueueBattle=queueBattle;
            QueueFacility=queueFacility;
            QueueTerritory=queueTerritory;
            QueueTroop=queueTroop;
            AllianceLevel=allianceLevel;
            UnionProbabilityCharge=unionProbabilityCharge;
            UnionSkillCost=unionSkillCost;
            DeleteSkillCost=deleteSkillCost;
            ReduceTimeRequiredTrainElement=reduceTimeRequiredTrainElement;
            LoginBonus=loginBonus;
            RequiredHpRatioForDeck=requiredHpRatioForDeck;
            TileVersion=tileVersion;
            IsSoldCp=isSoldCp;
            ChargeStatus=chargeStatus;
            AddcostStatus=addcostStatus;
            AllianceBookmarkMap=allianceBookmarkMap;
            Notification=notification;
            MessageIdS=messageIdS;
            MessageReloadTime=messageReloadTime;
            DispatchCancellationLimitTime=dispatchCancellationLimitTime;
            TravelTimeRatioOfTroops=travelTimeRatioOfTroops;
            BeginnerProtectedDate=beginnerProtectedDate;
            LimitedtimeDuelStatus=limitedtimeDuelStatus;
            CampaignInfo=campaignInfo;
            IsHoldLeagueDuel=isHoldLeagueDuel;
            IsHoldChainDuel=isHoldChainDuel;
            HasRemoveTerritoryAuthorization=hasRemoveTerritoryAuthorization;
        }

        /// <summary>
        /// Dates and times such as ServerTime, CastleFallEndDate and BeginnerProtectedDate are kept
        /// as strings; nothing in this class parses them.
        /// </summary>
        public string SessionId { get; set; }
        public string ServerTime { get; set; }
        public UserPoint UserPoint { get; set; }
        public ResourceStatus ResourceStatus { get; set; }
        public SimpleUser SimpleUser { get; set; }
        public Alliance Alliance { get; set; }
        public AlliancePost AlliancePostType { get; set; }
        /// <summary>
        /// Village, Card and Unit are serialized without a null check, so they must be non-null
        /// before ToString. An empty list is allowed and gives [].
        /// </summary>
        public List<Village> Village { get; set; }
        public List<CardCharacter> Card { get; set; }
        public List<Unit> Unit { get; set; }
        /// <summary>
        /// MaxCardNum is stored separately from RewardExtendedCardNum; nothing in this class adds
        /// the two together.
        /// </summary>
        public int MaxCardNum { get; set; }
        //カード拡張報酬による所持カード増加数
        public int RewardExtendedCardNum { get; set; }
        public string CastleFallEndDate { get; set; }
        public bool IsTutorial { get; set; }
        public Quest Quest { get; set; }
        /// <summary>
        /// This property is typed Quest, not the KeyQuest class in this namespace, so key_quest is
        /// written with Quest's own ToJson.
        /// </summary>
        public Quest KeyQuest { get; set; }
        public List<QueueBattle> QueueBattle { get; set; }
        public List<QueueFacility> QueueFacility { get; set; }
        public List<QueueTerritory> QueueTerritory { get; set; }
        public List<QueueTroop> QueueTroop { get; set; }
        //所属団のレベル
        public int AllianceLevel { get; set; }
        public int UnionProbabilityCharge { get; set; }
        public int UnionSkillCost { get; set; }
        public int DeleteSkillCost { get; set; }
        /// <summary>
        /// Element values are doubles and are emitted one by one through ToJson. This list also has
        /// no null check in ToString.
        /// </summary>
        public List<double> ReduceTimeRequiredTrainElement { get; set; }
        public LoginBonus LoginBonus { get; set; }
        /// <summary>
        /// RequiredHpRatioForDeck is written through ToJson as it is; this class applies no range
        /// check to it.
        /// </summary>
        public double RequiredHpRatioForDeck { get; set; }
        public string TileVersion { get; set; }
        public bool IsSoldCp { get; set; }
        /// <summary>
        /// ChargeStatus and AddcostStatus share the ChargeStatus element type. Inside this class,
        /// the bare name ChargeStatus in ToString refers to the property, not the type.
        /// </summary>
        public List<ChargeStatus> ChargeStatus { get; set; }
        public List<ChargeStatus> AddcostStatus { get; set; }
        //団共有ブックマーク
        public List<BookmarkMap> AllianceBookmarkMap { get; set; }
        //新着情報機能。
        public NewInfoNotification Notification { get; set; }
        /// <summary>
        /// Nullable ints such as MessageIdS, TravelTimeRatioOfTroops and LimitedtimeDuelStatus keep
        /// absence distinct from zero. Null is written as the literal null, while 0 goes through
        /// ToJson.
        /// </summary>
        public int? MessageIdS { get; set; }
        /// <summary>
        /// MessageReloadTime and DispatchCancellationLimitTime are plain ints, so an unset value
        /// serializes as 0 rather than null.
        /// </summary>
        public int MessageReloadTime { get; set; }
        public int DispatchCancellationLimitTime { get; set; }
        public int? TravelTimeRatioOfTroops { get; set; }
        public string BeginnerProtectedDate { get; set; }
        public int? LimitedtimeDuelStatus { get; set; }
        public CampaignInfo CampaignInfo { get; set; }
        public bool IsHoldLeagueDuel { get; set; }
        public bool IsHoldChainDuel { get; set; }
        public bool HasRemoveTerritoryAuthorization { get; set; }

        public override string ToString()
        {
            // Three null policies apply. Nullable values and optional objects are checked and
            // written as null. Optional lists are checked and written as null or as [a,b].
            // Required lists (village, card, unit, reduce_time_required_train_element) use Select
            // directly and need a non-null list. Objects such as UserPoint, Notification and
            // CampaignInfo go to ToJson unchecked, so their output when null depends on that
            // method. Example: a null QueueBattle gives "queue_battle":null, and an empty one
            // gives "queue_battle":[].
            var fields = new string[] {
                 $"\"session_id\":{SessionId.ToJson()}"
                 ,$"\"server_time\":{ServerTime.ToJson()}"
                 ,$"\"user_point\":{UserPoint.ToJson()}"
                 ,$"\"resource_status\":{ResourceStatus.ToJson()}"
                 ,$"\"simple_user\":{SimpleUser.ToJson()}"
                 ,$"\"alliance\":{Alliance.ToJson()}"
                 ,$"\"alliance_post_type\":{AlliancePostType.ToJson()}"
                 ,$"\"village\":[{string.Join(",", Village.Select(i => i.ToJson()).ToArray())}]"
                 ,$"\"card\":[{string.Join(",", Card.Select(i => i.ToJson()).ToArray())}]"
                 ,$"\"unit\":[{string.Join(",", Unit.Select(i => i.ToJson()).ToArray())}]"
                 ,$"\"max_card_num\":{MaxCardNum.ToJson()}"
                 ,$"\"reward_extended_card_num\":{RewardExtendedCardNum.ToJson()}"
                 ,$"\"castle_fall_end_date\":{(CastleFallEndDate == null ? "null" : CastleFallEndDate.ToJson())}"
                 ,$"\"is_tutorial\":{IsTutorial.ToJson()}"
                 ,$"\"quest\":{(Quest == null ? "null" : Quest.ToJson())}"
                 ,$"\"key_quest\":{(KeyQuest == null ? "null" : KeyQuest.ToJson())}"
                 ,$"\"queue_battle\":{(QueueBattle == null ? "null" : "[" + string.Join(",", QueueBattle.Select(i => i.ToJson()).ToArray()) + "]")}"
                 ,$"\"queue_facility\":{(QueueFacility == null ? "null" : "[" + string.Join(",", QueueFacility.Select(i => i.ToJson()).ToArray()) + "]")}"
                 ,$"\"queue_territory\":{(QueueTerritory == null ? "null" : "[" + string.Join(",", QueueTerritory.Select(i => i.ToJson()).ToArray()) + "]")}"
                 ,$"\"queue_troop\":{(QueueTroop == null ? "null" : "[" + string.Join(",", QueueTroop.Select(i => i.ToJson()).ToArray()) + "]")}"
                 ,$"\"alliance_level\":{AllianceLevel.ToJson()}"
                 ,$"\"union_probability_charge\":{UnionProbabilityCharge.ToJson()}"
                 ,$"\"union_skill_cost\":{UnionSkillCost.ToJson()}"
                 ,$"\"delete_skill_cost\":{DeleteSkillCost.ToJson()}"
                 ,$"\"reduce_time_required_train_element\":[{string.Join(",", ReduceTimeRequiredTrainElement.Select(i => i.ToJson()).ToArray())}]"
                 ,$"\"login_bonus\":{(LoginBonus == null ? "null" : LoginBonus.ToJson())}"
                 ,$"\"required_hp_ratio_for_deck\":{RequiredHpRatioForDeck.ToJson()}"
                 ,$"\"tile_version\":{TileVersion.ToJson()}"
                 ,$"\"is_sold_cp\":{IsSoldCp.ToJson()}"
                 ,$"\"charge_status\":{(ChargeStatus == null ? "null" : "[" + string.Join(",", ChargeStatus.Select(i => i.ToJson()).ToArray()) + "]")}"
                 ,$"\"addcost_status\":{(AddcostStatus == null ? "null" : "[" + string.Join(",", AddcostStatus.Select(i => i.ToJson()).ToArray()) + "]")}"
                 ,$"\"alliance_bookmark_map\":{(AllianceBookmarkMap == null ? "null" : "[" + string.Join(",", AllianceBookmarkMap.Select(i => i.ToJson()).ToArray()) + "]")}"
                 ,$"\"notification\":{Notification.ToJson()}"
                 ,$"\"message_id_s\":{(MessageIdS == null ? "null" : MessageIdS.ToJson())}"
                 ,$"\"message_reload_time\":{MessageReloadTime.ToJson()}"
                 ,$"\"dispatch_cancellation_limit_time\":{DispatchCancellationLimitTime.ToJson()}"
                 ,$"\"travel_time_ratio_of_troops\":{(TravelTimeRatioOfTroops == null ? "null" : TravelTimeRatioOfTroops.ToJson())}"
                 ,$"\"beginner_protected_date\":{(BeginnerProtectedDate == null ? "null" : BeginnerProtectedDate.ToJson())}"
                 ,$"\"limitedtime_duel_status\":{(LimitedtimeDuelStatus == null ? "null" : LimitedtimeDuelStatus.ToJson())}"
                 ,$"\"campaign_info\":{CampaignInfo.ToJson()}"
                 ,$"\"is_hold_league_duel\":{IsHoldLeagueDuel.ToJson()}"
                 ,$"\"is_hold_chain_duel\":{IsHoldChainDuel.ToJson()}"
                 ,$"\"has_remove_territory_authorization\":{HasRemoveTerritoryAuthorization.ToJson()}"
            };
            // Each entry already carries its quoted key, so joining them with commas and wrapping
            // the result in braces yields one JSON object.
            return "{" + string.Join(",", fields) + "}";
        }

        /// <summary>
        /// Ignores the receiver's state and returns a fresh object from Parse.
        /// </summary>
        public LoginUserInfo LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static LoginUserInfo Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }

        public static LoginUserInfo Parse(LitJson.Solleren.JsonData jsonData)
        {
            // The cast only types the null, so the compiler binds Create for LoginUserInfo.
            return jsonData.Create((LoginUserInfo)null);
        }

        /// <summary>
        /// The null cast to List&lt;LoginUserInfo&gt; makes the compiler bind the list form of
        /// Create.
        /// </summary>
        public static List<LoginUserInfo> ParseList(string json)
        {
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<LoginUserInfo>)null);
        }

    }
}
