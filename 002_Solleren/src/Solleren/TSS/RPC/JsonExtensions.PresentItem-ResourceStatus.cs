/*
 * Converts in both directions between LitJson JsonData trees and the RPC model types. The Create
 * overloads read a JSON object key by key into a newly built model. Their list counterparts map a
 * JSON array element by element through those same readers. The second argument of each Create is
 * a typed null that is never read; it only decides which overload the compiler picks. ToJson and
 * ToJsonData go the other way, starting from the model's ToString text, which ToJsonData parses
 * back into JsonData with JsonMapper.ToObject. The methods share no state, so they can be called
 * in any order.
 */
using System.Collections.Generic;
using LitJson.Solleren;
using System;

namespace Solleren.TSS.RPC
{
	// Json拡張メソッド
	public static partial class JsonExtensions
	{
		/// <summary>
		/// Builds a PresentItem from a JSON object. The dummy argument is never read; callers pass
		/// (PresentItem)null so that this overload is chosen over the other Create extensions on
		/// JsonData. Keys must match their snake_case names exactly. A key that is absent leaves
		/// its property as the new instance had it, except for the nullable properties, which are
		/// set to null below.
		/// </summary>
		public static PresentItem Create(this JsonData jsonData, PresentItem dummy)
		{
			// A null reference, an array or a scalar all yield null rather than a partly filled
			// item, so callers must check the result.
			if (jsonData == null || !jsonData.IsObject){
				return null;
			}
			// A new instance is made on every call, so nothing carries over between parsed
			// objects; unassigned properties keep whatever the constructor gave them.
			var item = new PresentItem();
			// Each key is looked up on its own, so key order in the JSON text does not matter, and
			// keys not named here are ignored.
			if (jsonData.TryGetValue("present_id", out var elementOfJsonDataForPresentItem)){
				item.PresentId = (int)elementOfJsonDataForPresentItem;
			}
			if (jsonData.TryGetValue("present_type", out var elementOfJsonDataForPresentItem1)){
				item.PresentType = (int)elementOfJsonDataForPresentItem1;
			}
			if (jsonData.TryGetValue("present_name", out var elementOfJsonDataForPresentItem2)){
				item.PresentName = (string)elementOfJsonDataForPresentItem2;
			}
			if (jsonData.TryGetValue("receive_limit_text", out var elementOfJsonDataForPresentItem3)){
				item.ReceiveLimitText = (string)elementOfJsonDataForPresentItem3;
			}
			if (jsonData.TryGetValue("distribute_reason", out var elementOfJsonDataForPresentItem4)){
				item.DistributeReason = (string)elementOfJsonDataForPresentItem4;
			}
			// Nullable properties get an explicit else branch, so a missing distribute_count
			// becomes null instead of zero. Example: {"present_id": 5, "image_id": "a1"} gives
			// PresentId 5 and ImageId "a1". DistributeCount, CardNumber and AbilityId all become
			// null, and PresentName is not assigned at all.
			if (jsonData.TryGetValue("distribute_count", out var elementOfJsonDataForPresentItem5)){
				item.DistributeCount = (int?)elementOfJsonDataForPresentItem5;
			} else {
				item.DistributeCount = null;
			}
			if (jsonData.TryGetValue("distribute_date", out var elementOfJsonDataForPresentItem6)){
				item.DistributeDate = (string)elementOfJsonDataForPresentItem6;
			}
			if (jsonData.TryGetValue("image_id", out var elementOfJsonDataForPresentItem7)){
				item.ImageId = (string)elementOfJsonDataForPresentItem7;
			} else {
				item.ImageId = null;
			}
			// card_number and ability_id are also nullable and set to null when missing, unlike
			// present_type and the string fields above, which have no else branch.
			if (jsonData.TryGetValue("card_number", out var elementOfJsonDataForPresentItem10)){
				item.CardNumber = (int?)elementOfJsonDataForPresentItem10;
			} else {
				item.CardNumber = null;
			}
			if (jsonData.TryGetValue("ability_id", out var elementOfJsonDataForPresentItem11)){
				item.AbilityId = (int?)elementOfJsonDataForPresentItem11;
			} else {
				item.AbilityId = null;
			}
			return item;
		}
		/// <summary>
		/// Maps a JSON array to a list of PresentItem, in index order. A null or non-array input
		/// returns null, but an empty array returns an empty list, so callers can tell the two
		/// cases apart.
		/// </summary>
		public static List<PresentItem> Create(this JsonData jsonData, List<PresentItem> dummy)
		{
			if (jsonData == null || !jsonData.IsArray){
				return null;
			}
			var list = new List<PresentItem>();
			for (int i = 0; i < jsonData.Count; i++) {
				// Elements that are not objects are not skipped. The single-item reader returns
				// null for them, so the list holds a null entry at that index and its Count always
				// equals the array's.
				list.Add(Create(jsonData[i], (PresentItem)null));
			}
			return list;
		}
		/// <summary>
		/// Serializes a PushNotification to JSON text through its ToString, the same text
		/// ToJsonData parses as JSON. A null item gives the literal text null, so the result is
		/// never a null reference.
		/// </summary>
		public static string ToJson(this PushNotification item)
		{
			return item == null ? "null" : item.ToString();
		}
		/// <summary>
		/// Builds a JsonData tree by parsing the ToString text with JsonMapper.ToObject, so the
		/// tree holds only what ToString writes. There is no null check here: the item must be
		/// non-null, and ToJson is the form that accepts null.
		/// </summary>
		public static JsonData ToJsonData(this PushNotification item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		/// <summary>
		/// Converts a sequence by passing the single-item ToJsonData as the element converter to
		/// the generic ToJsonData overload that takes a selector.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<PushNotification> list)
		{
			return list.ToJsonData((x) => x.ToJsonData());
		}
		/// <summary>
		/// Reads id, name and notify into a new PushNotification, with the same null-or-non-object
		/// rule and typed-null dummy as the PresentItem reader. None of the three keys has an else
		/// branch, so absent keys leave the fields at their constructed values.
		/// </summary>
		public static PushNotification Create(this JsonData jsonData, PushNotification dummy)
		{
			if (jsonData == null || !jsonData.IsObject){
				return null;
			}
			var item = new PushNotification();
			if (jsonData.TryGetValue("id", out var elementOfJsonDataForPushNotification)){
				item.Id = (int)elementOfJsonDataForPushNotification;
			}
			if (jsonData.TryGetValue("name", out var elementOfJsonDataForPushNotification1)){
				item.Name = (string)elementOfJsonDataForPushNotification1;
			}
			if (jsonData.TryGetValue("notify", out var elementOfJsonDataForPushNotification2)){
				item.Notify = (bool)elementOfJsonDataForPushNotification2;
			}
			return item;
		}
		/// <summary>
		/// Array reader for PushNotification. It returns null for a non-array, gives one entry per
		/// element, and stores a null entry for each non-object element.
		/// </summary>
		public static List<PushNotification> Create(this JsonData jsonData, List<PushNotification> dummy)
		{
			if (jsonData == null || !jsonData.IsArray){
				return null;
			}
			var list = new List<PushNotification>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (PushNotification)null));
			}
			return list;
		}
		public static string ToJson(this Quest item)
		{
			return item == null ? "null" : item.ToString();
		}
		public static JsonData ToJsonData(this Quest item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		public static JsonData ToJsonData(this IEnumerable<Quest> list)
		{
			return list.ToJsonData((x) => x.ToJsonData());
		}
		/// <summary>
		/// Builds a Quest. Besides its scalar fields it reads one nested object, key_quest, by
		/// calling another Create overload on that value.
		/// </summary>
		public static Quest Create(this JsonData jsonData, Quest dummy)
		{
			if (jsonData == null || !jsonData.IsObject){
				return null;
			}
			var item = new Quest();
			if (jsonData.TryGetValue("quest_id", out var elementOfJsonDataForQuest)){
				item.QuestId = (int)elementOfJsonDataForQuest;
			}
			if (jsonData.TryGetValue("is_complete", out var elementOfJsonDataForQuest1)){
				item.IsComplete = (bool)elementOfJsonDataForQuest1;
			}
			// asset and navigate_scene_name are set to null when absent, so a missing key reads as
			// null whatever default the Quest constructor sets.
			if (jsonData.TryGetValue("asset", out var elementOfJsonDataForQuest2)){
				item.Asset = (string)elementOfJsonDataForQuest2;
			} else {
				item.Asset = null;
			}
			if (jsonData.TryGetValue("navigate_scene_name", out var elementOfJsonDataForQuest5)){
				item.NavigateSceneName = (string)elementOfJsonDataForQuest5;
			} else {
				item.NavigateSceneName = null;
			}
			// The nested value goes to the KeyQuest reader, which the (KeyQuest)null argument
			// selects, and whatever that reader returns is stored. When the key is absent,
			// KeyQuest is set to null explicitly.
			if (jsonData.TryGetValue("key_quest", out var elementOfJsonDataForQuest8)){
				item.KeyQuest = elementOfJsonDataForQuest8.Create((KeyQuest)null);
			} else {
				item.KeyQuest = null;
			}
			return item;
		}
		/// <summary>
		/// Array reader for Quest, the same shape as the others. It gives one entry per element in
		/// order, and null when the input is not an array.
		/// </summary>
		public static List<Quest> Create(this JsonData jsonData, List<Quest> dummy)
		{
			if (jsonData == null || !jsonData.IsArray){
				return null;
			}
			var list = new List<Quest>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (Quest)null));
			}
			return list;
		}
		public static string ToJson(this QueueBattle item)
		{
			return item == null ? "null" : item.ToString();
		}
		public static JsonData ToJsonData(this QueueBattle item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		public static JsonData ToJsonData(this IEnumerable<QueueBattle> list)
		{
			return list.ToJsonData((x) => x.ToJsonData());
		}
		/// <summary>
		/// Builds a QueueBattle from a flat object of ids, date strings and map coordinates;
		/// nothing in it is nested. Dates stay as strings and are not parsed, so their format is
		/// whatever the JSON carries.
		/// </summary>
		public static QueueBattle Create(this JsonData jsonData, QueueBattle dummy)
		{
			if (jsonData == null || !jsonData.IsObject){
				return null;
			}
			var item = new QueueBattle();
			if (jsonData.TryGetValue("queue_id", out var elementOfJsonDataForQueueBattle)){
				item.QueueId = (int)elementOfJsonDataForQueueBattle;
			}
			if (jsonData.TryGetValue("create_date", out var elementOfJsonDataForQueueBattle1)){
				item.CreateDate = (string)elementOfJsonDataForQueueBattle1;
			}
			if (jsonData.TryGetValue("reserve_date", out var elementOfJsonDataForQueueBattle2)){
				item.ReserveDate = (string)elementOfJsonDataForQueueBattle2;
			}
			if (jsonData.TryGetValue("operation_kind_id", out var elementOfJsonDataForQueueBattle3)){
				item.OperationKindId = (int)elementOfJsonDataForQueueBattle3;
			}
			if (jsonData.TryGetValue("village_id", out var elementOfJsonDataForQueueBattle4)){
				item.VillageId = (int)elementOfJsonDataForQueueBattle4;
			}
			// The from and target coordinates are read as four separate ints. A payload missing
			// one half of a pair fills only the other half.
			if (jsonData.TryGetValue("from_x", out var elementOfJsonDataForQueueBattle5)){
				item.FromX = (int)elementOfJsonDataForQueueBattle5;
			}
			if (jsonData.TryGetValue("from_y", out var elementOfJsonDataForQueueBattle6)){
				item.FromY = (int)elementOfJsonDataForQueueBattle6;
			}
			if (jsonData.TryGetValue("target_x", out var elementOfJsonDataForQueueBattle7)){
				item.TargetX = (int)elementOfJsonDataForQueueBattle7;
			}
			if (jsonData.TryGetValue("target_y", out var elementOfJsonDataForQueueBattle8)){
				item.TargetY = (int)elementOfJsonDataForQueueBattle8;
			}
			if (jsonData.TryGetValue("unit_id", out var elementOfJsonDataForQueueBattle9)){
				item.UnitId = (int)elementOfJsonDataForQueueBattle9;
			}
			// The optional fields are reload_time, dungeon_id, dungeon_name and the dispatch
			// animation bundle name, and each becomes null when absent. An absent dispatch_state,
			// by contrast, leaves DispatchState at its constructed value.
			if (jsonData.TryGetValue("reload_time", out var elementOfJsonDataForQueueBattle10)){
				item.ReloadTime = (int?)elementOfJsonDataForQueueBattle10;
			} else {
				item.ReloadTime = null;
			}
			if (jsonData.TryGetValue("dispatch_state", out var elementOfJsonDataForQueueBattle12)){
				item.DispatchState = (int)elementOfJsonDataForQueueBattle12;
			}
			if (jsonData.TryGetValue("dungeon_id", out var elementOfJsonDataForQueueBattle13)){
				item.DungeonId = (int?)elementOfJsonDataForQueueBattle13;
			} else {
				item.DungeonId = null;
			}
			if (jsonData.TryGetValue("dungeon_name", out var elementOfJsonDataForQueueBattle14)){
				item.DungeonName = (string)elementOfJsonDataForQueueBattle14;
			} else {
				item.DungeonName = null;
			}
			if (jsonData.TryGetValue("dispatch_animation_asset_bundle_name", out var elementOfJsonDataForQueueBattle15)){
				item.DispatchAnimationAssetBundleName = (string)elementOfJsonDataForQueueBattle15;
			} else {
				item.DispatchAnimationAssetBundleName = null;
			}
			return item;
		}
		/// <summary>
		/// Array reader for QueueBattle. Each element is read in index order, and a non-object
		/// element becomes a null entry.
		/// </summary>
		public static List<QueueBattle> Create(this JsonData jsonData, List<QueueBattle> dummy)
		{
			if (jsonData == null || !jsonData.IsArray){
				return null;
			}
			var list = new List<QueueBattle>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (QueueBattle)null));
			}
			return list;
		}
		public static string ToJson(this QueueFacility item)
		{
			return item == null ? "null" : item.ToString();
		}
		public static JsonData ToJsonData(this QueueFacility item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		public static JsonData ToJsonData(this IEnumerable<QueueFacility> list)
		{
			return list.ToJsonData((x) => x.ToJsonData());
		}
		/// <summary>
		/// QueueFacility shares the queue_id, date, operation_kind_id, village_id and reload_time
		/// keys with QueueBattle, but has panel_id instead of coordinates. Each reader picks out
		/// only its own keys, so the same JSON object could be read as either type.
		/// </summary>
		public static QueueFacility Create(this JsonData jsonData, QueueFacility dummy)
		{
			if (jsonData == null || !jsonData.IsObject){
				return null;
			}
			var item = new QueueFacility();
			if (jsonData.TryGetValue("queue_id", out var elementOfJsonDataForQueueFacility)){
				item.QueueId = (int)elementOfJsonDataForQueueFacility;
			}
			if (jsonData.TryGetValue("create_date", out var elementOfJsonDataForQueueFacility1)){
				item.CreateDate = (string)elementOfJsonDataForQueueFacility1;
			}
			if (jsonData.TryGetValue("reserve_date", out var elementOfJsonDataForQueueFacility2)){
				item.ReserveDate = (string)elementOfJsonDataForQueueFacility2;
			}
			if (jsonData.TryGetValue("operation_kind_id", out var elementOfJsonDataForQueueFacility3)){
				item.OperationKindId = (int)elementOfJsonDataForQueueFacility3;
			}
			if (jsonData.TryGetValue("village_id", out var elementOfJsonDataForQueueFacility4)){
				item.VillageId = (int)elementOfJsonDataForQueueFacility4;
			}
			if (jsonData.TryGetValue("panel_id", out var elementOfJsonDataForQueueFacility5)){
				item.PanelId = (int)elementOfJsonDataForQueueFacility5;
			}
			if (jsonData.TryGetValue("reload_time", out var elementOfJsonDataForQueueFacility6)){
				item.ReloadTime = (int?)elementOfJsonDataForQueueFacility6;
			} else {
				item.ReloadTime = null;
			}
			return item;
		}
		public static List<QueueFacility> Create(this JsonData jsonData, List<QueueFacility> dummy)
		{
			if (jsonData == null || !jsonData.IsArray){
				return null;
			}
			var list = new List<QueueFacility>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (QueueFacility)null));
			}
			return list;
		}
		public static string ToJson(this QueueTerritory item)
		{
			return item == null ? "null" : item.ToString();
		}
		public static JsonData ToJsonData(this QueueTerritory item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		public static JsonData ToJsonData(this IEnumerable<QueueTerritory> list)
		{
			return list.ToJsonData((x) => x.ToJsonData());
		}
		/// <summary>
		/// Reads the common queue keys plus user_id and the map tile coordinates. Only return_fame
		/// and reload_time are nullable, and they are set to null when missing.
		/// </summary>
		public static QueueTerritory Create(this JsonData jsonData, QueueTerritory dummy)
		{
			if (jsonData == null || !jsonData.IsObject){
				return null;
			}
			var item = new QueueTerritory();
			if (jsonData.TryGetValue("queue_id", out var elementOfJsonDataForQueueTerritory)){
				item.QueueId = (int)elementOfJsonDataForQueueTerritory;
			}
			if (jsonData.TryGetValue("user_id", out var elementOfJsonDataForQueueTerritory1)){
				item.UserId = (int)elementOfJsonDataForQueueTerritory1;
			}
			if (jsonData.TryGetValue("create_date", out var elementOfJsonDataForQueueTerritory2)){
				item.CreateDate = (string)elementOfJsonDataForQueueTerritory2;
			}
			if (jsonData.TryGetValue("reserve_date", out var elementOfJsonDataForQueueTerritory3)){
				item.ReserveDate = (string)elementOfJsonDataForQueueTerritory3;
			}
			if (jsonData.TryGetValue("operation_kind_id", out var elementOfJsonDataForQueueTerritory4)){
				item.OperationKindId = (int)elementOfJsonDataForQueueTerritory4;
			}
			if (jsonData.TryGetValue("village_id", out var elementOfJsonDataForQueueTerritory5)){
				item.VillageId = (int)elementOfJsonDataForQueueTerritory5;
			}
			if (jsonData.TryGetValue("map_tile_x", out var elementOfJsonDataForQueueTerritory6)){
				item.MapTileX = (int)elementOfJsonDataForQueueTerritory6;
			}
			if (jsonData.TryGetValue("map_tile_y", out var elementOfJsonDataForQueueTerritory7)){
				item.MapTileY = (int)elementOfJsonDataForQueueTerritory7;
			}
			if (jsonData.TryGetValue("return_fame", out var elementOfJsonDataForQueueTerritory10)){
				item.ReturnFame = (int?)elementOfJsonDataForQueueTerritory10;
			} else {
				item.ReturnFame = null;
			}
			if (jsonData.TryGetValue("reload_time", out var elementOfJsonDataForQueueTerritory11)){
				item.ReloadTime = (int?)elementOfJsonDataForQueueTerritory11;
			} else {
				item.ReloadTime = null;
			}
			return item;
		}
		public static List<QueueTerritory> Create(this JsonData jsonData, List<QueueTerritory> dummy)
		{
			if (jsonData == null || !jsonData.IsArray){
				return null;
			}
			var list = new List<QueueTerritory>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (QueueTerritory)null));
			}
			return list;
		}
		public static string ToJson(this QueueTroop item)
		{
			return item == null ? "null" : item.ToString();
		}
		public static JsonData ToJsonData(this QueueTroop item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		public static JsonData ToJsonData(this IEnumerable<QueueTroop> list)
		{
			return list.ToJsonData((x) => x.ToJsonData());
		}
		/// <summary>
		/// Reads the common queue keys plus card_id and troop_count. Here reload_time is the only
		/// property set to null when absent.
		/// </summary>
		public static QueueTroop Create(this JsonData jsonData, QueueTroop dummy)
		{
			if (jsonData == null || !jsonData.IsObject){
				return null;
			}
			var item = new QueueTroop();
			if (jsonData.TryGetValue("queue_id", out var elementOfJsonDataForQueueTroop)){
				item.QueueId = (int)elementOfJsonDataForQueueTroop;
			}
			if (jsonData.TryGetValue("create_date", out var elementOfJsonDataForQueueTroop1)){
				item.CreateDate = (string)elementOfJsonDataForQueueTroop1;
			}
			if (jsonData.TryGetValue("reserve_date", out var elementOfJsonDataForQueueTroop2)){
				item.ReserveDate = (string)elementOfJsonDataForQueueTroop2;
			}
			if (jsonData.TryGetValue("operation_kind_id", out var elementOfJsonDataForQueueTroop3)){
				item.OperationKindId = (int)elementOfJsonDataForQueueTroop3;
			}
			if (jsonData.TryGetValue("card_id", out var elementOfJsonDataForQueueTroop4)){
				item.CardId = (int)elementOfJsonDataForQueueTroop4;
			}
			if (jsonData.TryGetValue("troop_count", out var elementOfJsonDataForQueueTroop5)){
				item.TroopCount = (int)elementOfJsonDataForQueueTroop5;
			}
			if (jsonData.TryGetValue("reload_time", out var elementOfJsonDataForQueueTroop6)){
				item.ReloadTime = (int?)elementOfJsonDataForQueueTroop6;
			} else {
				item.ReloadTime = null;
			}
			return item;
		}
		public static List<QueueTroop> Create(this JsonData jsonData, List<QueueTroop> dummy)
		{
			if (jsonData == null || !jsonData.IsArray){
				return null;
			}
			var list = new List<QueueTroop>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (QueueTroop)null));
			}
			return list;
		}
		public static string ToJson(this RankingEntry item)
		{
			return item == null ? "null" : item.ToString();
		}
		public static JsonData ToJsonData(this RankingEntry item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		public static JsonData ToJsonData(this IEnumerable<RankingEntry> list)
		{
			return list.ToJsonData((x) => x.ToJsonData());
		}
		/// <summary>
		/// Reads only rank and point. Example through the list reader: [{"rank":1,"point":300}, 7]
		/// gives two entries, a RankingEntry with Rank 1 and Point 300, then null because 7 is not
		/// an object.
		/// </summary>
		public static RankingEntry Create(this JsonData jsonData, RankingEntry dummy)
		{
			if (jsonData == null || !jsonData.IsObject){
				return null;
			}
			var item = new RankingEntry();
			if (jsonData.TryGetValue("rank", out var elementOfJsonDataForRankingEntry)){
				item.Rank = (int)elementOfJsonDataForRankingEntry;
			}
			if (jsonData.TryGetValue("point", out var elementOfJsonDataForRankingEntry1)){
				item.Point = (int)elementOfJsonDataForRankingEntry1;
			}
			return item;
		}
		public static List<RankingEntry> Create(this JsonData jsonData, List<RankingEntry> dummy)
		{
			if (jsonData == null || !jsonData.IsArray){
				return null;
			}
			var list = new List<RankingEntry>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (RankingEntry)null));
			}
			return list;
		}
		public static string ToJson(this ReamGoldLotInfo item)
		{
			return item == null ? "null" : item.ToString();
		}
		public static JsonData ToJsonData(this ReamGoldLotInfo item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		public static JsonData ToJsonData(this IEnumerable<ReamGoldLotInfo> list)
		{
			return list.ToJsonData((x) => x.ToJsonData());
		}
		/// <summary>
		/// Mixes nullable and plain ints. ticket and drawable_limit_count become null when absent,
		/// while lot_type, drawing_card_count and need_ticket keep their constructed values.
		/// </summary>
		public static ReamGoldLotInfo Create(this JsonData jsonData, ReamGoldLotInfo dummy)
		{
			if (jsonData == null || !jsonData.IsObject){
				return null;
			}
			var item = new ReamGoldLotInfo();
			if (jsonData.TryGetValue("lot_type", out var elementOfJsonDataForReamGoldLotInfo)){
				item.LotType = (int)elementOfJsonDataForReamGoldLotInfo;
			}
			if (jsonData.TryGetValue("ticket", out var elementOfJsonDataForReamGoldLotInfo1)){
				item.Ticket = (int?)elementOfJsonDataForReamGoldLotInfo1;
			} else {
				item.Ticket = null;
			}
			if (jsonData.TryGetValue("drawing_card_count", out var elementOfJsonDataForReamGoldLotInfo2)){
				item.DrawingCardCount = (int)elementOfJsonDataForReamGoldLotInfo2;
			}
			if (jsonData.TryGetValue("drawable_limit_count", out var elementOfJsonDataForReamGoldLotInfo3)){
				item.DrawableLimitCount = (int?)elementOfJsonDataForReamGoldLotInfo3;
			} else {
				item.DrawableLimitCount = null;
			}
			if (jsonData.TryGetValue("cost", out var elementOfJsonDataForReamGoldLotInfo4)){
				// cost is a nested object passed to the UserPoint reader. Unlike key_quest in the
				// Quest reader it has no else branch, so an absent cost leaves Cost as the
				// constructor set it.
				item.Cost = elementOfJsonDataForReamGoldLotInfo4.Create((UserPoint)null);
			}
			if (jsonData.TryGetValue("need_ticket", out var elementOfJsonDataForReamGoldLotInfo5)){
				item.NeedTicket = (int)elementOfJsonDataForReamGoldLotInfo5;
			}
			return item;
		}
		public static List<ReamGoldLotInfo> Create(this JsonData jsonData, List<ReamGoldLotInfo> dummy)
		{
			if (jsonData == null || !jsonData.IsArray){
				return null;
			}
			var list = new List<ReamGoldLotInfo>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (ReamGoldLotInfo)null));
			}
			return list;
		}
		public static string ToJson(this RecommendedAlliance item)
		{
			return item == null ? "null" : item.ToString();
		}
		public static JsonData ToJsonData(this RecommendedAlliance item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		public static JsonData ToJsonData(this IEnumerable<RecommendedAlliance> list)
		{
			return list.ToJsonData((x) => x.ToJsonData());
		}
		/// <summary>
		/// Combines a nested alliance object, read through the Alliance overload, with the member
		/// and max_member counts and a description. The code does not compare member against
		/// max_member.
		/// </summary>
		public static RecommendedAlliance Create(this JsonData jsonData, RecommendedAlliance dummy)
		{
			if (jsonData == null || !jsonData.IsObject){
				return null;
			}
			var item = new RecommendedAlliance();
			if (jsonData.TryGetValue("alliance", out var elementOfJsonDataForRecommendedAlliance)){
				item.Alliance = elementOfJsonDataForRecommendedAlliance.Create((Alliance)null);
			}
			if (jsonData.TryGetValue("member", out var elementOfJsonDataForRecommendedAlliance1)){
				item.Member = (int)elementOfJsonDataForRecommendedAlliance1;
			}
			if (jsonData.TryGetValue("max_member", out var elementOfJsonDataForRecommendedAlliance2)){
				item.MaxMember = (int)elementOfJsonDataForRecommendedAlliance2;
			}
			if (jsonData.TryGetValue("description", out var elementOfJsonDataForRecommendedAlliance3)){
				item.Description = (string)elementOfJsonDataForRecommendedAlliance3;
			}
			return item;
		}
		public static List<RecommendedAlliance> Create(this JsonData jsonData, List<RecommendedAlliance> dummy)
		{
			if (jsonData == null || !jsonData.IsArray){
				return null;
			}
			var list = new List<RecommendedAlliance>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (RecommendedAlliance)null));
			}
			return list;
		}
		public static string ToJson(this ReduceTimeDungeonHuntMaster item)
		{
			return item == null ? "null" : item.ToString();
		}
		public static JsonData ToJsonData(this ReduceTimeDungeonHuntMaster item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		public static JsonData ToJsonData(this IEnumerable<ReduceTimeDungeonHuntMaster> list)
		{
			return list.ToJsonData((x) => x.ToJsonData());
		}
		/// <summary>
		/// Reads six plain int settings, each stored only if its key is present. No bounds are
		/// checked, and neither is any relation between the limit and warning times.
		/// </summary>
		public static ReduceTimeDungeonHuntMaster Create(this JsonData jsonData, ReduceTimeDungeonHuntMaster dummy)
		{
			if (jsonData == null || !jsonData.IsObject){
				return null;
			}
			var item = new ReduceTimeDungeonHuntMaster();
			if (jsonData.TryGetValue("reduce_time_for_oneself", out var elementOfJsonDataForReduceTimeDungeonHuntMaster)){
				item.ReduceTimeForOneself = (int)elementOfJsonDataForReduceTimeDungeonHuntMaster;
			}
			if (jsonData.TryGetValue("reduce_time_for_alliance_member", out var elementOfJsonDataForReduceTimeDungeonHuntMaster1)){
				item.ReduceTimeForAllianceMember = (int)elementOfJsonDataForReduceTimeDungeonHuntMaster1;
			}
			if (jsonData.TryGetValue("reduce_unit_for_oneself", out var elementOfJsonDataForReduceTimeDungeonHuntMaster2)){
				item.ReduceUnitForOneself = (int)elementOfJsonDataForReduceTimeDungeonHuntMaster2;
			}
			if (jsonData.TryGetValue("reduce_unit_for_alliance_member", out var elementOfJsonDataForReduceTimeDungeonHuntMaster3)){
				item.ReduceUnitForAllianceMember = (int)elementOfJsonDataForReduceTimeDungeonHuntMaster3;
			}
			if (jsonData.TryGetValue("reduce_limit_time", out var elementOfJsonDataForReduceTimeDungeonHuntMaster4)){
				item.ReduceLimitTime = (int)elementOfJsonDataForReduceTimeDungeonHuntMaster4;
			}
			if (jsonData.TryGetValue("reduce_warning_time", out var elementOfJsonDataForReduceTimeDungeonHuntMaster5)){
				item.ReduceWarningTime = (int)elementOfJsonDataForReduceTimeDungeonHuntMaster5;
			}
			return item;
		}
		public static List<ReduceTimeDungeonHuntMaster> Create(this JsonData jsonData, List<ReduceTimeDungeonHuntMaster> dummy)
		{
			if (jsonData == null || !jsonData.IsArray){
				return null;
			}
			var list = new List<ReduceTimeDungeonHuntMaster>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (ReduceTimeDungeonHuntMaster)null));
			}
			return list;
		}
		public static string ToJson(this ResourceInfo item)
		{
			return item == null ? "null" : item.ToString();
		}
		public static JsonData ToJsonData(this ResourceInfo item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		public static JsonData ToJsonData(this IEnumerable<ResourceInfo> list)
		{
			return list.ToJsonData((x) => x.ToJsonData());
		}
		/// <summary>
		/// Reads version and url as plain strings, with no check on their format.
		/// </summary>
		public static ResourceInfo Create(this JsonData jsonData, ResourceInfo dummy)
		{
			if (jsonData == null || !jsonData.IsObject){
				return null;
			}
			var item = new ResourceInfo();
			if (jsonData.TryGetValue("version", out var elementOfJsonDataForResourceInfo)){
				item.Version = (string)elementOfJsonDataForResourceInfo;
			}
			if (jsonData.TryGetValue("url", out var elementOfJsonDataForResourceInfo1)){
				item.Url = (string)elementOfJsonDataForResourceInfo1;
			}
			return item;
		}
		/// <summary>
		/// Array reader for ResourceInfo. It returns null for a non-array and an empty list for an
		/// empty array, and stores null entries for non-object elements.
		/// </summary>
		public static List<ResourceInfo> Create(this JsonData jsonData, List<ResourceInfo> dummy)
		{
			if (jsonData == null || !jsonData.IsArray){
				return null;
			}
			var list = new List<ResourceInfo>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (ResourceInfo)null));
			}
			return list;
		}
		public static string ToJson(this ResourceSet item)
		{
			return item == null ? "null" : item.ToString();
		}
		public static JsonData ToJsonData(this ResourceSet item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		public static JsonData ToJsonData(this IEnumerable<ResourceSet> list)
		{
			return list.ToJsonData((x) => x.ToJsonData());
		}
		/// <summary>
		/// Reads money, mana and crystal as ints. A payload with only some of them fills just
		/// those, and the rest keep their constructed values.
		/// </summary>
		public static ResourceSet Create(this JsonData jsonData, ResourceSet dummy)
		{
			if (jsonData == null || !jsonData.IsObject){
				return null;
			}
			var item = new ResourceSet();
			if (jsonData.TryGetValue("money", out var elementOfJsonDataForResourceSet)){
				item.Money = (int)elementOfJsonDataForResourceSet;
			}
			if (jsonData.TryGetValue("mana", out var elementOfJsonDataForResourceSet1)){
				item.Mana = (int)elementOfJsonDataForResourceSet1;
			}
			if (jsonData.TryGetValue("crystal", out var elementOfJsonDataForResourceSet2)){
				item.Crystal = (int)elementOfJsonDataForResourceSet2;
			}
			return item;
		}
		public static List<ResourceSet> Create(this JsonData jsonData, List<ResourceSet> dummy)
		{
			if (jsonData == null || !jsonData.IsArray){
				return null;
			}
			var list = new List<ResourceSet>();
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i], (ResourceSet)null));
			}
			return list;
		}
		/// <summary>
		/// ResourceStatus gets the same text-based serialization as the other types: ToString
		/// supplies the JSON, and a null item becomes the literal null.
		/// </summary>
		public static string ToJson(this ResourceStatus item)
		{
			return item == null ? "null" : item.ToString();
		}
		/// <summary>
		/// As with the other types, ToString must produce text that JsonMapper.ToObject can parse,
		/// and the item must be non-null because ToString is called without a guard.
		/// </summary>
		public static JsonData ToJsonData(this ResourceStatus item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		public static JsonData ToJsonData(this IEnumerable<ResourceStatus> list)
		{
			// Each element is converted by the single-item ToJsonData above, so any element the
			// selector overload passes to it must be non-null.
			return list.ToJsonData((x) => x.ToJsonData());
		}
	}
}
