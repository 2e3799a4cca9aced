/*
 * Converts a set of RPC data types to and from LitJson JsonData. For each type, ToJson renders an
 * instance as text through its ToString, ToJsonData parses that text back into a JsonData tree,
 * and a sequence overload hands per-item conversion to a shared two-argument ToJsonData. Reading
 * goes the other way: each single-item Create builds a new instance from a JSON object by copying
 * the keys it knows, and each list Create walks a JSON array through that single-item Create.
 * Territory reading nests into the Position overload of Create, so these members rely on other
 * parts of this partial class.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
	public static partial class JsonExtensions {
		
		/// <summary>
		/// A null item gives the four-character text null rather than an exception, so the result
		/// can be placed straight into a larger JSON text; otherwise the output is whatever
		/// StrifeUserInfo.ToString returns.
		/// </summary>
		public static string ToJson(this StrifeUserInfo item)
		{
			return item == null ? "null" : item.ToString();
		}
		
		/// <summary>
		/// Works by a text round trip: the ToString output is parsed by JsonMapper.ToObject, so it
		/// succeeds only when that string is valid JSON. Unlike ToJson there is no null guard, so
		/// the item must be non-null.
		/// </summary>
		public static JsonData ToJsonData(this StrifeUserInfo item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		/// <summary>
		/// Passes the single-item ToJsonData as a lambda to the two-argument ToJsonData overload,
		/// which decides how the sequence is walked and what an empty one produces.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<StrifeUserInfo> list)
		{
			return ToJsonData(list, (x) => ToJsonData(x));
		}
	
		/// <summary>
		/// The dummy argument is never read; only its static type matters, because it picks this
		/// overload. That is why callers pass a typed null such as (StrifeUserInfo)null. Input that
		/// is null or not a JSON object returns null, not an empty instance.
		/// </summary>
		public static StrifeUserInfo Create(this JsonData jsonData, StrifeUserInfo dummy)
		{
			if (jsonData == null || !jsonData.IsObject) { return null; }
			var item = new StrifeUserInfo();
			// Fields read in this form are assigned only when the key exists, so a missing
			// win_count leaves WinCount at whatever value the constructor gave it.
			if (jsonData.TryGetValue("win_count", out var win_count)) { item.WinCount = (int)win_count; }
			// Optional fields use the other form and always assign, giving null when the key is
			// missing. An object without rate gives Rate == null, while "rate": 0 gives 0, so
			// absent and zero stay distinct.
			item.Rate = (jsonData.TryGetValue("rate", out var rate) ? (int?)rate : null);
			item.RateDifference = (jsonData.TryGetValue("rate_difference", out var rate_difference) ? (int?)rate_difference : null);
			return item;
		}
		
		/// <summary>
		/// A null or non-array input returns null, while an empty array returns an empty list, so
		/// callers can tell a missing array from an empty one.
		/// </summary>
		public static List<StrifeUserInfo> Create(this JsonData jsonData, List<StrifeUserInfo> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) { return null; }
			var list = new List<StrifeUserInfo>();
			for(var i = 0; i < jsonData.Count; i++) {
				// Each element goes through the single-item Create, so an element that is not an
				// object is stored as a null entry rather than skipped. For example, [ {"rate":
				// 5}, 7 ] yields a two-element list whose second entry is null, keeping indexes
				// aligned with the source array.
				list.Add(Create(jsonData[i], (StrifeUserInfo)null));
			}
			return list;
		}
		
		/// <summary>
		/// Same contract as the StrifeUserInfo version: a null item becomes the text null, and
		/// anything else is its ToString output.
		/// </summary>
		public static string ToJson(this TakingOverSubWorldCards item)
		{
			return item == null ? "null" : item.ToString();
		}
		
		/// <summary>
		/// Requires a non-null item whose ToString output parses as JSON.
		/// </summary>
		public static JsonData ToJsonData(this TakingOverSubWorldCards item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<TakingOverSubWorldCards> list)
		{
			return ToJsonData(list, (x) => ToJsonData(x));
		}
	
		/// <summary>
		/// Only world_id and card_id are read. Any other key in the object is ignored, as in every
		/// Create in this file.
		/// </summary>
		public static TakingOverSubWorldCards Create(this JsonData jsonData, TakingOverSubWorldCards dummy)
		{
			if (jsonData == null || !jsonData.IsObject) { return null; }
			var item = new TakingOverSubWorldCards();
			if (jsonData.TryGetValue("world_id", out var world_id)) { item.WorldId = (int)world_id; }
			// card_id is an array node, so it is converted by serialising that node back to JSON
			// text and mapping the text to List<int>. For example, [3, 7] becomes a new list
			// holding 3 and 7. The extra null check skips the assignment when the node is null,
			// leaving CardId at its default.
			if (jsonData.TryGetValue("card_id", out var card_id) && card_id != null) { item.CardId = JsonMapper.ToObject<List<int>>(card_id.ToJson()); }
			return item;
		}
		
		/// <summary>
		/// Same array rules as the other list overloads: null for non-array input, an empty list
		/// for [], and a null entry for each non-object element.
		/// </summary>
		public static List<TakingOverSubWorldCards> Create(this JsonData jsonData, List<TakingOverSubWorldCards> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) { return null; }
			var list = new List<TakingOverSubWorldCards>();
			for(var i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (TakingOverSubWorldCards)null));
			}
			return list;
		}
		
		public static string ToJson(this TakingOverWorldInfo item)
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static JsonData ToJsonData(this TakingOverWorldInfo item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<TakingOverWorldInfo> list)
		{
			return ToJsonData(list, (x) => ToJsonData(x));
		}
	
		/// <summary>
		/// Mixes both field forms. WorldId, WorldName and RegistFlg are set only when their keys
		/// exist, while UserName and CardCount are always assigned and become null when absent.
		/// </summary>
		public static TakingOverWorldInfo Create(this JsonData jsonData, TakingOverWorldInfo dummy)
		{
			if (jsonData == null || !jsonData.IsObject) { return null; }
			var item = new TakingOverWorldInfo();
			if (jsonData.TryGetValue("world_id", out var world_id)) { item.WorldId = (int)world_id; }
			if (jsonData.TryGetValue("world_name", out var world_name)) { item.WorldName = (string)world_name; }
			item.UserName = (jsonData.TryGetValue("user_name", out var user_name) ? (string)user_name : null);
			// regist_flg is read through the bool conversion, so it is taken as a JSON boolean
			// rather than a number.
			if (jsonData.TryGetValue("regist_flg", out var regist_flg)) { item.RegistFlg = (bool)regist_flg; }
			item.CardCount = (jsonData.TryGetValue("card_count", out var card_count) ? (int?)card_count : null);
			return item;
		}
		
		public static List<TakingOverWorldInfo> Create(this JsonData jsonData, List<TakingOverWorldInfo> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) { return null; }
			var list = new List<TakingOverWorldInfo>();
			for(var i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (TakingOverWorldInfo)null));
			}
			return list;
		}
		
		public static string ToJson(this TakingOverWorldItem item)
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static JsonData ToJsonData(this TakingOverWorldItem item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<TakingOverWorldItem> list)
		{
			return ToJsonData(list, (x) => ToJsonData(x));
		}
	
		/// <summary>
		/// Reads just the name and count pair. If item_count is missing, ItemCount keeps its
		/// default rather than becoming null.
		/// </summary>
		public static TakingOverWorldItem Create(this JsonData jsonData, TakingOverWorldItem dummy)
		{
			if (jsonData == null || !jsonData.IsObject) { return null; }
			var item = new TakingOverWorldItem();
			if (jsonData.TryGetValue("item_name", out var item_name)) { item.ItemName = (string)item_name; }
			if (jsonData.TryGetValue("item_count", out var item_count)) { item.ItemCount = (int)item_count; }
			return item;
		}
		
		public static List<TakingOverWorldItem> Create(this JsonData jsonData, List<TakingOverWorldItem> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) { return null; }
			var list = new List<TakingOverWorldItem>();
			for(var i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (TakingOverWorldItem)null));
			}
			return list;
		}
		
		public static string ToJson(this TeamMember item)
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static JsonData ToJsonData(this TeamMember item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<TeamMember> list)
		{
			return ToJsonData(list, (x) => ToJsonData(x));
		}
	
		/// <summary>
		/// DuelRanking is the only field here that is set to null when missing. The rest, including
		/// the card list and the leader flag, are copied only when their keys exist.
		/// </summary>
		public static TeamMember Create(this JsonData jsonData, TeamMember dummy)
		{
			if (jsonData == null || !jsonData.IsObject) { return null; }
			var item = new TeamMember();
			if (jsonData.TryGetValue("user_id", out var user_id)) { item.UserId = (int)user_id; }
			if (jsonData.TryGetValue("grade", out var grade)) { item.Grade = (int)grade; }
			item.DuelRanking = (jsonData.TryGetValue("duel_ranking", out var duel_ranking) ? (int?)duel_ranking : null);
			if (jsonData.TryGetValue("name", out var name)) { item.Name = (string)name; }
			if (jsonData.TryGetValue("combat_power", out var combat_power)) { item.CombatPower = (int)combat_power; }
			// Uses the same serialise-and-map step as card_id, so CardNumbers is a List<int> built
			// from the node's text rather than a view of the JsonData tree.
			if (jsonData.TryGetValue("card_numbers", out var card_numbers) && card_numbers != null) { item.CardNumbers = JsonMapper.ToObject<List<int>>(card_numbers.ToJson()); }
			if (jsonData.TryGetValue("is_leader", out var is_leader)) { item.IsLeader = (bool)is_leader; }
			return item;
		}
		
		public static List<TeamMember> Create(this JsonData jsonData, List<TeamMember> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) { return null; }
			var list = new List<TeamMember>();
			for(var i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (TeamMember)null));
			}
			return list;
		}
		
		public static string ToJson(this TeamStrifeScore item)
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static JsonData ToJsonData(this TeamStrifeScore item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<TeamStrifeScore> list)
		{
			return ToJsonData(list, (x) => ToJsonData(x));
		}
	
		/// <summary>
		/// Both scores are plain ints. A missing key leaves that property at its default, so a
		/// partial object still produces an instance.
		/// </summary>
		public static TeamStrifeScore Create(this JsonData jsonData, TeamStrifeScore dummy)
		{
			if (jsonData == null || !jsonData.IsObject) { return null; }
			var item = new TeamStrifeScore();
			if (jsonData.TryGetValue("team_id", out var team_id)) { item.TeamId = (int)team_id; }
			if (jsonData.TryGetValue("team_score", out var team_score)) { item.TeamScore = (int)team_score; }
			return item;
		}
		
		public static List<TeamStrifeScore> Create(this JsonData jsonData, List<TeamStrifeScore> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) { return null; }
			var list = new List<TeamStrifeScore>();
			for(var i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (TeamStrifeScore)null));
			}
			return list;
		}
		
		public static string ToJson(this Territory item)
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static JsonData ToJsonData(this Territory item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<Territory> list)
		{
			return ToJsonData(list, (x) => ToJsonData(x));
		}
	
		/// <summary>
		/// Combines a string field with a nested object. Territory is the only type in this file
		/// whose Create recurses into another overload.
		/// </summary>
		public static Territory Create(this JsonData jsonData, Territory dummy)
		{
			if (jsonData == null || !jsonData.IsObject) { return null; }
			var item = new Territory();
			if (jsonData.TryGetValue("name", out var name)) { item.Name = (string)name; }
			// The typed null (Position)null selects the Position overload of Create, so the nested
			// object is parsed by that overload's own rules. With no pos key, Pos keeps its
			// default.
			if (jsonData.TryGetValue("pos", out var pos)) { item.Pos = Create(pos, (Position)null); }
			return item;
		}
		
		public static List<Territory> Create(this JsonData jsonData, List<Territory> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) { return null; }
			var list = new List<Territory>();
			for(var i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (Territory)null));
			}
			return list;
		}
		
		public static string ToJson(this TerritoryLevelMaster item)
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static JsonData ToJsonData(this TerritoryLevelMaster item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<TerritoryLevelMaster> list)
		{
			return ToJsonData(list, (x) => ToJsonData(x));
		}
	
		/// <summary>
		/// All four values are ints copied only when present. An object with just fame_required
		/// sets FameRequired and leaves the bonus and time fields at their defaults.
		/// </summary>
		public static TerritoryLevelMaster Create(this JsonData jsonData, TerritoryLevelMaster dummy)
		{
			if (jsonData == null || !jsonData.IsObject) { return null; }
			var item = new TerritoryLevelMaster();
			if (jsonData.TryGetValue("bonus_material", out var bonus_material)) { item.BonusMaterial = (int)bonus_material; }
			if (jsonData.TryGetValue("bonus_defense", out var bonus_defense)) { item.BonusDefense = (int)bonus_defense; }
			if (jsonData.TryGetValue("fame_required", out var fame_required)) { item.FameRequired = (int)fame_required; }
			if (jsonData.TryGetValue("time_required", out var time_required)) { item.TimeRequired = (int)time_required; }
			return item;
		}
		
		public static List<TerritoryLevelMaster> Create(this JsonData jsonData, List<TerritoryLevelMaster> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) { return null; }
			var list = new List<TerritoryLevelMaster>();
			for(var i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (TerritoryLevelMaster)null));
			}
			return list;
		}
		
		public static string ToJson(this TicketLotInfo item)
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static JsonData ToJsonData(this TicketLotInfo item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<TicketLotInfo> list)
		{
			return ToJsonData(list, (x) => ToJsonData(x));
		}
	
		/// <summary>
		/// Ticket and DrawableLimitCount become null when their keys are missing, while LotType,
		/// DrawingCardCount and NeedTicket keep their defaults.
		/// </summary>
		public static TicketLotInfo Create(this JsonData jsonData, TicketLotInfo dummy)
		{
			if (jsonData == null || !jsonData.IsObject) { return null; }
			var item = new TicketLotInfo();
			if (jsonData.TryGetValue("lot_type", out var lot_type)) { item.LotType = (int)lot_type; }
			item.Ticket = (jsonData.TryGetValue("ticket", out var ticket) ? (int?)ticket : null);
			if (jsonData.TryGetValue("drawing_card_count", out var drawing_card_count)) { item.DrawingCardCount = (int)drawing_card_count; }
			item.DrawableLimitCount = (jsonData.TryGetValue("drawable_limit_count", out var drawable_limit_count) ? (int?)drawable_limit_count : null);
			if (jsonData.TryGetValue("need_ticket", out var need_ticket)) { item.NeedTicket = (int)need_ticket; }
			return item;
		}
		
		public static List<TicketLotInfo> Create(this JsonData jsonData, List<TicketLotInfo> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) { return null; }
			var list = new List<TicketLotInfo>();
			for(var i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (TicketLotInfo)null));
			}
			return list;
		}
		
		public static string ToJson(this TroopEffectRatio item)
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static JsonData ToJsonData(this TroopEffectRatio item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<TroopEffectRatio> list)
		{
			return ToJsonData(list, (x) => ToJsonData(x));
		}
	
		/// <summary>
		/// Each stat may arrive as a whole number or a fraction, so every field goes through a kind
		/// check before it is converted.
		/// </summary>
		public static TroopEffectRatio Create(this JsonData jsonData, TroopEffectRatio dummy)
		{
			if (jsonData == null || !jsonData.IsObject) { return null; }
			var item = new TroopEffectRatio();
			// The conditional picks the conversion by the node's stored kind: a double node is
			// read as double, and any other node goes through the int conversion. Both arms share
			// the type double, so 2 arrives as 2.0 and 1.5 stays 1.5. The same rule repeats for
			// the five stats below.
			if (jsonData.TryGetValue("hp", out var hp)) { item.Hp = (hp != null && hp.IsDouble ? (double)hp : (int)hp); }
			if (jsonData.TryGetValue("mp", out var mp)) { item.Mp = (mp != null && mp.IsDouble ? (double)mp : (int)mp); }
			if (jsonData.TryGetValue("attack", out var attack)) { item.Attack = (attack != null && attack.IsDouble ? (double)attack : (int)attack); }
			if (jsonData.TryGetValue("speed", out var speed)) { item.Speed = (speed != null && speed.IsDouble ? (double)speed : (int)speed); }
			if (jsonData.TryGetValue("move", out var move)) { item.Move = (move != null && move.IsDouble ? (double)move : (int)move); }
			if (jsonData.TryGetValue("destroy", out var destroy)) { item.Destroy = (destroy != null && destroy.IsDouble ? (double)destroy : (int)destroy); }
			return item;
		}
		
		public static List<TroopEffectRatio> Create(this JsonData jsonData, List<TroopEffectRatio> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) { return null; }
			var list = new List<TroopEffectRatio>();
			for(var i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (TroopEffectRatio)null));
			}
			return list;
		}
		
		public static string ToJson(this TweetLotCard item)
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static JsonData ToJsonData(this TweetLotCard item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<TweetLotCard> list)
		{
			return ToJsonData(list, (x) => ToJsonData(x));
		}
	
		/// <summary>
		/// CardId and RewardId are nullable and become null when their keys are absent. CardNumber
		/// is set only when card_number exists.
		/// </summary>
		public static TweetLotCard Create(this JsonData jsonData, TweetLotCard dummy)
		{
			if (jsonData == null || !jsonData.IsObject) { return null; }
			var item = new TweetLotCard();
			item.CardId = (jsonData.TryGetValue("card_id", out var card_id) ? (int?)card_id : null);
			if (jsonData.TryGetValue("card_number", out var card_number)) { item.CardNumber = (int)card_number; }
			item.RewardId = (jsonData.TryGetValue("reward_id", out var reward_id) ? (int?)reward_id : null);
			return item;
		}
		
		public static List<TweetLotCard> Create(this JsonData jsonData, List<TweetLotCard> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) { return null; }
			var list = new List<TweetLotCard>();
			for(var i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (TweetLotCard)null));
			}
			return list;
		}
		
		public static string ToJson(this UnionCostMaster item)
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static JsonData ToJsonData(this UnionCostMaster item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<UnionCostMaster> list)
		{
			return ToJsonData(list, (x) => ToJsonData(x));
		}
	
		/// <summary>
		/// Reads the count and cost pair as ints. A missing key leaves that property at its default
		/// instead of null.
		/// </summary>
		public static UnionCostMaster Create(this JsonData jsonData, UnionCostMaster dummy)
		{
			if (jsonData == null || !jsonData.IsObject) { return null; }
			var item = new UnionCostMaster();
			if (jsonData.TryGetValue("count", out var count)) { item.Count = (int)count; }
			if (jsonData.TryGetValue("cost", out var cost)) { item.Cost = (int)cost; }
			return item;
		}
		
		public static List<UnionCostMaster> Create(this JsonData jsonData, List<UnionCostMaster> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) { return null; }
			var list = new List<UnionCostMaster>();
			for(var i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (UnionCostMaster)null));
			}
			return list;
		}
		
		public static string ToJson(this Unit item)
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static JsonData ToJsonData(this Unit item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<Unit> list)
		{
			return ToJsonData(list, (x) => ToJsonData(x));
		}
	
		/// <summary>
		/// The three positional card ids are always assigned, so a missing front, middle or back
		/// key reads as null rather than 0. The id and move_type fields keep their defaults when
		/// absent.
		/// </summary>
		public static Unit Create(this JsonData jsonData, Unit dummy)
		{
			if (jsonData == null || !jsonData.IsObject) { return null; }
			var item = new Unit();
			if (jsonData.TryGetValue("unit_id", out var unit_id)) { item.UnitId = (int)unit_id; }
			if (jsonData.TryGetValue("village_id", out var village_id)) { item.VillageId = (int)village_id; }
			item.FrontCardId = (jsonData.TryGetValue("front_card_id", out var front_card_id) ? (int?)front_card_id : null);
			item.MiddleCardId = (jsonData.TryGetValue("middle_card_id", out var middle_card_id) ? (int?)middle_card_id : null);
			item.BackCardId = (jsonData.TryGetValue("back_card_id", out var back_card_id) ? (int?)back_card_id : null);
			if (jsonData.TryGetValue("move_type", out var move_type)) { item.MoveType = (int)move_type; }
			return item;
		}
		
		public static List<Unit> Create(this JsonData jsonData, List<Unit> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) { return null; }
			var list = new List<Unit>();
			for(var i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (Unit)null));
			}
			return list;
		}
		
		public static string ToJson(this UnitTroopStatus item)
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static JsonData ToJsonData(this UnitTroopStatus item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<UnitTroopStatus> list)
		{
			return ToJsonData(list, (x) => ToJsonData(x));
		}
	
		/// <summary>
		/// The two _flg keys are read as ints here, not through the bool conversion used for
		/// regist_flg, so they keep the integer value found in the JSON.
		/// </summary>
		public static UnitTroopStatus Create(this JsonData jsonData, UnitTroopStatus dummy)
		{
			if (jsonData == null || !jsonData.IsObject) { return null; }
			var item = new UnitTroopStatus();
			if (jsonData.TryGetValue("unit_id", out var unit_id)) { item.UnitId = (int)unit_id; }
			if (jsonData.TryGetValue("unit_move_time", out var unit_move_time)) { item.UnitMoveTime = (int)unit_move_time; }
			if (jsonData.TryGetValue("total_destroy", out var total_destroy)) { item.TotalDestroy = (int)total_destroy; }
			if (jsonData.TryGetValue("can_dispatch_flg", out var can_dispatch_flg)) { item.CanDispatchFlg = (int)can_dispatch_flg; }
			if (jsonData.TryGetValue("can_reinforce_flg", out var can_reinforce_flg)) { item.CanReinforceFlg = (int)can_reinforce_flg; }
			// The message and combat_evaluation are always assigned, becoming null when their keys
			// are missing, unlike the int fields above them.
			item.TroopAllianceMemberMessage = (jsonData.TryGetValue("troop_alliance_member_message", out var troop_alliance_member_message) ? (string)troop_alliance_member_message : null);
			item.CombatEvaluation = (jsonData.TryGetValue("combat_evaluation", out var combat_evaluation) ? (int?)combat_evaluation : null);
			return item;
		}
		
		public static List<UnitTroopStatus> Create(this JsonData jsonData, List<UnitTroopStatus> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) { return null; }
			var list = new List<UnitTroopStatus>();
			for(var i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (UnitTroopStatus)null));
			}
			return list;
		}
		
		public static string ToJson(this UnitUnlockMaster item)
		{
			return item == null ? "null" : item.ToString();
		}
		
		public static JsonData ToJsonData(this UnitUnlockMaster item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<UnitUnlockMaster> list)
		{
			return ToJsonData(list, (x) => ToJsonData(x));
		}
	
		/// <summary>
		/// Copies a single string. An object without message still yields an instance, with Message
		/// left at its default.
		/// </summary>
		public static UnitUnlockMaster Create(this JsonData jsonData, UnitUnlockMaster dummy)
		{
			if (jsonData == null || !jsonData.IsObject) { return null; }
			var item = new UnitUnlockMaster();
			if (jsonData.TryGetValue("message", out var message)) { item.Message = (string)message; }
			return item;
		}
		
		/// <summary>
		/// Like the other list overloads, a non-object element becomes a null entry at the same
		/// index.
		/// </summary>
		public static List<UnitUnlockMaster> Create(this JsonData jsonData, List<UnitUnlockMaster> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) { return null; }
			var list = new List<UnitUnlockMaster>();
			for(var i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (UnitUnlockMaster)null));
			}
			return list;
		}
		
		/// <summary>
		/// Only the text form of UserPoint appears here. A null item still gives the literal text
		/// null, and any other item gives its ToString output.
		/// </summary>
		public static string ToJson(this UserPoint item)
		{
			return item == null ? "null" : item.ToString();
		}
	}

}
