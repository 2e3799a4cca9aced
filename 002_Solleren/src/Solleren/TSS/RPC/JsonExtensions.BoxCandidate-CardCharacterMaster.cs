/*
 * Converts RPC model objects between LitJson JsonData trees and typed instances, with one group of
 * extension methods per model type. Going out, ToJson returns the item's ToString() text, or the
 * literal null for a null item. ToJsonData parses that same text back into a JsonData, and the
 * IEnumerable overload applies a single-item converter to each element. Coming in, each Create
 * overload takes a JsonData plus a typed argument it never reads, whose static type alone picks
 * the target type. It copies known snake_case keys into properties with explicit casts and calls
 * other Create overloads for nested objects and arrays. The methods share no state and may be
 * called in any order.
 */
namespace Solleren.TSS.RPC
{
	public static partial class JsonExtensions
    {

		/// <summary>
		/// Hands each BoxCandidate to a single-item ToJsonData through a selector lambda, so the
		/// rules for converting one element sit with that element's own converter.
		/// </summary>
		public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BoxCandidate> list) {
			return list.ToJsonData(x => x.ToJsonData());
		}
		/// <summary>
		/// The dummy argument is never read; only its static type matters. That is why callers
		/// write Create((BoxCandidate)null) to pick this overload over the list overload and the
		/// other element overloads that share the JsonData receiver.
		/// </summary>
		public static BoxCandidate Create(this LitJson.Solleren.JsonData jsonData, BoxCandidate dummy)    {
            // Returns null instead of throwing for a null receiver or any node that is not an
            // object (an array, number or string), so a malformed element becomes a null entry in
            // a list rather than an exception.
            if (jsonData == null || !jsonData.IsObject) { return null; }
            var ret = new BoxCandidate();
            // One scratch variable is reused by every TryGetValue below. Each lookup overwrites
            // it, so its value only means something inside the branch whose lookup just succeeded.
            LitJson.Solleren.JsonData __jd;
            // An absent key is skipped and the property keeps whatever the new instance starts
            // with. If a present value cannot be converted by the explicit cast, that failure goes
            // to the caller.
            if (jsonData.TryGetValue("lot_type", out __jd)) {
                ret.LotType = (int)__jd;
            }
            if (jsonData.TryGetValue("remove", out __jd)) {
                ret.Remove = (bool)__jd;
            }
            return ret;
        }

        /// <summary>
        /// This is the array counterpart. The list argument again only selects the overload, and a
        /// receiver that is not a JSON array gives null, not an empty list.
        /// </summary>
        public static System.Collections.Generic.List<BoxCandidate> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<BoxCandidate> dummy)    {
            if (jsonData == null || !jsonData.IsArray) { return null; }
            var ret = new System.Collections.Generic.List<BoxCandidate>();
            for (var i = 0; i < jsonData.Count; i++) {
                // Each element goes through the single-object Create, so an element that is not an
                // object is stored as a null entry instead of being dropped. For example,
                // [{"lot_type":1}, 7] gives a two-item list whose second item is null, which keeps
                // indices aligned with the source array.
                ret.Add(jsonData[i].Create((BoxCandidate)null));
            }
            return ret;
        }

		/// <summary>
		/// A null item becomes the JSON literal null. Otherwise the model's own ToString() is used
		/// as its JSON text, so this output is only as well-formed as that override.
		/// </summary>
		public static string ToJson(this BoxLot item) {
			return item != null ? item.ToString() : "null";
		}
		
		
		/// <summary>
		/// Makes a round trip through text: the item's ToString() output is parsed back into a
		/// JsonData tree. There is no null guard, so item must be non-null or the ToString() call
		/// throws a NullReferenceException.
		/// </summary>
		public static LitJson.Solleren.JsonData ToJsonData(this BoxLot item) {
			return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
		}
		
		/// <summary>
		/// Converts each lot with the parse-from-ToString path above, so any element that reaches
		/// the selector must be non-null.
		/// </summary>
		public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BoxLot> list) {
			return list.ToJsonData(x => x.ToJsonData());
		}
		/// <summary>
		/// Builds a BoxLot from an object node. The two UserPoint costs and the card list are
		/// decoded by calling their own Create overloads, while the scalar keys are cast directly.
		/// </summary>
		public static BoxLot Create(this LitJson.Solleren.JsonData jsonData, BoxLot dummy)    {
            if (jsonData == null || !jsonData.IsObject) { return null; }
            var ret = new BoxLot();
            LitJson.Solleren.JsonData __jd;
            if (jsonData.TryGetValue("lot_type", out __jd)) {
                ret.LotType = (int)__jd;
            }
            if (jsonData.TryGetValue("cost", out __jd)) {
                // Calls the overload picked by the UserPoint-typed null, so what a cost node must
                // look like is set by that overload, not here.
                ret.Cost = __jd.Create((UserPoint)null);
            }
            if (jsonData.TryGetValue("ream_lot_type", out __jd)) {
                ret.ReamLotType = (int)__jd;
            }
            if (jsonData.TryGetValue("ream_drawing_card_count", out __jd)) {
                ret.ReamDrawingCardCount = (int)__jd;
            }
            if (jsonData.TryGetValue("ream_cost", out __jd)) {
                ret.ReamCost = __jd.Create((UserPoint)null);
            }
            if (jsonData.TryGetValue("box_cards", out __jd)) {
                // Uses the List<BoxLotCard> overload further down, so box_cards must be an array.
                // Any other kind of node gives BoxCards a null value rather than an empty list.
                ret.BoxCards = __jd.Create((System.Collections.Generic.List<BoxLotCard>)null);
            }
            if (jsonData.TryGetValue("image_url", out __jd)) {
                ret.ImageUrl = (string)__jd;
            }
            return ret;
        }

        /// <summary>
        /// Used where a JSON array of lots is expected. A null or non-array receiver returns null,
        /// so callers must tell null apart from an empty list.
        /// </summary>
        public static System.Collections.Generic.List<BoxLot> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<BoxLot> dummy)    {
            if (jsonData == null || !jsonData.IsArray) { return null; }
            var ret = new System.Collections.Generic.List<BoxLot>();
            for (var i = 0; i < jsonData.Count; i++) {
                ret.Add(jsonData[i].Create((BoxLot)null));
            }
            return ret;
        }

		public static string ToJson(this BoxLotCard item) {
			return item != null ? item.ToString() : "null";
		}
		
		
		public static LitJson.Solleren.JsonData ToJsonData(this BoxLotCard item) {
			return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
		}
		
		public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BoxLotCard> list) {
			return list.ToJsonData(x => x.ToJsonData());
		}
		/// <summary>
		/// Reads only card_number and remain_num; any other keys in the node are ignored.
		/// </summary>
		public static BoxLotCard Create(this LitJson.Solleren.JsonData jsonData, BoxLotCard dummy)    {
            if (jsonData == null || !jsonData.IsObject) { return null; }
            var ret = new BoxLotCard();
            LitJson.Solleren.JsonData __jd;
            if (jsonData.TryGetValue("card_number", out __jd)) {
                ret.CardNumber = (int)__jd;
            }
            if (jsonData.TryGetValue("remain_num", out __jd)) {
                ret.RemainNum = (int)__jd;
            }
            return ret;
        }

        public static System.Collections.Generic.List<BoxLotCard> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<BoxLotCard> dummy)    {
            if (jsonData == null || !jsonData.IsArray) { return null; }
            var ret = new System.Collections.Generic.List<BoxLotCard>();
            for (var i = 0; i < jsonData.Count; i++) {
                ret.Add(jsonData[i].Create((BoxLotCard)null));
            }
            return ret;
        }

		public static string ToJson(this BoxLotInfo item) {
			return item != null ? item.ToString() : "null";
		}
		
		
		public static LitJson.Solleren.JsonData ToJsonData(this BoxLotInfo item) {
			return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
		}
		
		public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BoxLotInfo> list) {
			return list.ToJsonData(x => x.ToJsonData());
		}
		/// <summary>
		/// BoxLot ends up null both when box_lot is missing and when it is present but not an
		/// object, because the BoxLot Create check returns null for the latter.
		/// </summary>
		public static BoxLotInfo Create(this LitJson.Solleren.JsonData jsonData, BoxLotInfo dummy)    {
            if (jsonData == null || !jsonData.IsObject) { return null; }
            var ret = new BoxLotInfo();
            LitJson.Solleren.JsonData __jd;
            if (jsonData.TryGetValue("box_lot", out __jd)) {
                ret.BoxLot = __jd.Create((BoxLot)null);
            }
            else {
				// This explicit reset means a missing box_lot always gives null, whereas
				// box_change_count, which has no else branch, keeps the instance's initial value.
				ret.BoxLot = null;
			}
            if (jsonData.TryGetValue("box_change_count", out __jd)) {
                ret.BoxChangeCount = (int)__jd;
            }
            return ret;
        }

        public static System.Collections.Generic.List<BoxLotInfo> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<BoxLotInfo> dummy)    {
            if (jsonData == null || !jsonData.IsArray) { return null; }
            var ret = new System.Collections.Generic.List<BoxLotInfo>();
            for (var i = 0; i < jsonData.Count; i++) {
                ret.Add(jsonData[i].Create((BoxLotInfo)null));
            }
            return ret;
        }

		public static string ToJson(this BoxLotLineup item) {
			return item != null ? item.ToString() : "null";
		}
		
		
		public static LitJson.Solleren.JsonData ToJsonData(this BoxLotLineup item) {
			return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
		}
		
		public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BoxLotLineup> list) {
			return list.ToJsonData(x => x.ToJsonData());
		}
		/// <summary>
		/// Casts three int keys independently. A lineup node carrying only card_number still yields
		/// an instance, with the other two fields at their initial values.
		/// </summary>
		public static BoxLotLineup Create(this LitJson.Solleren.JsonData jsonData, BoxLotLineup dummy)    {
            if (jsonData == null || !jsonData.IsObject) { return null; }
            var ret = new BoxLotLineup();
            LitJson.Solleren.JsonData __jd;
            if (jsonData.TryGetValue("card_number", out __jd)) {
                ret.CardNumber = (int)__jd;
            }
            if (jsonData.TryGetValue("total_num", out __jd)) {
                ret.TotalNum = (int)__jd;
            }
            if (jsonData.TryGetValue("show_type", out __jd)) {
                ret.ShowType = (int)__jd;
            }
            return ret;
        }

        public static System.Collections.Generic.List<BoxLotLineup> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<BoxLotLineup> dummy)    {
            if (jsonData == null || !jsonData.IsArray) { return null; }
            var ret = new System.Collections.Generic.List<BoxLotLineup>();
            for (var i = 0; i < jsonData.Count; i++) {
                ret.Add(jsonData[i].Create((BoxLotLineup)null));
            }
            return ret;
        }

		public static string ToJson(this BoxLotMaster item) {
			return item != null ? item.ToString() : "null";
		}
		
		
		public static LitJson.Solleren.JsonData ToJsonData(this BoxLotMaster item) {
			return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
		}
		
		public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BoxLotMaster> list) {
			return list.ToJsonData(x => x.ToJsonData());
		}
		public static BoxLotMaster Create(this LitJson.Solleren.JsonData jsonData, BoxLotMaster dummy)    {
            if (jsonData == null || !jsonData.IsObject) { return null; }
            var ret = new BoxLotMaster();
            LitJson.Solleren.JsonData __jd;
            if (jsonData.TryGetValue("lot_type", out __jd)) {
                ret.LotType = (int)__jd;
            }
            if (jsonData.TryGetValue("name", out __jd)) {
                ret.Name = (string)__jd;
            }
            // Decodes the lineup through the BoxLotLineup list overload, the same nesting of a
            // list inside an object that BoxLot uses for box_cards.
            if (jsonData.TryGetValue("lineup", out __jd)) {
                ret.Lineup = __jd.Create((System.Collections.Generic.List<BoxLotLineup>)null);
            }
            return ret;
        }

        public static System.Collections.Generic.List<BoxLotMaster> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<BoxLotMaster> dummy)    {
            if (jsonData == null || !jsonData.IsArray) { return null; }
            var ret = new System.Collections.Generic.List<BoxLotMaster>();
            for (var i = 0; i < jsonData.Count; i++) {
                ret.Add(jsonData[i].Create((BoxLotMaster)null));
            }
            return ret;
        }

		public static string ToJson(this CPPurchaseLimit item) {
			return item != null ? item.ToString() : "null";
		}
		
		
		public static LitJson.Solleren.JsonData ToJsonData(this CPPurchaseLimit item) {
			return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
		}
		
		public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CPPurchaseLimit> list) {
			return list.ToJsonData(x => x.ToJsonData());
		}
		public static CPPurchaseLimit Create(this LitJson.Solleren.JsonData jsonData, CPPurchaseLimit dummy)    {
            if (jsonData == null || !jsonData.IsObject) { return null; }
            var ret = new CPPurchaseLimit();
            LitJson.Solleren.JsonData __jd;
            if (jsonData.TryGetValue("age", out __jd)) {
                ret.Age = (int)__jd;
            }
            if (jsonData.TryGetValue("amount", out __jd)) {
                // amount is read with a string cast while age is read as an int, so the two keys
                // expect different kinds of JSON value.
                ret.Amount = (string)__jd;
            }
            return ret;
        }

        public static System.Collections.Generic.List<CPPurchaseLimit> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<CPPurchaseLimit> dummy)    {
            if (jsonData == null || !jsonData.IsArray) { return null; }
            var ret = new System.Collections.Generic.List<CPPurchaseLimit>();
            for (var i = 0; i < jsonData.Count; i++) {
                ret.Add(jsonData[i].Create((CPPurchaseLimit)null));
            }
            return ret;
        }

		public static string ToJson(this CampaignInfo item) {
			return item != null ? item.ToString() : "null";
		}
		
		
		public static LitJson.Solleren.JsonData ToJsonData(this CampaignInfo item) {
			return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
		}
		
		public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CampaignInfo> list) {
			return list.ToJsonData(x => x.ToJsonData());
		}
		public static CampaignInfo Create(this LitJson.Solleren.JsonData jsonData, CampaignInfo dummy)    {
            if (jsonData == null || !jsonData.IsObject) { return null; }
            var ret = new CampaignInfo();
            LitJson.Solleren.JsonData __jd;
            // update_date is kept as the raw string from the node; no date parsing happens here.
            if (jsonData.TryGetValue("update_date", out __jd)) {
                ret.UpdateDate = (string)__jd;
            }
            return ret;
        }

        public static System.Collections.Generic.List<CampaignInfo> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<CampaignInfo> dummy)    {
            if (jsonData == null || !jsonData.IsArray) { return null; }
            var ret = new System.Collections.Generic.List<CampaignInfo>();
            for (var i = 0; i < jsonData.Count; i++) {
                ret.Add(jsonData[i].Create((CampaignInfo)null));
            }
            return ret;
        }

		public static string ToJson(this CardAbilityMaster item) {
			return item != null ? item.ToString() : "null";
		}
		
		
		public static LitJson.Solleren.JsonData ToJsonData(this CardAbilityMaster item) {
			return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
		}
		
		public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CardAbilityMaster> list) {
			return list.ToJsonData(x => x.ToJsonData());
		}
		/// <summary>
		/// Decodes an ability entry. The two status keys are optional and, unlike the other four
		/// keys, are reset to null when absent.
		/// </summary>
		public static CardAbilityMaster Create(this LitJson.Solleren.JsonData jsonData, CardAbilityMaster dummy)    {
            if (jsonData == null || !jsonData.IsObject) { return null; }
            var ret = new CardAbilityMaster();
            LitJson.Solleren.JsonData __jd;
            if (jsonData.TryGetValue("ability_id", out __jd)) {
                ret.AbilityId = (int)__jd;
            }
            if (jsonData.TryGetValue("ability_name", out __jd)) {
                ret.AbilityName = (string)__jd;
            }
            if (jsonData.TryGetValue("ability_rank", out __jd)) {
                ret.AbilityRank = (int)__jd;
            }
            if (jsonData.TryGetValue("ability_comment", out __jd)) {
                ret.AbilityComment = (string)__jd;
            }
            if (jsonData.TryGetValue("status_key", out __jd)) {
                ret.StatusKey = (int?)__jd;
            }
            else {
				// A missing status_key gives null rather than zero, so consumers can tell an
				// absent key from a zero value.
				ret.StatusKey = null;
			}
            if (jsonData.TryGetValue("status_value", out __jd)) {
                // status_value may be whole or fractional. A double node such as 1.5 takes the
                // double? conversion, while any other node, for example 3, takes the int?
                // conversion. Checking IsDouble first picks the conversion that matches the kind
                // of number stored.
                if (__jd != null && __jd.IsDouble) {
					ret.StatusValue = (double?)__jd;
				}
				else {
					ret.StatusValue = (int?)__jd;
				}
            }
            else {
				// A missing status_value also ends up null, matching status_key.
				ret.StatusValue = null;
			}
            return ret;
        }

        public static System.Collections.Generic.List<CardAbilityMaster> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<CardAbilityMaster> dummy)    {
            if (jsonData == null || !jsonData.IsArray) { return null; }
            var ret = new System.Collections.Generic.List<CardAbilityMaster>();
            for (var i = 0; i < jsonData.Count; i++) {
                ret.Add(jsonData[i].Create((CardAbilityMaster)null));
            }
            return ret;
        }

		public static string ToJson(this CardAndHp item) {
			return item != null ? item.ToString() : "null";
		}
		
		
		public static LitJson.Solleren.JsonData ToJsonData(this CardAndHp item) {
			return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
		}
		
		public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CardAndHp> list) {
			return list.ToJsonData(x => x.ToJsonData());
		}
		/// <summary>
		/// card_number, max_hp and hp are copied as ints with no check against each other, so an hp
		/// above max_hp passes through as given.
		/// </summary>
		public static CardAndHp Create(this LitJson.Solleren.JsonData jsonData, CardAndHp dummy)    {
            if (jsonData == null || !jsonData.IsObject) { return null; }
            var ret = new CardAndHp();
            LitJson.Solleren.JsonData __jd;
            if (jsonData.TryGetValue("card_number", out __jd)) {
                ret.CardNumber = (int)__jd;
            }
            if (jsonData.TryGetValue("max_hp", out __jd)) {
                ret.MaxHp = (int)__jd;
            }
            if (jsonData.TryGetValue("hp", out __jd)) {
                ret.Hp = (int)__jd;
            }
            return ret;
        }

        public static System.Collections.Generic.List<CardAndHp> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<CardAndHp> dummy)    {
            if (jsonData == null || !jsonData.IsArray) { return null; }
            var ret = new System.Collections.Generic.List<CardAndHp>();
            for (var i = 0; i < jsonData.Count; i++) {
                ret.Add(jsonData[i].Create((CardAndHp)null));
            }
            return ret;
        }

		public static string ToJson(this CardCharacter item) {
			return item != null ? item.ToString() : "null";
		}
		
		
		public static LitJson.Solleren.JsonData ToJsonData(this CardCharacter item) {
			return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
		}
		
		public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CardCharacter> list) {
			return list.ToJsonData(x => x.ToJsonData());
		}
		/// <summary>
		/// Scalar ints and bools are cast directly, optional fields use nullable casts and are set
		/// to null when their key is missing, numeric arrays are rebuilt through JsonMapper, and
		/// skill is decoded through the Skill list overload.
		/// </summary>
		public static CardCharacter Create(this LitJson.Solleren.JsonData jsonData, CardCharacter dummy)    {
            if (jsonData == null || !jsonData.IsObject) { return null; }
            var ret = new CardCharacter();
            LitJson.Solleren.JsonData __jd;
            if (jsonData.TryGetValue("card_number", out __jd)) {
                ret.CardNumber = (int)__jd;
            }
            if (jsonData.TryGetValue("card_id", out __jd)) {
                ret.CardId = (int)__jd;
            }
            if (jsonData.TryGetValue("morale", out __jd)) {
                ret.Morale = (int)__jd;
            }
            if (jsonData.TryGetValue("union_count", out __jd)) {
                ret.UnionCount = (int)__jd;
            }
            if (jsonData.TryGetValue("arousal_count", out __jd)) {
                ret.ArousalCount = (int)__jd;
            }
            if (jsonData.TryGetValue("duel_registered", out __jd)) {
                ret.DuelRegistered = (bool)__jd;
            }
            if (jsonData.TryGetValue("chain_duel_registered", out __jd)) {
                // When the key is absent, ChainDuelRegistered is set to null rather than false, so
                // a flag that was not sent stays distinct from an explicit false.
                ret.ChainDuelRegistered = (bool?)__jd;
            }
            else {
				ret.ChainDuelRegistered = null;
			}
            // status is read only when the key exists and its node is non-null. Otherwise Status
            // keeps its initial value, because no else branch resets it.
            if (jsonData.TryGetValue("status", out __jd) && __jd != null) {
				// The subtree is serialized back to text and deserialized as List<double>; for
				// example [2.5, 4.0] becomes a two-element list. Going through text lets
				// JsonMapper type the elements instead of a hand-written loop.
				ret.Status = LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<double>>(__jd.ToJson());
			}
            // There are three outcomes. A missing key sets BonusStatus to null, a present key with
            // a null node leaves it at its initial value, and a present array is rebuilt as
            // List<double?>, a type whose entries may themselves be null.
            if (jsonData.TryGetValue("bonus_status", out __jd)) {
                if (__jd != null) {
					ret.BonusStatus = LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<double?>>(__jd.ToJson());
				}
            }
            else {
				ret.BonusStatus = null;
			}
            if (jsonData.TryGetValue("war_is_tactics_effect", out __jd)) {
                if (__jd != null) {
					ret.WarIsTacticsEffect = LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<bool?>>(__jd.ToJson());
				}
            }
            else {
				ret.WarIsTacticsEffect = null;
			}
            // A missing limit_break_level becomes null, unlike the int fields around it that keep
            // their initial value.
            if (jsonData.TryGetValue("limit_break_level", out __jd)) {
                ret.LimitBreakLevel = (int?)__jd;
            }
            else {
				ret.LimitBreakLevel = null;
			}
            // Element and state resistances use List<int?>, with the same text round trip and the
            // same missing, null and present handling as bonus_status.
            if (jsonData.TryGetValue("element_resistance", out __jd)) {
                if (__jd != null) {
					ret.ElementResistance = LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<int?>>(__jd.ToJson());
				}
            }
            else {
				ret.ElementResistance = null;
			}
            if (jsonData.TryGetValue("state_resistance", out __jd)) {
                if (__jd != null) {
					ret.StateResistance = LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<int?>>(__jd.ToJson());
				}
            }
            else {
				ret.StateResistance = null;
			}
            // ability_id and troop_count are plain int casts with no else branch, so when missing
            // they keep the instance's initial value instead of being set to null.
            if (jsonData.TryGetValue("ability_id", out __jd)) {
                ret.AbilityId = (int)__jd;
            }
            if (jsonData.TryGetValue("troop_count", out __jd)) {
                ret.TroopCount = (int)__jd;
            }
            // Recovery timestamps stay as strings. last_recovery_hp_date and
            // last_recovery_morale_date have no else branch, whereas each full_recovery_* date and
            // last_recovery_troop_date is reset to null when missing.
            if (jsonData.TryGetValue("last_recovery_hp_date", out __jd)) {
                ret.LastRecoveryHpDate = (string)__jd;
            }
            if (jsonData.TryGetValue("full_recovery_hp_date", out __jd)) {
                ret.FullRecoveryHpDate = (string)__jd;
            }
            else {
				ret.FullRecoveryHpDate = null;
			}
            if (jsonData.TryGetValue("last_recovery_morale_date", out __jd)) {
                ret.LastRecoveryMoraleDate = (string)__jd;
            }
            if (jsonData.TryGetValue("full_recovery_morale_date", out __jd)) {
                ret.FullRecoveryMoraleDate = (string)__jd;
            }
            else {
				ret.FullRecoveryMoraleDate = null;
			}
            if (jsonData.TryGetValue("last_recovery_troop_date", out __jd)) {
                ret.LastRecoveryTroopDate = (string)__jd;
            }
            else {
				ret.LastRecoveryTroopDate = null;
			}
            if (jsonData.TryGetValue("full_recovery_troop_date", out __jd)) {
                ret.FullRecoveryTroopDate = (string)__jd;
            }
            else {
				ret.FullRecoveryTroopDate = null;
			}
            // The three boost flags are nullable bools that are reset to null when absent, the
            // same as chain_duel_registered.
            if (jsonData.TryGetValue("is_boost_recovery_hp", out __jd)) {
                ret.IsBoostRecoveryHp = (bool?)__jd;
            }
            else {
				ret.IsBoostRecoveryHp = null;
			}
            if (jsonData.TryGetValue("is_boost_recovery_morale", out __jd)) {
                ret.IsBoostRecoveryMorale = (bool?)__jd;
            }
            else {
				ret.IsBoostRecoveryMorale = null;
			}
            if (jsonData.TryGetValue("is_boost_recovery_troop", out __jd)) {
                ret.IsBoostRecoveryTroop = (bool?)__jd;
            }
            else {
				ret.IsBoostRecoveryTroop = null;
			}
            // war_max_bonus_status follows the bonus_status pattern exactly, including entries
            // typed as double?.
            if (jsonData.TryGetValue("war_max_bonus_status", out __jd)) {
                if (__jd != null) {
					ret.WarMaxBonusStatus = LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<double?>>(__jd.ToJson());
				}
            }
            else {
				ret.WarMaxBonusStatus = null;
			}
            // protect_flg uses a non-nullable bool cast and has no null reset, so a missing key
            // keeps the initial value, unlike the boost flags.
            if (jsonData.TryGetValue("protect_flg", out __jd)) {
                ret.ProtectFlg = (bool)__jd;
            }
            // Calls the Create overload chosen by the List<Skill>-typed null, the same nesting
            // used for box_cards and lineup.
            if (jsonData.TryGetValue("skill", out __jd)) {
                ret.Skill = __jd.Create((System.Collections.Generic.List<Skill>)null);
            }
            return ret;
        }

        public static System.Collections.Generic.List<CardCharacter> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<CardCharacter> dummy)    {
            if (jsonData == null || !jsonData.IsArray) { return null; }
            var ret = new System.Collections.Generic.List<CardCharacter>();
            for (var i = 0; i < jsonData.Count; i++) {
                // Each character element reuses the decoder above, so the rules for missing and
                // null fields apply the same way to every entry of the array.
                ret.Add(jsonData[i].Create((CardCharacter)null));
            }
            return ret;
        }

		/// <summary>
		/// Uses the same null-to-literal rule as the other ToJson methods: ToString() is only
		/// called on a non-null master.
		/// </summary>
		public static string ToJson(this CardCharacterMaster item) {
			return item != null ? item.ToString() : "null";
		}
		
		
		/// <summary>
		/// Parses the master's ToString() text into a JsonData; callers must pass a non-null item.
		/// </summary>
		public static LitJson.Solleren.JsonData ToJsonData(this CardCharacterMaster item) {
			return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
		}
		
		/// <summary>
		/// Applies the single-item converter above to the masters in the sequence. Any null element
		/// that reaches it throws from its ToString() call.
		/// </summary>
		public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CardCharacterMaster> list) {
			return list.ToJsonData(x => x.ToJsonData());
		}
	}
}
