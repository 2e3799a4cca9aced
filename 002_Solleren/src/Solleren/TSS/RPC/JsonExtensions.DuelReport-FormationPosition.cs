/*
 * Converts between LitJson.Solleren.JsonData trees and the RPC model types for duels, dungeons and
 * dungeon reports, element matchups, expressions, village facilities and their master data, fame
 * and formations. Reading goes through Create overloads, and the caller picks one by passing a
 * typed null (or Element.None for the enum) as the second argument. Each object reader copies the
 * keys it finds onto a new instance and hands nested objects and arrays to the matching Create
 * overload, so one call on a top-level node walks the whole subtree. Writing goes the other way:
 * each item's ToString text is parsed back into JsonData, so that text has to be valid JSON. None
 * of these methods keeps state of its own between calls.
 */
using System.Collections.Generic;



namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        /// <summary>
        /// Builds a DuelReport list from a JSON array by reading the elements in index order with
        /// the single-object DuelReport overload. The dummy argument is never read and only steers
        /// overload resolution. A null node or a non-array node (an object, string or number) gives
        /// null rather than an empty list, while an empty array [] gives an empty list. A null
        /// result therefore means the node was not an array at all.
        /// </summary>
        public static List<DuelReport> Create(
            this LitJson.Solleren.JsonData jsonData,
            List<DuelReport> dummy)
        {
            // The check is on the node's kind, not its length, so a zero-length array still passes
            // and reaches the loop.
            if (jsonData == null || jsonData.IsArray == false)
            {
                return null;
            }
            var list = new List<DuelReport>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // The cast on null is what selects the DuelReport object overload; a bare null
                // would be ambiguous between the many reference-typed Create overloads and would
                // not compile.
                list.Add(Create(jsonData[i], (DuelReport)null));
            }
            return list;
        }

        /// <summary>
        /// A null item gives the four-character text null so the result can be spliced into a
        /// larger JSON document as a JSON null. Any other item contributes whatever its ToString
        /// returns, so that override decides the JSON form.
        /// </summary>
        public static string ToJson(this DuelUser item)
        {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Round-trips through text: the item's ToString output is parsed into a new JsonData tree,
        /// so it must be well-formed JSON for this to succeed. There is no null guard here, unlike
        /// ToJson, so a null item throws NullReferenceException at the ToString call.
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this DuelUser item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this IEnumerable<DuelUser> list)
        {
            // Passes the single-item ToJsonData above as the per-element converter to the
            // selector-taking ToJsonData overload. Each DuelUser therefore goes through its own
            // ToString and parse step.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Returns null for a null node or one that is not a JSON object, so an array or scalar
        /// sitting where an object belongs reads as a missing value. Otherwise it starts from a new
        /// DuelUser and copies only the keys that are present. An absent grade, formation_id, name,
        /// combat_power or card leaves that property at whatever DuelUser's constructor and
        /// initializers give it.
        /// </summary>
        public static DuelUser Create(
            this LitJson.Solleren.JsonData jsonData,
            DuelUser dummy)
        {
            if (jsonData == null || jsonData.IsObject == false)
            {
                return null;
            }
            var instance = new DuelUser();
            LitJson.Solleren.JsonData jsonData_grade;
            if (jsonData.TryGetValue("grade", out jsonData_grade))
            {
                instance.Grade = (int)jsonData_grade;
            }
            LitJson.Solleren.JsonData jsonData_battle_type;
            if (jsonData.TryGetValue("battle_type", out jsonData_battle_type))
            {
                // battle_type is the one nullable field here. A present key is converted with the
                // int? operator, and an absent key sets BattleType to null explicitly rather than
                // leaving the constructor value, so a missing key always reads back as null.
                instance.BattleType = (int?)jsonData_battle_type;
            }
            else
            {
                instance.BattleType = null;
            }
            LitJson.Solleren.JsonData jsonData_formation_id;
            if (jsonData.TryGetValue("formation_id", out jsonData_formation_id))
            {
                instance.FormationId = (int)jsonData_formation_id;
            }
            LitJson.Solleren.JsonData jsonData_name;
            if (jsonData.TryGetValue("name", out jsonData_name))
            {
                instance.Name = (string)jsonData_name;
            }
            LitJson.Solleren.JsonData jsonData_combat_power;
            if (jsonData.TryGetValue("combat_power", out jsonData_combat_power))
            {
                instance.CombatPower = (int)jsonData_combat_power;
            }
            LitJson.Solleren.JsonData jsonData_card;
            if (jsonData.TryGetValue("card", out jsonData_card))
            {
                // card is read as a list through the List<CardAndHp> overload, selected by the
                // typed null. That overload decides what a non-array value under this key becomes.
                instance.Card = jsonData_card.Create((List<CardAndHp>)null);
            }
            return instance;
        }

        /// <summary>
        /// Same array-to-list shape as the DuelReport reader: null or non-array gives null, and
        /// otherwise the list has exactly jsonData.Count entries.
        /// </summary>
        public static List<DuelUser> Create(
            this LitJson.Solleren.JsonData jsonData,
            List<DuelUser> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false)
            {
                return null;
            }
            var list = new List<DuelUser>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // The object reader returns null for non-objects, so a mixed array such as
                // [{"grade": 2}, 5] gives a two-entry list whose second entry is null. Elements
                // are never skipped, so indexes in the list match indexes in the JSON array.
                list.Add(Create(jsonData[i], (DuelUser)null));
            }
            return list;
        }

        /// <summary>
        /// Same text form as the other ToJson extensions: a null item becomes the JSON literal
        /// null, and anything else becomes its ToString text.
        /// </summary>
        public static string ToJson(this Dungeon item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this Dungeon item)
        {
            // Parses the dungeon's ToString text. A null dungeon throws here instead of producing
            // a JSON null.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this IEnumerable<Dungeon> list)
        {
            // Converts each Dungeon with the single-item ToJsonData through the selector-taking
            // overload.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads a dungeon object key by key into a new Dungeon, after the usual null and
        /// non-object check. The fields without an else branch (dungeon_id, dungeon_type,
        /// dungeon_level, dungeon_name, hunt_rate, hunt_detail, is_molale_free) are simply skipped
        /// when their key is absent. parameter_bonus_effect, campaign_expired_date,
        /// hunt_rate_for_adding and card_rarity_collabo_point_bonus_list are set to null explicitly
        /// when their key is missing.
        /// </summary>
        public static Dungeon Create(
            this LitJson.Solleren.JsonData jsonData,
            Dungeon dummy)
        {
            if (jsonData == null || jsonData.IsObject == false)
            {
                return null;
            }
            var instance = new Dungeon();
            LitJson.Solleren.JsonData jsonData_dungeon_id;
            if (jsonData.TryGetValue("dungeon_id", out jsonData_dungeon_id))
            {
                instance.DungeonId = (int)jsonData_dungeon_id;
            }
            LitJson.Solleren.JsonData jsonData_dungeon_type;
            if (jsonData.TryGetValue("dungeon_type", out jsonData_dungeon_type))
            {
                instance.DungeonType = (int)jsonData_dungeon_type;
            }
            LitJson.Solleren.JsonData jsonData_dungeon_level;
            if (jsonData.TryGetValue("dungeon_level", out jsonData_dungeon_level))
            {
                instance.DungeonLevel = (int)jsonData_dungeon_level;
            }
            LitJson.Solleren.JsonData jsonData_dungeon_name;
            if (jsonData.TryGetValue("dungeon_name", out jsonData_dungeon_name))
            {
                instance.DungeonName = (string)jsonData_dungeon_name;
            }
            LitJson.Solleren.JsonData jsonData_hunt_rate;
            if (jsonData.TryGetValue("hunt_rate", out jsonData_hunt_rate))
            {
                // A JSON number can arrive as a floating-point or an integer token, and IsDouble
                // picks the matching conversion. For example, 0.75 is read through the double
                // cast, while 2 is read through the int cast and stored in the same property. The
                // null test sends a null node to the int branch.
                if (jsonData_hunt_rate != null && jsonData_hunt_rate.IsDouble)
                {
                    instance.HuntRate = (double)jsonData_hunt_rate;
                }
                else
                {
                    instance.HuntRate = (int)jsonData_hunt_rate;
                }
            }
            LitJson.Solleren.JsonData jsonData_parameter_bonus_effect;
            if (jsonData.TryGetValue("parameter_bonus_effect", out jsonData_parameter_bonus_effect))
            {
                // A present key is turned back into JSON text with ToJson and mapped to
                // List<string> by JsonMapper. If the key is present but its JsonData is null, the
                // property keeps its constructor value; only the absent-key branch below assigns
                // null.
                if (jsonData_parameter_bonus_effect != null)
                {
                    instance.ParameterBonusEffect = LitJson.Solleren.JsonMapper.ToObject<List<string>>(jsonData_parameter_bonus_effect.ToJson());
                }
            }
            else
            {
                instance.ParameterBonusEffect = null;
            }
            LitJson.Solleren.JsonData jsonData_hunt_detail;
            if (jsonData.TryGetValue("hunt_detail", out jsonData_hunt_detail))
            {
                // hunt_detail goes through the List<HuntDetail> overload, so a non-array value
                // there is handled by that reader rather than here.
                instance.HuntDetail = jsonData_hunt_detail.Create((List<HuntDetail>)null);
            }
            LitJson.Solleren.JsonData jsonData_campaign_expired_date;
            if (jsonData.TryGetValue("campaign_expired_date", out jsonData_campaign_expired_date))
            {
                // The expiry is kept as the raw string from the JSON; nothing in this reader
                // parses or validates it as a date.
                instance.CampaignExpiredDate = (string)jsonData_campaign_expired_date;
            }
            else
            {
                instance.CampaignExpiredDate = null;
            }
            LitJson.Solleren.JsonData jsonData_hunt_rate_for_adding;
            if (jsonData.TryGetValue("hunt_rate_for_adding", out jsonData_hunt_rate_for_adding))
            {
                // Same integer-or-floating split as hunt_rate, but through the nullable
                // conversions double? and int?. A missing key becomes null in the else branch
                // instead of keeping a default.
                if (jsonData_hunt_rate_for_adding != null && jsonData_hunt_rate_for_adding.IsDouble)
                {
                    instance.HuntRateForAdding = (double?)jsonData_hunt_rate_for_adding;
                }
                else
                {
                    instance.HuntRateForAdding = (int?)jsonData_hunt_rate_for_adding;
                }
            }
            else
            {
                instance.HuntRateForAdding = null;
            }
            LitJson.Solleren.JsonData jsonData_is_molale_free;
            if (jsonData.TryGetValue("is_molale_free", out jsonData_is_molale_free))
            {
                instance.IsMolaleFree = (bool)jsonData_is_molale_free;
            }
            LitJson.Solleren.JsonData jsonData_card_rarity_collabo_point_bonus_list;
            if (jsonData.TryGetValue("card_rarity_collabo_point_bonus_list", out jsonData_card_rarity_collabo_point_bonus_list))
            {
                // The list of bonus entries is delegated to the CardRarityCollaboPointBonus list
                // overload, and an absent key gives null rather than an empty list.
                instance.CardRarityCollaboPointBonusList = jsonData_card_rarity_collabo_point_bonus_list.Create((List<CardRarityCollaboPointBonus>)null);
            }
            else
            {
                instance.CardRarityCollaboPointBonusList = null;
            }
            return instance;
        }

        /// <summary>
        /// Array reader for dungeons. Each element goes through the Dungeon object reader above, so
        /// a non-object element becomes a null entry at the same index.
        /// </summary>
        public static List<Dungeon> Create(
            this LitJson.Solleren.JsonData jsonData,
            List<Dungeon> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false)
            {
                return null;
            }
            var list = new List<Dungeon>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // The (Dungeon)null argument only picks the overload; its value is never read
                // inside.
                list.Add(Create(jsonData[i], (Dungeon)null));
            }
            return list;
        }

        /// <summary>
        /// Null-safe text form of a growth record: "null" for a null item, otherwise the ToString
        /// text.
        /// </summary>
        public static string ToJson(this DungeonCharacterGrowInfo item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this DungeonCharacterGrowInfo item)
        {
            // Parses the ToString text. That text must be a JSON document for ToObject to succeed.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this IEnumerable<DungeonCharacterGrowInfo> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads one card's growth as a card id plus two status arrays. Each status array needs
        /// both the key and a non-null JsonData to be read; if either is missing, the list stays at
        /// its constructor value, because there is no else branch that sets null.
        /// </summary>
        public static DungeonCharacterGrowInfo Create(
            this LitJson.Solleren.JsonData jsonData,
            DungeonCharacterGrowInfo dummy)
        {
            if (jsonData == null || jsonData.IsObject == false)
            {
                return null;
            }
            var instance = new DungeonCharacterGrowInfo();
            LitJson.Solleren.JsonData jsonData_card_id;
            if (jsonData.TryGetValue("card_id", out jsonData_card_id))
            {
                instance.CardId = (int)jsonData_card_id;
            }
            LitJson.Solleren.JsonData jsonData_before_status;
            if (jsonData.TryGetValue("before_status", out jsonData_before_status) && jsonData_before_status != null)
            {
                // The status array is written back to JSON text and mapped to List<double>, so the
                // element conversion is done by JsonMapper rather than by the explicit JsonData
                // casts used for scalar fields.
                instance.BeforeStatus = LitJson.Solleren.JsonMapper.ToObject<List<double>>(jsonData_before_status.ToJson());
            }
            LitJson.Solleren.JsonData jsonData_after_status;
            if (jsonData.TryGetValue("after_status", out jsonData_after_status) && jsonData_after_status != null)
            {
                // before_status and after_status are read independently, so one can be present
                // while the other is absent. Nothing here checks that the two lists have matching
                // lengths.
                instance.AfterStatus = LitJson.Solleren.JsonMapper.ToObject<List<double>>(jsonData_after_status.ToJson());
            }
            return instance;
        }

        /// <summary>
        /// List reader for growth records, used by the character_grow key of DungeonReport below.
        /// Null or non-array input gives null.
        /// </summary>
        public static List<DungeonCharacterGrowInfo> Create(
            this LitJson.Solleren.JsonData jsonData,
            List<DungeonCharacterGrowInfo> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false)
            {
                return null;
            }
            var list = new List<DungeonCharacterGrowInfo>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                list.Add(Create(jsonData[i], (DungeonCharacterGrowInfo)null));
            }
            return list;
        }

        /// <summary>
        /// Text form of a dungeon report, with null mapped to the JSON literal and anything else to
        /// its ToString text.
        /// </summary>
        public static string ToJson(this DungeonReport item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this DungeonReport item)
        {
            // Parses the report's ToString output, so that output must be valid JSON for the round
            // trip to work.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this IEnumerable<DungeonReport> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads a dungeon report: ids and names, the hunt rate before and after, the messages, a
        /// success type, reward flags, the reward lists and character growth. Nested lists are
        /// delegated to their own readers, so one call here also reads every RewardItem and
        /// DungeonCharacterGrowInfo beneath it. Keys with an else branch get null when absent, and
        /// all other absent keys leave the constructor values.
        /// </summary>
        public static DungeonReport Create(
            this LitJson.Solleren.JsonData jsonData,
            DungeonReport dummy)
        {
            if (jsonData == null || jsonData.IsObject == false)
            {
                return null;
            }
            var instance = new DungeonReport();
            LitJson.Solleren.JsonData jsonData_dungeon_report_id;
            if (jsonData.TryGetValue("dungeon_report_id", out jsonData_dungeon_report_id))
            {
                instance.DungeonReportId = (int)jsonData_dungeon_report_id;
            }
            LitJson.Solleren.JsonData jsonData_dungeon_type;
            if (jsonData.TryGetValue("dungeon_type", out jsonData_dungeon_type))
            {
                instance.DungeonType = (int)jsonData_dungeon_type;
            }
            LitJson.Solleren.JsonData jsonData_dungeon_name;
            if (jsonData.TryGetValue("dungeon_name", out jsonData_dungeon_name))
            {
                instance.DungeonName = (string)jsonData_dungeon_name;
            }
            LitJson.Solleren.JsonData jsonData_dungeon_campaign_expired_date;
            if (jsonData.TryGetValue("dungeon_campaign_expired_date", out jsonData_dungeon_campaign_expired_date))
            {
                // Like campaign_expired_date on Dungeon, this stays a plain string, and a missing
                // key sets it to null.
                instance.DungeonCampaignExpiredDate = (string)jsonData_dungeon_campaign_expired_date;
            }
            else
            {
                instance.DungeonCampaignExpiredDate = null;
            }
            LitJson.Solleren.JsonData jsonData_hunt_rate_before;
            if (jsonData.TryGetValue("hunt_rate_before", out jsonData_hunt_rate_before))
            {
                // The before and after rates each use the integer-or-double split. With
                // {"hunt_rate_before": 1, "hunt_rate_after": 1.5}, the first goes through the int
                // cast and the second through the double cast.
                if (jsonData_hunt_rate_before != null && jsonData_hunt_rate_before.IsDouble)
                {
                    instance.HuntRateBefore = (double)jsonData_hunt_rate_before;
                }
                else
                {
                    instance.HuntRateBefore = (int)jsonData_hunt_rate_before;
                }
            }
            LitJson.Solleren.JsonData jsonData_hunt_rate_after;
            if (jsonData.TryGetValue("hunt_rate_after", out jsonData_hunt_rate_after))
            {
                // Read independently of hunt_rate_before, so a report can carry only one of the
                // two rates.
                if (jsonData_hunt_rate_after != null && jsonData_hunt_rate_after.IsDouble)
                {
                    instance.HuntRateAfter = (double)jsonData_hunt_rate_after;
                }
                else
                {
                    instance.HuntRateAfter = (int)jsonData_hunt_rate_after;
                }
            }
            LitJson.Solleren.JsonData jsonData_title_message;
            if (jsonData.TryGetValue("title_message", out jsonData_title_message))
            {
                instance.TitleMessage = (string)jsonData_title_message;
            }
            LitJson.Solleren.JsonData jsonData_reward_message;
            if (jsonData.TryGetValue("reward_message", out jsonData_reward_message))
            {
                instance.RewardMessage = (string)jsonData_reward_message;
            }
            LitJson.Solleren.JsonData jsonData_success_type;
            if (jsonData.TryGetValue("success_type", out jsonData_success_type))
            {
                instance.SuccessType = (int)jsonData_success_type;
            }
            LitJson.Solleren.JsonData jsonData_is_reward_full;
            if (jsonData.TryGetValue("is_reward_full", out jsonData_is_reward_full))
            {
                instance.IsRewardFull = (bool)jsonData_is_reward_full;
            }
            LitJson.Solleren.JsonData jsonData_reward;
            if (jsonData.TryGetValue("reward", out jsonData_reward))
            {
                // reward and goal_reward both use the RewardItem list overload. Only goal_reward
                // is nulled when its key is absent; a missing reward leaves the constructor value.
                instance.Reward = jsonData_reward.Create((List<RewardItem>)null);
            }
            LitJson.Solleren.JsonData jsonData_character_grow;
            if (jsonData.TryGetValue("character_grow", out jsonData_character_grow))
            {
                // This goes through the DungeonCharacterGrowInfo list reader above, which in turn
                // uses the single-object reader. A malformed element therefore becomes a null
                // entry, not an exception at this level.
                instance.CharacterGrow = jsonData_character_grow.Create((List<DungeonCharacterGrowInfo>)null);
            }
            LitJson.Solleren.JsonData jsonData_is_goal;
            if (jsonData.TryGetValue("is_goal", out jsonData_is_goal))
            {
                instance.IsGoal = (bool)jsonData_is_goal;
            }
            LitJson.Solleren.JsonData jsonData_next_dungeon_message;
            if (jsonData.TryGetValue("next_dungeon_message", out jsonData_next_dungeon_message))
            {
                instance.NextDungeonMessage = (string)jsonData_next_dungeon_message;
            }
            else
            {
                instance.NextDungeonMessage = null;
            }
            LitJson.Solleren.JsonData jsonData_goal_reward;
            if (jsonData.TryGetValue("goal_reward", out jsonData_goal_reward))
            {
                // Absent goal_reward becomes null explicitly, so callers see null rather than a
                // default list when there is no goal reward.
                instance.GoalReward = jsonData_goal_reward.Create((List<RewardItem>)null);
            }
            else
            {
                instance.GoalReward = null;
            }
            LitJson.Solleren.JsonData jsonData_next_dungeon_type;
            if (jsonData.TryGetValue("next_dungeon_type", out jsonData_next_dungeon_type))
            {
                if (jsonData_next_dungeon_type != null)
                {
                    // Mapped through JSON text into List<int?> in the same way as
                    // parameter_bonus_effect. A present key with a null JsonData leaves the
                    // property untouched, and an absent key sets it to null.
                    instance.NextDungeonType = LitJson.Solleren.JsonMapper.ToObject<List<int?>>(jsonData_next_dungeon_type.ToJson());
                }
            }
            else
            {
                instance.NextDungeonType = null;
            }
            return instance;
        }

        public static List<DungeonReport> Create(
            this LitJson.Solleren.JsonData jsonData,
            List<DungeonReport> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false)
            {
                return null;
            }
            var list = new List<DungeonReport>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                list.Add(Create(jsonData[i], (DungeonReport)null));
            }
            return list;
        }

        /// <summary>
        /// Null-safe text form of an element matchup.
        /// </summary>
        public static string ToJson(this ElementCompatibility item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this ElementCompatibility item)
        {
            // ToString text parsed into a new JsonData, with no null check on the item.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this IEnumerable<ElementCompatibility> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads an element and its weak element. Passing Element.None as the second argument
        /// selects the Element overload of Create, and that overload decides how each token becomes
        /// an enum value. An absent key skips the assignment entirely.
        /// </summary>
        public static ElementCompatibility Create(
            this LitJson.Solleren.JsonData jsonData,
            ElementCompatibility dummy)
        {
            if (jsonData == null || jsonData.IsObject == false)
            {
                return null;
            }
            var instance = new ElementCompatibility();
            LitJson.Solleren.JsonData jsonData_element;
            if (jsonData.TryGetValue("element", out jsonData_element))
            {
                instance.Element = jsonData_element.Create(Element.None);
            }
            LitJson.Solleren.JsonData jsonData_weak_element;
            if (jsonData.TryGetValue("weak_element", out jsonData_weak_element))
            {
                instance.WeakElement = jsonData_weak_element.Create(Element.None);
            }
            return instance;
        }

        public static List<ElementCompatibility> Create(
            this LitJson.Solleren.JsonData jsonData,
            List<ElementCompatibility> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false)
            {
                return null;
            }
            var list = new List<ElementCompatibility>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // An array of matchups maps one-to-one onto the list, with a null entry for each
                // element that is not an object.
                list.Add(Create(jsonData[i], (ElementCompatibility)null));
            }
            return list;
        }

        /// <summary>
        /// Text form for an expression: the JSON literal null or the item's ToString text.
        /// </summary>
        public static string ToJson(this Expression item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this Expression item)
        {
            // Parsed from ToString, so a null Expression throws rather than giving JsonData for
            // null.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this IEnumerable<Expression> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads an expression id plus per-level parameters, handing the parameter array to the
        /// ExpressionParameter list reader below.
        /// </summary>
        public static Expression Create(
            this LitJson.Solleren.JsonData jsonData,
            Expression dummy)
        {
            if (jsonData == null || jsonData.IsObject == false)
            {
                return null;
            }
            var instance = new Expression();
            LitJson.Solleren.JsonData jsonData_expression_id;
            if (jsonData.TryGetValue("expression_id", out jsonData_expression_id))
            {
                instance.ExpressionId = (int)jsonData_expression_id;
            }
            LitJson.Solleren.JsonData jsonData_parameters_by_level;
            if (jsonData.TryGetValue("parameters_by_level", out jsonData_parameters_by_level))
            {
                // Each level's entry is an ExpressionParameter read by the overloads below. For
                // example, {"expression_id": 3, "parameters_by_level": [{"coefficients": [0.5,
                // 1.0]}]} yields ExpressionId 3 and one level holding two coefficients.
                instance.ParametersByLevel = jsonData_parameters_by_level.Create((List<ExpressionParameter>)null);
            }
            return instance;
        }

        public static List<Expression> Create(
            this LitJson.Solleren.JsonData jsonData,
            List<Expression> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false)
            {
                return null;
            }
            var list = new List<Expression>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                list.Add(Create(jsonData[i], (Expression)null));
            }
            return list;
        }

        /// <summary>
        /// Text form of one level's parameters, with null mapped to the JSON literal.
        /// </summary>
        public static string ToJson(this ExpressionParameter item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this ExpressionParameter item)
        {
            // Parses the ToString text, which has to be valid JSON.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this IEnumerable<ExpressionParameter> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Only reads coefficients. As with the growth status arrays, the key must exist and hold a
        /// non-null JsonData; otherwise the constructor value stays.
        /// </summary>
        public static ExpressionParameter Create(
            this LitJson.Solleren.JsonData jsonData,
            ExpressionParameter dummy)
        {
            if (jsonData == null || jsonData.IsObject == false)
            {
                return null;
            }
            var instance = new ExpressionParameter();
            LitJson.Solleren.JsonData jsonData_coefficients;
            if (jsonData.TryGetValue("coefficients", out jsonData_coefficients) && jsonData_coefficients != null)
            {
                // Converted by re-serializing the subtree and mapping it to List<double>, so the
                // numeric conversion rules are JsonMapper's.
                instance.Coefficients = LitJson.Solleren.JsonMapper.ToObject<List<double>>(jsonData_coefficients.ToJson());
            }
            return instance;
        }

        public static List<ExpressionParameter> Create(
            this LitJson.Solleren.JsonData jsonData,
            List<ExpressionParameter> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false)
            {
                return null;
            }
            var list = new List<ExpressionParameter>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Index i of parameters_by_level becomes index i of this list, including null
                // entries for non-object elements, so level positions are kept.
                list.Add(Create(jsonData[i], (ExpressionParameter)null));
            }
            return list;
        }

        /// <summary>
        /// Text form of a placed facility: null literal or ToString text.
        /// </summary>
        public static string ToJson(this Facility item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this Facility item)
        {
            // Round trip through ToString text, with no null guard.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this IEnumerable<Facility> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads a placed facility: where it sits (village_id, panel_id), what it is and its level,
        /// three independent state flags, and an optional past_facility_id. The flags are copied as
        /// given; nothing here checks that only one of building, rebuilding or destroying is true.
        /// </summary>
        public static Facility Create(
            this LitJson.Solleren.JsonData jsonData,
            Facility dummy)
        {
            if (jsonData == null || jsonData.IsObject == false)
            {
                return null;
            }
            var instance = new Facility();
            LitJson.Solleren.JsonData jsonData_village_id;
            if (jsonData.TryGetValue("village_id", out jsonData_village_id))
            {
                instance.VillageId = (int)jsonData_village_id;
            }
            LitJson.Solleren.JsonData jsonData_panel_id;
            if (jsonData.TryGetValue("panel_id", out jsonData_panel_id))
            {
                instance.PanelId = (int)jsonData_panel_id;
            }
            LitJson.Solleren.JsonData jsonData_facility_id;
            if (jsonData.TryGetValue("facility_id", out jsonData_facility_id))
            {
                instance.FacilityId = (int)jsonData_facility_id;
            }
            LitJson.Solleren.JsonData jsonData_facility_level;
            if (jsonData.TryGetValue("facility_level", out jsonData_facility_level))
            {
                instance.FacilityLevel = (int)jsonData_facility_level;
            }
            LitJson.Solleren.JsonData jsonData_is_building;
            if (jsonData.TryGetValue("is_building", out jsonData_is_building))
            {
                instance.IsBuilding = (bool)jsonData_is_building;
            }
            LitJson.Solleren.JsonData jsonData_is_rebuilding;
            if (jsonData.TryGetValue("is_rebuilding", out jsonData_is_rebuilding))
            {
                instance.IsRebuilding = (bool)jsonData_is_rebuilding;
            }
            LitJson.Solleren.JsonData jsonData_is_destroying;
            if (jsonData.TryGetValue("is_destroying", out jsonData_is_destroying))
            {
                instance.IsDestroying = (bool)jsonData_is_destroying;
            }
            LitJson.Solleren.JsonData jsonData_past_facility_id;
            if (jsonData.TryGetValue("past_facility_id", out jsonData_past_facility_id))
            {
                // The only nullable field of Facility. A present key uses the int? conversion, and
                // an absent key sets null explicitly.
                instance.PastFacilityId = (int?)jsonData_past_facility_id;
            }
            else
            {
                instance.PastFacilityId = null;
            }
            return instance;
        }

        /// <summary>
        /// Array reader for placed facilities, giving null for non-array input and one entry per
        /// element otherwise.
        /// </summary>
        public static List<Facility> Create(
            this LitJson.Solleren.JsonData jsonData,
            List<Facility> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false)
            {
                return null;
            }
            var list = new List<Facility>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                list.Add(Create(jsonData[i], (Facility)null));
            }
            return list;
        }

        /// <summary>
        /// Text form of a per-level facility master row.
        /// </summary>
        public static string ToJson(this FacilityLevelMaster item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this FacilityLevelMaster item)
        {
            // ToString text parsed into JsonData; it must be valid JSON.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this IEnumerable<FacilityLevelMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads one level row of a facility's master data: its ids, cost, population, build time
        /// and a bonus string. Absent keys leave constructor values, since no field here has an
        /// else branch.
        /// </summary>
        public static FacilityLevelMaster Create(
            this LitJson.Solleren.JsonData jsonData,
            FacilityLevelMaster dummy)
        {
            if (jsonData == null || jsonData.IsObject == false)
            {
                return null;
            }
            var instance = new FacilityLevelMaster();
            LitJson.Solleren.JsonData jsonData_facility_id;
            if (jsonData.TryGetValue("facility_id", out jsonData_facility_id))
            {
                instance.FacilityId = (int)jsonData_facility_id;
            }
            LitJson.Solleren.JsonData jsonData_level;
            if (jsonData.TryGetValue("level", out jsonData_level))
            {
                instance.Level = (int)jsonData_level;
            }
            LitJson.Solleren.JsonData jsonData_build_cost;
            if (jsonData.TryGetValue("build_cost", out jsonData_build_cost))
            {
                // build_cost is a nested object read by the ResourceSet overload, selected by the
                // typed null.
                instance.BuildCost = jsonData_build_cost.Create((ResourceSet)null);
            }
            LitJson.Solleren.JsonData jsonData_population;
            if (jsonData.TryGetValue("population", out jsonData_population))
            {
                instance.Population = (int)jsonData_population;
            }
            LitJson.Solleren.JsonData jsonData_time_required;
            if (jsonData.TryGetValue("time_required", out jsonData_time_required))
            {
                instance.TimeRequired = (int)jsonData_time_required;
            }
            LitJson.Solleren.JsonData jsonData_bonus;
            if (jsonData.TryGetValue("bonus", out jsonData_bonus))
            {
                // bonus is stored as the raw string; any structure inside it is not interpreted
                // here.
                instance.Bonus = (string)jsonData_bonus;
            }
            return instance;
        }

        /// <summary>
        /// Level-row list reader, used by the facility_level_mst key of FacilityMaster below.
        /// </summary>
        public static List<FacilityLevelMaster> Create(
            this LitJson.Solleren.JsonData jsonData,
            List<FacilityLevelMaster> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false)
            {
                return null;
            }
            var list = new List<FacilityLevelMaster>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                list.Add(Create(jsonData[i], (FacilityLevelMaster)null));
            }
            return list;
        }

        /// <summary>
        /// Text form of a facility master record.
        /// </summary>
        public static string ToJson(this FacilityMaster item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this FacilityMaster item)
        {
            // Parses the master record's ToString text with no null guard.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this IEnumerable<FacilityMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads a facility master record. group_id, rebuild_facility_id and
        /// dependence_facility_group_mst become null when their keys are absent, and the other
        /// fields keep constructor values. facility_level_mst uses the level-row reader above, so
        /// one FacilityMaster read also reads every level row and each row's ResourceSet build
        /// cost, three levels of nesting in one call.
        /// </summary>
        public static FacilityMaster Create(
            this LitJson.Solleren.JsonData jsonData,
            FacilityMaster dummy)
        {
            if (jsonData == null || jsonData.IsObject == false)
            {
                return null;
            }
            var instance = new FacilityMaster();
            LitJson.Solleren.JsonData jsonData_facility_id;
            if (jsonData.TryGetValue("facility_id", out jsonData_facility_id))
            {
                instance.FacilityId = (int)jsonData_facility_id;
            }
            LitJson.Solleren.JsonData jsonData_facility_name;
            if (jsonData.TryGetValue("facility_name", out jsonData_facility_name))
            {
                instance.FacilityName = (string)jsonData_facility_name;
            }
            LitJson.Solleren.JsonData jsonData_group_id;
            if (jsonData.TryGetValue("group_id", out jsonData_group_id))
            {
                // The int? conversion lets a record without a group keep GroupId as null instead
                // of 0.
                instance.GroupId = (int?)jsonData_group_id;
            }
            else
            {
                instance.GroupId = null;
            }
            LitJson.Solleren.JsonData jsonData_max_level;
            if (jsonData.TryGetValue("max_level", out jsonData_max_level))
            {
                instance.MaxLevel = (int)jsonData_max_level;
            }
            LitJson.Solleren.JsonData jsonData_max_count;
            if (jsonData.TryGetValue("max_count", out jsonData_max_count))
            {
                instance.MaxCount = (int)jsonData_max_count;
            }
            LitJson.Solleren.JsonData jsonData_rebuild_facility_id;
            if (jsonData.TryGetValue("rebuild_facility_id", out jsonData_rebuild_facility_id))
            {
                // Same nullable handling as group_id: a missing rebuild_facility_id reads back as
                // null.
                instance.RebuildFacilityId = (int?)jsonData_rebuild_facility_id;
            }
            else
            {
                instance.RebuildFacilityId = null;
            }
            LitJson.Solleren.JsonData jsonData_comment;
            if (jsonData.TryGetValue("comment", out jsonData_comment))
            {
                instance.Comment = (string)jsonData_comment;
            }
            LitJson.Solleren.JsonData jsonData_display_order;
            if (jsonData.TryGetValue("display_order", out jsonData_display_order))
            {
                instance.DisplayOrder = (int)jsonData_display_order;
            }
            LitJson.Solleren.JsonData jsonData_can_build_home;
            if (jsonData.TryGetValue("can_build_home", out jsonData_can_build_home))
            {
                instance.CanBuildHome = (bool)jsonData_can_build_home;
            }
            LitJson.Solleren.JsonData jsonData_can_build_base;
            if (jsonData.TryGetValue("can_build_base", out jsonData_can_build_base))
            {
                instance.CanBuildBase = (bool)jsonData_can_build_base;
            }
            LitJson.Solleren.JsonData jsonData_in_build_menu;
            if (jsonData.TryGetValue("in_build_menu", out jsonData_in_build_menu))
            {
                instance.InBuildMenu = (bool)jsonData_in_build_menu;
            }
            LitJson.Solleren.JsonData jsonData_is_material;
            if (jsonData.TryGetValue("is_material", out jsonData_is_material))
            {
                instance.IsMaterial = (bool)jsonData_is_material;
            }
            LitJson.Solleren.JsonData jsonData_should_reload;
            if (jsonData.TryGetValue("should_reload", out jsonData_should_reload))
            {
                instance.ShouldReload = (bool)jsonData_should_reload;
            }
            LitJson.Solleren.JsonData jsonData_dependence_facility_group_mst;
            if (jsonData.TryGetValue("dependence_facility_group_mst", out jsonData_dependence_facility_group_mst))
            {
                // Dependence groups come from the DependenceFacilityMasterGroup list overload, and
                // an absent key gives null rather than an empty list.
                instance.DependenceFacilityGroupMst = jsonData_dependence_facility_group_mst.Create((List<DependenceFacilityMasterGroup>)null);
            }
            else
            {
                instance.DependenceFacilityGroupMst = null;
            }
            LitJson.Solleren.JsonData jsonData_facility_level_mst;
            if (jsonData.TryGetValue("facility_level_mst", out jsonData_facility_level_mst))
            {
                // Unlike the dependence list, an absent facility_level_mst is not nulled and keeps
                // whatever FacilityMaster's constructor gives.
                instance.FacilityLevelMst = jsonData_facility_level_mst.Create((List<FacilityLevelMaster>)null);
            }
            return instance;
        }

        /// <summary>
        /// Reads an array of facility master records. Each element recursively pulls in its level
        /// rows through the readers above.
        /// </summary>
        public static List<FacilityMaster> Create(
            this LitJson.Solleren.JsonData jsonData,
            List<FacilityMaster> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false)
            {
                return null;
            }
            var list = new List<FacilityMaster>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                list.Add(Create(jsonData[i], (FacilityMaster)null));
            }
            return list;
        }

        /// <summary>
        /// Text form of a fame value.
        /// </summary>
        public static string ToJson(this Fame item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this Fame item)
        {
            // Parsed from ToString text, so that text must be JSON.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this IEnumerable<Fame> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads current and total fame with the integer-or-double split, plus next_time as an int.
        /// For example, {"current": 120, "total": 350.5} sends current through the int cast and
        /// total through the double cast.
        /// </summary>
        public static Fame Create(
            this LitJson.Solleren.JsonData jsonData,
            Fame dummy)
        {
            if (jsonData == null || jsonData.IsObject == false)
            {
                return null;
            }
            var instance = new Fame();
            LitJson.Solleren.JsonData jsonData_current;
            if (jsonData.TryGetValue("current", out jsonData_current))
            {
                if (jsonData_current != null && jsonData_current.IsDouble)
                {
                    instance.Current = (double)jsonData_current;
                }
                else
                {
                    instance.Current = (int)jsonData_current;
                }
            }
            LitJson.Solleren.JsonData jsonData_total;
            if (jsonData.TryGetValue("total", out jsonData_total))
            {
                if (jsonData_total != null && jsonData_total.IsDouble)
                {
                    instance.Total = (double)jsonData_total;
                }
                else
                {
                    instance.Total = (int)jsonData_total;
                }
            }
            LitJson.Solleren.JsonData jsonData_next_time;
            if (jsonData.TryGetValue("next_time", out jsonData_next_time))
            {
                instance.NextTime = (int)jsonData_next_time;
            }
            return instance;
        }

        public static List<Fame> Create(
            this LitJson.Solleren.JsonData jsonData,
            List<Fame> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false)
            {
                return null;
            }
            var list = new List<Fame>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                list.Add(Create(jsonData[i], (Fame)null));
            }
            return list;
        }

        /// <summary>
        /// Text form of a formation master record.
        /// </summary>
        public static string ToJson(this FormationMaster item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this FormationMaster item)
        {
            // Round trip of ToString text into JsonData, with no null guard.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this IEnumerable<FormationMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads a formation id and its position list. Positions go through the FormationPosition
        /// list overload, chosen by the typed null.
        /// </summary>
        public static FormationMaster Create(
            this LitJson.Solleren.JsonData jsonData,
            FormationMaster dummy)
        {
            if (jsonData == null || jsonData.IsObject == false)
            {
                return null;
            }
            var instance = new FormationMaster();
            LitJson.Solleren.JsonData jsonData_formation_id;
            if (jsonData.TryGetValue("formation_id", out jsonData_formation_id))
            {
                instance.FormationId = (int)jsonData_formation_id;
            }
            LitJson.Solleren.JsonData jsonData_formation_positions;
            if (jsonData.TryGetValue("formation_positions", out jsonData_formation_positions))
            {
                // A missing formation_positions key leaves the constructor value, and a present
                // non-array value is handled by the list overload.
                instance.FormationPositions = jsonData_formation_positions.Create((List<FormationPosition>)null);
            }
            return instance;
        }

        /// <summary>
        /// Array reader for formation masters, one entry per element and null for non-object
        /// elements.
        /// </summary>
        public static List<FormationMaster> Create(
            this LitJson.Solleren.JsonData jsonData,
            List<FormationMaster> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false)
            {
                return null;
            }
            var list = new List<FormationMaster>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                list.Add(Create(jsonData[i], (FormationMaster)null));
            }
            return list;
        }

        /// <summary>
        /// Text form of a single formation position: the JSON literal null for a null item,
        /// otherwise its ToString text.
        /// </summary>
        public static string ToJson(this FormationPosition item)
        {
            return item == null ? "null" : item.ToString();
        }

        public static LitJson.Solleren.JsonData ToJsonData(this FormationPosition item)
        {
            // Parses the position's ToString text into a new JsonData tree. A null position throws
            // here instead of producing a JSON null.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.Solleren.JsonData ToJsonData(this IEnumerable<FormationPosition> list)
        {
            // Converts each FormationPosition with the single-item ToJsonData above through the
            // selector-taking overload.
            return list.ToJsonData(x => x.ToJsonData());
        }

    }
}
