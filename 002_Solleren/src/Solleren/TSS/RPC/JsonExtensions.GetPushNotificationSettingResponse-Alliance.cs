/*
 * Turns parsed LitJson JsonData trees into RPC response objects and the model types they contain,
 * and turns those objects back into JSON text. Each Create overload is an extension on JsonData
 * whose second argument exists only to choose the overload by its static type; its value is never
 * read. Every object-building Create checks that the node is a JSON object, makes a new instance,
 * and fills properties from snake_case keys. Nested objects and lists are passed on to other
 * Create overloads by handing them a null cast to the wanted type. The ToJson overloads and the
 * AddSkill and Alliance ToJsonData overloads go the other way, starting from each type's ToString.
 */
using System.Collections.Generic;
using Json = LitJson.Solleren.JsonData;
using Mapper = LitJson.Solleren.JsonMapper;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {

        /// <summary>
        /// Builds a GetPushNotificationSettingResponse from a response body node. Call it as
        /// node.Create((GetPushNotificationSettingResponse)null). The typed null lets the compiler
        /// pick this overload out of the many Create extensions, since they differ only in the type
        /// of that argument.
        /// </summary>
        public static GetPushNotificationSettingResponse Create(this Json jsonData, GetPushNotificationSettingResponse dummy)
        {
            // A null node and any node that is not an object, such as an array, string or number,
            // give null rather than an empty response. Callers can therefore tell a malformed or
            // missing body from a valid body with no fields.
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetPushNotificationSettingResponse();

            // The cast on null sends the "push_notification" value to the Create overload for
            // List<PushNotification>. Changing the cast to another type would pick another
            // overload and give the property a different shape.
            ret.PushNotification = jsonData.GetValueOrDefault("push_notification").Create((List<PushNotification>)null);


            return ret;
        }

        /// <summary>
        /// A null item becomes the four-character text null, so the output is always a JSON token.
        /// Otherwise the JSON text comes wholly from the response type's ToString.
        /// </summary>
        public static string ToJson(this SetPushNotificationSettingResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        /// <summary>
        /// Creates an empty SetPushNotificationSettingResponse. The only result it carries is
        /// whether the body was a JSON object.
        /// </summary>
        public static SetPushNotificationSettingResponse Create(this Json jsonData, SetPushNotificationSettingResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            // No keys are read. A non-null instance only records that the body was an object, and
            // any body content is ignored.
            var ret = new SetPushNotificationSettingResponse();


            return ret;
        }

        public static string ToJson(this SynchronizeResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        /// <summary>
        /// Builds a SynchronizeResponse with one nested value.
        /// </summary>
        public static SynchronizeResponse Create(this Json jsonData, SynchronizeResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new SynchronizeResponse();

            // "login_user_info" is handed to the LoginUserInfo overload. If the key's value is not
            // an object, the outcome follows that overload's own guard.
            ret.LoginUserInfo = jsonData.GetValueOrDefault("login_user_info").Create((LoginUserInfo)null);


            return ret;
        }

        public static string ToJson(this WarSynchronizeResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        /// <summary>
        /// Builds a WarSynchronizeResponse with one nested value.
        /// </summary>
        public static WarSynchronizeResponse Create(this Json jsonData, WarSynchronizeResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new WarSynchronizeResponse();

            ret.WarSynchronizeInfo = jsonData.GetValueOrDefault("war_synchronize_info").Create((WarSynchronizeInfo)null);


            return ret;
        }

        public static string ToJson(this StrifeSynchronizeResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        /// <summary>
        /// Reads the same key as WarSynchronizeResponse and into the same WarSynchronizeInfo type.
        /// The two responses can therefore share any code that consumes that info.
        /// </summary>
        public static StrifeSynchronizeResponse Create(this Json jsonData, StrifeSynchronizeResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new StrifeSynchronizeResponse();

            ret.WarSynchronizeInfo = jsonData.GetValueOrDefault("war_synchronize_info").Create((WarSynchronizeInfo)null);


            return ret;
        }

        public static string ToJson(this GetResourceInfoResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        /// <summary>
        /// Builds a GetResourceInfoResponse from a single list-valued key.
        /// </summary>
        public static GetResourceInfoResponse Create(this Json jsonData, GetResourceInfoResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetResourceInfoResponse();

            // Unlike most single-value keys here, "resource_info" is read as a list of
            // ResourceInfo, not as one object.
            ret.ResourceInfo = jsonData.GetValueOrDefault("resource_info").Create((List<ResourceInfo>)null);


            return ret;
        }

        public static string ToJson(this GetCardCharacterMasterResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        /// <summary>
        /// Builds a GetCardCharacterMasterResponse. This is the first of several master-data
        /// responses that each wrap a single list under a key ending in "_mst" or "_master".
        /// </summary>
        public static GetCardCharacterMasterResponse Create(this Json jsonData, GetCardCharacterMasterResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetCardCharacterMasterResponse();

            ret.CardCharacterMst = jsonData.GetValueOrDefault("card_character_mst").Create((List<CardCharacterMaster>)null);


            return ret;
        }

        public static string ToJson(this GetNPCCardCharacterMasterResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static GetNPCCardCharacterMasterResponse Create(this Json jsonData, GetNPCCardCharacterMasterResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetNPCCardCharacterMasterResponse();

            // The key has an "npc_" prefix, and its element type NPCCardCharacterMaster is
            // distinct from CardCharacterMaster.
            ret.NpcCardCharacterMst = jsonData.GetValueOrDefault("npc_card_character_mst").Create((List<NPCCardCharacterMaster>)null);


            return ret;
        }

        public static string ToJson(this GetCardAbilityMasterResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static GetCardAbilityMasterResponse Create(this Json jsonData, GetCardAbilityMasterResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetCardAbilityMasterResponse();

            ret.CardAbilityMst = jsonData.GetValueOrDefault("card_ability_mst").Create((List<CardAbilityMaster>)null);


            return ret;
        }

        public static string ToJson(this GetFacilityMasterResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static GetFacilityMasterResponse Create(this Json jsonData, GetFacilityMasterResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetFacilityMasterResponse();

            // Builds the facility master list. It follows the same single-list pattern as the
            // other master responses in this file.
            ret.FacilityMst = jsonData.GetValueOrDefault("facility_mst").Create((List<FacilityMaster>)null);


            return ret;
        }

        public static string ToJson(this GetSkillMasterResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static GetSkillMasterResponse Create(this Json jsonData, GetSkillMasterResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetSkillMasterResponse();

            ret.SkillMst = jsonData.GetValueOrDefault("skill_mst").Create((List<SkillMaster>)null);


            return ret;
        }

        public static string ToJson(this GetSkillExclusionMasterResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static GetSkillExclusionMasterResponse Create(this Json jsonData, GetSkillExclusionMasterResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetSkillExclusionMasterResponse();

            // Skill exclusion rows are read into their own element type, separate from
            // SkillMaster.
            ret.SkillExclusionMst = jsonData.GetValueOrDefault("skill_exclusion_mst").Create((List<SkillExclusionMaster>)null);


            return ret;
        }

        public static string ToJson(this GetMapTileMasterResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static GetMapTileMasterResponse Create(this Json jsonData, GetMapTileMasterResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetMapTileMasterResponse();

            ret.MapTileMst = jsonData.GetValueOrDefault("map_tile_mst").Create((List<MapTileMaster>)null);


            return ret;
        }

        public static string ToJson(this GetChargeItemMasterResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static GetChargeItemMasterResponse Create(this Json jsonData, GetChargeItemMasterResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetChargeItemMasterResponse();

            ret.ChargeItemMst = jsonData.GetValueOrDefault("charge_item_mst").Create((List<ChargeItemMaster>)null);


            return ret;
        }

        public static string ToJson(this GetSmallMastersResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        /// <summary>
        /// Builds a GetSmallMastersResponse from one nested value.
        /// </summary>
        public static GetSmallMastersResponse Create(this Json jsonData, GetSmallMastersResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetSmallMastersResponse();

            // "small_masters" is read as a single SmallMasters object, not a list. A JSON array
            // here would go through the object overload instead.
            ret.SmallMasters = jsonData.GetValueOrDefault("small_masters").Create((SmallMasters)null);


            return ret;
        }

        public static string ToJson(this GetCpProductMasterResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        /// <summary>
        /// Builds a GetCpProductMasterResponse, which mixes scalar and list fields from one body.
        /// </summary>
        public static GetCpProductMasterResponse Create(this Json jsonData, GetCpProductMasterResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetCpProductMasterResponse();

            // The cast is to bool?, so the property type can hold null. Compare
            // IsExcessResourceWarning, which is cast to plain bool and has no null state.
            ret.SollerenSmartictUnregistered = (bool?)jsonData.GetValueOrDefault("solleren_smartict_unregistered");

            ret.CpProductMst = jsonData.GetValueOrDefault("cp_product_mst").Create((List<CpProductMaster>)null);

            // The campaign and maintenance messages are read as plain strings, with no further
            // parsing.
            ret.CampaignMessage = (string)jsonData.GetValueOrDefault("campaign_message");

            ret.MaintenanceMessage = (string)jsonData.GetValueOrDefault("maintenance_message");

            // Purchase limits are read as a list of CPPurchaseLimit alongside the product list.
            // The two lists are filled independently, and nothing here matches them to each other.
            ret.CpPurchaseLimits = jsonData.GetValueOrDefault("cp_purchase_limits").Create((List<CPPurchaseLimit>)null);


            return ret;
        }

        public static string ToJson(this GetLotMasterResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        /// <summary>
        /// Builds a GetLotMasterResponse.
        /// </summary>
        public static GetLotMasterResponse Create(this Json jsonData, GetLotMasterResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetLotMasterResponse();

            // Unlike most "_mst" keys in this file, "lot_mst" is read as one LotMaster object, not
            // a list.
            ret.LotMst = jsonData.GetValueOrDefault("lot_mst").Create((LotMaster)null);


            return ret;
        }

        public static string ToJson(this GetBoxLotMasterResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static GetBoxLotMasterResponse Create(this Json jsonData, GetBoxLotMasterResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetBoxLotMasterResponse();

            // "box_lot_mst", by contrast, is read as a list of BoxLotMaster.
            ret.BoxLotMst = jsonData.GetValueOrDefault("box_lot_mst").Create((List<BoxLotMaster>)null);


            return ret;
        }

        public static string ToJson(this GetUnitUnlockMasterResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static GetUnitUnlockMasterResponse Create(this Json jsonData, GetUnitUnlockMasterResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetUnitUnlockMasterResponse();

            // The key and the property share the name unit_unlock_master, and the value is read as
            // a list.
            ret.UnitUnlockMaster = jsonData.GetValueOrDefault("unit_unlock_master").Create((List<UnitUnlockMaster>)null);


            return ret;
        }

        public static string ToJson(this GetWarTacticsMasterResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static GetWarTacticsMasterResponse Create(this Json jsonData, GetWarTacticsMasterResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetWarTacticsMasterResponse();

            ret.WarTacticsMaster = jsonData.GetValueOrDefault("war_tactics_master").Create((List<WarTacticsMaster>)null);


            return ret;
        }

        public static string ToJson(this GetStrifeTacticsMasterResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        /// <summary>
        /// Builds a GetStrifeTacticsMasterResponse.
        /// </summary>
        public static GetStrifeTacticsMasterResponse Create(this Json jsonData, GetStrifeTacticsMasterResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetStrifeTacticsMasterResponse();

            // The strife tactics list uses the same WarTacticsMaster element type as the war
            // tactics response. Only the key differs.
            ret.StrifeTacticsMaster = jsonData.GetValueOrDefault("strife_tactics_master").Create((List<WarTacticsMaster>)null);


            return ret;
        }

        public static string ToJson(this GetMedalPrizeListResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        /// <summary>
        /// Builds the medal prize list response.
        /// </summary>
        public static GetMedalPrizeListResponse Create(this Json jsonData, GetMedalPrizeListResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetMedalPrizeListResponse();

            ret.MedalPrizes = jsonData.GetValueOrDefault("medal_prizes").Create((List<MedalPrizeItem>)null);


            return ret;
        }

        public static string ToJson(this ExchangeMedalPrizeResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        /// <summary>
        /// Builds an ExchangeMedalPrizeResponse with two nested objects.
        /// </summary>
        public static ExchangeMedalPrizeResponse Create(this Json jsonData, ExchangeMedalPrizeResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new ExchangeMedalPrizeResponse();

            // "user_point" and "medal_prize" are read into independent nested objects. Each gets
            // its own guard in its own Create overload.
            ret.UserPoint = jsonData.GetValueOrDefault("user_point").Create((UserPoint)null);

            ret.MedalPrize = jsonData.GetValueOrDefault("medal_prize").Create((MedalPrizeItem)null);


            return ret;
        }

        public static string ToJson(this GetPresentItemListResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static GetPresentItemListResponse Create(this Json jsonData, GetPresentItemListResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetPresentItemListResponse();

            ret.PresentItems = jsonData.GetValueOrDefault("present_items").Create((List<PresentItem>)null);


            return ret;
        }

        public static string ToJson(this ReceivePresentItemResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        /// <summary>
        /// Builds a ReceivePresentItemResponse.
        /// </summary>
        public static ReceivePresentItemResponse Create(this Json jsonData, ReceivePresentItemResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new ReceivePresentItemResponse();

            ret.UserPoint = jsonData.GetValueOrDefault("user_point").Create((UserPoint)null);

            // This is a non-nullable bool cast, so the property cannot record the flag as absent
            // the way a bool? property could.
            ret.IsExcessResourceWarning = (bool)jsonData.GetValueOrDefault("is_excess_resource_warning");

            // The id array is turned back into JSON text with ToJson and mapped by JsonMapper into
            // a List<int?>. The nullable element type lets null entries in the array survive. When
            // the key is missing, the property is null, not an empty list.
            ret.ReceivedPresentIds = jsonData.ContainsKey("received_present_ids") ? Mapper.ToObject<List<int?>>(jsonData["received_present_ids"].ToJson()) : null;


            return ret;
        }

        public static string ToJson(this GetWarInfoResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        /// <summary>
        /// Builds a GetWarInfoResponse. It has the most fields in this file, mixing required ints,
        /// strings, nested objects and nullable flags.
        /// </summary>
        public static GetWarInfoResponse Create(this Json jsonData, GetWarInfoResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetWarInfoResponse();

            // war_state and the two max counts are cast to int, not int?. Their properties
            // therefore always hold a number and have no null state.
            ret.WarState = (int)jsonData.GetValueOrDefault("war_state");

            ret.MaxSetCardNum = (int)jsonData.GetValueOrDefault("max_set_card_num");

            ret.MaxVillageNum = (int)jsonData.GetValueOrDefault("max_village_num");

            // The alliance war list goes to the List<AllianceWarInfo> overload. The nested objects
            // after it each go through their own typed overloads.
            ret.AllianceWarList = jsonData.GetValueOrDefault("alliance_war_list").Create((List<AllianceWarInfo>)null);

            // All time values from here to war_end_time, and next_ranking_update_date below, stay
            // as raw strings. This method does no date parsing.
            ret.WarMatchingTime = (string)jsonData.GetValueOrDefault("war_matching_time");

            ret.WarMatchingCondition = (string)jsonData.GetValueOrDefault("war_matching_condition");

            ret.WarPreparationEndTime = (string)jsonData.GetValueOrDefault("war_preparation_end_time");

            ret.WarStartTime = (string)jsonData.GetValueOrDefault("war_start_time");

            ret.WarEndTime = (string)jsonData.GetValueOrDefault("war_end_time");

            ret.NextRankingUpdateDate = (string)jsonData.GetValueOrDefault("next_ranking_update_date");

            // The rank and the two reward entries use RankingEntry and RewardItem. Both reward
            // keys share the RewardItem type.
            ret.MyRank = jsonData.GetValueOrDefault("my_rank").Create((RankingEntry)null);

            ret.AllianceRankReward = jsonData.GetValueOrDefault("alliance_rank_reward").Create((RewardItem)null);

            ret.PersonalScoreReward = jsonData.GetValueOrDefault("personal_score_reward").Create((RewardItem)null);

            // chat_polling_interval and dispatch_cancellation_limit_time are plain ints. This
            // method does no unit conversion.
            ret.ChatPollingInterval = (int)jsonData.GetValueOrDefault("chat_polling_interval");

            ret.DispatchCancellationLimitTime = (int)jsonData.GetValueOrDefault("dispatch_cancellation_limit_time");

            ret.WarTileVersion = (string)jsonData.GetValueOrDefault("war_tile_version");

            ret.WarResult = jsonData.GetValueOrDefault("war_result").Create((WarResult)null);

            // is_show_war_members is nullable and is_visible_strife_button is not, so only the
            // first can be left null.
            ret.IsShowWarMembers = (bool?)jsonData.GetValueOrDefault("is_show_war_members");

            ret.IsVisibleStrifeButton = (bool)jsonData.GetValueOrDefault("is_visible_strife_button");


            return ret;
        }

        public static string ToJson(this GetStrifeInfoResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        /// <summary>
        /// Builds a GetStrifeInfoResponse from a mix of nested objects, a match list and an error
        /// string.
        /// </summary>
        public static GetStrifeInfoResponse Create(this Json jsonData, GetStrifeInfoResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetStrifeInfoResponse();

            ret.StrifeUser = jsonData.GetValueOrDefault("strife_user").Create((StrifeUserInfo)null);

            // "strife_info" is read into the WarInfo type, reusing the war model for strife data.
            ret.StrifeInfo = jsonData.GetValueOrDefault("strife_info").Create((WarInfo)null);

            ret.CurrentWarMatch = jsonData.GetValueOrDefault("current_war_match").Create((CurrentWarMatchInfo)null);

            ret.WarMatches = jsonData.GetValueOrDefault("war_matches").Create((List<WarMatch>)null);

            // The team rank reward and the personal score reward both use RewardItem. The result
            // uses WarResult, the same type as GetWarInfoResponse.
            ret.TeamRankReward = jsonData.GetValueOrDefault("team_rank_reward").Create((RewardItem)null);

            ret.PersonalScoreReward = jsonData.GetValueOrDefault("personal_score_reward").Create((RewardItem)null);

            ret.WarResult = jsonData.GetValueOrDefault("war_result").Create((WarResult)null);

            // error_message is copied as a plain string. No check is made here on whether it is
            // set.
            ret.ErrorMessage = (string)jsonData.GetValueOrDefault("error_message");


            return ret;
        }

        public static string ToJson(this GetCurrentStrifeMatchInfoResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static GetCurrentStrifeMatchInfoResponse Create(this Json jsonData, GetCurrentStrifeMatchInfoResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetCurrentStrifeMatchInfoResponse();

            // The current strife match uses the same CurrentWarMatchInfo type as current_war_match
            // in GetStrifeInfoResponse.
            ret.StrifeMatchInfo = jsonData.GetValueOrDefault("strife_match_info").Create((CurrentWarMatchInfo)null);


            return ret;
        }

        public static string ToJson(this RegisterStrifeResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static RegisterStrifeResponse Create(this Json jsonData, RegisterStrifeResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new RegisterStrifeResponse();

            // A single WarMatch is read here, while GetStrifeInfoResponse reads a list of them
            // under "war_matches".
            ret.WarMatch = jsonData.GetValueOrDefault("war_match").Create((WarMatch)null);


            return ret;
        }

        public static string ToJson(this DissolveStrifeResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        /// <summary>
        /// Creates an empty DissolveStrifeResponse. Like the other field-less responses, it only
        /// separates an object body from a null result.
        /// </summary>
        public static DissolveStrifeResponse Create(this Json jsonData, DissolveStrifeResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new DissolveStrifeResponse();


            return ret;
        }

        public static string ToJson(this UseWarTacticsResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static UseWarTacticsResponse Create(this Json jsonData, UseWarTacticsResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new UseWarTacticsResponse();

            // use_time is kept as the server's string, so the war and strife variants return the
            // same shape.
            ret.UseTime = (string)jsonData.GetValueOrDefault("use_time");


            return ret;
        }

        public static string ToJson(this UseStrifeTacticsResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static UseStrifeTacticsResponse Create(this Json jsonData, UseStrifeTacticsResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new UseStrifeTacticsResponse();

            ret.UseTime = (string)jsonData.GetValueOrDefault("use_time");


            return ret;
        }

        public static string ToJson(this GetEffectualWarTacticsResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        /// <summary>
        /// Builds a GetEffectualWarTacticsResponse.
        /// </summary>
        public static GetEffectualWarTacticsResponse Create(this Json jsonData, GetEffectualWarTacticsResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetEffectualWarTacticsResponse();

            // Uses the same ContainsKey check and text round trip through JsonMapper as
            // ReceivedPresentIds, giving a List<int?>, or null when the key is missing.
            ret.EffectualTactics = jsonData.ContainsKey("effectual_tactics") ? Mapper.ToObject<List<int?>>(jsonData["effectual_tactics"].ToJson()) : null;


            return ret;
        }

        public static string ToJson(this GetWarControlRatioResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static GetWarControlRatioResponse Create(this Json jsonData, GetWarControlRatioResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetWarControlRatioResponse();

            // control_ratio is read as a list of WarControlRatio entries.
            ret.ControlRatio = jsonData.GetValueOrDefault("control_ratio").Create((List<WarControlRatio>)null);


            return ret;
        }

        public static string ToJson(this GetWarMapInfoResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        /// <summary>
        /// Builds a GetWarMapInfoResponse. GetStrifeMapInfoResponse below reads the same keys
        /// except for the report key.
        /// </summary>
        public static GetWarMapInfoResponse Create(this Json jsonData, GetWarMapInfoResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetWarMapInfoResponse();

            // war_report is a non-nullable int, while server_latest_chat_id and
            // latest_use_tactics_id are int? and can be null.
            ret.WarReport = (int)jsonData.GetValueOrDefault("war_report");

            ret.ServerLatestChatId = (int?)jsonData.GetValueOrDefault("server_latest_chat_id");

            // Chat messages are read into a list of WarChatMessage, the same element type the
            // strife map response uses.
            ret.ChatMessages = jsonData.GetValueOrDefault("chat_messages").Create((List<WarChatMessage>)null);

            // Both synchronize flags are non-nullable bools, so neither can be left null.
            ret.SynchronizeFlg = (bool)jsonData.GetValueOrDefault("synchronize_flg");

            ret.MapSynchronizeFlg = (bool)jsonData.GetValueOrDefault("map_synchronize_flg");

            ret.LatestUseTacticsId = (int?)jsonData.GetValueOrDefault("latest_use_tactics_id");

            ret.LatestUseTacticsTime = (string)jsonData.GetValueOrDefault("latest_use_tactics_time");


            return ret;
        }

        public static string ToJson(this GetStrifeMapInfoResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static GetStrifeMapInfoResponse Create(this Json jsonData, GetStrifeMapInfoResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetStrifeMapInfoResponse();

            // strife_report takes the place of war_report. Every other key matches
            // GetWarMapInfoResponse.
            ret.StrifeReport = (int)jsonData.GetValueOrDefault("strife_report");

            ret.ServerLatestChatId = (int?)jsonData.GetValueOrDefault("server_latest_chat_id");

            ret.ChatMessages = jsonData.GetValueOrDefault("chat_messages").Create((List<WarChatMessage>)null);

            ret.SynchronizeFlg = (bool)jsonData.GetValueOrDefault("synchronize_flg");

            ret.MapSynchronizeFlg = (bool)jsonData.GetValueOrDefault("map_synchronize_flg");

            ret.LatestUseTacticsId = (int?)jsonData.GetValueOrDefault("latest_use_tactics_id");

            ret.LatestUseTacticsTime = (string)jsonData.GetValueOrDefault("latest_use_tactics_time");


            return ret;
        }

        public static string ToJson(this SetWarAllianceBookmarkMapResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static SetWarAllianceBookmarkMapResponse Create(this Json jsonData, SetWarAllianceBookmarkMapResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new SetWarAllianceBookmarkMapResponse();

            // Both bookmark set responses return the stored BookmarkMap object under the same
            // "bookmark_map" key.
            ret.BookmarkMap = jsonData.GetValueOrDefault("bookmark_map").Create((BookmarkMap)null);


            return ret;
        }

        public static string ToJson(this SetStrifeTeamBookmarkMapResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static SetStrifeTeamBookmarkMapResponse Create(this Json jsonData, SetStrifeTeamBookmarkMapResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new SetStrifeTeamBookmarkMapResponse();

            ret.BookmarkMap = jsonData.GetValueOrDefault("bookmark_map").Create((BookmarkMap)null);


            return ret;
        }

        public static string ToJson(this DeleteWarAllianceBookmarkMapResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static DeleteWarAllianceBookmarkMapResponse Create(this Json jsonData, DeleteWarAllianceBookmarkMapResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new DeleteWarAllianceBookmarkMapResponse();

            // The delete responses return only the id, as a non-nullable int, under
            // "bookmark_map_id".
            ret.BookmarkMapId = (int)jsonData.GetValueOrDefault("bookmark_map_id");


            return ret;
        }

        public static string ToJson(this DeleteStrifeTeamBookmarkMapResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static DeleteStrifeTeamBookmarkMapResponse Create(this Json jsonData, DeleteStrifeTeamBookmarkMapResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new DeleteStrifeTeamBookmarkMapResponse();

            ret.BookmarkMapId = (int)jsonData.GetValueOrDefault("bookmark_map_id");


            return ret;
        }

        public static string ToJson(this GetWarMemberInfoResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        /// <summary>
        /// Builds a GetWarMemberInfoResponse with three rankings and their metadata.
        /// </summary>
        public static GetWarMemberInfoResponse Create(this Json jsonData, GetWarMemberInfoResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetWarMemberInfoResponse();

            // The point, defence and attack rankings all use the WarRanking type and are read
            // independently, one key each.
            ret.PointRanking = jsonData.GetValueOrDefault("point_ranking").Create((WarRanking)null);

            ret.DefenceRanking = jsonData.GetValueOrDefault("defence_ranking").Create((WarRanking)null);

            ret.AttackRanking = jsonData.GetValueOrDefault("attack_ranking").Create((WarRanking)null);

            ret.RankingDate = (string)jsonData.GetValueOrDefault("ranking_date");

            // The ally and opponent counts are int? and can be null, unlike the ints in
            // GetWarInfoResponse.
            ret.AllyNum = (int?)jsonData.GetValueOrDefault("ally_num");

            ret.OpponentNum = (int?)jsonData.GetValueOrDefault("opponent_num");

            ret.NextUpdateDate = (string)jsonData.GetValueOrDefault("next_update_date");


            return ret;
        }

        public static string ToJson(this GetStrifeMemberInfoResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static GetStrifeMemberInfoResponse Create(this Json jsonData, GetStrifeMemberInfoResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetStrifeMemberInfoResponse();

            // Mirrors the war member response key for key, with the same types.
            ret.PointRanking = jsonData.GetValueOrDefault("point_ranking").Create((WarRanking)null);

            ret.DefenceRanking = jsonData.GetValueOrDefault("defence_ranking").Create((WarRanking)null);

            ret.AttackRanking = jsonData.GetValueOrDefault("attack_ranking").Create((WarRanking)null);

            ret.RankingDate = (string)jsonData.GetValueOrDefault("ranking_date");

            ret.AllyNum = (int?)jsonData.GetValueOrDefault("ally_num");

            ret.OpponentNum = (int?)jsonData.GetValueOrDefault("opponent_num");

            ret.NextUpdateDate = (string)jsonData.GetValueOrDefault("next_update_date");


            return ret;
        }

        public static string ToJson(this GetPictureBoxResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static GetPictureBoxResponse Create(this Json jsonData, GetPictureBoxResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetPictureBoxResponse();

            // card_numbers is mapped to a List<int?> through the same text round trip as the other
            // id lists. The rewards right after it use a typed Create overload instead.
            ret.CardNumbers = jsonData.ContainsKey("card_numbers") ? Mapper.ToObject<List<int?>>(jsonData["card_numbers"].ToJson()) : null;

            ret.Rewards = jsonData.GetValueOrDefault("rewards").Create((List<PictureBoxRewardItem>)null);


            return ret;
        }

        public static string ToJson(this AcquirePictureBoxRewardResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static AcquirePictureBoxRewardResponse Create(this Json jsonData, AcquirePictureBoxRewardResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            // Creates an empty AcquirePictureBoxRewardResponse. No body keys are read.
            var ret = new AcquirePictureBoxRewardResponse();


            return ret;
        }

        public static string ToJson(this GetOperatedTerritoryInfoResponse item)
        {
            return ((item != null) ? item.ToString() : "null");
        }

        public static GetOperatedTerritoryInfoResponse Create(this Json jsonData, GetOperatedTerritoryInfoResponse dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new GetOperatedTerritoryInfoResponse();

            // Builds the territory info response from one nested OperatedTerritoryInfo object.
            ret.OperatedTerritoryInfo = jsonData.GetValueOrDefault("operated_territory_info").Create((OperatedTerritoryInfo)null);


            return ret;
        }

        /// <summary>
        /// Serializes an AddSkill the same way as the response types, giving the literal null for a
        /// null item.
        /// </summary>
        public static string ToJson(this AddSkill item)
        {
            return ((item != null) ? item.ToString() : "null");
        }
        /// <summary>
        /// Parses the item's ToString output back into a JsonData tree with JsonMapper. This needs
        /// a non-null item whose ToString yields valid JSON text. Unlike ToJson, it does not map
        /// null to the literal null.
        /// </summary>
        public static Json ToJsonData(this AddSkill item)
        {
            return Mapper.ToObject(item.ToString());
        }

        /// <summary>
        /// Turns a sequence of AddSkill into JsonData through the general list ToJsonData helper.
        /// Each element is converted by the single-item overload above, so every element is subject
        /// to that overload's non-null requirement.
        /// </summary>
        public static Json ToJsonData(this IEnumerable<AddSkill> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Builds an AddSkill. Unlike the response builders, it reads each key with TryGetValue, so
        /// a missing key leaves that property at its default and does not assign anything.
        /// </summary>
        public static AddSkill Create(this Json jsonData, AddSkill dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new AddSkill();

            Json val;
            // skill_id is assigned only when the key is present, and it is read as an int.
            if (jsonData.TryGetValue("skill_id", out val))
            {
                ret.SkillId = (int)val;
            }

            Json val2;
            // The probability number can arrive as a double or as an integer. The branch below
            // reads each form with a matching cast.
            if (jsonData.TryGetValue("probability", out val2))
            {
                // A value stored as a double, such as 0.25, is read directly and stays 0.25.
                if (val2 != null && val2.IsDouble)
                {
                    ret.Probability = (double)val2;
                }
                else
                {
                    // Other values, such as a whole number written as 1, are read as int and then
                    // widened to 1.0 on assignment.
                    ret.Probability = (int)val2;
                }
            }


            return ret;
        }

        /// <summary>
        /// Builds a List&lt;AddSkill&gt; from a JSON array. A null node or a non-array node gives
        /// null, and an empty array gives an empty list.
        /// </summary>
        public static List<AddSkill> Create(this Json jsonData, List<AddSkill> dummy)
        {
            if (jsonData == null || !(jsonData.IsArray))
            {
                return null;
            }
            var ret = new List<AddSkill>();
            // Elements are read by index, so the list keeps the array's order.
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Each element goes through the single AddSkill overload. An element that is not
                // an object is added as a null entry, so the list length always equals the array
                // length.
                ret.Add(jsonData[i].Create((AddSkill)null));
            }
            return ret;
        }

        public static string ToJson(this Alliance item)
        {
            return ((item != null) ? item.ToString() : "null");
        }
        public static Json ToJsonData(this Alliance item)
        {
            return Mapper.ToObject(item.ToString());
        }
        public static Json ToJsonData(this IEnumerable<Alliance> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Builds an Alliance with the same key-by-key TryGetValue approach as AddSkill. A
        /// non-object node gives null.
        /// </summary>
        public static Alliance Create(this Json jsonData, Alliance dummy)
        {
            if (jsonData == null || !(jsonData.IsObject))
            {
                return null;
            }
            var ret = new Alliance();

            Json val;
            // alliance_id is set only when the key is present, and it is cast to int.
            if (jsonData.TryGetValue("alliance_id", out val))
            {
                ret.AllianceId = (int)val;
            }

            Json val2;
            // alliance_name is set only when present, and it is cast to string. A missing name
            // leaves the property at its default.
            if (jsonData.TryGetValue("alliance_name", out val2))
            {
                ret.AllianceName = (string)val2;
            }


            return ret;
        }

    }
}
