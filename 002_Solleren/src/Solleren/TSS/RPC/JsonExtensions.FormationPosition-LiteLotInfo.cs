/*
 * Builds the RPC model objects (formation positions and ratios, game worlds, lot info, hunt
 * details, league duel data and others) from LitJson JsonData trees, and turns most of them back
 * into JsonData. Each model has a Create that reads a JSON object key by key, plus a list Create
 * that maps a JSON array element by element through the single-object Create. Nested models are
 * built by calling Create with a typed default value, so the compiler picks the right overload
 * from the value's static type alone. The reverse path goes through each model's ToString text,
 * which ToJsonData parses back with JsonMapper. No state is shared, and every call builds new
 * objects.
 */
namespace Solleren.TSS.RPC
{
    using LitJson.Solleren;
    using System.Collections.Generic;

    /// <summary>
    /// JsonDataに対して「ToJson」と「Create」拡張関数を実装します
    /// </summary>
    public static partial class JsonExtensions
    {
        /// <summary>
        /// JsonDataからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>FormationPositionのインスタンス</returns>
        public static FormationPosition Create(this JsonData jsonData, FormationPosition dummy)
        {
            // Anything other than a JSON object gives null rather than an empty model. This
            // includes a missing tree, an array or a scalar. Callers must therefore check the
            // result for null.
            if (jsonData == null || jsonData.IsObject == false) return null;
            // Keys that are absent leave the property at whatever the parameterless constructor
            // set, because only keys that are present are assigned.
            var obj = new FormationPosition();
            // The explicit int conversion is LitJson's operator on JsonData. A position_id sent in
            // another JSON type goes through that operator's own handling and is not checked here.
            if (jsonData.TryGetValue("position_id", out var position_id)) obj.PositionId = (int)position_id;
            // The typed default selects the List<FormationRatio> overload further down, which
            // builds one FormationRatio per array element. A position_ratio that is present but
            // not an array sets PositionRatio to null.
            if (jsonData.TryGetValue("position_ratio", out var position_ratio)) obj.PositionRatio = position_ratio.Create(default(List<FormationRatio>));
            return obj;
        }

        /// <summary>
        /// JSONのリストからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>FormationPositionのリスト</returns>
        public static List<FormationPosition> Create(this JsonData jsonData, List<FormationPosition> dummy)
        {
            // Only JSON arrays produce a list. An object, a scalar or a missing tree gives null,
            // while an empty array gives an empty list, so callers can tell "no data" from "zero
            // items".
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<FormationPosition>();
            // The walk is by index, so the output keeps the array's order and length.
            for (int i = 0; i < jsonData.Count; i++)
            {
                // An element that is not a JSON object still takes a slot, but it holds null. For
                // example, [ {"position_id": 3}, 7 ] gives a list of two, whose second entry is
                // null.
                list.Add(jsonData[i].Create(default(FormationPosition)));
            }
            return list;
        }
        /// <summary>
        /// A null item gives the four-letter JSON literal null, not a null string. A non-null item
        /// gives whatever text its ToString returns.
        /// </summary>
        public static string ToJson(this FormationRatio item) => item != null ? item.ToString() : "null";
        /// <summary>
        /// Parses the item's ToString text back into a JsonData tree, so the result is only as
        /// valid as that text is as JSON. There is no null check here, unlike ToJson, so a null
        /// item reaches item.ToString().
        /// </summary>
        public static JsonData ToJsonData(this FormationRatio item) => JsonMapper.ToObject(item.ToString());
        /// <summary>
        /// Hands the sequence to the shared ToJsonData helper with a per-item converter. The
        /// converter is this file's single-item ToJsonData, so each element goes through its
        /// ToString text.
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<FormationRatio> list) => ToJsonData(list, x => x.ToJsonData());
        /// <summary>
        /// JsonDataからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>FormationRatioのインスタンス</returns>
        public static FormationRatio Create(this JsonData jsonData, FormationRatio dummy)
        {
            // The same object-only guard as the other single-item Create methods. A non-object
            // gives null, so a ratio list can hold null slots.
            if (jsonData == null || jsonData.IsObject == false) return null;
            var obj = new FormationRatio();
            if (jsonData.TryGetValue("parameter_name", out var parameter_name)) obj.ParameterName = (string)parameter_name;
            if (jsonData.TryGetValue("influence", out var influence)) obj.Influence = (int)influence;
            // status may come as a fractional or a whole JSON number, and the two are read through
            // different LitJson conversions.
            if (jsonData.TryGetValue("status", out var status))
            {
                // IsDouble is only asked after the null check, so a status key holding a null
                // JsonData value goes to the int branch instead.
                if (status != null && status.IsDouble)
                {
                    obj.Status = (double)status;
                }
                else
                {
                    // Whole numbers are read as int and stored in the same property. For example,
                    // a status of 2 is read as the int 2, while 1.5 takes the double branch and
                    // keeps its fraction.
                    obj.Status = (int)status;
                }
            }
            return obj;
        }

        /// <summary>
        /// JSONのリストからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>FormationRatioのリスト</returns>
        public static List<FormationRatio> Create(this JsonData jsonData, List<FormationRatio> dummy)
        {
            // The array guard matches the FormationPosition list. Non-arrays give null, and an
            // empty array gives an empty list.
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<FormationRatio>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Each element goes through the single FormationRatio Create, so a non-object
                // element becomes a null entry while the list length is kept.
                list.Add(jsonData[i].Create(default(FormationRatio)));
            }
            return list;
        }
        public static string ToJson(this GameWorld item) => item != null ? item.ToString() : "null";
        public static JsonData ToJsonData(this GameWorld item) => JsonMapper.ToObject(item.ToString());
        public static JsonData ToJsonData(this IEnumerable<GameWorld> list) => ToJsonData(list, x => x.ToJsonData());
        /// <summary>
        /// JsonDataからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>GameWorldのインスタンス</returns>
        public static GameWorld Create(this JsonData jsonData, GameWorld dummy)
        {
            // Non-object input gives null. Otherwise every key below is optional on its own, so a
            // partial world record still yields a GameWorld.
            if (jsonData == null || jsonData.IsObject == false) return null;
            var obj = new GameWorld();
            // Plain keys such as world_id, when absent, keep the constructor's value. This differs
            // from the keys further down that explicitly reset to null.
            if (jsonData.TryGetValue("world_id", out var world_id)) obj.WorldId = (int)world_id;
            if (jsonData.TryGetValue("world_name", out var world_name)) obj.WorldName = (string)world_name;
            if (jsonData.TryGetValue("world_comment", out var world_comment)) obj.WorldComment = (string)world_comment;
            if (jsonData.TryGetValue("base_url", out var base_url)) obj.BaseUrl = (string)base_url;
            if (jsonData.TryGetValue("asset_url", out var asset_url)) obj.AssetUrl = (string)asset_url;
            if (jsonData.TryGetValue("game_version", out var game_version)) obj.GameVersion = (string)game_version;
            if (jsonData.TryGetValue("world_period", out var world_period)) obj.WorldPeriod = (string)world_period;
            // The flag keys are cast straight to bool. Only their presence is checked, not their
            // JSON type.
            if (jsonData.TryGetValue("current_flg", out var current_flg)) obj.CurrentFlg = (bool)current_flg;
            if (jsonData.TryGetValue("before_regist_flg", out var before_regist_flg)) obj.BeforeRegistFlg = (bool)before_regist_flg;
            if (jsonData.TryGetValue("regist_flg", out var regist_flg)) obj.RegistFlg = (bool)regist_flg;
            if (jsonData.TryGetValue("recommended_world_flg", out var recommended_world_flg)) obj.RecommendedWorldFlg = (bool)recommended_world_flg;
            if (jsonData.TryGetValue("is_max_regist_count", out var is_max_regist_count)) obj.IsMaxRegistCount = (bool)is_max_regist_count;
            if (jsonData.TryGetValue("taking_over_flg", out var taking_over_flg)) obj.TakingOverFlg = (bool)taking_over_flg;
            // Uses the single-object MasterVersion overload. A master_version that is present but
            // not an object sets MasterVersion to null.
            if (jsonData.TryGetValue("master_version", out var master_version)) obj.MasterVersion = master_version.Create(default(MasterVersion));
            if (jsonData.TryGetValue("world_end_date", out var world_end_date)) obj.WorldEndDate = (string)world_end_date;
            if (jsonData.TryGetValue("is_world_end_date_visible", out var is_world_end_date_visible)) obj.IsWorldEndDateVisible = (bool)is_world_end_date_visible;
            // This key and the three after it assign null when the key is absent. A missing key
            // therefore always clears the property, whatever the constructor set.
            if (jsonData.TryGetValue("reason_for_deletion", out var reason_for_deletion)) obj.ReasonForDeletion = (string)reason_for_deletion; else obj.ReasonForDeletion = null;
            if (jsonData.TryGetValue("maintenance_comment", out var maintenance_comment)) obj.MaintenanceComment = (string)maintenance_comment; else obj.MaintenanceComment = null;
            // IsElnotixTransferWorld is a nullable bool. An absent key gives null, which stays
            // distinct from an explicit false.
            if (jsonData.TryGetValue("is_elnotix_transfer_world", out var is_elnotix_transfer_world)) obj.IsElnotixTransferWorld = (bool?)is_elnotix_transfer_world; else obj.IsElnotixTransferWorld = null;
            // As with reason_for_deletion, an absent key forces null, so a missing message is
            // never left at a constructor default.
            if (jsonData.TryGetValue("elnotix_transfer_error_message", out var elnotix_transfer_error_message)) obj.ElnotixTransferErrorMessage = (string)elnotix_transfer_error_message; else obj.ElnotixTransferErrorMessage = null;
            // can_invite, placed after the nullable group, is back to the plain pattern: an absent
            // key leaves the constructor's value.
            if (jsonData.TryGetValue("can_invite", out var can_invite)) obj.CanInvite = (bool)can_invite;
            return obj;
        }

        /// <summary>
        /// JSONのリストからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>GameWorldのリスト</returns>
        public static List<GameWorld> Create(this JsonData jsonData, List<GameWorld> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<GameWorld>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                list.Add(jsonData[i].Create(default(GameWorld)));
            }
            return list;
        }
        public static string ToJson(this GoldLotInfo item) => item != null ? item.ToString() : "null";
        public static JsonData ToJsonData(this GoldLotInfo item) => JsonMapper.ToObject(item.ToString());
        public static JsonData ToJsonData(this IEnumerable<GoldLotInfo> list) => ToJsonData(list, x => x.ToJsonData());
        /// <summary>
        /// JsonDataからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>GoldLotInfoのインスタンス</returns>
        public static GoldLotInfo Create(this JsonData jsonData, GoldLotInfo dummy)
        {
            // The object-only guard again. A non-object lot entry gives null, and the GoldLotInfo
            // list stores that as a null slot.
            if (jsonData == null || jsonData.IsObject == false) return null;
            var obj = new GoldLotInfo();
            if (jsonData.TryGetValue("lot_type", out var lot_type)) obj.LotType = (int)lot_type;
            // Ticket is read as a nullable int and reset to null when the key is absent, so "no
            // ticket data" stays distinct from a ticket count of 0.
            if (jsonData.TryGetValue("ticket", out var ticket)) obj.Ticket = (int?)ticket; else obj.Ticket = null;
            if (jsonData.TryGetValue("drawing_card_count", out var drawing_card_count)) obj.DrawingCardCount = (int)drawing_card_count;
            // DrawableLimitCount uses the same nullable pattern. A missing key means null, which
            // is kept apart from any numeric limit including 0.
            if (jsonData.TryGetValue("drawable_limit_count", out var drawable_limit_count)) obj.DrawableLimitCount = (int?)drawable_limit_count; else obj.DrawableLimitCount = null;
            // cost is built through the UserPoint object overload. If the key is absent, Cost
            // keeps its constructor value, and if it is present but not an object, Cost becomes
            // null.
            if (jsonData.TryGetValue("cost", out var cost)) obj.Cost = cost.Create(default(UserPoint));
            if (jsonData.TryGetValue("need_ticket", out var need_ticket)) obj.NeedTicket = (int)need_ticket;
            if (jsonData.TryGetValue("image_url", out var image_url)) obj.ImageUrl = (string)image_url;
            return obj;
        }

        /// <summary>
        /// JSONのリストからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>GoldLotInfoのリスト</returns>
        public static List<GoldLotInfo> Create(this JsonData jsonData, List<GoldLotInfo> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<GoldLotInfo>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                list.Add(jsonData[i].Create(default(GoldLotInfo)));
            }
            return list;
        }
        public static string ToJson(this HuntDetail item) => item != null ? item.ToString() : "null";
        public static JsonData ToJsonData(this HuntDetail item) => JsonMapper.ToObject(item.ToString());
        public static JsonData ToJsonData(this IEnumerable<HuntDetail> list) => ToJsonData(list, x => x.ToJsonData());
        /// <summary>
        /// JsonDataからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>HuntDetailのインスタンス</returns>
        public static HuntDetail Create(this JsonData jsonData, HuntDetail dummy)
        {
            // Non-object input gives null, and the HuntDetail list keeps that as a null element.
            if (jsonData == null || jsonData.IsObject == false) return null;
            var obj = new HuntDetail();
            if (jsonData.TryGetValue("hunt_time", out var hunt_time)) obj.HuntTime = (int)hunt_time;
            if (jsonData.TryGetValue("hunt_time_id", out var hunt_time_id)) obj.HuntTimeId = (int)hunt_time_id;
            if (jsonData.TryGetValue("detail", out var detail)) obj.Detail = (string)detail;
            // additional_hunt_rate has the same two-branch numeric handling as
            // FormationRatio.status. Fractional values are read as double, and whole ones as int.
            if (jsonData.TryGetValue("additional_hunt_rate", out var additional_hunt_rate))
            {
                if (additional_hunt_rate != null && additional_hunt_rate.IsDouble)
                {
                    obj.AdditionalHuntRate = (double)additional_hunt_rate;
                }
                else
                {
                    // A whole rate such as 3 goes through the int conversion and is stored in the
                    // same property. A rate such as 0.25 keeps its fraction through the double
                    // branch.
                    obj.AdditionalHuntRate = (int)additional_hunt_rate;
                }
            }
            // is_selectable is cast straight to bool when present. When absent, the constructor's
            // value stays.
            if (jsonData.TryGetValue("is_selectable", out var is_selectable)) obj.IsSelectable = (bool)is_selectable;
            return obj;
        }

        /// <summary>
        /// JSONのリストからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>HuntDetailのリスト</returns>
        public static List<HuntDetail> Create(this JsonData jsonData, List<HuntDetail> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<HuntDetail>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                list.Add(jsonData[i].Create(default(HuntDetail)));
            }
            return list;
        }
        public static string ToJson(this ImportantInstallationsMaster item) => item != null ? item.ToString() : "null";
        public static JsonData ToJsonData(this ImportantInstallationsMaster item) => JsonMapper.ToObject(item.ToString());
        public static JsonData ToJsonData(this IEnumerable<ImportantInstallationsMaster> list) => ToJsonData(list, x => x.ToJsonData());
        /// <summary>
        /// JsonDataからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>ImportantInstallationsMasterのインスタンス</returns>
        public static ImportantInstallationsMaster Create(this JsonData jsonData, ImportantInstallationsMaster dummy)
        {
            // A non-object gives null. Otherwise the result always has its one property decided
            // below.
            if (jsonData == null || jsonData.IsObject == false) return null;
            var obj = new ImportantInstallationsMaster();
            // The icon list is built with the List<MiniMapIconInfo> overload. An absent key sets
            // MiniMapIconInfo to null, and so does a value that is present but not an array.
            if (jsonData.TryGetValue("mini_map_icon_info", out var mini_map_icon_info)) obj.MiniMapIconInfo = mini_map_icon_info.Create(default(List<MiniMapIconInfo>)); else obj.MiniMapIconInfo = null;
            return obj;
        }

        /// <summary>
        /// JSONのリストからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>ImportantInstallationsMasterのリスト</returns>
        public static List<ImportantInstallationsMaster> Create(this JsonData jsonData, List<ImportantInstallationsMaster> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<ImportantInstallationsMaster>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                list.Add(jsonData[i].Create(default(ImportantInstallationsMaster)));
            }
            return list;
        }
        public static string ToJson(this KakaoFriendInfo item) => item != null ? item.ToString() : "null";
        public static JsonData ToJsonData(this KakaoFriendInfo item) => JsonMapper.ToObject(item.ToString());
        public static JsonData ToJsonData(this IEnumerable<KakaoFriendInfo> list) => ToJsonData(list, x => x.ToJsonData());
        /// <summary>
        /// JsonDataからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>KakaoFriendInfoのインスタンス</returns>
        public static KakaoFriendInfo Create(this JsonData jsonData, KakaoFriendInfo dummy)
        {
            // The same object-only guard. Each key below is optional, and absent keys keep the
            // constructor's values.
            if (jsonData == null || jsonData.IsObject == false) return null;
            var obj = new KakaoFriendInfo();
            if (jsonData.TryGetValue("kakao_id", out var kakao_id)) obj.KakaoId = (string)kakao_id;
            if (jsonData.TryGetValue("is_game_play", out var is_game_play)) obj.IsGamePlay = (bool)is_game_play;
            if (jsonData.TryGetValue("is_send_greeting", out var is_send_greeting)) obj.IsSendGreeting = (bool)is_send_greeting;
            if (jsonData.TryGetValue("is_message_blocked", out var is_message_blocked)) obj.IsMessageBlocked = (bool)is_message_blocked;
            if (jsonData.TryGetValue("user_name", out var user_name)) obj.UserName = (string)user_name;
            // village_x and village_y are set independently. A record with only one of them
            // updates that one and leaves the other at its default.
            if (jsonData.TryGetValue("village_x", out var village_x)) obj.VillageX = (int)village_x;
            if (jsonData.TryGetValue("village_y", out var village_y)) obj.VillageY = (int)village_y;
            return obj;
        }

        /// <summary>
        /// JSONのリストからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>KakaoFriendInfoのリスト</returns>
        public static List<KakaoFriendInfo> Create(this JsonData jsonData, List<KakaoFriendInfo> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<KakaoFriendInfo>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                list.Add(jsonData[i].Create(default(KakaoFriendInfo)));
            }
            return list;
        }
        public static string ToJson(this KeyQuest item) => item != null ? item.ToString() : "null";
        public static JsonData ToJsonData(this KeyQuest item) => JsonMapper.ToObject(item.ToString());
        public static JsonData ToJsonData(this IEnumerable<KeyQuest> list) => ToJsonData(list, x => x.ToJsonData());
        /// <summary>
        /// JsonDataからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>KeyQuestのインスタンス</returns>
        public static KeyQuest Create(this JsonData jsonData, KeyQuest dummy)
        {
            // Non-object input gives null. The four keys below mix three handling rules:
            // round-tripped string list, plain casts, and reset-to-null nested list.
            if (jsonData == null || jsonData.IsObject == false) return null;
            var obj = new KeyQuest();
            // When present and non-null, the value is written back to JSON text and mapped by
            // JsonMapper into a List<string>. When present but null, BalloonText is left
            // untouched. When absent, BalloonText is set to null.
            if (jsonData.TryGetValue("balloon_text", out var balloon_text)) { if (balloon_text != null) obj.BalloonText = JsonMapper.ToObject<List<string>>(balloon_text.ToJson()); } else obj.BalloonText = null;
            if (jsonData.TryGetValue("quest_name", out var quest_name)) obj.QuestName = (string)quest_name;
            if (jsonData.TryGetValue("quest_conditions", out var quest_conditions)) obj.QuestConditions = (string)quest_conditions;
            // The reward list goes through the List<RewardItem> overload. Both an absent key and a
            // non-array value leave QuestReward null.
            if (jsonData.TryGetValue("quest_reward", out var quest_reward)) obj.QuestReward = quest_reward.Create(default(List<RewardItem>)); else obj.QuestReward = null;
            return obj;
        }

        /// <summary>
        /// JSONのリストからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>KeyQuestのリスト</returns>
        public static List<KeyQuest> Create(this JsonData jsonData, List<KeyQuest> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<KeyQuest>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                list.Add(jsonData[i].Create(default(KeyQuest)));
            }
            return list;
        }
        public static string ToJson(this LeagueDuel item) => item != null ? item.ToString() : "null";
        public static JsonData ToJsonData(this LeagueDuel item) => JsonMapper.ToObject(item.ToString());
        public static JsonData ToJsonData(this IEnumerable<LeagueDuel> list) => ToJsonData(list, x => x.ToJsonData());
        /// <summary>
        /// JsonDataからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>LeagueDuelのインスタンス</returns>
        public static LeagueDuel Create(this JsonData jsonData, LeagueDuel dummy)
        {
            // Non-object input gives null. The scalar keys below keep constructor values when
            // absent, while the two reward-related keys at the end reset to null.
            if (jsonData == null || jsonData.IsObject == false) return null;
            var obj = new LeagueDuel();
            if (jsonData.TryGetValue("league_id", out var league_id)) obj.LeagueId = (int)league_id;
            if (jsonData.TryGetValue("league_title", out var league_title)) obj.LeagueTitle = (string)league_title;
            if (jsonData.TryGetValue("league_period", out var league_period)) obj.LeaguePeriod = (string)league_period;
            if (jsonData.TryGetValue("team_name", out var team_name)) obj.TeamName = (string)team_name;
            if (jsonData.TryGetValue("next_duel_time", out var next_duel_time)) obj.NextDuelTime = (string)next_duel_time;
            if (jsonData.TryGetValue("record_win", out var record_win)) obj.RecordWin = (int)record_win;
            if (jsonData.TryGetValue("record_lose", out var record_lose)) obj.RecordLose = (int)record_lose;
            if (jsonData.TryGetValue("remain_match_count", out var remain_match_count)) obj.RemainMatchCount = (int)remain_match_count;
            if (jsonData.TryGetValue("team_rank", out var team_rank)) obj.TeamRank = (int)team_rank;
            // team_members goes through the List<TeamMember> overload. An absent key leaves the
            // constructor's value, but a present non-array value gives null.
            if (jsonData.TryGetValue("team_members", out var team_members)) obj.TeamMembers = team_members.Create(default(List<TeamMember>));
            // league_reward is a single RewardItem object, not a list, and an absent key forces
            // null.
            if (jsonData.TryGetValue("league_reward", out var league_reward)) obj.LeagueReward = league_reward.Create(default(RewardItem)); else obj.LeagueReward = null;
            // The bonus list comes from the List<CardRarityCollaboPointBonus> overload. It is null
            // when the key is absent or the value is not an array.
            if (jsonData.TryGetValue("card_rarity_collabo_point_bonus_list", out var card_rarity_collabo_point_bonus_list)) obj.CardRarityCollaboPointBonusList = card_rarity_collabo_point_bonus_list.Create(default(List<CardRarityCollaboPointBonus>)); else obj.CardRarityCollaboPointBonusList = null;
            return obj;
        }

        /// <summary>
        /// JSONのリストからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>LeagueDuelのリスト</returns>
        public static List<LeagueDuel> Create(this JsonData jsonData, List<LeagueDuel> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<LeagueDuel>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                list.Add(jsonData[i].Create(default(LeagueDuel)));
            }
            return list;
        }
        public static string ToJson(this LeagueDuelMatchInfo item) => item != null ? item.ToString() : "null";
        public static JsonData ToJsonData(this LeagueDuelMatchInfo item) => JsonMapper.ToObject(item.ToString());
        public static JsonData ToJsonData(this IEnumerable<LeagueDuelMatchInfo> list) => ToJsonData(list, x => x.ToJsonData());
        /// <summary>
        /// JsonDataからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>LeagueDuelMatchInfoのインスタンス</returns>
        public static LeagueDuelMatchInfo Create(this JsonData jsonData, LeagueDuelMatchInfo dummy)
        {
            // Non-object input gives null. A match record needs none of its three keys.
            if (jsonData == null || jsonData.IsObject == false) return null;
            var obj = new LeagueDuelMatchInfo();
            // member and opponent both use the single TeamMember overload. Each becomes null if
            // present but not an object, and keeps its constructor value if absent.
            if (jsonData.TryGetValue("member", out var member)) obj.Member = member.Create(default(TeamMember));
            if (jsonData.TryGetValue("opponent", out var opponent)) obj.Opponent = opponent.Create(default(TeamMember));
            // IsMemberWin is a nullable bool that is forced to null when the key is absent, so an
            // undecided match stays distinct from a loss.
            if (jsonData.TryGetValue("is_member_win", out var is_member_win)) obj.IsMemberWin = (bool?)is_member_win; else obj.IsMemberWin = null;
            return obj;
        }

        /// <summary>
        /// JSONのリストからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>LeagueDuelMatchInfoのリスト</returns>
        public static List<LeagueDuelMatchInfo> Create(this JsonData jsonData, List<LeagueDuelMatchInfo> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<LeagueDuelMatchInfo>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                list.Add(jsonData[i].Create(default(LeagueDuelMatchInfo)));
            }
            return list;
        }
        public static string ToJson(this LeagueDuelReport item) => item != null ? item.ToString() : "null";
        public static JsonData ToJsonData(this LeagueDuelReport item) => JsonMapper.ToObject(item.ToString());
        public static JsonData ToJsonData(this IEnumerable<LeagueDuelReport> list) => ToJsonData(list, x => x.ToJsonData());
        /// <summary>
        /// JsonDataからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>LeagueDuelReportのインスタンス</returns>
        public static LeagueDuelReport Create(this JsonData jsonData, LeagueDuelReport dummy)
        {
            // Non-object input gives null. Scalar keys keep constructor values when absent, and
            // the last two nested keys reset to null when absent.
            if (jsonData == null || jsonData.IsObject == false) return null;
            var obj = new LeagueDuelReport();
            if (jsonData.TryGetValue("league_title", out var league_title)) obj.LeagueTitle = (string)league_title;
            if (jsonData.TryGetValue("round_number", out var round_number)) obj.RoundNumber = (int)round_number;
            if (jsonData.TryGetValue("own_team_name", out var own_team_name)) obj.OwnTeamName = (string)own_team_name;
            if (jsonData.TryGetValue("opponent_team_name", out var opponent_team_name)) obj.OpponentTeamName = (string)opponent_team_name;
            if (jsonData.TryGetValue("win_count", out var win_count)) obj.WinCount = (int)win_count;
            if (jsonData.TryGetValue("lose_count", out var lose_count)) obj.LoseCount = (int)lose_count;
            // match_results uses the List<MatchResult> overload. An absent key leaves the
            // constructor's value, while a non-array value gives null.
            if (jsonData.TryGetValue("match_results", out var match_results)) obj.MatchResults = match_results.Create(default(List<MatchResult>));
            // LeagueResults and LeagueReward below are both forced to null when their keys are
            // absent, unlike MatchResults above.
            if (jsonData.TryGetValue("league_results", out var league_results)) obj.LeagueResults = league_results.Create(default(List<LeagueResult>)); else obj.LeagueResults = null;
            if (jsonData.TryGetValue("league_reward", out var league_reward)) obj.LeagueReward = league_reward.Create(default(RewardItem)); else obj.LeagueReward = null;
            return obj;
        }

        /// <summary>
        /// JSONのリストからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>LeagueDuelReportのリスト</returns>
        public static List<LeagueDuelReport> Create(this JsonData jsonData, List<LeagueDuelReport> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<LeagueDuelReport>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                list.Add(jsonData[i].Create(default(LeagueDuelReport)));
            }
            return list;
        }
        public static string ToJson(this LeagueResult item) => item != null ? item.ToString() : "null";
        public static JsonData ToJsonData(this LeagueResult item) => JsonMapper.ToObject(item.ToString());
        public static JsonData ToJsonData(this IEnumerable<LeagueResult> list) => ToJsonData(list, x => x.ToJsonData());
        /// <summary>
        /// JsonDataからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>LeagueResultのインスタンス</returns>
        public static LeagueResult Create(this JsonData jsonData, LeagueResult dummy)
        {
            // Non-object input gives null. This is the element builder used by the
            // List<LeagueResult> overload that LeagueDuelReport calls.
            if (jsonData == null || jsonData.IsObject == false) return null;
            var obj = new LeagueResult();
            if (jsonData.TryGetValue("opponent_team_name", out var opponent_team_name)) obj.OpponentTeamName = (string)opponent_team_name;
            // is_win is a plain bool here, unlike the nullable is_member_win. An absent key keeps
            // the constructor's value rather than null.
            if (jsonData.TryGetValue("is_win", out var is_win)) obj.IsWin = (bool)is_win;
            return obj;
        }

        /// <summary>
        /// JSONのリストからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>LeagueResultのリスト</returns>
        public static List<LeagueResult> Create(this JsonData jsonData, List<LeagueResult> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<LeagueResult>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                list.Add(jsonData[i].Create(default(LeagueResult)));
            }
            return list;
        }
        /// <summary>
        /// ToJson, ToJsonData and the sequence form follow the same pattern as for the other types.
        /// They go through the item's ToString text, and ToJson writes null for a null item.
        /// </summary>
        public static string ToJson(this LiteLotInfo item) => item != null ? item.ToString() : "null";
        public static JsonData ToJsonData(this LiteLotInfo item) => JsonMapper.ToObject(item.ToString());
        public static JsonData ToJsonData(this IEnumerable<LiteLotInfo> list) => ToJsonData(list, x => x.ToJsonData());
        /// <summary>
        /// JsonDataからのインスタンス作成
        /// </summary>
        /// <param name="jsonData">JsonDataのインスタンス</param>
        /// <param name="dummy">オーバーロードを解決するためのダミーのオブジェクト</param>
        /// <returns>LiteLotInfoのインスタンス</returns>
        public static LiteLotInfo Create(this JsonData jsonData, LiteLotInfo dummy)
        {
            // Non-object input gives null. LiteLotInfo shares lot_type, drawing_card_count,
            // drawable_limit_count and cost with GoldLotInfo, and reads them the same way.
            if (jsonData == null || jsonData.IsObject == false) return null;
            var obj = new LiteLotInfo();
            if (jsonData.TryGetValue("lot_type", out var lot_type)) obj.LotType = (int)lot_type;
            if (jsonData.TryGetValue("drawing_card_count", out var drawing_card_count)) obj.DrawingCardCount = (int)drawing_card_count;
            // price_of_one_card is a plain int. When absent, it keeps the constructor's value.
            if (jsonData.TryGetValue("price_of_one_card", out var price_of_one_card)) obj.PriceOfOneCard = (int)price_of_one_card;
            // drawable_limit_count is reset to null when the key is absent, so a missing limit
            // stays distinct from a limit of 0.
            if (jsonData.TryGetValue("drawable_limit_count", out var drawable_limit_count)) obj.DrawableLimitCount = (int?)drawable_limit_count; else obj.DrawableLimitCount = null;
            // cost is built through the UserPoint object overload. A present non-object value
            // gives null, and an absent key keeps the constructor's value.
            if (jsonData.TryGetValue("cost", out var cost)) obj.Cost = cost.Create(default(UserPoint));
            return obj;
        }
    }
}
