/*
 * Converts between LitJson JsonData trees and the RPC model classes, from MasterVersion through
 * PresentItem. For each model, a Create overload picked by a typed dummy argument builds one model
 * from a JSON object, and a list overload builds a List of models by calling that single-object
 * overload on each array element. ToJson and ToJsonData go the other way: they rely on the model's
 * ToString producing JSON text, which ToJsonData parses back into a tree. Nested values reuse
 * other overloads, such as Position, RewardItem, the Territory list and the Rarity and Element
 * enums. Every method is static and keeps no state between calls.
 */
namespace Solleren.TSS.RPC
{
	public static partial class JsonExtensions
	{
		/// <summary>
		/// The dummy argument is never read. Its static type only selects this overload, which is
		/// why callers pass a typed null such as (MasterVersion)null. The same pattern holds for
		/// every Create in this class.
		/// </summary>
		public static global::Solleren.TSS.RPC.MasterVersion Create(this global::LitJson.Solleren.JsonData jsonData, global::Solleren.TSS.RPC.MasterVersion dummy)
		{
			// Anything other than a JSON object, including a JSON null, yields null instead of a
			// model with default values.
			if (jsonData == null || !jsonData.IsObject) return null;
			// A new model is built on each call, so the returned object is never shared with
			// earlier results. Only keys that are present overwrite what the constructor assigned.
			var model = new global::Solleren.TSS.RPC.MasterVersion();
			// Each key has its own out variable (json, json2, ...). One lookup's result therefore
			// never leaks into the next key's check.
			global::LitJson.Solleren.JsonData json;
			// Every key is optional. A missing key leaves the property at whatever the
			// MasterVersion constructor assigns, so a partial response still produces a model.
			if (jsonData.TryGetValue("card_version", out json)) model.CardVersion = (string)json;
			global::LitJson.Solleren.JsonData json2;
			// Every MasterVersion field is read as a string, so version values stay text here. No
			// numeric comparison or parsing happens in this method.
			if (jsonData.TryGetValue("card_ability_version", out json2)) model.CardAbilityVersion = (string)json2;
			global::LitJson.Solleren.JsonData json3;
			if (jsonData.TryGetValue("lot_version", out json3)) model.LotVersion = (string)json3;
			global::LitJson.Solleren.JsonData json4;
			if (jsonData.TryGetValue("facility_version", out json4)) model.FacilityVersion = (string)json4;
			global::LitJson.Solleren.JsonData json5;
			if (jsonData.TryGetValue("map_tile_version", out json5)) model.MapTileVersion = (string)json5;
			global::LitJson.Solleren.JsonData json6;
			if (jsonData.TryGetValue("skill_version", out json6)) model.SkillVersion = (string)json6;
			global::LitJson.Solleren.JsonData json7;
			if (jsonData.TryGetValue("skill_exclusion_version", out json7)) model.SkillExclusionVersion = (string)json7;
			global::LitJson.Solleren.JsonData json8;
			if (jsonData.TryGetValue("charge_item_version", out json8)) model.ChargeItemVersion = (string)json8;
			global::LitJson.Solleren.JsonData json9;
			if (jsonData.TryGetValue("unit_unlock_version", out json9)) model.UnitUnlockVersion = (string)json9;
			global::LitJson.Solleren.JsonData json10;
			if (jsonData.TryGetValue("war_tactics_version", out json10)) model.WarTacticsVersion = (string)json10;
			global::LitJson.Solleren.JsonData json11;
			if (jsonData.TryGetValue("strife_tactics_version", out json11)) model.StrifeTacticsVersion = (string)json11;
			global::LitJson.Solleren.JsonData json12;
			if (jsonData.TryGetValue("box_lot_version", out json12)) model.BoxLotVersion = (string)json12;
			global::LitJson.Solleren.JsonData json13;
			if (jsonData.TryGetValue("small_masters_version", out json13)) model.SmallMastersVersion = (string)json13;
			// An empty object {} still reaches this return and gives a non-null model with all
			// thirteen properties at their constructor values. Only non-object input returns null.
			return model;
		}

		/// <summary>
		/// Callers choose this overload by passing a typed null List&lt;MasterVersion&gt;, just as
		/// the single-object overload is chosen with a typed null MasterVersion.
		/// </summary>
		public static System.Collections.Generic.List<global::Solleren.TSS.RPC.MasterVersion> Create(this global::LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<global::Solleren.TSS.RPC.MasterVersion> dummy)
		{
			// A null or non-array input returns null, not an empty list, while [] returns an empty
			// list. Callers can therefore tell an absent list from an empty one.
			if (jsonData == null || !jsonData.IsArray) return null;
			var models = new System.Collections.Generic.List<global::Solleren.TSS.RPC.MasterVersion>();
			// Each element goes through the single-object overload, so an element that is not an
			// object, such as a JSON null, becomes a null entry. The result always has
			// jsonData.Count entries, in array order.
			for (int i = 0; i < jsonData.Count; i++) models.Add(jsonData[i].Create((global::Solleren.TSS.RPC.MasterVersion)null));
			// For [{"lot_version":"3"}, {}] the returned list has Count 2. The first model has
			// LotVersion "3", and the second is a non-null model with constructor values only.
			return models;
		}

		/// <summary>
		/// A null item gives the literal text null, which is itself valid JSON. Otherwise the
		/// model's ToString output is taken as its JSON form.
		/// </summary>
		public static string ToJson(this global::Solleren.TSS.RPC.MatchResult item) { return item != null ? item.ToString() : "null"; }

		/// <summary>
		/// The model's ToString text is parsed back into a JsonData tree, so ToString must produce
		/// valid JSON. Unlike ToJson, this calls ToString on item directly, so item must be
		/// non-null.
		/// </summary>
		public static global::LitJson.Solleren.JsonData ToJsonData(this global::Solleren.TSS.RPC.MatchResult item) { return global::LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

		/// <summary>
		/// Each element is converted through the single-item overload above. Per element, the same
		/// requirements apply: the item must be non-null and its ToString must produce valid JSON.
		/// </summary>
		public static global::LitJson.Solleren.JsonData ToJsonData(this global::System.Collections.Generic.IEnumerable<global::Solleren.TSS.RPC.MatchResult> list) { return ToJsonData(list, x => x.ToJsonData()); }

		/// <summary>
		/// Same shape as the MasterVersion reader, but with a bool field as well as strings.
		/// Non-object input returns null and each of the three keys is optional.
		/// </summary>
		public static global::Solleren.TSS.RPC.MatchResult Create(this global::LitJson.Solleren.JsonData jsonData, global::Solleren.TSS.RPC.MatchResult dummy)
		{
			if (jsonData == null || !jsonData.IsObject) return null;
			var model = new global::Solleren.TSS.RPC.MatchResult();
			global::LitJson.Solleren.JsonData json;
			// own_team_member and opponent_team_member are each cast to a single string, not read
			// as an array. A team given as a JSON list would not map here.
			if (jsonData.TryGetValue("own_team_member", out json)) model.OwnTeamMember = (string)json;
			global::LitJson.Solleren.JsonData json2;
			if (jsonData.TryGetValue("opponent_team_member", out json2)) model.OpponentTeamMember = (string)json2;
			global::LitJson.Solleren.JsonData json3;
			// is_win has no else branch. A missing key leaves the constructor value, so "no result
			// sent" cannot be told apart from that default, unlike the nullable fields later in
			// this file.
			if (jsonData.TryGetValue("is_win", out json3)) model.IsWin = (bool)json3;
			return model;
		}

		/// <summary>
		/// Behaves like the MasterVersion list overload: a null or non-array input gives null, and
		/// each element goes through the MatchResult reader in array order.
		/// </summary>
		public static System.Collections.Generic.List<global::Solleren.TSS.RPC.MatchResult> Create(this global::LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<global::Solleren.TSS.RPC.MatchResult> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) return null;
			var models = new System.Collections.Generic.List<global::Solleren.TSS.RPC.MatchResult>();
			for (int i = 0; i < jsonData.Count; i++) models.Add(jsonData[i].Create((global::Solleren.TSS.RPC.MatchResult)null));
			return models;
		}

		/// <summary>
		/// ToJson and ToJsonData for MaterialPanel both read MaterialPanel.ToString. Changing that
		/// ToString changes both the text produced here and the tree that ToJsonData parses.
		/// </summary>
		public static string ToJson(this global::Solleren.TSS.RPC.MaterialPanel item) { return item != null ? item.ToString() : "null"; }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::Solleren.TSS.RPC.MaterialPanel item) { return global::LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

		/// <summary>
		/// Because the parameter is IEnumerable&lt;MaterialPanel&gt;, x is typed MaterialPanel and
		/// x.ToJsonData() binds to the single-item MaterialPanel overload above, not to a list
		/// overload.
		/// </summary>
		public static global::LitJson.Solleren.JsonData ToJsonData(this global::System.Collections.Generic.IEnumerable<global::Solleren.TSS.RPC.MaterialPanel> list) { return ToJsonData(list, x => x.ToJsonData()); }

		public static global::Solleren.TSS.RPC.MaterialPanel Create(this global::LitJson.Solleren.JsonData jsonData, global::Solleren.TSS.RPC.MaterialPanel dummy)
		{
			if (jsonData == null || !jsonData.IsObject) return null;
			var model = new global::Solleren.TSS.RPC.MaterialPanel();
			global::LitJson.Solleren.JsonData json;
			// panel_id and facility_id are both plain ints. facility_id is stored as a number, not
			// parsed into a nested object, and a missing key keeps the constructor value.
			if (jsonData.TryGetValue("panel_id", out json)) model.PanelId = (int)json;
			global::LitJson.Solleren.JsonData json2;
			if (jsonData.TryGetValue("facility_id", out json2)) model.FacilityId = (int)json2;
			return model;
		}

		public static System.Collections.Generic.List<global::Solleren.TSS.RPC.MaterialPanel> Create(this global::LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<global::Solleren.TSS.RPC.MaterialPanel> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) return null;
			var models = new System.Collections.Generic.List<global::Solleren.TSS.RPC.MaterialPanel>();
			for (int i = 0; i < jsonData.Count; i++) models.Add(jsonData[i].Create((global::Solleren.TSS.RPC.MaterialPanel)null));
			return models;
		}

		public static string ToJson(this global::Solleren.TSS.RPC.MedalPrizeItem item) { return item != null ? item.ToString() : "null"; }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::Solleren.TSS.RPC.MedalPrizeItem item) { return global::LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::System.Collections.Generic.IEnumerable<global::Solleren.TSS.RPC.MedalPrizeItem> list) { return ToJsonData(list, x => x.ToJsonData()); }

		/// <summary>
		/// MedalPrizeItem mixes plain fields, which keep constructor values when absent, with two
		/// nullable ints (exchange_count and card_number), which are reset to null when absent.
		/// </summary>
		public static global::Solleren.TSS.RPC.MedalPrizeItem Create(this global::LitJson.Solleren.JsonData jsonData, global::Solleren.TSS.RPC.MedalPrizeItem dummy)
		{
			if (jsonData == null || !jsonData.IsObject) return null;
			var model = new global::Solleren.TSS.RPC.MedalPrizeItem();
			global::LitJson.Solleren.JsonData json;
			// prize_id, prize_type and prize_cost are cast to int with no range check here.
			// Whatever integer the server sends, including 0 or a negative value, is stored as is.
			if (jsonData.TryGetValue("prize_id", out json)) model.PrizeId = (int)json;
			global::LitJson.Solleren.JsonData json2;
			if (jsonData.TryGetValue("prize_type", out json2)) model.PrizeType = (int)json2;
			global::LitJson.Solleren.JsonData json3;
			if (jsonData.TryGetValue("prize_name", out json3)) model.PrizeName = (string)json3;
			global::LitJson.Solleren.JsonData json4;
			if (jsonData.TryGetValue("prize_cost", out json4)) model.PrizeCost = (int)json4;
			global::LitJson.Solleren.JsonData json5;
			// exchange_count is nullable, and a missing key explicitly assigns null. A missing
			// count therefore stays distinguishable from any real count, including 0.
			if (jsonData.TryGetValue("exchange_count", out json5)) model.ExchangeCount = (int?)json5;
			else model.ExchangeCount = null;
			global::LitJson.Solleren.JsonData json6;
			if (jsonData.TryGetValue("prize_comment", out json6)) model.PrizeComment = (string)json6;
			global::LitJson.Solleren.JsonData json7;
			// added_day is read as an int, whereas OneLineMessage keeps its date as a raw string.
			// The two time-like fields are not in the same form.
			if (jsonData.TryGetValue("added_day", out json7)) model.AddedDay = (int)json7;
			global::LitJson.Solleren.JsonData json8;
			// image_id is cast to string while prize_id and the other ids in this method are cast
			// to int, so these ids are not interchangeable types.
			if (jsonData.TryGetValue("image_id", out json8)) model.ImageId = (string)json8;
			global::LitJson.Solleren.JsonData json9;
			// Same nullable pattern as exchange_count. {"card_number": 12} gives CardNumber 12,
			// and an object without the key gives CardNumber null instead of the constructor
			// value.
			if (jsonData.TryGetValue("card_number", out json9)) model.CardNumber = (int?)json9;
			else model.CardNumber = null;
			return model;
		}

		public static System.Collections.Generic.List<global::Solleren.TSS.RPC.MedalPrizeItem> Create(this global::LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<global::Solleren.TSS.RPC.MedalPrizeItem> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) return null;
			var models = new System.Collections.Generic.List<global::Solleren.TSS.RPC.MedalPrizeItem>();
			for (int i = 0; i < jsonData.Count; i++) models.Add(jsonData[i].Create((global::Solleren.TSS.RPC.MedalPrizeItem)null));
			return models;
		}

		public static string ToJson(this global::Solleren.TSS.RPC.MiniMapIconInfo item) { return item != null ? item.ToString() : "null"; }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::Solleren.TSS.RPC.MiniMapIconInfo item) { return global::LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::System.Collections.Generic.IEnumerable<global::Solleren.TSS.RPC.MiniMapIconInfo> list) { return ToJsonData(list, x => x.ToJsonData()); }

		/// <summary>
		/// Reads four optional keys. position is delegated to the Position reader, while the other
		/// three are plain scalars.
		/// </summary>
		public static global::Solleren.TSS.RPC.MiniMapIconInfo Create(this global::LitJson.Solleren.JsonData jsonData, global::Solleren.TSS.RPC.MiniMapIconInfo dummy)
		{
			if (jsonData == null || !jsonData.IsObject) return null;
			var model = new global::Solleren.TSS.RPC.MiniMapIconInfo();
			global::LitJson.Solleren.JsonData json;
			// position is a nested object parsed by the Position overload. If the key is present
			// but holds anything other than an object, Position becomes null.
			if (jsonData.TryGetValue("position", out json)) model.Position = json.Create((global::Solleren.TSS.RPC.Position)null);
			global::LitJson.Solleren.JsonData json2;
			// color is kept as the string the server sent. It is not converted into any color
			// value here.
			if (jsonData.TryGetValue("color", out json2)) model.Color = (string)json2;
			global::LitJson.Solleren.JsonData json3;
			if (jsonData.TryGetValue("icon_type", out json3)) model.IconType = (int)json3;
			global::LitJson.Solleren.JsonData json4;
			// icon_type and drawing_priority are stored as raw ints with no validation. Ordering
			// by priority, if any, happens outside this method.
			if (jsonData.TryGetValue("drawing_priority", out json4)) model.DrawingPriority = (int)json4;
			return model;
		}

		public static System.Collections.Generic.List<global::Solleren.TSS.RPC.MiniMapIconInfo> Create(this global::LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<global::Solleren.TSS.RPC.MiniMapIconInfo> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) return null;
			var models = new System.Collections.Generic.List<global::Solleren.TSS.RPC.MiniMapIconInfo>();
			for (int i = 0; i < jsonData.Count; i++) models.Add(jsonData[i].Create((global::Solleren.TSS.RPC.MiniMapIconInfo)null));
			return models;
		}

		public static string ToJson(this global::Solleren.TSS.RPC.NPCCardCharacterMaster item) { return item != null ? item.ToString() : "null"; }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::Solleren.TSS.RPC.NPCCardCharacterMaster item) { return global::LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::System.Collections.Generic.IEnumerable<global::Solleren.TSS.RPC.NPCCardCharacterMaster> list) { return ToJsonData(list, x => x.ToJsonData()); }

		/// <summary>
		/// Combines scalar casts, the enum overloads of Create for rarity and element, and a number
		/// read that accepts either a double or an int for cost.
		/// </summary>
		public static global::Solleren.TSS.RPC.NPCCardCharacterMaster Create(this global::LitJson.Solleren.JsonData jsonData, global::Solleren.TSS.RPC.NPCCardCharacterMaster dummy)
		{
			if (jsonData == null || !jsonData.IsObject) return null;
			var model = new global::Solleren.TSS.RPC.NPCCardCharacterMaster();
			global::LitJson.Solleren.JsonData json;
			// Here card_number is read as a plain int, whereas MedalPrizeItem reads the same key
			// as int? and sets null when it is missing.
			if (jsonData.TryGetValue("card_number", out json)) model.CardNumber = (int)json;
			global::LitJson.Solleren.JsonData json2;
			// character_id and character_name are independent keys. A payload with only one of
			// them still yields a model with the other at its constructor value.
			if (jsonData.TryGetValue("character_id", out json2)) model.CharacterId = (int)json2;
			global::LitJson.Solleren.JsonData json3;
			if (jsonData.TryGetValue("character_name", out json3)) model.CharacterName = (string)json3;
			global::LitJson.Solleren.JsonData json4;
			// default(Rarity) here, and Element.None below, only pick the enum overloads of Create
			// by their static type.
			if (jsonData.TryGetValue("rarity", out json4)) model.Rarity = json4.Create(default(global::Solleren.TSS.RPC.Rarity));
			global::LitJson.Solleren.JsonData json5;
			// The server may send cost as a fractional or a whole number, so the stored JSON type
			// is checked before casting. "cost": 2.5 takes the double branch and stays 2.5.
			// "cost": 3 is not IsDouble, so it is read as an int and widened to 3.0 on assignment.
			if (jsonData.TryGetValue("cost", out json5)) { if (json5 != null && json5.IsDouble) model.Cost = (double)json5; else model.Cost = (int)json5; }
			global::LitJson.Solleren.JsonData json6;
			// element is converted by the Element overload of Create, like rarity. Neither enum
			// field has an else branch, so a missing key keeps the constructor value.
			if (jsonData.TryGetValue("element", out json6)) model.Element = json6.Create(global::Solleren.TSS.RPC.Element.None);
			return model;
		}

		public static System.Collections.Generic.List<global::Solleren.TSS.RPC.NPCCardCharacterMaster> Create(this global::LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<global::Solleren.TSS.RPC.NPCCardCharacterMaster> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) return null;
			var models = new System.Collections.Generic.List<global::Solleren.TSS.RPC.NPCCardCharacterMaster>();
			for (int i = 0; i < jsonData.Count; i++) models.Add(jsonData[i].Create((global::Solleren.TSS.RPC.NPCCardCharacterMaster)null));
			return models;
		}

		public static string ToJson(this global::Solleren.TSS.RPC.NewInfoNotification item) { return item != null ? item.ToString() : "null"; }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::Solleren.TSS.RPC.NewInfoNotification item) { return global::LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::System.Collections.Generic.IEnumerable<global::Solleren.TSS.RPC.NewInfoNotification> list) { return ToJsonData(list, x => x.ToJsonData()); }

		/// <summary>
		/// Reads three bool flags, five int counters, one nullable bool and one further bool. Each
		/// key is looked up on its own, so a partial notification still builds a model.
		/// </summary>
		public static global::Solleren.TSS.RPC.NewInfoNotification Create(this global::LitJson.Solleren.JsonData jsonData, global::Solleren.TSS.RPC.NewInfoNotification dummy)
		{
			if (jsonData == null || !jsonData.IsObject) return null;
			var model = new global::Solleren.TSS.RPC.NewInfoNotification();
			global::LitJson.Solleren.JsonData json;
			if (jsonData.TryGetValue("enemy_me", out json)) model.EnemyMe = (bool)json;
			global::LitJson.Solleren.JsonData json2;
			if (jsonData.TryGetValue("enemy_leader", out json2)) model.EnemyLeader = (bool)json2;
			global::LitJson.Solleren.JsonData json3;
			if (jsonData.TryGetValue("enemy_executive", out json3)) model.EnemyExecutive = (bool)json3;
			global::LitJson.Solleren.JsonData json4;
			// mail, report, base_capture and presents are cast to int as sent. No sum or clamping
			// is applied, so a count of 0 is stored as 0.
			if (jsonData.TryGetValue("mail", out json4)) model.Mail = (int)json4;
			global::LitJson.Solleren.JsonData json5;
			if (jsonData.TryGetValue("report", out json5)) model.Report = (int)json5;
			global::LitJson.Solleren.JsonData json6;
			if (jsonData.TryGetValue("base_capture", out json6)) model.BaseCapture = (int)json6;
			global::LitJson.Solleren.JsonData json7;
			// reload_time is stored as the raw int from the server, with no unit conversion in
			// this method.
			if (jsonData.TryGetValue("reload_time", out json7)) model.ReloadTime = (int)json7;
			global::LitJson.Solleren.JsonData json8;
			if (jsonData.TryGetValue("presents", out json8)) model.Presents = (int)json8;
			global::LitJson.Solleren.JsonData json9;
			// Unlike the other flags in this object, has_picture_box_reward is a bool?. A missing
			// key means null, not false, so "unknown" stays distinct from "no reward".
			if (jsonData.TryGetValue("has_picture_box_reward", out json9)) model.HasPictureBoxReward = (bool?)json9;
			else model.HasPictureBoxReward = null;
			global::LitJson.Solleren.JsonData json10;
			// has_removed_territory_by_alliance_post is a plain bool with no else branch. Unlike
			// has_picture_box_reward above, a missing key keeps the constructor value instead of
			// null.
			if (jsonData.TryGetValue("has_removed_territory_by_alliance_post", out json10)) model.HasRemovedTerritoryByAlliancePost = (bool)json10;
			return model;
		}

		public static System.Collections.Generic.List<global::Solleren.TSS.RPC.NewInfoNotification> Create(this global::LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<global::Solleren.TSS.RPC.NewInfoNotification> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) return null;
			var models = new System.Collections.Generic.List<global::Solleren.TSS.RPC.NewInfoNotification>();
			for (int i = 0; i < jsonData.Count; i++) models.Add(jsonData[i].Create((global::Solleren.TSS.RPC.NewInfoNotification)null));
			return models;
		}

		public static string ToJson(this global::Solleren.TSS.RPC.OneLineMessage item) { return item != null ? item.ToString() : "null"; }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::Solleren.TSS.RPC.OneLineMessage item) { return global::LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::System.Collections.Generic.IEnumerable<global::Solleren.TSS.RPC.OneLineMessage> list) { return ToJsonData(list, x => x.ToJsonData()); }

		/// <summary>
		/// OneLineMessage has five keys. Only author_id and body_html are reset to null when
		/// absent, and the other three keep their constructor values.
		/// </summary>
		public static global::Solleren.TSS.RPC.OneLineMessage Create(this global::LitJson.Solleren.JsonData jsonData, global::Solleren.TSS.RPC.OneLineMessage dummy)
		{
			if (jsonData == null || !jsonData.IsObject) return null;
			var model = new global::Solleren.TSS.RPC.OneLineMessage();
			global::LitJson.Solleren.JsonData json;
			// message_id is a plain int, so a missing key leaves the constructor value. author_id
			// next is nullable and explicitly nulled.
			if (jsonData.TryGetValue("message_id", out json)) model.MessageId = (int)json;
			global::LitJson.Solleren.JsonData json2;
			// author_id is nullable. When the key is missing, null is assigned rather than leaving
			// a number in place.
			if (jsonData.TryGetValue("author_id", out json2)) model.AuthorId = (int?)json2;
			else model.AuthorId = null;
			global::LitJson.Solleren.JsonData json3;
			if (jsonData.TryGetValue("title", out json3)) model.Title = (string)json3;
			global::LitJson.Solleren.JsonData json4;
			// The date is kept as the raw string sent by the server, and no parsing happens here.
			if (jsonData.TryGetValue("date", out json4)) model.Date = (string)json4;
			global::LitJson.Solleren.JsonData json5;
			if (jsonData.TryGetValue("body_text", out json5)) model.BodyText = (string)json5;
			global::LitJson.Solleren.JsonData json6;
			// body_html is the only text field here that is reset to null when its key is missing.
			// title, date and body_text keep their constructor values instead.
			if (jsonData.TryGetValue("body_html", out json6)) model.BodyHtml = (string)json6;
			else model.BodyHtml = null;
			return model;
		}

		public static System.Collections.Generic.List<global::Solleren.TSS.RPC.OneLineMessage> Create(this global::LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<global::Solleren.TSS.RPC.OneLineMessage> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) return null;
			var models = new System.Collections.Generic.List<global::Solleren.TSS.RPC.OneLineMessage>();
			for (int i = 0; i < jsonData.Count; i++) models.Add(jsonData[i].Create((global::Solleren.TSS.RPC.OneLineMessage)null));
			return models;
		}

		public static string ToJson(this global::Solleren.TSS.RPC.OperatedTerritoryInfo item) { return item != null ? item.ToString() : "null"; }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::Solleren.TSS.RPC.OperatedTerritoryInfo item) { return global::LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::System.Collections.Generic.IEnumerable<global::Solleren.TSS.RPC.OperatedTerritoryInfo> list) { return ToJsonData(list, x => x.ToJsonData()); }

		/// <summary>
		/// All three keys go through the same List&lt;Territory&gt; overload, so each list follows
		/// that overload's rules for its elements.
		/// </summary>
		public static global::Solleren.TSS.RPC.OperatedTerritoryInfo Create(this global::LitJson.Solleren.JsonData jsonData, global::Solleren.TSS.RPC.OperatedTerritoryInfo dummy)
		{
			if (jsonData == null || !jsonData.IsObject) return null;
			var model = new global::Solleren.TSS.RPC.OperatedTerritoryInfo();
			global::LitJson.Solleren.JsonData json;
			// A missing key gives null while an empty array gives an empty list, so consumers of
			// RemovingTerritory, RemovedTerritory and CanceledTerritory have to handle both. Each
			// of the three keys is independent: any one can be null while the others hold lists.
			if (jsonData.TryGetValue("removing_territory", out json)) model.RemovingTerritory = json.Create((System.Collections.Generic.List<global::Solleren.TSS.RPC.Territory>)null);
			else model.RemovingTerritory = null;
			global::LitJson.Solleren.JsonData json2;
			if (jsonData.TryGetValue("removed_territory", out json2)) model.RemovedTerritory = json2.Create((System.Collections.Generic.List<global::Solleren.TSS.RPC.Territory>)null);
			else model.RemovedTerritory = null;
			global::LitJson.Solleren.JsonData json3;
			if (jsonData.TryGetValue("canceled_territory", out json3)) model.CanceledTerritory = json3.Create((System.Collections.Generic.List<global::Solleren.TSS.RPC.Territory>)null);
			else model.CanceledTerritory = null;
			return model;
		}

		public static System.Collections.Generic.List<global::Solleren.TSS.RPC.OperatedTerritoryInfo> Create(this global::LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<global::Solleren.TSS.RPC.OperatedTerritoryInfo> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) return null;
			var models = new System.Collections.Generic.List<global::Solleren.TSS.RPC.OperatedTerritoryInfo>();
			for (int i = 0; i < jsonData.Count; i++) models.Add(jsonData[i].Create((global::Solleren.TSS.RPC.OperatedTerritoryInfo)null));
			return models;
		}

		public static string ToJson(this global::Solleren.TSS.RPC.OpponentDuelDeck item) { return item != null ? item.ToString() : "null"; }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::Solleren.TSS.RPC.OpponentDuelDeck item) { return global::LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::System.Collections.Generic.IEnumerable<global::Solleren.TSS.RPC.OpponentDuelDeck> list) { return ToJsonData(list, x => x.ToJsonData()); }

		/// <summary>
		/// Reads a deck entry: the card_number array plus two int scalars.
		/// </summary>
		public static global::Solleren.TSS.RPC.OpponentDuelDeck Create(this global::LitJson.Solleren.JsonData jsonData, global::Solleren.TSS.RPC.OpponentDuelDeck dummy)
		{
			if (jsonData == null || !jsonData.IsObject) return null;
			var model = new global::Solleren.TSS.RPC.OpponentDuelDeck();
			// For "card_number": [101, null, 205], the round trip through JSON text gives a
			// three-entry List<int?> of 101, null and 205, with indexes matching the array
			// positions.
			global::LitJson.Solleren.JsonData json;
			// card_number is written back to JSON text and mapped into List<int?> so that null
			// elements in the array are kept as null entries. If the key exists but TryGetValue
			// yields null, CardNumber keeps its constructor value. Only a missing key assigns
			// null.
			if (jsonData.TryGetValue("card_number", out json)) { if (json != null) model.CardNumber = global::LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<int?>>(json.ToJson()); }
			else model.CardNumber = null;
			global::LitJson.Solleren.JsonData json2;
			// formation_id and combat_power are plain ints with no else branch. Either can be
			// absent while CardNumber is still filled.
			if (jsonData.TryGetValue("formation_id", out json2)) model.FormationId = (int)json2;
			global::LitJson.Solleren.JsonData json3;
			if (jsonData.TryGetValue("combat_power", out json3)) model.CombatPower = (int)json3;
			return model;
		}

		public static System.Collections.Generic.List<global::Solleren.TSS.RPC.OpponentDuelDeck> Create(this global::LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<global::Solleren.TSS.RPC.OpponentDuelDeck> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) return null;
			var models = new System.Collections.Generic.List<global::Solleren.TSS.RPC.OpponentDuelDeck>();
			for (int i = 0; i < jsonData.Count; i++) models.Add(jsonData[i].Create((global::Solleren.TSS.RPC.OpponentDuelDeck)null));
			return models;
		}

		public static string ToJson(this global::Solleren.TSS.RPC.PersonalWarScore item) { return item != null ? item.ToString() : "null"; }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::Solleren.TSS.RPC.PersonalWarScore item) { return global::LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::System.Collections.Generic.IEnumerable<global::Solleren.TSS.RPC.PersonalWarScore> list) { return ToJsonData(list, x => x.ToJsonData()); }

		/// <summary>
		/// Reads four independent scalar keys. A missing one keeps the constructor value, and
		/// non-object input returns null.
		/// </summary>
		public static global::Solleren.TSS.RPC.PersonalWarScore Create(this global::LitJson.Solleren.JsonData jsonData, global::Solleren.TSS.RPC.PersonalWarScore dummy)
		{
			if (jsonData == null || !jsonData.IsObject) return null;
			var model = new global::Solleren.TSS.RPC.PersonalWarScore();
			global::LitJson.Solleren.JsonData json;
			if (jsonData.TryGetValue("score", out json)) model.Score = (int)json;
			global::LitJson.Solleren.JsonData json2;
			if (jsonData.TryGetValue("score_rank", out json2)) model.ScoreRank = (int)json2;
			global::LitJson.Solleren.JsonData json3;
			// score_evaluation is kept as a string, separate from the numeric score and
			// score_rank, so no link between them is checked here.
			if (jsonData.TryGetValue("score_evaluation", out json3)) model.ScoreEvaluation = (string)json3;
			global::LitJson.Solleren.JsonData json4;
			// is_best is a plain bool. If it is missing, the constructor value stands.
			if (jsonData.TryGetValue("is_best", out json4)) model.IsBest = (bool)json4;
			return model;
		}

		public static System.Collections.Generic.List<global::Solleren.TSS.RPC.PersonalWarScore> Create(this global::LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<global::Solleren.TSS.RPC.PersonalWarScore> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) return null;
			var models = new System.Collections.Generic.List<global::Solleren.TSS.RPC.PersonalWarScore>();
			for (int i = 0; i < jsonData.Count; i++) models.Add(jsonData[i].Create((global::Solleren.TSS.RPC.PersonalWarScore)null));
			return models;
		}

		public static string ToJson(this global::Solleren.TSS.RPC.PictureBoxRewardItem item) { return item != null ? item.ToString() : "null"; }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::Solleren.TSS.RPC.PictureBoxRewardItem item) { return global::LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::System.Collections.Generic.IEnumerable<global::Solleren.TSS.RPC.PictureBoxRewardItem> list) { return ToJsonData(list, x => x.ToJsonData()); }

		/// <summary>
		/// dialog_message keeps its constructor value when absent. The two card holder ints and
		/// reward_item are reset to null when absent.
		/// </summary>
		public static global::Solleren.TSS.RPC.PictureBoxRewardItem Create(this global::LitJson.Solleren.JsonData jsonData, global::Solleren.TSS.RPC.PictureBoxRewardItem dummy)
		{
			if (jsonData == null || !jsonData.IsObject) return null;
			var model = new global::Solleren.TSS.RPC.PictureBoxRewardItem();
			global::LitJson.Solleren.JsonData json;
			if (jsonData.TryGetValue("dialog_message", out json)) model.DialogMessage = (string)json;
			global::LitJson.Solleren.JsonData json2;
			// {"card_holder_reward_id": 7} with no card_holder_after_num gives CardHolderRewardId
			// 7 and CardHolderAfterNum null, since each nullable key is handled separately.
			if (jsonData.TryGetValue("card_holder_reward_id", out json2)) model.CardHolderRewardId = (int?)json2;
			else model.CardHolderRewardId = null;
			global::LitJson.Solleren.JsonData json3;
			if (jsonData.TryGetValue("card_holder_after_num", out json3)) model.CardHolderAfterNum = (int?)json3;
			else model.CardHolderAfterNum = null;
			global::LitJson.Solleren.JsonData json4;
			// reward_item is a nested object parsed by the RewardItem overload. A missing key sets
			// RewardItem to null.
			if (jsonData.TryGetValue("reward_item", out json4)) model.RewardItem = json4.Create((global::Solleren.TSS.RPC.RewardItem)null);
			else model.RewardItem = null;
			return model;
		}

		public static System.Collections.Generic.List<global::Solleren.TSS.RPC.PictureBoxRewardItem> Create(this global::LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<global::Solleren.TSS.RPC.PictureBoxRewardItem> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) return null;
			var models = new System.Collections.Generic.List<global::Solleren.TSS.RPC.PictureBoxRewardItem>();
			for (int i = 0; i < jsonData.Count; i++) models.Add(jsonData[i].Create((global::Solleren.TSS.RPC.PictureBoxRewardItem)null));
			return models;
		}

		public static string ToJson(this global::Solleren.TSS.RPC.Position item) { return item != null ? item.ToString() : "null"; }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::Solleren.TSS.RPC.Position item) { return global::LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::System.Collections.Generic.IEnumerable<global::Solleren.TSS.RPC.Position> list) { return ToJsonData(list, x => x.ToJsonData()); }

		/// <summary>
		/// Also used by MiniMapIconInfo for its position key, so changes to the keys read here
		/// affect how map icon positions are filled.
		/// </summary>
		public static global::Solleren.TSS.RPC.Position Create(this global::LitJson.Solleren.JsonData jsonData, global::Solleren.TSS.RPC.Position dummy)
		{
			if (jsonData == null || !jsonData.IsObject) return null;
			var model = new global::Solleren.TSS.RPC.Position();
			global::LitJson.Solleren.JsonData json;
			// x and y are read independently. If one is missing it keeps the constructor value, so
			// a Position built from {"x": 5} has X = 5 and Y at its default.
			if (jsonData.TryGetValue("x", out json)) model.X = (int)json;
			global::LitJson.Solleren.JsonData json2;
			// y is cast to int like x. A fractional value sent for either coordinate goes through
			// the same int cast as every other int field in this file.
			if (jsonData.TryGetValue("y", out json2)) model.Y = (int)json2;
			return model;
		}

		/// <summary>
		/// Follows the same array rules as the other list overloads, with each element handed to
		/// the Position reader above.
		/// </summary>
		public static System.Collections.Generic.List<global::Solleren.TSS.RPC.Position> Create(this global::LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<global::Solleren.TSS.RPC.Position> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) return null;
			var models = new System.Collections.Generic.List<global::Solleren.TSS.RPC.Position>();
			for (int i = 0; i < jsonData.Count; i++) models.Add(jsonData[i].Create((global::Solleren.TSS.RPC.Position)null));
			return models;
		}

		/// <summary>
		/// PresentItem's ToJson works like the others. A null item gives the text null, and
		/// otherwise PresentItem.ToString is taken as the JSON.
		/// </summary>
		public static string ToJson(this global::Solleren.TSS.RPC.PresentItem item) { return item != null ? item.ToString() : "null"; }

		public static global::LitJson.Solleren.JsonData ToJsonData(this global::Solleren.TSS.RPC.PresentItem item) { return global::LitJson.Solleren.JsonMapper.ToObject(item.ToString()); }

		/// <summary>
		/// The lambda binds to the single-item PresentItem overload because x is typed PresentItem.
		/// Each element therefore needs a non-null item whose ToString is valid JSON.
		/// </summary>
		public static global::LitJson.Solleren.JsonData ToJsonData(this global::System.Collections.Generic.IEnumerable<global::Solleren.TSS.RPC.PresentItem> list) { return ToJsonData(list, x => x.ToJsonData()); }
	}
}
