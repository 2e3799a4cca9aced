/*
 * Converts JSON between LitJson JsonData trees and a set of RPC data classes in both directions:
 * alliance tallies, war info and scores, base-capture records, battle reports, map bookmarks and
 * box candidates. Reading uses overloads of a Create extension whose second argument is only a
 * typed null or enum value that picks the target type. An object node becomes a new instance
 * filled key by key, and an array node becomes a List built by calling the element overload once
 * per entry. Writing uses ToJson, which returns the item's ToString text or the literal null, and
 * ToJsonData, which parses that same text back into a JsonData tree. Both therefore rely on each
 * type's ToString emitting valid JSON. Nested values are read by recursing into the matching
 * Create overload, so a battle turn pulls in its actions and each action pulls in its targets.
 */
namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        /// <summary>
        /// List<Alliance> を JsonData から生成します。
        /// </summary>
        public static System.Collections.Generic.List<Alliance> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<Alliance> dummy)
        {
            // Any node that is not an array, including an object or a scalar, gives null rather
            // than an empty list. Callers can therefore tell a missing or malformed array from an
            // empty one. The dummy parameter is never read; it only makes this overload the one
            // chosen.
            if (jsonData == null || !jsonData.IsArray) return null;

            var list = new System.Collections.Generic.List<Alliance>();

            // The loop walks the array by index in source order. For a three-node array it runs
            // for i = 0, 1 and 2 and adds three entries. An empty array skips the loop and returns
            // an empty, non-null list.
            for (int i = 0; i < jsonData.Count; ++ i)
            {
                // Casting null to Alliance only selects the single-item Create overload at compile
                // time. Whatever that overload returns for an element is added unchanged, so the
                // list length always equals the array length.
                list.Add(jsonData[i].Create((Alliance)null));
            }

            return list;
        }

        /// <summary>
        /// AllianceConquerCounts から JSON 文字列を生成します。
        /// </summary>
        public static string ToJson(this AllianceConquerCounts item)
        {
            // A null item becomes the JSON literal null, so a missing value still serializes as
            // valid JSON. Any other item is written as its own ToString text; no serializer runs
            // here.
            return (item != null) ? item.ToString() : "null";
        }

        /// <summary>
        /// AllianceConquerCounts から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this AllianceConquerCounts item)
        {
            // Text is round-tripped: the item's ToString output is parsed back into a JsonData
            // tree by JsonMapper.ToObject. The item must be non-null, because ToString is called
            // on it directly. If ToString emitted text that is not JSON, the parse fails instead
            // of returning a tree.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnomerable<AllianceConquerCounts> から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<AllianceConquerCounts> list)
        {
            // The sequence is not serialized directly. This type's single-item ToJsonData is
            // passed as the selector to the generic sequence overload, which keeps element
            // conversion in one place.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// AllianceConquerCounts を JsonData から生成します。
        /// </summary>
        public static AllianceConquerCounts Create(this LitJson.Solleren.JsonData jsonData, AllianceConquerCounts dummy)
        {
            // Only a JSON object node is accepted. Null, arrays and scalars all give null, which
            // the list overload below then stores as a null entry.
            if (jsonData == null || !jsonData.IsObject) return null;

            var item = new AllianceConquerCounts();
            // The one subJson variable is reused for every key. Each TryGetValue overwrites it,
            // and it is read only inside the branch where that key was found.
            LitJson.Solleren.JsonData subJson;
            // AllianceId is a plain int with no else branch. When alliance_id is absent, it keeps
            // whatever value the newly constructed instance holds.
            if (jsonData.TryGetValue("alliance_id", out subJson))
            {
                item.AllianceId = (int)subJson;
            }
            // Each of the nine count keys follows one pattern: read as int? when present, set
            // explicitly to null when absent. For example,
            // {"alliance_id":5,"conquered_npc_fort_count":2} gives AllianceId 5,
            // ConqueredNpcFortCount 2 and the other eight counts null. A missing count never reads
            // as zero.
            if (jsonData.TryGetValue("conquered_npc_fort_count", out subJson))
            {
                item.ConqueredNpcFortCount = (int?)subJson;
            }
            else
            {
                item.ConqueredNpcFortCount = null;
            }
            if (jsonData.TryGetValue("conquered_npc_citadel_count", out subJson))
            {
                item.ConqueredNpcCitadelCount = (int?)subJson;
            }
            else
            {
                item.ConqueredNpcCitadelCount = null;
            }
            if (jsonData.TryGetValue("conquered_npc_castle_count", out subJson))
            {
                item.ConqueredNpcCastleCount = (int?)subJson;
            }
            else
            {
                item.ConqueredNpcCastleCount = null;
            }
            // The first_ keys form a second group of three counts, kept apart from the plain
            // conquered counts and filled with the same null-when-absent rule.
            if (jsonData.TryGetValue("first_conquered_npc_fort_count", out subJson))
            {
                item.FirstConqueredNpcFortCount = (int?)subJson;
            }
            else
            {
                item.FirstConqueredNpcFortCount = null;
            }
            if (jsonData.TryGetValue("first_conquered_npc_citadel_count", out subJson))
            {
                item.FirstConqueredNpcCitadelCount = (int?)subJson;
            }
            else
            {
                item.FirstConqueredNpcCitadelCount = null;
            }
            if (jsonData.TryGetValue("first_conquered_npc_castle_count", out subJson))
            {
                item.FirstConqueredNpcCastleCount = (int?)subJson;
            }
            else
            {
                item.FirstConqueredNpcCastleCount = null;
            }
            // The others group is the third set of three counts. With the two groups above, it
            // makes up all nine nullable properties this method assigns.
            if (jsonData.TryGetValue("conquered_others_fort_count", out subJson))
            {
                item.ConqueredOthersFortCount = (int?)subJson;
            }
            else
            {
                item.ConqueredOthersFortCount = null;
            }
            if (jsonData.TryGetValue("conquered_others_citadel_count", out subJson))
            {
                item.ConqueredOthersCitadelCount = (int?)subJson;
            }
            else
            {
                item.ConqueredOthersCitadelCount = null;
            }
            if (jsonData.TryGetValue("conquered_others_castle_count", out subJson))
            {
                item.ConqueredOthersCastleCount = (int?)subJson;
            }
            else
            {
                item.ConqueredOthersCastleCount = null;
            }
            // Every nullable count has now been set on one branch or the other. The result's nulls
            // therefore reflect the input alone, whatever defaults the constructor may set.
            return item;
        }

        /// <summary>
        /// List<AllianceConquerCounts> を JsonData から生成します。
        /// </summary>
        public static System.Collections.Generic.List<AllianceConquerCounts> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<AllianceConquerCounts> dummy)
        {
            // As with the other list readers, a non-array node gives null and an empty array gives
            // an empty list.
            if (jsonData == null || !jsonData.IsArray) return null;

            var list = new System.Collections.Generic.List<AllianceConquerCounts>();

            for (int i = 0; i < jsonData.Count; ++ i)
            {
                // The typed null selects the AllianceConquerCounts overload above, which returns
                // null for any non-object element. An input of [{"alliance_id":1}, 7] therefore
                // yields two entries, the second one null.
                list.Add(jsonData[i].Create((AllianceConquerCounts)null));
            }

            return list;
        }

        /// <summary>
        /// AllianceWarInfo から JSON 文字列を生成します。
        /// </summary>
        public static string ToJson(this AllianceWarInfo item)
        {
            // Same null handling as the other ToJson methods: a null item gives the literal null,
            // and anything else gives its ToString text.
            return (item != null) ? item.ToString() : "null";
        }

        /// <summary>
        /// AllianceWarInfo から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this AllianceWarInfo item)
        {
            // This parses ToString output, so the item must be non-null, and its text must be
            // valid JSON for the parse to succeed.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnomerable<AllianceWarInfo> から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<AllianceWarInfo> list)
        {
            // Element conversion is delegated to the single-item ToJsonData through the generic
            // sequence overload.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// AllianceWarInfo を JsonData から生成します。
        /// </summary>
        public static AllianceWarInfo Create(this LitJson.Solleren.JsonData jsonData, AllianceWarInfo dummy)
        {
            // Only object nodes produce an AllianceWarInfo; null, arrays and scalars give null.
            if (jsonData == null || !jsonData.IsObject) return null;

            var item = new AllianceWarInfo();
            LitJson.Solleren.JsonData subJson;
            if (jsonData.TryGetValue("alliance_id", out subJson))
            {
                // alliance_id, alliance_name and alliance_rate have no else branches. When any of
                // them is absent, that property keeps its constructed value, and it is never
                // forced to null.
                item.AllianceId = (int)subJson;
            }
            if (jsonData.TryGetValue("alliance_name", out subJson))
            {
                item.AllianceName = (string)subJson;
            }
            if (jsonData.TryGetValue("alliance_rate", out subJson))
            {
                item.AllianceRate = (int)subJson;
            }
            if (jsonData.TryGetValue("now_war_alliance_rank", out subJson))
            {
                // The four remaining keys are optional ints. A missing rank, score, member count
                // or rate difference is stored as null rather than left at a default.
                item.NowWarAllianceRank = (int?)subJson;
            }
            else
            {
                item.NowWarAllianceRank = null;
            }
            // Here alliance_score is read as int?, whereas AllianceWarScore below reads the same
            // key as a plain int. The two types treat its absence differently.
            if (jsonData.TryGetValue("alliance_score", out subJson))
            {
                item.AllianceScore = (int?)subJson;
            }
            else
            {
                item.AllianceScore = null;
            }
            if (jsonData.TryGetValue("member_num", out subJson))
            {
                item.MemberNum = (int?)subJson;
            }
            else
            {
                item.MemberNum = null;
            }
            if (jsonData.TryGetValue("rate_difference", out subJson))
            {
                item.RateDifference = (int?)subJson;
            }
            else
            {
                item.RateDifference = null;
            }
            // An input of {"alliance_id":3,"member_num":10} gives AllianceId 3 and MemberNum 10.
            // NowWarAllianceRank, AllianceScore and RateDifference are null, and AllianceName and
            // AllianceRate keep their constructed values.
            return item;
        }

        /// <summary>
        /// List<AllianceWarInfo> を JsonData から生成します。
        /// </summary>
        public static System.Collections.Generic.List<AllianceWarInfo> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<AllianceWarInfo> dummy)
        {
            // A non-array node gives null. Otherwise each element is read by the AllianceWarInfo
            // overload, in order.
            if (jsonData == null || !jsonData.IsArray) return null;

            var list = new System.Collections.Generic.List<AllianceWarInfo>();

            for (int i = 0; i < jsonData.Count; ++ i)
            {
                // A non-object element comes back null from the single-item overload and is kept
                // as a null entry, not skipped.
                list.Add(jsonData[i].Create((AllianceWarInfo)null));
            }

            return list;
        }

        /// <summary>
        /// AllianceWarScore から JSON 文字列を生成します。
        /// </summary>
        public static string ToJson(this AllianceWarScore item)
        {
            // A null item yields the literal null; otherwise the ToString text is returned as the
            // JSON.
            return (item != null) ? item.ToString() : "null";
        }

        /// <summary>
        /// AllianceWarScore から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this AllianceWarScore item)
        {
            // The item must be non-null, since its ToString text is what gets parsed into the
            // tree.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnomerable<AllianceWarScore> から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<AllianceWarScore> list)
        {
            // Each element is handed to the single-item ToJsonData via the generic sequence
            // overload.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// AllianceWarScore を JsonData から生成します。
        /// </summary>
        public static AllianceWarScore Create(this LitJson.Solleren.JsonData jsonData, AllianceWarScore dummy)
        {
            // Both properties of AllianceWarScore are plain ints with no else branch. An empty
            // object {} still yields a non-null instance, with both values left as constructed.
            if (jsonData == null || !jsonData.IsObject) return null;

            var item = new AllianceWarScore();
            LitJson.Solleren.JsonData subJson;
            if (jsonData.TryGetValue("alliance_id", out subJson))
            {
                item.AllianceId = (int)subJson;
            }
            if (jsonData.TryGetValue("alliance_score", out subJson))
            {
                // This key is also read by AllianceWarInfo, but there as int? with a null
                // fallback. Here a missing score simply leaves the property untouched.
                item.AllianceScore = (int)subJson;
            }
            return item;
        }

        /// <summary>
        /// List<AllianceWarScore> を JsonData から生成します。
        /// </summary>
        public static System.Collections.Generic.List<AllianceWarScore> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<AllianceWarScore> dummy)
        {
            // Non-array input gives null; an empty array gives an empty list.
            if (jsonData == null || !jsonData.IsArray) return null;

            var list = new System.Collections.Generic.List<AllianceWarScore>();

            for (int i = 0; i < jsonData.Count; ++ i)
            {
                // The typed null picks the AllianceWarScore overload; non-object elements become
                // null entries.
                list.Add(jsonData[i].Create((AllianceWarScore)null));
            }

            return list;
        }

        /// <summary>
        /// BaseCaptureDestroyInfo から JSON 文字列を生成します。
        /// </summary>
        public static string ToJson(this BaseCaptureDestroyInfo item)
        {
            // A null item yields the literal null; anything else returns its ToString text
            // unchanged.
            return (item != null) ? item.ToString() : "null";
        }

        /// <summary>
        /// BaseCaptureDestroyInfo から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this BaseCaptureDestroyInfo item)
        {
            // The item must be non-null; its ToString text is parsed back into JsonData.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnomerable<BaseCaptureDestroyInfo> から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BaseCaptureDestroyInfo> list)
        {
            // The sequence is converted by passing this type's single-item ToJsonData as the
            // selector.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// BaseCaptureDestroyInfo を JsonData から生成します。
        /// </summary>
        public static BaseCaptureDestroyInfo Create(this LitJson.Solleren.JsonData jsonData, BaseCaptureDestroyInfo dummy)
        {
            // Only an object node is read; anything else gives null.
            if (jsonData == null || !jsonData.IsObject) return null;

            var item = new BaseCaptureDestroyInfo();
            LitJson.Solleren.JsonData subJson;
            if (jsonData.TryGetValue("total_destroy", out subJson))
            {
                // TotalDestroy is a plain int. When total_destroy is missing, it keeps the
                // constructed value rather than being cleared.
                item.TotalDestroy = (int)subJson;
            }
            if (jsonData.TryGetValue("contribution_need_destroy", out subJson))
            {
                // contribution_need_destroy and durability are optional ints, set to null when the
                // key is absent.
                item.ContributionNeedDestroy = (int?)subJson;
            }
            else
            {
                item.ContributionNeedDestroy = null;
            }
            if (jsonData.TryGetValue("durability", out subJson))
            {
                item.Durability = (int?)subJson;
            }
            else
            {
                item.Durability = null;
            }
            if (jsonData.TryGetValue("npc_revival_date", out subJson))
            {
                // NpcRevivalDate is kept as the raw string with no date parsing. It has no else
                // branch, so an absent key leaves the constructed value in place.
                item.NpcRevivalDate = (string)subJson;
            }
            return item;
        }

        /// <summary>
        /// List<BaseCaptureDestroyInfo> を JsonData から生成します。
        /// </summary>
        public static System.Collections.Generic.List<BaseCaptureDestroyInfo> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<BaseCaptureDestroyInfo> dummy)
        {
            // A non-array node gives null; otherwise one entry is added per element.
            if (jsonData == null || !jsonData.IsArray) return null;

            var list = new System.Collections.Generic.List<BaseCaptureDestroyInfo>();

            for (int i = 0; i < jsonData.Count; ++ i)
            {
                // Elements that are not objects are stored as null entries, so the list keeps the
                // array's length.
                list.Add(jsonData[i].Create((BaseCaptureDestroyInfo)null));
            }

            return list;
        }

        /// <summary>
        /// BaseCaptureDetail から JSON 文字列を生成します。
        /// </summary>
        public static string ToJson(this BaseCaptureDetail item)
        {
            // A null item yields the literal null; otherwise its ToString text is returned.
            return (item != null) ? item.ToString() : "null";
        }

        /// <summary>
        /// BaseCaptureDetail から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this BaseCaptureDetail item)
        {
            // The item must be non-null, because ToString is called on it before parsing.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnomerable<BaseCaptureDetail> から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BaseCaptureDetail> list)
        {
            // Element conversion goes through the single-item ToJsonData via the generic sequence
            // overload.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// BaseCaptureDetail を JsonData から生成します。
        /// </summary>
        public static BaseCaptureDetail Create(this LitJson.Solleren.JsonData jsonData, BaseCaptureDetail dummy)
        {
            // Only object nodes are read. The result combines scalar fields with three nested
            // readers: position, dispatch list and destroy info.
            if (jsonData == null || !jsonData.IsObject) return null;

            var item = new BaseCaptureDetail();
            LitJson.Solleren.JsonData subJson;
            if (jsonData.TryGetValue("base_capture_id", out subJson))
            {
                item.BaseCaptureId = (int)subJson;
            }
            if (jsonData.TryGetValue("state", out subJson))
            {
                // BaseCaptureState.None serves only as the overload selector for the enum reader.
                // The state value itself comes from subJson.
                item.State = subJson.Create(BaseCaptureState.None);
            }
            if (jsonData.TryGetValue("name", out subJson))
            {
                item.Name = (string)subJson;
            }
            if (jsonData.TryGetValue("pos", out subJson))
            {
                // pos is read by the Position overload. It has no else branch, so a missing pos
                // leaves Pos as constructed.
                item.Pos = subJson.Create((Position)null);
            }
            if (jsonData.TryGetValue("npc_fort_rank", out subJson))
            {
                item.NpcFortRank = (int)subJson;
            }
            if (jsonData.TryGetValue("npc_card_number", out subJson))
            {
                // npc_card_number is an optional int, stored as null when absent.
                item.NpcCardNumber = (int?)subJson;
            }
            else
            {
                item.NpcCardNumber = null;
            }
            if (jsonData.TryGetValue("dispatch_info", out subJson))
            {
                // dispatch_info goes through the BaseCaptureDispatchInfo list reader. A non-array
                // value such as {} gives null, the same result as a missing key.
                item.DispatchInfo = subJson.Create((System.Collections.Generic.List<BaseCaptureDispatchInfo>)null);
            }
            else
            {
                item.DispatchInfo = null;
            }
            if (jsonData.TryGetValue("destroy_info", out subJson))
            {
                // destroy_info goes through the BaseCaptureDestroyInfo reader. A value that is not
                // an object gives null, just as an absent key does.
                item.DestroyInfo = subJson.Create((BaseCaptureDestroyInfo)null);
            }
            else
            {
                item.DestroyInfo = null;
            }
            return item;
        }

        /// <summary>
        /// List<BaseCaptureDetail> を JsonData から生成します。
        /// </summary>
        public static System.Collections.Generic.List<BaseCaptureDetail> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<BaseCaptureDetail> dummy)
        {
            // A non-array node gives null, and each element is read as a BaseCaptureDetail.
            if (jsonData == null || !jsonData.IsArray) return null;

            var list = new System.Collections.Generic.List<BaseCaptureDetail>();

            for (int i = 0; i < jsonData.Count; ++ i)
            {
                // Non-object elements are kept as null entries, so indexes still line up with the
                // source array.
                list.Add(jsonData[i].Create((BaseCaptureDetail)null));
            }

            return list;
        }

        /// <summary>
        /// BaseCaptureDispatchInfo から JSON 文字列を生成します。
        /// </summary>
        public static string ToJson(this BaseCaptureDispatchInfo item)
        {
            // A null item yields the literal null; otherwise the item's ToString text is returned.
            return (item != null) ? item.ToString() : "null";
        }

        /// <summary>
        /// BaseCaptureDispatchInfo から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this BaseCaptureDispatchInfo item)
        {
            // The item must be non-null, since its ToString text is what gets parsed.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnomerable<BaseCaptureDispatchInfo> から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BaseCaptureDispatchInfo> list)
        {
            // The single-item ToJsonData is passed as the selector for the sequence.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// BaseCaptureDispatchInfo を JsonData から生成します。
        /// </summary>
        public static BaseCaptureDispatchInfo Create(this LitJson.Solleren.JsonData jsonData, BaseCaptureDispatchInfo dummy)
        {
            // Only object nodes are read. This is the element reader behind
            // BaseCaptureDetail.DispatchInfo.
            if (jsonData == null || !jsonData.IsObject) return null;

            var item = new BaseCaptureDispatchInfo();
            LitJson.Solleren.JsonData subJson;
            if (jsonData.TryGetValue("user_name", out subJson))
            {
                // user_name and arrival_time are copied as raw strings with no else branch. When
                // either key is missing, its constructed value is left in place.
                item.UserName = (string)subJson;
            }
            if (jsonData.TryGetValue("village_pos", out subJson))
            {
                // village_pos is read by the Position overload, the same one used for a base's
                // pos.
                item.VillagePos = subJson.Create((Position)null);
            }
            if (jsonData.TryGetValue("arrival_time", out subJson))
            {
                item.ArrivalTime = (string)subJson;
            }
            if (jsonData.TryGetValue("combat_power", out subJson))
            {
                // combat_power and destroy_power are optional ints, set to null when their keys
                // are absent.
                item.CombatPower = (int?)subJson;
            }
            else
            {
                item.CombatPower = null;
            }
            if (jsonData.TryGetValue("destroy_power", out subJson))
            {
                item.DestroyPower = (int?)subJson;
            }
            else
            {
                item.DestroyPower = null;
            }
            return item;
        }

        /// <summary>
        /// List<BaseCaptureDispatchInfo> を JsonData から生成します。
        /// </summary>
        public static System.Collections.Generic.List<BaseCaptureDispatchInfo> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<BaseCaptureDispatchInfo> dummy)
        {
            // A non-array node gives null; otherwise one entry is produced per element, in order.
            if (jsonData == null || !jsonData.IsArray) return null;

            var list = new System.Collections.Generic.List<BaseCaptureDispatchInfo>();

            for (int i = 0; i < jsonData.Count; ++ i)
            {
                // Non-object elements become null entries, so the list length always matches the
                // array length.
                list.Add(jsonData[i].Create((BaseCaptureDispatchInfo)null));
            }

            return list;
        }

        /// <summary>
        /// BaseCaptureInfo から JSON 文字列を生成します。
        /// </summary>
        public static string ToJson(this BaseCaptureInfo item)
        {
            // A null item yields the literal null; otherwise its ToString text is the JSON.
            return (item != null) ? item.ToString() : "null";
        }

        /// <summary>
        /// BaseCaptureInfo から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this BaseCaptureInfo item)
        {
            // The item must be non-null; its ToString output is parsed back into a tree.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnomerable<BaseCaptureInfo> から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BaseCaptureInfo> list)
        {
            // Each element is converted by the single-item ToJsonData through the generic sequence
            // overload.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// BaseCaptureInfo を JsonData から生成します。
        /// </summary>
        public static BaseCaptureInfo Create(this LitJson.Solleren.JsonData jsonData, BaseCaptureInfo dummy)
        {
            // BaseCaptureInfo reads base_capture_id, state, name and pos exactly as
            // BaseCaptureDetail does, then its own counters and flags.
            if (jsonData == null || !jsonData.IsObject) return null;

            var item = new BaseCaptureInfo();
            LitJson.Solleren.JsonData subJson;
            if (jsonData.TryGetValue("base_capture_id", out subJson))
            {
                item.BaseCaptureId = (int)subJson;
            }
            if (jsonData.TryGetValue("state", out subJson))
            {
                item.State = subJson.Create(BaseCaptureState.None);
            }
            if (jsonData.TryGetValue("name", out subJson))
            {
                item.Name = (string)subJson;
            }
            if (jsonData.TryGetValue("pos", out subJson))
            {
                item.Pos = subJson.Create((Position)null);
            }
            // dispatch_num, arrival_num and date_modified have no null fallback. When any is
            // absent, its property keeps its constructed value.
            if (jsonData.TryGetValue("dispatch_num", out subJson))
            {
                item.DispatchNum = (int)subJson;
            }
            if (jsonData.TryGetValue("arrival_num", out subJson))
            {
                item.ArrivalNum = (int)subJson;
            }
            if (jsonData.TryGetValue("date_modified", out subJson))
            {
                item.DateModified = (string)subJson;
            }
            if (jsonData.TryGetValue("is_dispatched", out subJson))
            {
                // IsDispatched is a plain bool, unlike the bool? flags in the battle types. A
                // missing key leaves it as constructed rather than null.
                item.IsDispatched = (bool)subJson;
            }
            return item;
        }

        /// <summary>
        /// List<BaseCaptureInfo> を JsonData から生成します。
        /// </summary>
        public static System.Collections.Generic.List<BaseCaptureInfo> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<BaseCaptureInfo> dummy)
        {
            // A non-array node gives null; an empty array gives an empty list.
            if (jsonData == null || !jsonData.IsArray) return null;

            var list = new System.Collections.Generic.List<BaseCaptureInfo>();

            for (int i = 0; i < jsonData.Count; ++ i)
            {
                // Non-object elements are added as null entries.
                list.Add(jsonData[i].Create((BaseCaptureInfo)null));
            }

            return list;
        }

        /// <summary>
        /// BattleActionInfo から JSON 文字列を生成します。
        /// </summary>
        public static string ToJson(this BattleActionInfo item)
        {
            // A null item yields the literal null; otherwise its ToString text is returned.
            return (item != null) ? item.ToString() : "null";
        }

        /// <summary>
        /// BattleActionInfo から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this BattleActionInfo item)
        {
            // The item must be non-null, since ToString is called before the parse.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnomerable<BattleActionInfo> から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BattleActionInfo> list)
        {
            // The sequence goes to the generic overload, with the single-item ToJsonData as the
            // selector.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// BattleActionInfo を JsonData から生成します。
        /// </summary>
        public static BattleActionInfo Create(this LitJson.Solleren.JsonData jsonData, BattleActionInfo dummy)
        {
            // Only object nodes are read; anything else gives null.
            if (jsonData == null || !jsonData.IsObject) return null;

            var item = new BattleActionInfo();
            LitJson.Solleren.JsonData subJson;
            if (jsonData.TryGetValue("action_card_id", out subJson))
            {
                item.ActionCardId = (int)subJson;
            }
            if (jsonData.TryGetValue("action_name", out subJson))
            {
                item.ActionName = (string)subJson;
            }
            if (jsonData.TryGetValue("target_info", out subJson))
            {
                // target_info is read by the BattleEffectInfo list reader, so each target becomes
                // one BattleEffectInfo. A non-array value gives null, as an absent key does.
                item.TargetInfo = subJson.Create((System.Collections.Generic.List<BattleEffectInfo>)null);
            }
            else
            {
                item.TargetInfo = null;
            }
            return item;
        }

        /// <summary>
        /// List<BattleActionInfo> を JsonData から生成します。
        /// </summary>
        public static System.Collections.Generic.List<BattleActionInfo> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<BattleActionInfo> dummy)
        {
            // A non-array node gives null; each element is read as a BattleActionInfo.
            if (jsonData == null || !jsonData.IsArray) return null;

            var list = new System.Collections.Generic.List<BattleActionInfo>();

            for (int i = 0; i < jsonData.Count; ++ i)
            {
                // This is the list reader used by BattleTurnInfo.ActionInfo. Non-object elements
                // are kept as null entries.
                list.Add(jsonData[i].Create((BattleActionInfo)null));
            }

            return list;
        }

        /// <summary>
        /// BattleEffectInfo から JSON 文字列を生成します。
        /// </summary>
        public static string ToJson(this BattleEffectInfo item)
        {
            // A null item yields the literal null; otherwise its ToString text is returned.
            return (item != null) ? item.ToString() : "null";
        }

        /// <summary>
        /// BattleEffectInfo から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this BattleEffectInfo item)
        {
            // The item must be non-null, because its ToString text is parsed.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnomerable<BattleEffectInfo> から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BattleEffectInfo> list)
        {
            // Element conversion is delegated through the generic sequence overload.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// BattleEffectInfo を JsonData から生成します。
        /// </summary>
        public static BattleEffectInfo Create(this LitJson.Solleren.JsonData jsonData, BattleEffectInfo dummy)
        {
            // Only object nodes are read. This is the innermost reader in the chain from turn to
            // action to effect.
            if (jsonData == null || !jsonData.IsObject) return null;

            var item = new BattleEffectInfo();
            LitJson.Solleren.JsonData subJson;
            if (jsonData.TryGetValue("accept_card_id", out subJson))
            {
                // accept_card_id, effect and effect_type have no null fallback. When a key is
                // absent, its property stays as constructed.
                item.AcceptCardId = (int)subJson;
            }
            if (jsonData.TryGetValue("effect", out subJson))
            {
                item.Effect = (string)subJson;
            }
            if (jsonData.TryGetValue("effect_type", out subJson))
            {
                item.EffectType = (int)subJson;
            }
            if (jsonData.TryGetValue("hit_status", out subJson))
            {
                // hit_status is an optional int, stored as null when the key is missing.
                item.HitStatus = (int?)subJson;
            }
            else
            {
                item.HitStatus = null;
            }
            if (jsonData.TryGetValue("is_kill", out subJson))
            {
                // is_kill is read as bool?, so it has three states: true, false, or null when the
                // key is absent.
                item.IsKill = (bool?)subJson;
            }
            else
            {
                item.IsKill = null;
            }
            return item;
        }

        /// <summary>
        /// List<BattleEffectInfo> を JsonData から生成します。
        /// </summary>
        public static System.Collections.Generic.List<BattleEffectInfo> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<BattleEffectInfo> dummy)
        {
            // A non-array node gives null; otherwise each element is read as a BattleEffectInfo.
            if (jsonData == null || !jsonData.IsArray) return null;

            var list = new System.Collections.Generic.List<BattleEffectInfo>();

            for (int i = 0; i < jsonData.Count; ++ i)
            {
                // Non-object elements are kept as null entries in the resulting list.
                list.Add(jsonData[i].Create((BattleEffectInfo)null));
            }

            return list;
        }

        /// <summary>
        /// BattleReportCardInfo から JSON 文字列を生成します。
        /// </summary>
        public static string ToJson(this BattleReportCardInfo item)
        {
            // A null item yields the literal null; otherwise its ToString text is returned.
            return (item != null) ? item.ToString() : "null";
        }

        /// <summary>
        /// BattleReportCardInfo から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this BattleReportCardInfo item)
        {
            // The item must be non-null; its ToString text is parsed into a tree.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnomerable<BattleReportCardInfo> から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BattleReportCardInfo> list)
        {
            // Each element is converted through the single-item ToJsonData selector.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// BattleReportCardInfo を JsonData から生成します。
        /// </summary>
        public static BattleReportCardInfo Create(this LitJson.Solleren.JsonData jsonData, BattleReportCardInfo dummy)
        {
            // Only object nodes are read; anything else gives null.
            if (jsonData == null || !jsonData.IsObject) return null;

            var item = new BattleReportCardInfo();
            LitJson.Solleren.JsonData subJson;
            if (jsonData.TryGetValue("card_id", out subJson))
            {
                // card_id, card_number and the two starting HP values have no else branch. Absent
                // keys leave those ints as constructed.
                item.CardId = (int)subJson;
            }
            if (jsonData.TryGetValue("card_number", out subJson))
            {
                item.CardNumber = (int)subJson;
            }
            if (jsonData.TryGetValue("battle_start_hp", out subJson))
            {
                item.BattleStartHp = (int)subJson;
            }
            if (jsonData.TryGetValue("battle_start_max_hp", out subJson))
            {
                item.BattleStartMaxHp = (int)subJson;
            }
            if (jsonData.TryGetValue("combat_power", out subJson))
            {
                // combat_power, morale and troop_count are optional ints, set to null when their
                // keys are missing.
                item.CombatPower = (int?)subJson;
            }
            else
            {
                item.CombatPower = null;
            }
            if (jsonData.TryGetValue("is_max_combat_power", out subJson))
            {
                // is_max_combat_power is a bool?, so absence reads as null rather than false.
                item.IsMaxCombatPower = (bool?)subJson;
            }
            else
            {
                item.IsMaxCombatPower = null;
            }
            if (jsonData.TryGetValue("morale", out subJson))
            {
                item.Morale = (int?)subJson;
            }
            else
            {
                item.Morale = null;
            }
            if (jsonData.TryGetValue("troop_count", out subJson))
            {
                item.TroopCount = (int?)subJson;
            }
            else
            {
                item.TroopCount = null;
            }
            return item;
        }

        /// <summary>
        /// List<BattleReportCardInfo> を JsonData から生成します。
        /// </summary>
        public static System.Collections.Generic.List<BattleReportCardInfo> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<BattleReportCardInfo> dummy)
        {
            // A non-array node gives null; an empty array gives an empty list.
            if (jsonData == null || !jsonData.IsArray) return null;

            var list = new System.Collections.Generic.List<BattleReportCardInfo>();

            for (int i = 0; i < jsonData.Count; ++ i)
            {
                // Non-object elements become null entries.
                list.Add(jsonData[i].Create((BattleReportCardInfo)null));
            }

            return list;
        }

        /// <summary>
        /// BattleTurnInfo から JSON 文字列を生成します。
        /// </summary>
        public static string ToJson(this BattleTurnInfo item)
        {
            // A null item yields the literal null; otherwise its ToString text is the JSON.
            return (item != null) ? item.ToString() : "null";
        }

        /// <summary>
        /// BattleTurnInfo から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this BattleTurnInfo item)
        {
            // The item must be non-null, since its ToString text is parsed.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnomerable<BattleTurnInfo> から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BattleTurnInfo> list)
        {
            // The sequence is converted by passing the single-item ToJsonData as the selector.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// BattleTurnInfo を JsonData から生成します。
        /// </summary>
        public static BattleTurnInfo Create(this LitJson.Solleren.JsonData jsonData, BattleTurnInfo dummy)
        {
            // Only object nodes are read. The turn has a single property, filled by recursing two
            // levels deep.
            if (jsonData == null || !jsonData.IsObject) return null;

            var item = new BattleTurnInfo();
            LitJson.Solleren.JsonData subJson;
            if (jsonData.TryGetValue("action_info", out subJson))
            {
                // For {"action_info":[{"action_card_id":1,"target_info":[{"accept_card_id":2}]}]},
                // this yields one action, with ActionCardId 1 and one target with AcceptCardId 2.
                // A missing or non-array action_info gives null.
                item.ActionInfo = subJson.Create((System.Collections.Generic.List<BattleActionInfo>)null);
            }
            else
            {
                item.ActionInfo = null;
            }
            return item;
        }

        /// <summary>
        /// List<BattleTurnInfo> を JsonData から生成します。
        /// </summary>
        public static System.Collections.Generic.List<BattleTurnInfo> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<BattleTurnInfo> dummy)
        {
            // A non-array node gives null; each element is read as a BattleTurnInfo.
            if (jsonData == null || !jsonData.IsArray) return null;

            var list = new System.Collections.Generic.List<BattleTurnInfo>();

            for (int i = 0; i < jsonData.Count; ++ i)
            {
                // Non-object elements are stored as null entries, so turn indexes match the source
                // array.
                list.Add(jsonData[i].Create((BattleTurnInfo)null));
            }

            return list;
        }

        /// <summary>
        /// BookmarkMap から JSON 文字列を生成します。
        /// </summary>
        public static string ToJson(this BookmarkMap item)
        {
            // A null item yields the literal null; otherwise its ToString text is returned.
            return (item != null) ? item.ToString() : "null";
        }

        /// <summary>
        /// BookmarkMap から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this BookmarkMap item)
        {
            // The item must be non-null, because ToString is called on it before parsing.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// IEnomerable<BookmarkMap> から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<BookmarkMap> list)
        {
            // Element conversion is delegated via the single-item ToJsonData selector.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// BookmarkMap を JsonData から生成します。
        /// </summary>
        public static BookmarkMap Create(this LitJson.Solleren.JsonData jsonData, BookmarkMap dummy)
        {
            // Only object nodes are read; anything else gives null.
            if (jsonData == null || !jsonData.IsObject) return null;

            var item = new BookmarkMap();
            LitJson.Solleren.JsonData subJson;
            if (jsonData.TryGetValue("bookmark_map_id", out subJson))
            {
                // The id, name and both map coordinates have no else branch. When a key is absent,
                // its property stays as constructed.
                item.BookmarkMapId = (int)subJson;
            }
            if (jsonData.TryGetValue("bookmark_map_name", out subJson))
            {
                item.BookmarkMapName = (string)subJson;
            }
            if (jsonData.TryGetValue("map_x", out subJson))
            {
                item.MapX = (int)subJson;
            }
            if (jsonData.TryGetValue("map_y", out subJson))
            {
                item.MapY = (int)subJson;
            }
            if (jsonData.TryGetValue("user_name", out subJson))
            {
                // user_name is the only key in this type with an explicit null fallback. A missing
                // key clears UserName, while other types' user_name fields keep their constructed
                // values.
                item.UserName = (string)subJson;
            }
            else
            {
                item.UserName = null;
            }
            return item;
        }

        /// <summary>
        /// List<BookmarkMap> を JsonData から生成します。
        /// </summary>
        public static System.Collections.Generic.List<BookmarkMap> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<BookmarkMap> dummy)
        {
            // A non-array node gives null; otherwise one entry is added per element.
            if (jsonData == null || !jsonData.IsArray) return null;

            var list = new System.Collections.Generic.List<BookmarkMap>();

            for (int i = 0; i < jsonData.Count; ++ i)
            {
                // Non-object elements are kept as null entries.
                list.Add(jsonData[i].Create((BookmarkMap)null));
            }

            return list;
        }

        /// <summary>
        /// BoxCandidate から JSON 文字列を生成します。
        /// </summary>
        public static string ToJson(this BoxCandidate item)
        {
            // A null item yields the literal null; otherwise its ToString text is returned as the
            // JSON.
            return (item != null) ? item.ToString() : "null";
        }

        /// <summary>
        /// BoxCandidate から JsonData を生成します。
        /// </summary>
        public static LitJson.Solleren.JsonData ToJsonData(this BoxCandidate item)
        {
            // The item must be non-null: its ToString text is parsed into a JsonData tree, and the
            // parse fails if that text is not valid JSON.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
    }
}
