/*
 * Converts game data objects to and from LitJson JsonData through extension methods on one partial
 * static class. For each type, ToJson returns the object's own ToString text, and ToJsonData
 * parses that text back into a JsonData tree. The IEnumerable overload hands a per-element
 * converter to a shared ToJsonData helper. The Create overloads go the other way: the typed dummy
 * argument only selects the overload and is never read, the object form copies known keys into a
 * new instance, and the list form maps each array element through the object form, with nested
 * values recursing into further Create overloads.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public static partial class JsonExtensions
	{
/// <summary>
/// Builds a LiteLotInfo list from a JSON array. A null or non-array input returns null rather than
/// an empty list, while an empty array gives an empty list, so callers can tell an absent value
/// from an empty one.
/// </summary>
public static List<LiteLotInfo> Create(this JsonData jsonData, List<LiteLotInfo> dummy)
{
	if (jsonData == null || !jsonData.IsArray)
	{
		return null;
	}

	var list = new List<LiteLotInfo>();
	for (int i = 0; i < jsonData.Count; ++i)
	{
		// Each element goes through the single-object overload, so an element that is not a JSON
		// object becomes a null entry instead of being skipped; an array such as [ {...}, 3 ]
		// yields a two-item list whose second entry is null.
		list.Add(Create(jsonData[i], null as LiteLotInfo));
	}
	return list;
}

/// <summary>
/// JSON文字列に変換。
/// </summary>
public static string ToJson(this LoginBonus item)
{
	// A null item gives the JSON literal null rather than throwing; otherwise the text is whatever
	// the item's ToString produces.
	return item != null ? item.ToString() : "null";
}

public static JsonData ToJsonData(this LoginBonus item)
{
	// Round-trips through text, so ToString must produce JSON that JsonMapper.ToObject can parse.
	// Unlike ToJson there is no null guard here, so a null item throws NullReferenceException at
	// the ToString call.
	return JsonMapper.ToObject(item.ToString());
}

public static JsonData ToJsonData(this IEnumerable<LoginBonus> list)
{
	// Passes the single-item ToJsonData as the per-element converter; how the converted elements
	// are gathered into the returned JsonData is decided by the shared helper.
	return list.ToJsonData(x => x.ToJsonData());
}
/// <summary>
/// Returns null unless the input is a JSON object. Each key is optional: a missing key leaves that
/// property at whatever new LoginBonus() gives it, except period, which is reset to null
/// explicitly. Present values go through the JsonData explicit casts, and their JSON type is not
/// checked before casting.
/// </summary>
public static LoginBonus Create(this JsonData jsonData, LoginBonus dummy)
{
	if (jsonData == null || !jsonData.IsObject)
	{
		return null;
	}
	
	var item = new LoginBonus();
	JsonData data;
	if (jsonData.TryGetValue("bonus_type", out data))
		item.BonusType = (int)data;
	if (jsonData.TryGetValue("message", out data))
		item.Message = (string)data;
	if (jsonData.TryGetValue("day_count", out data))
		item.DayCount = (int)data;
	if (jsonData.TryGetValue("period", out data))
		item.Period = (string)data;
	else
		item.Period = null;
	if (jsonData.TryGetValue("items", out data))
		item.Items = Create(data, null as List<LoginBonusItem>);

	return item;
}

public static List<LoginBonus> Create(this JsonData jsonData, List<LoginBonus> dummy)
{
	if (jsonData == null || !jsonData.IsArray)
	{
		return null;
	}

	var list = new List<LoginBonus>();
	for (int i = 0; i < jsonData.Count; ++i)
	{
		list.Add(Create(jsonData[i], null as LoginBonus));
	}
	return list;
}

/// <summary>
/// JSON文字列に変換。
/// </summary>
public static string ToJson(this LoginBonusItem item)
{
	return item != null ? item.ToString() : "null";
}

public static JsonData ToJsonData(this LoginBonusItem item)
{
	return JsonMapper.ToObject(item.ToString());
}

public static JsonData ToJsonData(this IEnumerable<LoginBonusItem> list)
{
	return list.ToJsonData(x => x.ToJsonData());
}
/// <summary>
/// Same pattern for bonus items: non-object input returns null, and item_name, item_count and
/// image_id are each copied only when their key is present.
/// </summary>
public static LoginBonusItem Create(this JsonData jsonData, LoginBonusItem dummy)
{
	if (jsonData == null || !jsonData.IsObject)
	{
		return null;
	}
	
	var item = new LoginBonusItem();
	JsonData data;
	if (jsonData.TryGetValue("item_name", out data))
		item.ItemName = (string)data;
	if (jsonData.TryGetValue("item_count", out data))
		item.ItemCount = (int)data;
	if (jsonData.TryGetValue("image_id", out data))
		item.ImageId = (int)data;

	return item;
}

public static List<LoginBonusItem> Create(this JsonData jsonData, List<LoginBonusItem> dummy)
{
	if (jsonData == null || !jsonData.IsArray)
	{
		return null;
	}

	var list = new List<LoginBonusItem>();
	for (int i = 0; i < jsonData.Count; ++i)
	{
		list.Add(Create(jsonData[i], null as LoginBonusItem));
	}
	return list;
}

/// <summary>
/// JSON文字列に変換。
/// </summary>
public static string ToJson(this LoginUserInfo item)
{
	return item != null ? item.ToString() : "null";
}

public static JsonData ToJsonData(this LoginUserInfo item)
{
	return JsonMapper.ToObject(item.ToString());
}

public static JsonData ToJsonData(this IEnumerable<LoginUserInfo> list)
{
	return list.ToJsonData(x => x.ToJsonData());
}
/// <summary>
/// Parses the login user data. Fields fall in three groups: plain values cast directly, nested
/// objects and lists built by the matching Create overloads, and optional fields whose else branch
/// forces null when the key is absent, such as quest, the queue lists and login_bonus. Keys missing
/// from the first group keep the constructor defaults of LoginUserInfo.
/// </summary>
public static LoginUserInfo Create(this JsonData jsonData, LoginUserInfo dummy)
{
	if (jsonData == null || !jsonData.IsObject)
	{
		return null;
	}
	
	var item = new LoginUserInfo();
	JsonData data;
	if (jsonData.TryGetValue("session_id", out data))
		item.SessionId = (string)data;
	if (jsonData.TryGetValue("server_time", out data))
		item.ServerTime = (string)data;
	if (jsonData.TryGetValue("user_point", out data))
		item.UserPoint = Create(data, null as UserPoint);
	if (jsonData.TryGetValue("resource_status", out data))
		item.ResourceStatus = Create(data, null as ResourceStatus);
	if (jsonData.TryGetValue("simple_user", out data))
		item.SimpleUser = Create(data, null as SimpleUser);
	if (jsonData.TryGetValue("alliance", out data))
		item.Alliance = Create(data, null as Alliance);
	// The dummy here is the enum value AlliancePost.None, which picks the enum-returning overload
	// the same way the null casts pick the class overloads.
	if (jsonData.TryGetValue("alliance_post_type", out data))
		item.AlliancePostType = Create(data, AlliancePost.None);
	if (jsonData.TryGetValue("village", out data))
		item.Village = Create(data, null as List<Village>);
	if (jsonData.TryGetValue("card", out data))
		item.Card = Create(data, null as List<CardCharacter>);
	if (jsonData.TryGetValue("unit", out data))
		item.Unit = Create(data, null as List<Unit>);
	if (jsonData.TryGetValue("max_card_num", out data))
		item.MaxCardNum = (int)data;
	if (jsonData.TryGetValue("reward_extended_card_num", out data))
		item.RewardExtendedCardNum = (int)data;
	if (jsonData.TryGetValue("castle_fall_end_date", out data))
		item.CastleFallEndDate = (string)data;
	else
		item.CastleFallEndDate = null;
	if (jsonData.TryGetValue("is_tutorial", out data))
		item.IsTutorial = (bool)data;
	if (jsonData.TryGetValue("quest", out data))
		item.Quest = Create(data, null as Quest);
	else
		item.Quest = null;
	if (jsonData.TryGetValue("key_quest", out data))
		item.KeyQuest = Create(data, null as Quest);
	else
		item.KeyQuest = null;
	if (jsonData.TryGetValue("queue_battle", out data))
		item.QueueBattle = Create(data, null as List<QueueBattle>);
	else
		item.QueueBattle = null;
	if (jsonData.TryGetValue("queue_facility", out data))
		item.QueueFacility = Create(data, null as List<QueueFacility>);
	else
		item.QueueFacility = null;
	if (jsonData.TryGetValue("queue_territory", out data))
		item.QueueTerritory = Create(data, null as List<QueueTerritory>);
	else
		item.QueueTerritory = null;
	if (jsonData.TryGetValue("queue_troop", out data))
		item.QueueTroop = Create(data, null as List<QueueTroop>);
	else
		item.QueueTroop = null;
	if (jsonData.TryGetValue("alliance_level", out data))
		item.AllianceLevel = (int)data;
	if (jsonData.TryGetValue("union_probability_charge", out data))
		item.UnionProbabilityCharge = (int)data;
	if (jsonData.TryGetValue("union_skill_cost", out data))
		item.UnionSkillCost = (int)data;
	if (jsonData.TryGetValue("delete_skill_cost", out data))
		item.DeleteSkillCost = (int)data;
	// Skipped when the key maps to a null JsonData. The subtree is serialized back to text and
	// mapped by JsonMapper into a List<double>, so an array such as [0.5, 1] becomes the doubles
	// 0.5 and 1.0.
	if (jsonData.TryGetValue("reduce_time_required_train_element", out data) && data != null)
		item.ReduceTimeRequiredTrainElement = JsonMapper.ToObject<List<double>>(data.ToJson());
	if (jsonData.TryGetValue("login_bonus", out data))
		item.LoginBonus = Create(data, null as LoginBonus);
	else
		item.LoginBonus = null;
	// The number can arrive as either a JSON double or a JSON integer. A value such as 0.75 is
	// read with the double cast, while a whole number written as 1 takes the int branch and is
	// stored as 1.
	if (jsonData.TryGetValue("required_hp_ratio_for_deck", out data) && data != null)
	{
		if (data != null && data.IsDouble)
			item.RequiredHpRatioForDeck = (double)data;
		else
			item.RequiredHpRatioForDeck = (int)data;
	}
	if (jsonData.TryGetValue("tile_version", out data))
		item.TileVersion = (string)data;
	if (jsonData.TryGetValue("is_sold_cp", out data))
		item.IsSoldCp = (bool)data;
	if (jsonData.TryGetValue("charge_status", out data))
		item.ChargeStatus = Create(data, null as List<ChargeStatus>);
	else
		item.ChargeStatus = null;
	if (jsonData.TryGetValue("addcost_status", out data))
		item.AddcostStatus = Create(data, null as List<ChargeStatus>);
	else
		item.AddcostStatus = null;
	if (jsonData.TryGetValue("alliance_bookmark_map", out data))
		item.AllianceBookmarkMap = Create(data, null as List<BookmarkMap>);
	else
		item.AllianceBookmarkMap = null;
	if (jsonData.TryGetValue("notification", out data))
		item.Notification = Create(data, null as NewInfoNotification);
	// The nullable cast keeps a present value, and the else branch stores null when the key is
	// absent, so a missing message_id_s reads back as null rather than 0.
	if (jsonData.TryGetValue("message_id_s", out data))
		item.MessageIdS = (int?)data;
	else
		item.MessageIdS = null;
	if (jsonData.TryGetValue("message_reload_time", out data))
		item.MessageReloadTime = (int)data;
	if (jsonData.TryGetValue("dispatch_cancellation_limit_time", out data))
		item.DispatchCancellationLimitTime = (int)data;
	if (jsonData.TryGetValue("travel_time_ratio_of_troops", out data))
		item.TravelTimeRatioOfTroops = (int?)data;
	else
		item.TravelTimeRatioOfTroops = null;
	if (jsonData.TryGetValue("beginner_protected_date", out data))
		item.BeginnerProtectedDate = (string)data;
	else
		item.BeginnerProtectedDate = null;
	if (jsonData.TryGetValue("limitedtime_duel_status", out data))
		item.LimitedtimeDuelStatus = (int?)data;
	else
		item.LimitedtimeDuelStatus = null;
	// campaign_info, like notification, has no else branch, so an absent key leaves the
	// CampaignInfo property at its default.
	if (jsonData.TryGetValue("campaign_info", out data))
		item.CampaignInfo = Create(data, null as CampaignInfo);
	if (jsonData.TryGetValue("is_hold_league_duel", out data))
		item.IsHoldLeagueDuel = (bool)data;
	if (jsonData.TryGetValue("is_hold_chain_duel", out data))
		item.IsHoldChainDuel = (bool)data;
	if (jsonData.TryGetValue("has_remove_territory_authorization", out data))
		item.HasRemoveTerritoryAuthorization = (bool)data;

	return item;
}

/// <summary>
/// Non-array input yields null; each element goes through the LoginUserInfo object parser above, so
/// a non-object element becomes a null entry.
/// </summary>
public static List<LoginUserInfo> Create(this JsonData jsonData, List<LoginUserInfo> dummy)
{
	if (jsonData == null || !jsonData.IsArray)
	{
		return null;
	}

	var list = new List<LoginUserInfo>();
	for (int i = 0; i < jsonData.Count; ++i)
	{
		list.Add(Create(jsonData[i], null as LoginUserInfo));
	}
	return list;
}

/// <summary>
/// JSON文字列に変換。
/// </summary>
public static string ToJson(this LotCard item)
{
	return item != null ? item.ToString() : "null";
}

public static JsonData ToJsonData(this LotCard item)
{
	return JsonMapper.ToObject(item.ToString());
}

public static JsonData ToJsonData(this IEnumerable<LotCard> list)
{
	return list.ToJsonData(x => x.ToJsonData());
}
/// <summary>
/// card_number and order are plain ints that keep their defaults when absent, while attention is an
/// int? set to null when its key is missing.
/// </summary>
public static LotCard Create(this JsonData jsonData, LotCard dummy)
{
	if (jsonData == null || !jsonData.IsObject)
	{
		return null;
	}
	
	var item = new LotCard();
	JsonData data;
	if (jsonData.TryGetValue("card_number", out data))
		item.CardNumber = (int)data;
	if (jsonData.TryGetValue("order", out data))
		item.Order = (int)data;
	if (jsonData.TryGetValue("attention", out data))
		item.Attention = (int?)data;
	else
		item.Attention = null;

	return item;
}

public static List<LotCard> Create(this JsonData jsonData, List<LotCard> dummy)
{
	if (jsonData == null || !jsonData.IsArray)
	{
		return null;
	}

	var list = new List<LotCard>();
	for (int i = 0; i < jsonData.Count; ++i)
	{
		list.Add(Create(jsonData[i], null as LotCard));
	}
	return list;
}

/// <summary>
/// JSON文字列に変換。
/// </summary>
public static string ToJson(this LotInfo item)
{
	return item != null ? item.ToString() : "null";
}

public static JsonData ToJsonData(this LotInfo item)
{
	return JsonMapper.ToObject(item.ToString());
}

public static JsonData ToJsonData(this IEnumerable<LotInfo> list)
{
	return list.ToJsonData(x => x.ToJsonData());
}
/// <summary>
/// Every nested lot section and both image URLs are reset to null when absent, so callers can test
/// each one for null to see which lot kinds were sent; only has_card_count keeps the LotInfo
/// default.
/// </summary>
public static LotInfo Create(this JsonData jsonData, LotInfo dummy)
{
	if (jsonData == null || !jsonData.IsObject)
	{
		return null;
	}
	
	var item = new LotInfo();
	JsonData data;
	if (jsonData.TryGetValue("has_card_count", out data))
		item.HasCardCount = (int)data;
	if (jsonData.TryGetValue("lite_lot_info", out data))
		item.LiteLotInfo = Create(data, null as LiteLotInfo);
	else
		item.LiteLotInfo = null;
	if (jsonData.TryGetValue("gold_lot_info", out data))
		item.GoldLotInfo = Create(data, null as GoldLotInfo);
	else
		item.GoldLotInfo = null;
	if (jsonData.TryGetValue("ream_gold_lot_info", out data))
		item.ReamGoldLotInfo = Create(data, null as ReamGoldLotInfo);
	else
		item.ReamGoldLotInfo = null;
	// ticket_lot_info and special_lot_info are arrays and go through list overloads; the other lot
	// sections are single objects, so a non-object value for them becomes null.
	if (jsonData.TryGetValue("ticket_lot_info", out data))
		item.TicketLotInfo = Create(data, null as List<TicketLotInfo>);
	else
		item.TicketLotInfo = null;
	if (jsonData.TryGetValue("special_lot_info", out data))
		item.SpecialLotInfo = Create(data, null as List<SpecialLotInfo>);
	else
		item.SpecialLotInfo = null;
	if (jsonData.TryGetValue("chance_lot_info", out data))
		item.ChanceLotInfo = Create(data, null as ChanceLotInfo);
	else
		item.ChanceLotInfo = null;
	if (jsonData.TryGetValue("box_lot_info", out data))
		item.BoxLotInfo = Create(data, null as BoxLotInfo);
	else
		item.BoxLotInfo = null;
	if (jsonData.TryGetValue("collabo_lot_info", out data))
		item.CollaboLotInfo = Create(data, null as CollaboLotInfo);
	else
		item.CollaboLotInfo = null;
	if (jsonData.TryGetValue("image_url_1", out data))
		item.ImageUrl1 = (string)data;
	else
		item.ImageUrl1 = null;
	if (jsonData.TryGetValue("image_url_2", out data))
		item.ImageUrl2 = (string)data;
	else
		item.ImageUrl2 = null;

	return item;
}

public static List<LotInfo> Create(this JsonData jsonData, List<LotInfo> dummy)
{
	if (jsonData == null || !jsonData.IsArray)
	{
		return null;
	}

	var list = new List<LotInfo>();
	for (int i = 0; i < jsonData.Count; ++i)
	{
		list.Add(Create(jsonData[i], null as LotInfo));
	}
	return list;
}

/// <summary>
/// JSON文字列に変換。
/// </summary>
public static string ToJson(this LotMaster item)
{
	return item != null ? item.ToString() : "null";
}

public static JsonData ToJsonData(this LotMaster item)
{
	return JsonMapper.ToObject(item.ToString());
}

public static JsonData ToJsonData(this IEnumerable<LotMaster> list)
{
	return list.ToJsonData(x => x.ToJsonData());
}
/// <summary>
/// Reads three boolean flags and a lot_list array whose entries are parsed by the LotTypeMaster
/// overload below; absent keys keep the LotMaster defaults.
/// </summary>
public static LotMaster Create(this JsonData jsonData, LotMaster dummy)
{
	if (jsonData == null || !jsonData.IsObject)
	{
		return null;
	}
	
	var item = new LotMaster();
	JsonData data;
	if (jsonData.TryGetValue("show_card_extend", out data))
		item.ShowCardExtend = (bool)data;
	if (jsonData.TryGetValue("special_lot_exists", out data))
		item.SpecialLotExists = (bool)data;
	if (jsonData.TryGetValue("chance_lot_exists", out data))
		item.ChanceLotExists = (bool)data;
	if (jsonData.TryGetValue("lot_list", out data))
		item.LotList = Create(data, null as List<LotTypeMaster>);

	return item;
}

public static List<LotMaster> Create(this JsonData jsonData, List<LotMaster> dummy)
{
	if (jsonData == null || !jsonData.IsArray)
	{
		return null;
	}

	var list = new List<LotMaster>();
	for (int i = 0; i < jsonData.Count; ++i)
	{
		list.Add(Create(jsonData[i], null as LotMaster));
	}
	return list;
}

/// <summary>
/// JSON文字列に変換。
/// </summary>
public static string ToJson(this LotTypeMaster item)
{
	return item != null ? item.ToString() : "null";
}

public static JsonData ToJsonData(this LotTypeMaster item)
{
	return JsonMapper.ToObject(item.ToString());
}

public static JsonData ToJsonData(this IEnumerable<LotTypeMaster> list)
{
	return list.ToJsonData(x => x.ToJsonData());
}
/// <summary>
/// Each lot type entry carries an integer lot_type and a string name, both optional.
/// </summary>
public static LotTypeMaster Create(this JsonData jsonData, LotTypeMaster dummy)
{
	if (jsonData == null || !jsonData.IsObject)
	{
		return null;
	}
	
	var item = new LotTypeMaster();
	JsonData data;
	if (jsonData.TryGetValue("lot_type", out data))
		item.LotType = (int)data;
	if (jsonData.TryGetValue("name", out data))
		item.Name = (string)data;

	return item;
}

public static List<LotTypeMaster> Create(this JsonData jsonData, List<LotTypeMaster> dummy)
{
	if (jsonData == null || !jsonData.IsArray)
	{
		return null;
	}

	var list = new List<LotTypeMaster>();
	for (int i = 0; i < jsonData.Count; ++i)
	{
		list.Add(Create(jsonData[i], null as LotTypeMaster));
	}
	return list;
}

/// <summary>
/// JSON文字列に変換。
/// </summary>
public static string ToJson(this MapTile item)
{
	return item != null ? item.ToString() : "null";
}

public static JsonData ToJsonData(this MapTile item)
{
	return JsonMapper.ToObject(item.ToString());
}

public static JsonData ToJsonData(this IEnumerable<MapTile> list)
{
	return list.ToJsonData(x => x.ToJsonData());
}
/// <summary>
/// Tile coordinates and panel_pattern_id are plain ints, while the sprite type, relation type,
/// protect_end_date and nested SimpleVillage are optional and become null when their key is absent.
/// </summary>
public static MapTile Create(this JsonData jsonData, MapTile dummy)
{
	if (jsonData == null || !jsonData.IsObject)
	{
		return null;
	}
	
	var item = new MapTile();
	JsonData data;
	if (jsonData.TryGetValue("map_tile_x", out data))
		item.MapTileX = (int)data;
	if (jsonData.TryGetValue("map_tile_y", out data))
		item.MapTileY = (int)data;
	if (jsonData.TryGetValue("dynamic_map_tile_sprite_type", out data))
		item.DynamicMapTileSpriteType = (int?)data;
	else
		item.DynamicMapTileSpriteType = null;
	if (jsonData.TryGetValue("relation_type", out data))
		item.RelationType = (int?)data;
	else
		item.RelationType = null;
	if (jsonData.TryGetValue("panel_pattern_id", out data))
		item.PanelPatternId = (int)data;
	if (jsonData.TryGetValue("protect_end_date", out data))
		item.ProtectEndDate = (string)data;
	else
		item.ProtectEndDate = null;
	if (jsonData.TryGetValue("village", out data))
		item.Village = Create(data, null as SimpleVillage);
	else
		item.Village = null;

	return item;
}

public static List<MapTile> Create(this JsonData jsonData, List<MapTile> dummy)
{
	if (jsonData == null || !jsonData.IsArray)
	{
		return null;
	}

	var list = new List<MapTile>();
	for (int i = 0; i < jsonData.Count; ++i)
	{
		list.Add(Create(jsonData[i], null as MapTile));
	}
	return list;
}

/// <summary>
/// JSON文字列に変換。
/// </summary>
public static string ToJson(this MapTileMaster item)
{
	return item != null ? item.ToString() : "null";
}

public static JsonData ToJsonData(this MapTileMaster item)
{
	return JsonMapper.ToObject(item.ToString());
}

public static JsonData ToJsonData(this IEnumerable<MapTileMaster> list)
{
	return list.ToJsonData(x => x.ToJsonData());
}
/// <summary>
/// The hourly and daily yields and enemy_card_number are int? fields left null when the key is
/// missing, so null marks an absent key and stays distinct from an explicit 0.
/// </summary>
public static MapTileMaster Create(this JsonData jsonData, MapTileMaster dummy)
{
	if (jsonData == null || !jsonData.IsObject)
	{
		return null;
	}
	
	var item = new MapTileMaster();
	JsonData data;
	if (jsonData.TryGetValue("map_tile_info_id", out data))
		item.MapTileInfoId = (int)data;
	if (jsonData.TryGetValue("panel_pattern_id", out data))
		item.PanelPatternId = (int)data;
	if (jsonData.TryGetValue("panel_count", out data))
		item.PanelCount = (int)data;
	if (jsonData.TryGetValue("expand_panel_count", out data))
		item.ExpandPanelCount = (int)data;
	if (jsonData.TryGetValue("hour_money", out data))
		item.HourMoney = (int?)data;
	else
		item.HourMoney = null;
	if (jsonData.TryGetValue("hour_mana", out data))
		item.HourMana = (int?)data;
	else
		item.HourMana = null;
	if (jsonData.TryGetValue("day_crystal", out data))
		item.DayCrystal = (int?)data;
	else
		item.DayCrystal = null;
	// material_panel goes through the MaterialPanel list overload, so a non-array value also
	// leaves MaterialPanel null.
	if (jsonData.TryGetValue("material_panel", out data))
		item.MaterialPanel = Create(data, null as List<MaterialPanel>);
	else
		item.MaterialPanel = null;
	if (jsonData.TryGetValue("enemy_card_number", out data))
		item.EnemyCardNumber = (int?)data;
	else
		item.EnemyCardNumber = null;

	return item;
}

public static List<MapTileMaster> Create(this JsonData jsonData, List<MapTileMaster> dummy)
{
	if (jsonData == null || !jsonData.IsArray)
	{
		return null;
	}

	var list = new List<MapTileMaster>();
	for (int i = 0; i < jsonData.Count; ++i)
	{
		list.Add(Create(jsonData[i], null as MapTileMaster));
	}
	return list;
}

/// <summary>
/// JSON文字列に変換。
/// </summary>
public static string ToJson(this MasterVersion item)
{
	// Same guard as the other ToJson overloads: a null MasterVersion becomes the literal null.
	return item != null ? item.ToString() : "null";
}

public static JsonData ToJsonData(this MasterVersion item)
{
	// As with the other types, a null MasterVersion throws at ToString, and the text must be JSON
	// that JsonMapper can parse.
	return JsonMapper.ToObject(item.ToString());
}

public static JsonData ToJsonData(this IEnumerable<MasterVersion> list)
{
	// Converts each element with the single-item overload above, so the same ToString text round
	// trip applies to every element.
	return list.ToJsonData(x => x.ToJsonData());
}
	}
}
