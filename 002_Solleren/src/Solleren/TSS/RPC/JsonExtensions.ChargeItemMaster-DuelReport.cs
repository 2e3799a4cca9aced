/*
 * Converts between LitJson.Solleren.JsonData trees and a set of RPC data types, in both
 * directions. Reading goes through Create overloads on JsonData. Each object overload copies known
 * keys into a new instance and ignores any other keys. Each list overload runs the object overload
 * on every array element, and nested fields call further Create overloads, so one call can build a
 * whole tree. The second Create argument is never read: callers pass a null cast to the wanted
 * type, and that static type picks the overload. Writing relies on a type's ToString producing
 * JSON text, which ToJson returns as is and ToJsonData parses back into a JsonData tree.
 */
namespace Solleren.TSS.RPC
{
    /// <summary>渡された JSON で表される各種をインスタンス化するための Extension クラスです。</summary>
    public static partial class JsonExtensions
    {
        /// <summary>与えられた JSON インスタンスから ChargeItemMaster インスタンスを生成する。</summary>
        public static ChargeItemMaster Create(this LitJson.Solleren.JsonData jsonData, ChargeItemMaster dummy)
        {
            // A null node, or one holding anything other than a JSON object (array, string,
            // number, boolean), yields null rather than a partly filled instance, so callers and
            // the list readers must expect null back.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            // Required fields whose keys are absent are not touched, so they keep whatever the
            // ChargeItemMaster constructor assigns; only the optional fields further down are
            // reset to null explicitly.
            ChargeItemMaster instance = new ChargeItemMaster();
            // One scratch variable serves every TryGetValue call; each lookup overwrites it, so
            // its content is only meaningful inside the branch right after a successful lookup.
            LitJson.Solleren.JsonData value;
            if (jsonData.TryGetValue("charge_item_id", out value))
            {
                // The int comes from the explicit conversion that JsonData defines, so the node
                // under this key must hold a value that conversion accepts.
                instance.ChargeItemId = (int)value;
            }
            if (jsonData.TryGetValue("charge_item_name", out value))
            {
                instance.ChargeItemName = (string)value;
            }
            if (jsonData.TryGetValue("price", out value))
            {
                // Price is read as an int here, while the CpProductMaster reader below reads its
                // own price key as a string, so the two price fields are not interchangeable.
                instance.Price = (int)value;
            }
            if (jsonData.TryGetValue("is_sold", out value))
            {
                instance.IsSold = (bool)value;
            }
            if (jsonData.TryGetValue("valid_days", out value))
            {
                // The nullable cast is paired with an else branch, which marks valid_days as
                // optional: a missing key is stored as null rather than left to the constructor.
                instance.ValidDays = (int?)value;
            }
            else
            {
                // Setting null on a missing key is the pattern that separates optional keys from
                // required ones, which are simply skipped when absent.
                instance.ValidDays = null;
            }
            if (jsonData.TryGetValue("charge_item_comment", out value))
            {
                // The comment text is copied as the raw JSON string; no trimming or decoding
                // happens here.
                instance.ChargeItemComment = (string)value;
            }
            else
            {
                instance.ChargeItemComment = null;
            }
            if (jsonData.TryGetValue("group_id", out value))
            {
                // Example: {"charge_item_id":3,"price":120} yields ChargeItemId 3 and Price 120;
                // ValidDays, ChargeItemComment and GroupId are null, and ChargeItemName and IsSold
                // keep their constructor values.
                instance.GroupId = (int?)value;
            }
            else
            {
                instance.GroupId = null;
            }
            return instance;
        }
        /// <summary>与えられた JSON インスタンスから List<ChargeItemMaster> インスタンスを生成する。</summary>
        public static System.Collections.Generic.List<ChargeItemMaster> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<ChargeItemMaster> dummy)
        {
            // Only an array node is accepted; an object, a scalar or a null node gives null, not
            // an empty list, so null and empty must be handled separately by callers.
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }
            // An empty JSON array skips the loop and returns this empty list.
            System.Collections.Generic.List<ChargeItemMaster> instance = new System.Collections.Generic.List<ChargeItemMaster>();
            // Walking by index over Count keeps the list in the same order as the JSON array.
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Elements that are not objects are not skipped: the object reader returns null
                // for them and that null is added. Example: [{"charge_item_id":1}, 7] yields a
                // two-element list whose second entry is null.
                instance.Add(jsonData[i].Create((ChargeItemMaster)null));
            }
            return instance;
        }
        /// <summary>インスタンスの値から表される Json 文字列を構築する。</summary>
        public static string ToJson(this ChargeStatus item)
        {
            // A null item gives the text null, which is itself valid JSON; for any other item the
            // result is only as valid as ChargeStatus.ToString makes it.
            return item != null ? item.ToString() : "null";
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this ChargeStatus item)
        {
            // There is no null check here, so a null item throws NullReferenceException from
            // ToString. The text is parsed into a new JsonData tree, so later edits to that tree
            // do not reach the item.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<ChargeStatus> list)
        {
            // Each element goes through the single-item ToJsonData above, so a null element in the
            // sequence meets the same non-null precondition.
            return list.ToJsonData((ChargeStatus x) => x.ToJsonData());
        }
        /// <summary>与えられた JSON インスタンスから ChargeStatus インスタンスを生成する。</summary>
        public static ChargeStatus Create(this LitJson.Solleren.JsonData jsonData, ChargeStatus dummy)
        {
            // Same guard as the other object readers: anything but a JSON object gives null.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            ChargeStatus instance = new ChargeStatus();
            LitJson.Solleren.JsonData value;
            // Neither ChargeStatus key is optional, so a missing key leaves the constructor value
            // instead of null.
            if (jsonData.TryGetValue("charge_group_id", out value))
            {
                instance.ChargeGroupId = (int)value;
            }
            if (jsonData.TryGetValue("valid_date", out value))
            {
                // ValidDate is kept as the raw string from the JSON; no date parsing or format
                // check happens here.
                instance.ValidDate = (string)value;
            }
            return instance;
        }
        /// <summary>与えられた JSON インスタンスから List<ChargeStatus> インスタンスを生成する。</summary>
        public static System.Collections.Generic.List<ChargeStatus> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<ChargeStatus> dummy)
        {
            // Non-array input gives null; an empty array gives an empty list.
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }
            System.Collections.Generic.List<ChargeStatus> instance = new System.Collections.Generic.List<ChargeStatus>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Non-object elements become null entries, as in the other list readers.
                instance.Add(jsonData[i].Create((ChargeStatus)null));
            }
            return instance;
        }
        /// <summary>インスタンスの値から表される Json 文字列を構築する。</summary>
        public static string ToJson(this CollaboLot item)
        {
            // Returns the text null for a null CollaboLot, otherwise its ToString output.
            return item != null ? item.ToString() : "null";
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this CollaboLot item)
        {
            // Parses the ToString output, so CollaboLot.ToString must emit valid JSON or this
            // parse fails.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CollaboLot> list)
        {
            // Applies the single-item converter to each CollaboLot in turn.
            return list.ToJsonData((CollaboLot x) => x.ToJsonData());
        }
        /// <summary>与えられた JSON インスタンスから CollaboLot インスタンスを生成する。</summary>
        public static CollaboLot Create(this LitJson.Solleren.JsonData jsonData, CollaboLot dummy)
        {
            // Also reached from CollaboLotInfo, so a lot given there as a non-object comes back
            // null from this check.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            CollaboLot instance = new CollaboLot();
            LitJson.Solleren.JsonData value;
            if (jsonData.TryGetValue("lot_type", out value))
            {
                // LotType is stored as the raw integer; no mapping to named values happens here.
                instance.LotType = (int)value;
            }
            if (jsonData.TryGetValue("drawing_card_count", out value))
            {
                // DrawingCardCount is copied without any range check, so zero or negative values
                // pass through unchanged.
                instance.DrawingCardCount = (int)value;
            }
            if (jsonData.TryGetValue("cost", out value))
            {
                // Building Cost is handed to the UserPoint overload of Create, and whatever that
                // returns for this node, null included, is stored as is.
                instance.Cost = value.Create((UserPoint)null);
            }
            return instance;
        }
        /// <summary>与えられた JSON インスタンスから List<CollaboLot> インスタンスを生成する。</summary>
        public static System.Collections.Generic.List<CollaboLot> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<CollaboLot> dummy)
        {
            // Same array-only rule: non-array input gives null.
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }
            System.Collections.Generic.List<CollaboLot> instance = new System.Collections.Generic.List<CollaboLot>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Each element is read by the CollaboLot object reader above.
                instance.Add(jsonData[i].Create((CollaboLot)null));
            }
            return instance;
        }
        /// <summary>インスタンスの値から表される Json 文字列を構築する。</summary>
        public static string ToJson(this CollaboLotInfo item)
        {
            // A null CollaboLotInfo becomes the text null.
            return item != null ? item.ToString() : "null";
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this CollaboLotInfo item)
        {
            // Fails if CollaboLotInfo.ToString does not yield parseable JSON.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CollaboLotInfo> list)
        {
            // Converts each CollaboLotInfo element through the single-item overload.
            return list.ToJsonData((CollaboLotInfo x) => x.ToJsonData());
        }
        /// <summary>与えられた JSON インスタンスから CollaboLotInfo インスタンスを生成する。</summary>
        public static CollaboLotInfo Create(this LitJson.Solleren.JsonData jsonData, CollaboLotInfo dummy)
        {
            // Non-object input gives null before any lot is read.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            CollaboLotInfo instance = new CollaboLotInfo();
            LitJson.Solleren.JsonData value;
            if (jsonData.TryGetValue("collabo_lot", out value))
            {
                // Each of the three lot keys is read by the same CollaboLot reader, so they share
                // one shape; an absent key leaves the field at its constructor value, while a
                // present non-object value stores null.
                instance.CollaboLot = value.Create((CollaboLot)null);
            }
            if (jsonData.TryGetValue("ream_collabo_lot", out value))
            {
                // Same CollaboLot reader as the key above, applied to a different key.
                instance.ReamCollaboLot = value.Create((CollaboLot)null);
            }
            if (jsonData.TryGetValue("point_collabo_lot", out value))
            {
                // Read with the same CollaboLot reader; the point price for it arrives separately
                // under its own key further down.
                instance.PointCollaboLot = value.Create((CollaboLot)null);
            }
            if (jsonData.TryGetValue("image_url_cp", out value))
            {
                // Image strings are copied verbatim; nothing here checks that they form a usable
                // address.
                instance.ImageUrlCp = (string)value;
            }
            if (jsonData.TryGetValue("image_url_point", out value))
            {
                instance.ImageUrlPoint = (string)value;
            }
            if (jsonData.TryGetValue("point_collabo_lot_price", out value))
            {
                // PointCollaboLotPrice is an int, and a missing key leaves the constructor value
                // rather than null.
                instance.PointCollaboLotPrice = (int)value;
            }
            return instance;
        }
        /// <summary>与えられた JSON インスタンスから List<CollaboLotInfo> インスタンスを生成する。</summary>
        public static System.Collections.Generic.List<CollaboLotInfo> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<CollaboLotInfo> dummy)
        {
            // Non-array input gives null.
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }
            System.Collections.Generic.List<CollaboLotInfo> instance = new System.Collections.Generic.List<CollaboLotInfo>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Each element is read by the CollaboLotInfo reader, which in turn reads up to
                // three nested lots.
                instance.Add(jsonData[i].Create((CollaboLotInfo)null));
            }
            return instance;
        }
        /// <summary>インスタンスの値から表される Json 文字列を構築する。</summary>
        public static string ToJson(this CollaboMaster item)
        {
            // A null CollaboMaster becomes the text null.
            return item != null ? item.ToString() : "null";
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this CollaboMaster item)
        {
            // Round-trips CollaboMaster through its ToString text.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CollaboMaster> list)
        {
            // Per-element conversion through the single-item overload.
            return list.ToJsonData((CollaboMaster x) => x.ToJsonData());
        }
        /// <summary>与えられた JSON インスタンスから CollaboMaster インスタンスを生成する。</summary>
        public static CollaboMaster Create(this LitJson.Solleren.JsonData jsonData, CollaboMaster dummy)
        {
            // Non-object input gives null.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            CollaboMaster instance = new CollaboMaster();
            LitJson.Solleren.JsonData value;
            if (jsonData.TryGetValue("collabo_id", out value))
            {
                // Both CollaboMaster keys are required in the sense that a missing key is skipped,
                // not nulled.
                instance.CollaboId = (int)value;
            }
            if (jsonData.TryGetValue("collabo_name", out value))
            {
                instance.CollaboName = (string)value;
            }
            return instance;
        }
        /// <summary>与えられた JSON インスタンスから List<CollaboMaster> インスタンスを生成する。</summary>
        public static System.Collections.Generic.List<CollaboMaster> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<CollaboMaster> dummy)
        {
            // Non-array input gives null.
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }
            System.Collections.Generic.List<CollaboMaster> instance = new System.Collections.Generic.List<CollaboMaster>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Each element goes through the CollaboMaster reader.
                instance.Add(jsonData[i].Create((CollaboMaster)null));
            }
            return instance;
        }
        /// <summary>インスタンスの値から表される Json 文字列を構築する。</summary>
        public static string ToJson(this CombatPowerRankMaster item)
        {
            // A null CombatPowerRankMaster becomes the text null.
            return item != null ? item.ToString() : "null";
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this CombatPowerRankMaster item)
        {
            // Requires a non-null item, since ToString is called directly.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CombatPowerRankMaster> list)
        {
            // Per-element conversion.
            return list.ToJsonData((CombatPowerRankMaster x) => x.ToJsonData());
        }
        /// <summary>与えられた JSON インスタンスから CombatPowerRankMaster インスタンスを生成する。</summary>
        public static CombatPowerRankMaster Create(this LitJson.Solleren.JsonData jsonData, CombatPowerRankMaster dummy)
        {
            // Non-object input gives null.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            CombatPowerRankMaster instance = new CombatPowerRankMaster();
            LitJson.Solleren.JsonData value;
            // Only next_combat_power is read; every other key in the object is ignored.
            if (jsonData.TryGetValue("next_combat_power", out value))
            {
                instance.NextCombatPower = (int)value;
            }
            return instance;
        }
        /// <summary>与えられた JSON インスタンスから List<CombatPowerRankMaster> インスタンスを生成する。</summary>
        public static System.Collections.Generic.List<CombatPowerRankMaster> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<CombatPowerRankMaster> dummy)
        {
            // Non-array input gives null.
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }
            System.Collections.Generic.List<CombatPowerRankMaster> instance = new System.Collections.Generic.List<CombatPowerRankMaster>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Each element goes through the CombatPowerRankMaster reader.
                instance.Add(jsonData[i].Create((CombatPowerRankMaster)null));
            }
            return instance;
        }
        /// <summary>インスタンスの値から表される Json 文字列を構築する。</summary>
        public static string ToJson(this CpProductMaster item)
        {
            // A null CpProductMaster becomes the text null.
            return item != null ? item.ToString() : "null";
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this CpProductMaster item)
        {
            // Round-trips through CpProductMaster.ToString.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CpProductMaster> list)
        {
            // Per-element conversion.
            return list.ToJsonData((CpProductMaster x) => x.ToJsonData());
        }
        /// <summary>与えられた JSON インスタンスから CpProductMaster インスタンスを生成する。</summary>
        public static CpProductMaster Create(this LitJson.Solleren.JsonData jsonData, CpProductMaster dummy)
        {
            // Non-object input gives null.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            CpProductMaster instance = new CpProductMaster();
            LitJson.Solleren.JsonData value;
            if (jsonData.TryGetValue("product_id", out value))
            {
                // ProductId is a string here, unlike the integer identifiers read by the other
                // types in this class.
                instance.ProductId = (string)value;
            }
            if (jsonData.TryGetValue("price", out value))
            {
                // Price is read as a string, so a JSON number under this key depends on JsonData's
                // string conversion accepting it.
                instance.Price = (string)value;
            }
            if (jsonData.TryGetValue("cp", out value))
            {
                // Cp is the integer amount, read separately from the textual price above.
                instance.Cp = (int)value;
            }
            if (jsonData.TryGetValue("is_exhibition", out value))
            {
                // IsExhibition is a required boolean; a missing key leaves the constructor value.
                instance.IsExhibition = (bool)value;
            }
            if (jsonData.TryGetValue("bonus_point_message", out value))
            {
                // Three optional message strings follow; each is set to null when its key is
                // absent.
                instance.BonusPointMessage = (string)value;
            }
            else
            {
                instance.BonusPointMessage = null;
            }
            if (jsonData.TryGetValue("discount_message", out value))
            {
                // Optional, like the bonus message: missing becomes null.
                instance.DiscountMessage = (string)value;
            }
            else
            {
                instance.DiscountMessage = null;
            }
            if (jsonData.TryGetValue("description", out value))
            {
                // Example: {"product_id":"p1","cp":50} gives ProductId "p1", Cp 50 and null for
                // BonusPointMessage, DiscountMessage and Description, while Price and IsExhibition
                // keep their constructor values.
                instance.Description = (string)value;
            }
            else
            {
                instance.Description = null;
            }
            return instance;
        }
        /// <summary>与えられた JSON インスタンスから List<CpProductMaster> インスタンスを生成する。</summary>
        public static System.Collections.Generic.List<CpProductMaster> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<CpProductMaster> dummy)
        {
            // Non-array input gives null.
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }
            System.Collections.Generic.List<CpProductMaster> instance = new System.Collections.Generic.List<CpProductMaster>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Each element goes through the CpProductMaster reader.
                instance.Add(jsonData[i].Create((CpProductMaster)null));
            }
            return instance;
        }
        /// <summary>インスタンスの値から表される Json 文字列を構築する。</summary>
        public static string ToJson(this CurrentWarMatchInfo item)
        {
            // A null CurrentWarMatchInfo becomes the text null.
            return item != null ? item.ToString() : "null";
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this CurrentWarMatchInfo item)
        {
            // Requires a non-null item.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CurrentWarMatchInfo> list)
        {
            // Per-element conversion.
            return list.ToJsonData((CurrentWarMatchInfo x) => x.ToJsonData());
        }
        /// <summary>与えられた JSON インスタンスから CurrentWarMatchInfo インスタンスを生成する。</summary>
        public static CurrentWarMatchInfo Create(this LitJson.Solleren.JsonData jsonData, CurrentWarMatchInfo dummy)
        {
            // Non-object input gives null.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            CurrentWarMatchInfo instance = new CurrentWarMatchInfo();
            LitJson.Solleren.JsonData value;
            if (jsonData.TryGetValue("war_state", out value))
            {
                // WarState and StrifeId are required integers; missing keys are skipped.
                instance.WarState = (int)value;
            }
            if (jsonData.TryGetValue("strife_id", out value))
            {
                instance.StrifeId = (int)value;
            }
            if (jsonData.TryGetValue("team_strife_list", out value))
            {
                // The nested list is read by the StrifeTeamInfo list overload: a missing key gives
                // null through the else branch, a non-array value also gives null, and an empty
                // array gives an empty list.
                instance.TeamStrifeList = value.Create((System.Collections.Generic.List<StrifeTeamInfo>)null);
            }
            else
            {
                instance.TeamStrifeList = null;
            }
            if (jsonData.TryGetValue("war_matching_time", out value))
            {
                // All the time fields below are kept as raw strings and are optional: each is null
                // when its key is missing.
                instance.WarMatchingTime = (string)value;
            }
            else
            {
                instance.WarMatchingTime = null;
            }
            if (jsonData.TryGetValue("war_matching_condition", out value))
            {
                // The matching condition is copied as text; nothing here interprets it.
                instance.WarMatchingCondition = (string)value;
            }
            else
            {
                instance.WarMatchingCondition = null;
            }
            if (jsonData.TryGetValue("war_preparation_end_time", out value))
            {
                // Optional time string, null when absent.
                instance.WarPreparationEndTime = (string)value;
            }
            else
            {
                instance.WarPreparationEndTime = null;
            }
            if (jsonData.TryGetValue("war_start_time", out value))
            {
                // Optional time string; no check that it is earlier than the end time.
                instance.WarStartTime = (string)value;
            }
            else
            {
                instance.WarStartTime = null;
            }
            if (jsonData.TryGetValue("war_end_time", out value))
            {
                // Optional time string, null when absent.
                instance.WarEndTime = (string)value;
            }
            else
            {
                instance.WarEndTime = null;
            }
            if (jsonData.TryGetValue("next_ranking_update_date", out value))
            {
                // Optional date string, null when absent.
                instance.NextRankingUpdateDate = (string)value;
            }
            else
            {
                instance.NextRankingUpdateDate = null;
            }
            if (jsonData.TryGetValue("my_rank", out value))
            {
                // MyRank is built by the RankingEntry overload of Create, and a missing key gives
                // null through the else branch.
                instance.MyRank = value.Create((RankingEntry)null);
            }
            else
            {
                instance.MyRank = null;
            }
            return instance;
        }
        /// <summary>与えられた JSON インスタンスから List<CurrentWarMatchInfo> インスタンスを生成する。</summary>
        public static System.Collections.Generic.List<CurrentWarMatchInfo> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<CurrentWarMatchInfo> dummy)
        {
            // Non-array input gives null.
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }
            System.Collections.Generic.List<CurrentWarMatchInfo> instance = new System.Collections.Generic.List<CurrentWarMatchInfo>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Each element goes through the CurrentWarMatchInfo reader, including its nested
                // team list and rank.
                instance.Add(jsonData[i].Create((CurrentWarMatchInfo)null));
            }
            return instance;
        }
        /// <summary>インスタンスの値から表される Json 文字列を構築する。</summary>
        public static string ToJson(this DelayQueue item)
        {
            // A null DelayQueue becomes the text null.
            return item != null ? item.ToString() : "null";
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this DelayQueue item)
        {
            // Requires a non-null item.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<DelayQueue> list)
        {
            // Per-element conversion.
            return list.ToJsonData((DelayQueue x) => x.ToJsonData());
        }
        /// <summary>与えられた JSON インスタンスから DelayQueue インスタンスを生成する。</summary>
        public static DelayQueue Create(this LitJson.Solleren.JsonData jsonData, DelayQueue dummy)
        {
            // Non-object input gives null.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            DelayQueue instance = new DelayQueue();
            LitJson.Solleren.JsonData value;
            if (jsonData.TryGetValue("queue_id", out value))
            {
                // Both DelayQueue keys are required integers; a missing key leaves the constructor
                // value.
                instance.QueueId = (int)value;
            }
            if (jsonData.TryGetValue("queue_detail_type", out value))
            {
                instance.QueueDetailType = (int)value;
            }
            return instance;
        }
        /// <summary>与えられた JSON インスタンスから List<DelayQueue> インスタンスを生成する。</summary>
        public static System.Collections.Generic.List<DelayQueue> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<DelayQueue> dummy)
        {
            // Non-array input gives null.
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }
            System.Collections.Generic.List<DelayQueue> instance = new System.Collections.Generic.List<DelayQueue>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Each element goes through the DelayQueue reader.
                instance.Add(jsonData[i].Create((DelayQueue)null));
            }
            return instance;
        }
        /// <summary>インスタンスの値から表される Json 文字列を構築する。</summary>
        public static string ToJson(this DependenceFacilityMaster item)
        {
            // A null DependenceFacilityMaster becomes the text null.
            return item != null ? item.ToString() : "null";
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this DependenceFacilityMaster item)
        {
            // Requires a non-null item.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<DependenceFacilityMaster> list)
        {
            // Per-element conversion.
            return list.ToJsonData((DependenceFacilityMaster x) => x.ToJsonData());
        }
        /// <summary>与えられた JSON インスタンスから DependenceFacilityMaster インスタンスを生成する。</summary>
        public static DependenceFacilityMaster Create(this LitJson.Solleren.JsonData jsonData, DependenceFacilityMaster dummy)
        {
            // Also reached for each element of a DependenceFacilityMasterGroup list, where
            // non-object elements turn into null entries.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            DependenceFacilityMaster instance = new DependenceFacilityMaster();
            LitJson.Solleren.JsonData value;
            if (jsonData.TryGetValue("facility_id", out value))
            {
                // All four DependenceFacilityMaster keys are required: missing ones are skipped,
                // never nulled.
                instance.FacilityId = (int)value;
            }
            if (jsonData.TryGetValue("level_required", out value))
            {
                instance.LevelRequired = (int)value;
            }
            if (jsonData.TryGetValue("count_required", out value))
            {
                // CountRequired is copied without a range check; zero passes through unchanged.
                instance.CountRequired = (int)value;
            }
            if (jsonData.TryGetValue("local_flg", out value))
            {
                // LocalFlg is read with the boolean conversion, so the JSON value must be a
                // boolean that conversion accepts.
                instance.LocalFlg = (bool)value;
            }
            return instance;
        }
        /// <summary>与えられた JSON インスタンスから List<DependenceFacilityMaster> インスタンスを生成する。</summary>
        public static System.Collections.Generic.List<DependenceFacilityMaster> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<DependenceFacilityMaster> dummy)
        {
            // Non-array input gives null.
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }
            System.Collections.Generic.List<DependenceFacilityMaster> instance = new System.Collections.Generic.List<DependenceFacilityMaster>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Each element goes through the DependenceFacilityMaster reader.
                instance.Add(jsonData[i].Create((DependenceFacilityMaster)null));
            }
            return instance;
        }
        /// <summary>インスタンスの値から表される Json 文字列を構築する。</summary>
        public static string ToJson(this DependenceFacilityMasterGroup item)
        {
            // A null DependenceFacilityMasterGroup becomes the text null.
            return item != null ? item.ToString() : "null";
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this DependenceFacilityMasterGroup item)
        {
            // Requires a non-null item.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<DependenceFacilityMasterGroup> list)
        {
            // Per-element conversion.
            return list.ToJsonData((DependenceFacilityMasterGroup x) => x.ToJsonData());
        }
        /// <summary>与えられた JSON インスタンスから DependenceFacilityMasterGroup インスタンスを生成する。</summary>
        public static DependenceFacilityMasterGroup Create(this LitJson.Solleren.JsonData jsonData, DependenceFacilityMasterGroup dummy)
        {
            // Non-object input gives null.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            DependenceFacilityMasterGroup instance = new DependenceFacilityMasterGroup();
            LitJson.Solleren.JsonData value;
            if (jsonData.TryGetValue("dependence_facility_mst", out value))
            {
                // Uses the list reader defined earlier in this class. This key has no else branch,
                // so a missing key leaves the constructor value, while a present non-array value
                // stores null.
                instance.DependenceFacilityMst = value.Create((System.Collections.Generic.List<DependenceFacilityMaster>)null);
            }
            if (jsonData.TryGetValue("dependence_type", out value))
            {
                // DependenceType is stored as the raw integer.
                instance.DependenceType = (int)value;
            }
            return instance;
        }
        /// <summary>与えられた JSON インスタンスから List<DependenceFacilityMasterGroup> インスタンスを生成する。</summary>
        public static System.Collections.Generic.List<DependenceFacilityMasterGroup> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<DependenceFacilityMasterGroup> dummy)
        {
            // Non-array input gives null.
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }
            System.Collections.Generic.List<DependenceFacilityMasterGroup> instance = new System.Collections.Generic.List<DependenceFacilityMasterGroup>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Each element goes through the group reader, which builds its own nested list.
                instance.Add(jsonData[i].Create((DependenceFacilityMasterGroup)null));
            }
            return instance;
        }
        /// <summary>インスタンスの値から表される Json 文字列を構築する。</summary>
        public static string ToJson(this DrawnLotCard item)
        {
            // A null DrawnLotCard becomes the text null.
            return item != null ? item.ToString() : "null";
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this DrawnLotCard item)
        {
            // Requires a non-null item.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<DrawnLotCard> list)
        {
            // Per-element conversion.
            return list.ToJsonData((DrawnLotCard x) => x.ToJsonData());
        }
        /// <summary>与えられた JSON インスタンスから DrawnLotCard インスタンスを生成する。</summary>
        public static DrawnLotCard Create(this LitJson.Solleren.JsonData jsonData, DrawnLotCard dummy)
        {
            // Non-object input gives null.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            DrawnLotCard instance = new DrawnLotCard();
            LitJson.Solleren.JsonData value;
            if (jsonData.TryGetValue("drawn_card_id", out value))
            {
                // DrawnCardId is optional: nullable cast when present, explicit null when missing.
                instance.DrawnCardId = (int?)value;
            }
            else
            {
                instance.DrawnCardId = null;
            }
            if (jsonData.TryGetValue("card_number", out value))
            {
                // CardNumber is required; a missing key leaves the constructor value.
                instance.CardNumber = (int)value;
            }
            if (jsonData.TryGetValue("reward_id", out value))
            {
                // RewardId is optional in the same way as DrawnCardId.
                instance.RewardId = (int?)value;
            }
            else
            {
                instance.RewardId = null;
            }
            if (jsonData.TryGetValue("ability_id", out value))
            {
                // AbilityId is a required, non-nullable int.
                instance.AbilityId = (int)value;
            }
            if (jsonData.TryGetValue("is_present_box", out value))
            {
                // IsPresentBox is a required boolean.
                instance.IsPresentBox = (bool)value;
            }
            if (jsonData.TryGetValue("indemnity_message", out value))
            {
                // Optional message string, null when absent.
                instance.IndemnityMessage = (string)value;
            }
            else
            {
                instance.IndemnityMessage = null;
            }
            if (jsonData.TryGetValue("can_tweet", out value))
            {
                // CanTweet is a required boolean, unlike IsNew below, which is nullable.
                instance.CanTweet = (bool)value;
            }
            if (jsonData.TryGetValue("is_new", out value))
            {
                // Example: {"card_number":4,"ability_id":9} gives CardNumber 4 and AbilityId 9;
                // DrawnCardId, RewardId, IndemnityMessage and IsNew are null, and IsPresentBox and
                // CanTweet keep their constructor values.
                instance.IsNew = (bool?)value;
            }
            else
            {
                instance.IsNew = null;
            }
            return instance;
        }
        /// <summary>与えられた JSON インスタンスから List<DrawnLotCard> インスタンスを生成する。</summary>
        public static System.Collections.Generic.List<DrawnLotCard> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<DrawnLotCard> dummy)
        {
            // Non-array input gives null.
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }
            System.Collections.Generic.List<DrawnLotCard> instance = new System.Collections.Generic.List<DrawnLotCard>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Each element goes through the DrawnLotCard reader.
                instance.Add(jsonData[i].Create((DrawnLotCard)null));
            }
            return instance;
        }
        /// <summary>インスタンスの値から表される Json 文字列を構築する。</summary>
        public static string ToJson(this DuelDeck item)
        {
            // A null DuelDeck becomes the text null.
            return item != null ? item.ToString() : "null";
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this DuelDeck item)
        {
            // Requires a non-null item.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<DuelDeck> list)
        {
            // Per-element conversion.
            return list.ToJsonData((DuelDeck x) => x.ToJsonData());
        }
        /// <summary>与えられた JSON インスタンスから DuelDeck インスタンスを生成する。</summary>
        public static DuelDeck Create(this LitJson.Solleren.JsonData jsonData, DuelDeck dummy)
        {
            // Non-object input gives null.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            DuelDeck instance = new DuelDeck();
            LitJson.Solleren.JsonData value;
            if (jsonData.TryGetValue("card_id", out value))
            {
                // The key can be present while the node is null; in that case CardId is not
                // assigned and keeps its constructor value, unlike a missing key, which sets it to
                // null.
                if (value != null)
                {
                    // The node is written back to JSON text and mapped by JsonMapper into a list
                    // of int?, so an array such as [10,12] becomes a two-element list, and the
                    // nullable element type allows null entries.
                    instance.CardId = LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<int?>>(value.ToJson());
                }
            }
            else
            {
                // A missing card_id key gives null.
                instance.CardId = null;
            }
            if (jsonData.TryGetValue("formation_id", out value))
            {
                // FormationId is a required integer.
                instance.FormationId = (int)value;
            }
            return instance;
        }
        /// <summary>与えられた JSON インスタンスから List<DuelDeck> インスタンスを生成する。</summary>
        public static System.Collections.Generic.List<DuelDeck> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<DuelDeck> dummy)
        {
            // Non-array input gives null.
            if (jsonData == null || !jsonData.IsArray)
            {
                return null;
            }
            System.Collections.Generic.List<DuelDeck> instance = new System.Collections.Generic.List<DuelDeck>();
            for (int i = 0; i < jsonData.Count; i++)
            {
                // Each element goes through the DuelDeck reader, which round-trips its card_id
                // array as shown above.
                instance.Add(jsonData[i].Create((DuelDeck)null));
            }
            return instance;
        }
        /// <summary>インスタンスの値から表される Json 文字列を構築する。</summary>
        public static string ToJson(this DuelReport item)
        {
            // A null DuelReport becomes the text null.
            return item != null ? item.ToString() : "null";
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this DuelReport item)
        {
            // Requires a non-null item.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        /// <summary>インスタンスの値から表される JsonData インスタンスを構築する。</summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<DuelReport> list)
        {
            // Per-element conversion.
            return list.ToJsonData((DuelReport x) => x.ToJsonData());
        }
        /// <summary>与えられた JSON インスタンスから DuelReport インスタンスを生成する。</summary>
        public static DuelReport Create(this LitJson.Solleren.JsonData jsonData, DuelReport dummy)
        {
            // Non-object input gives null.
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            DuelReport instance = new DuelReport();
            LitJson.Solleren.JsonData value;
            if (jsonData.TryGetValue("duel_id", out value))
            {
                // The first eight keys are required: a missing one is skipped and keeps the
                // constructor value.
                instance.DuelId = (int)value;
            }
            if (jsonData.TryGetValue("date", out value))
            {
                // Date is kept as the raw string; no parsing happens here.
                instance.Date = (string)value;
            }
            if (jsonData.TryGetValue("is_victory", out value))
            {
                instance.IsVictory = (bool)value;
            }
            if (jsonData.TryGetValue("title", out value))
            {
                instance.Title = (string)value;
            }
            if (jsonData.TryGetValue("own", out value))
            {
                // Own and Opponent are both built by the DuelUser overload of Create, so both
                // sides of the duel share one shape.
                instance.Own = value.Create((DuelUser)null);
            }
            if (jsonData.TryGetValue("opponent", out value))
            {
                instance.Opponent = value.Create((DuelUser)null);
            }
            if (jsonData.TryGetValue("before_rank_point", out value))
            {
                // Before and after rank points are stored separately; no difference between them
                // is computed here.
                instance.BeforeRankPoint = (int)value;
            }
            if (jsonData.TryGetValue("after_rank_point", out value))
            {
                instance.AfterRankPoint = (int)value;
            }
            if (jsonData.TryGetValue("present_message", out value))
            {
                // The keys from here on are optional and are set to null when absent.
                instance.PresentMessage = (string)value;
            }
            else
            {
                instance.PresentMessage = null;
            }
            if (jsonData.TryGetValue("is_rank_up_or_down", out value))
            {
                // The nullable cast lets this flag be null, and the else branch sets null when the
                // key is missing.
                instance.IsRankUpOrDown = (bool?)value;
            }
            else
            {
                instance.IsRankUpOrDown = null;
            }
            if (jsonData.TryGetValue("reward", out value))
            {
                // Reward is read by the RewardItem list overload: a missing key or a non-array
                // value gives null, and an empty array gives an empty list.
                instance.Reward = value.Create((System.Collections.Generic.List<RewardItem>)null);
            }
            else
            {
                instance.Reward = null;
            }
            if (jsonData.TryGetValue("advice_message", out value))
            {
                instance.AdviceMessage = (string)value;
            }
            else
            {
                instance.AdviceMessage = null;
            }
            if (jsonData.TryGetValue("goddess_message", out value))
            {
                // Optional message string, null when absent.
                instance.GoddessMessage = (string)value;
            }
            else
            {
                instance.GoddessMessage = null;
            }
            if (jsonData.TryGetValue("league_duel_report", out value))
            {
                // The nested league report is built by the LeagueDuelReport overload of Create,
                // and a missing key gives null.
                instance.LeagueDuelReport = value.Create((LeagueDuelReport)null);
            }
            else
            {
                instance.LeagueDuelReport = null;
            }
            // Example: an object holding only duel_id 5 gives DuelId 5 and null for every optional
            // field, from PresentMessage through LeagueDuelReport, while the other required fields
            // keep their constructor values.
            return instance;
        }
    }
}
