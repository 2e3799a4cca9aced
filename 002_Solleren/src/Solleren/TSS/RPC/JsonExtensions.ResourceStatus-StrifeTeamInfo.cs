/*
 * Converts LitJson JsonData trees into RPC model objects and, for every model here except
 * ResourceStatus, converts them back into JSON, as extension methods grouped into one region per
 * model. Each single-object Create makes a new instance and checks one key at a time with
 * TryGetValue, copying each value it finds. Nested models and lists go through the Create overload
 * for their own type, so one call on a root object walks the whole tree. Each list Create maps
 * array elements through the single-object overload. The dummy argument is never read; it only
 * picks the overload, so callers write json.Create(default(T)). The writing side parses each
 * model's ToString output with JsonMapper.ToObject, so that output must be valid JSON text.
 */
using LitJson.Solleren;
using System.Collections.Generic;
using System.Collections;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        #region ResourceStatus
        /// <summary>
        /// Builds a ResourceStatus from a JSON object. A key that is absent leaves its property at
        /// whatever the ResourceStatus constructor sets, because no else branches run here. The
        /// region holds only the two parsing overloads, so ResourceStatus is read in this file but
        /// never written back to JSON.
        /// </summary>
        public static ResourceStatus Create(this JsonData jsonData, ResourceStatus dummy)
        {
            // Both a null reference and a JsonData that is an array, string, number or boolean
            // return null instead of an object. Nested calls rely on this, so a wrong-shaped
            // sub-value becomes a null property rather than a half-filled object.
            if (jsonData == null || !jsonData.IsObject) return null;
            ResourceStatus data = new ResourceStatus();
            {
                // Each key gets its own brace block so that every lookup can reuse the name
                // _jsonData without clashing with the others.
                JsonData _jsonData;
                if (jsonData.TryGetValue("fame", out _jsonData))
                {
                    // The nested "fame" object is parsed by the Fame overload of Create. If that
                    // value is present but is not an object, Fame becomes null instead of keeping
                    // its default.
                    data.Fame = _jsonData.Create(default(Fame));
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("current_resource", out _jsonData))
                {
                    // current_resource and max_resource are both parsed by the same ResourceSet
                    // overload, so the two properties share one shape and are read independently
                    // of each other.
                    data.CurrentResource = _jsonData.Create(default(ResourceSet));
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("max_resource", out _jsonData))
                {
                    data.MaxResource = _jsonData.Create(default(ResourceSet));
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("hour_money", out _jsonData))
                {
                    // The hourly values are read with an explicit conversion from JsonData to a
                    // non-nullable int, so the JSON value has to be something that conversion
                    // accepts. If the key is absent, nothing is assigned.
                    data.HourMoney = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("hour_mana", out _jsonData))
                {
                    data.HourMana = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("bonus_hour_money", out _jsonData))
                {
                    data.BonusHourMoney = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("bonus_hour_mana", out _jsonData))
                {
                    data.BonusHourMana = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("charge_bonus_hour_money", out _jsonData))
                {
                    data.ChargeBonusHourMoney = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("charge_bonus_hour_mana", out _jsonData))
                {
                    data.ChargeBonusHourMana = (int)_jsonData;
                }
            }
            // The instance is returned even if none of the expected keys appeared. In that case it
            // holds only its constructor defaults, so an empty object {} still yields a non-null
            // result.
            return data;
        }

        /// <summary>
        /// Parses a JSON array of ResourceStatus objects. It returns null when the input is null or
        /// not an array. For an empty array it returns an empty list, not null.
        /// </summary>
        public static List<ResourceStatus> Create(this JsonData jsonData, List<ResourceStatus> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            List<ResourceStatus> response = new List<ResourceStatus>();
            // Elements are added in array order and none are skipped. For [{"hour_money":5}, 3],
            // the list has two entries: the first with HourMoney 5, and null for the number 3,
            // because the single-object Create rejects non-objects. Callers must therefore allow
            // null entries.
            for (int i = 0; i < jsonData.Count; ++i) response.Add(jsonData[i].Create(default(ResourceStatus)));
            return response;
        }
        #endregion
        #region RewardItem
        /// <summary>
        /// Serializes a RewardItem to JSON text. A null item becomes the literal four-character
        /// JSON token null, so a missing item can be embedded directly in a larger JSON string.
        /// </summary>
        public static string ToJson(this RewardItem item)
        {
            // Relies on RewardItem.ToString returning JSON. ToJsonData just below parses the same
            // string as JSON.
            return item != null ? item.ToString() : "null";
        }

        public static JsonData ToJsonData(this RewardItem item)
        {
            // Parses the item's ToString output back into a JsonData tree. Unlike ToJson, it does
            // not check for null, so item must be non-null: calling ToString on a null reference
            // throws NullReferenceException.
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<RewardItem> list)
        {
            // Hands each element to the single-item ToJsonData through the selector overload of
            // ToJsonData. Every element therefore has the same non-null precondition as the
            // single-item method.
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Builds a RewardItem from a JSON object. For {"reward_type":3,"count":5}, RewardType
        /// becomes 3 and Count becomes 5. RewardId, ImageId and CardNumber are set to null because
        /// their keys are absent. Name keeps its constructor value, because its block has no else
        /// branch.
        /// </summary>
        public static RewardItem Create(this JsonData jsonData, RewardItem dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            RewardItem data = new RewardItem();
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("reward_id", out _jsonData))
                {
                    // reward_id is read as a nullable int, so it may be left out of the object.
                    // The else branch then clears RewardId explicitly.
                    data.RewardId = (int?)_jsonData;
                }
                else
                {
                    // Writing null here makes an absent key mean null no matter what the
                    // RewardItem constructor put in the property. Fields without such a branch
                    // keep their constructor value instead.
                    data.RewardId = null;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("reward_type", out _jsonData))
                {
                    // reward_type and count are cast to plain int and have no else branch. When
                    // the key is missing, the property keeps its default, which for an int is
                    // normally 0 unless the constructor sets otherwise.
                    data.RewardType = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("image_id", out _jsonData))
                {
                    // image_id is cast to string, and an absent key is turned into an explicit
                    // null below. The name key further down has no such branch and keeps its
                    // initial value when it is missing.
                    data.ImageId = (string)_jsonData;
                }
                else
                {
                    data.ImageId = null;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("count", out _jsonData))
                {
                    data.Count = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("card_number", out _jsonData))
                {
                    data.CardNumber = (int?)_jsonData;
                }
                else
                {
                    data.CardNumber = null;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("name", out _jsonData))
                {
                    data.Name = (string)_jsonData;
                }
            }
            return data;
        }

        public static List<RewardItem> Create(this JsonData jsonData, List<RewardItem> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            List<RewardItem> response = new List<RewardItem>();
            // Same array-to-list mapping as the other list overloads. Input that is null or not an
            // array gives null, and a non-object element becomes a null entry at its position.
            for (int i = 0; i < jsonData.Count; ++i) response.Add(jsonData[i].Create(default(RewardItem)));
            return response;
        }
        #endregion
        #region SimpleUser
        /// <summary>
        /// A null SimpleUser serializes to the JSON literal null. Any other SimpleUser serializes
        /// to its ToString text.
        /// </summary>
        public static string ToJson(this SimpleUser item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static JsonData ToJsonData(this SimpleUser item)
        {
            // Has no null guard; the item must be non-null before ToString is called.
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<SimpleUser> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads only user_id and user_name from the object; any other keys in it are ignored.
        /// SimpleVillage uses this overload for its nested "user" value.
        /// </summary>
        public static SimpleUser Create(this JsonData jsonData, SimpleUser dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            SimpleUser data = new SimpleUser();
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("user_id", out _jsonData))
                {
                    // user_id is a plain int with no else branch, so a missing key leaves UserId
                    // at its constructor value.
                    data.UserId = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("user_name", out _jsonData))
                {
                    data.UserName = (string)_jsonData;
                }
            }
            return data;
        }

        public static List<SimpleUser> Create(this JsonData jsonData, List<SimpleUser> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            List<SimpleUser> response = new List<SimpleUser>();
            // Each element goes through the SimpleUser overload, so an element that is not an
            // object shows up as a null entry in the result.
            for (int i = 0; i < jsonData.Count; ++i) response.Add(jsonData[i].Create(default(SimpleUser)));
            return response;
        }
        #endregion
        #region SimpleVillage
        public static string ToJson(this SimpleVillage item)
        {
            // Null becomes the JSON literal null; any other value becomes its ToString text, which
            // is taken to be JSON.
            return item != null ? item.ToString() : "null";
        }

        public static JsonData ToJsonData(this SimpleVillage item)
        {
            // No null guard here: a null village throws when ToString is called.
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<SimpleVillage> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Builds a SimpleVillage, the largest object in this region. Plain int fields such as
        /// village_id, village_type, village_x, village_y, background_id and background_level keep
        /// their constructor values when absent. The nullable fields from population through
        /// base_capture_register_button_flg are set to null when absent.
        /// </summary>
        public static SimpleVillage Create(this JsonData jsonData, SimpleVillage dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            SimpleVillage data = new SimpleVillage();
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("village_id", out _jsonData))
                {
                    data.VillageId = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("village_type", out _jsonData))
                {
                    data.VillageType = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("village_name", out _jsonData))
                {
                    // village_name is a string with no else branch, so a missing key leaves
                    // VillageName at its initial value instead of forcing null.
                    data.VillageName = (string)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("village_x", out _jsonData))
                {
                    data.VillageX = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("village_y", out _jsonData))
                {
                    data.VillageY = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("user", out _jsonData))
                {
                    // The nested "user" object is read through the SimpleUser overload. If it is
                    // present but not an object, User is set to null.
                    data.User = _jsonData.Create(default(SimpleUser));
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("alliance", out _jsonData))
                {
                    // The nested "alliance" value is read by the Alliance overload of Create. Like
                    // User, it is only assigned when the key is present.
                    data.Alliance = _jsonData.Create(default(Alliance));
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("population", out _jsonData))
                {
                    // population, village_level, npc_power and enemy_card_number are read as
                    // nullable ints. A missing key clears the property explicitly rather than
                    // relying on the constructor.
                    data.Population = (int?)_jsonData;
                }
                else
                {
                    data.Population = null;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("village_level", out _jsonData))
                {
                    data.VillageLevel = (int?)_jsonData;
                }
                else
                {
                    data.VillageLevel = null;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("npc_power", out _jsonData))
                {
                    data.NpcPower = (int?)_jsonData;
                }
                else
                {
                    data.NpcPower = null;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("enemy_card_number", out _jsonData))
                {
                    data.EnemyCardNumber = (int?)_jsonData;
                }
                else
                {
                    data.EnemyCardNumber = null;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("background_id", out _jsonData))
                {
                    data.BackgroundId = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("background_level", out _jsonData))
                {
                    data.BackgroundLevel = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("npc_staying_power_current", out _jsonData))
                {
                    // The current and max staying-power values are read independently, so a JSON
                    // object can supply one without the other. Each missing one is set to null by
                    // its own else branch.
                    data.NpcStayingPowerCurrent = (int?)_jsonData;
                }
                else
                {
                    data.NpcStayingPowerCurrent = null;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("npc_staying_power_max", out _jsonData))
                {
                    data.NpcStayingPowerMax = (int?)_jsonData;
                }
                else
                {
                    data.NpcStayingPowerMax = null;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("base_capture_register_button_flg", out _jsonData))
                {
                    // The flag is read as a nullable bool, which gives three states: true, false,
                    // or null when the key is absent.
                    data.BaseCaptureRegisterButtonFlg = (bool?)_jsonData;
                }
                else
                {
                    data.BaseCaptureRegisterButtonFlg = null;
                }
            }
            return data;
        }

        public static List<SimpleVillage> Create(this JsonData jsonData, List<SimpleVillage> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            List<SimpleVillage> response = new List<SimpleVillage>();
            // Maps each array element through the SimpleVillage overload and keeps array order.
            // Non-object elements become null entries.
            for (int i = 0; i < jsonData.Count; ++i) response.Add(jsonData[i].Create(default(SimpleVillage)));
            return response;
        }
        #endregion
        #region Skill
        public static string ToJson(this Skill item)
        {
            // A null Skill serializes to the JSON literal null. Other Skill values use their
            // ToString text.
            return item != null ? item.ToString() : "null";
        }

        public static JsonData ToJsonData(this Skill item)
        {
            // Has no null guard; item.ToString runs directly on the argument.
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<Skill> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Builds a Skill from skill_id, skill_level and skill_exp. All three are plain ints with
        /// no else branch, so the object {} produces a Skill holding only constructor defaults.
        /// SkillStock uses this overload for its nested "skill" value.
        /// </summary>
        public static Skill Create(this JsonData jsonData, Skill dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            Skill data = new Skill();
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("skill_id", out _jsonData))
                {
                    data.SkillId = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("skill_level", out _jsonData))
                {
                    data.SkillLevel = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("skill_exp", out _jsonData))
                {
                    data.SkillExp = (int)_jsonData;
                }
            }
            return data;
        }

        public static List<Skill> Create(this JsonData jsonData, List<Skill> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            List<Skill> response = new List<Skill>();
            // Converts a JSON array of skills element by element. It returns null for input that
            // is null or not an array, and an empty list for [].
            for (int i = 0; i < jsonData.Count; ++i) response.Add(jsonData[i].Create(default(Skill)));
            return response;
        }
        #endregion
        #region SkillExclusionMaster
        public static string ToJson(this SkillExclusionMaster item)
        {
            // Null becomes the JSON literal null. Any other value becomes its ToString text.
            return item != null ? item.ToString() : "null";
        }

        public static JsonData ToJsonData(this SkillExclusionMaster item)
        {
            // The item must be non-null, because ToString is called on it without a check.
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<SkillExclusionMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Reads the pair skill_id and exclusion_id as plain ints. A missing key leaves that value
        /// at its constructor default.
        /// </summary>
        public static SkillExclusionMaster Create(this JsonData jsonData, SkillExclusionMaster dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            SkillExclusionMaster data = new SkillExclusionMaster();
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("skill_id", out _jsonData))
                {
                    data.SkillId = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("exclusion_id", out _jsonData))
                {
                    data.ExclusionId = (int)_jsonData;
                }
            }
            return data;
        }

        public static List<SkillExclusionMaster> Create(this JsonData jsonData, List<SkillExclusionMaster> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            List<SkillExclusionMaster> response = new List<SkillExclusionMaster>();
            // Each element goes through the SkillExclusionMaster overload in array order. An
            // element that is not an object becomes a null entry.
            for (int i = 0; i < jsonData.Count; ++i) response.Add(jsonData[i].Create(default(SkillExclusionMaster)));
            return response;
        }
        #endregion
        #region SkillMaster
        public static string ToJson(this SkillMaster item)
        {
            // Null serializes as the JSON literal null. Any other SkillMaster serializes as its
            // ToString text.
            return item != null ? item.ToString() : "null";
        }

        public static JsonData ToJsonData(this SkillMaster item)
        {
            // Has no null guard; a null master throws when ToString is called.
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<SkillMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Builds a SkillMaster. Scalar keys are copied directly, skill_element goes through the
        /// Element overload, and addable_skills and expression go through list overloads. The three
        /// int arrays exp, material_exp and mp are converted by re-serializing them and mapping the
        /// text into List&lt;int&gt;.
        /// </summary>
        public static SkillMaster Create(this JsonData jsonData, SkillMaster dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            SkillMaster data = new SkillMaster();
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("skill_id", out _jsonData))
                {
                    data.SkillId = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("skill_name", out _jsonData))
                {
                    data.SkillName = (string)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("skill_comment", out _jsonData))
                {
                    data.SkillComment = (string)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("skill_type", out _jsonData))
                {
                    data.SkillType = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("skill_target", out _jsonData))
                {
                    data.SkillTarget = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("skill_element", out _jsonData))
                {
                    // Element.None is passed only to select the Element overload of Create; like
                    // every dummy argument here, its value is never read.
                    data.SkillElement = _jsonData.Create(Element.None);
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("addable_skills", out _jsonData))
                {
                    // addable_skills goes through the List<AddSkill> overload, which returns null
                    // when the value is not an array. The else branch also sets AddableSkills to
                    // null when the key is absent, so both cases end as null.
                    data.AddableSkills = _jsonData.Create(default(List<AddSkill>));
                }
                else
                {
                    data.AddableSkills = null;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("exp", out _jsonData))
                {
                    // TryGetValue can succeed and still hand back a null JsonData, for example for
                    // a JSON null. This check stops ToJson from being called on a null reference.
                    if (_jsonData != null)
                    {
                        // The sub-tree is turned back into JSON text and mapped by JsonMapper into
                        // List<int>. For [10,20,30], Exp becomes a three-element list 10, 20, 30.
                        // Elements that cannot be mapped to int make JsonMapper throw.
                        data.Exp = JsonMapper.ToObject<List<int>>(_jsonData.ToJson());
                    }
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("material_exp", out _jsonData))
                {
                    if (_jsonData != null)
                    {
                        data.MaterialExp = JsonMapper.ToObject<List<int>>(_jsonData.ToJson());
                    }
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("mp", out _jsonData))
                {
                    if (_jsonData != null)
                    {
                        data.Mp = JsonMapper.ToObject<List<int>>(_jsonData.ToJson());
                    }
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("expression", out _jsonData))
                {
                    // expression goes through the List<Expression> overload. Both a value that is
                    // not an array and an absent key leave Expression null.
                    data.Expression = _jsonData.Create(default(List<Expression>));
                }
                else
                {
                    data.Expression = null;
                }
            }
            return data;
        }

        public static List<SkillMaster> Create(this JsonData jsonData, List<SkillMaster> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            List<SkillMaster> response = new List<SkillMaster>();
            // Maps a JSON array into SkillMaster objects in order. A non-object element becomes a
            // null entry.
            for (int i = 0; i < jsonData.Count; ++i) response.Add(jsonData[i].Create(default(SkillMaster)));
            return response;
        }
        #endregion
        #region SkillStock
        public static string ToJson(this SkillStock item)
        {
            // A null SkillStock serializes to the JSON literal null. Other values serialize to
            // their ToString text.
            return item != null ? item.ToString() : "null";
        }

        public static JsonData ToJsonData(this SkillStock item)
        {
            // No null guard: the item must be non-null before ToString is called.
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<SkillStock> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Builds a SkillStock from a stock_id and a nested skill object. The nested object is
        /// parsed by the Skill overload of Create.
        /// </summary>
        public static SkillStock Create(this JsonData jsonData, SkillStock dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            SkillStock data = new SkillStock();
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("stock_id", out _jsonData))
                {
                    data.StockId = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("skill", out _jsonData))
                {
                    // If "skill" is present but is not an object, the Skill overload returns null
                    // and that null is stored. If the key is absent, nothing is assigned.
                    data.Skill = _jsonData.Create(default(Skill));
                }
            }
            return data;
        }

        public static List<SkillStock> Create(this JsonData jsonData, List<SkillStock> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            List<SkillStock> response = new List<SkillStock>();
            // Converts an array of stocks element by element. It returns null when the input is
            // not an array.
            for (int i = 0; i < jsonData.Count; ++i) response.Add(jsonData[i].Create(default(SkillStock)));
            return response;
        }
        #endregion
        #region SmallMasters
        public static string ToJson(this SmallMasters item)
        {
            // Null serializes as the JSON literal null. Any other SmallMasters serializes as its
            // ToString text.
            return item != null ? item.ToString() : "null";
        }

        public static JsonData ToJsonData(this SmallMasters item)
        {
            // Has no null guard; item.ToString is called on the argument directly.
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<SmallMasters> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Builds a SmallMasters object, which bundles several master tables and configuration
        /// limits. Each list-valued key goes through the Create overload for its element type. The
        /// one int array goes through JsonMapper, nested objects go through their own overloads,
        /// and the limits are plain ints copied only when present.
        /// </summary>
        public static SmallMasters Create(this JsonData jsonData, SmallMasters dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            SmallMasters data = new SmallMasters();
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("territory_level_master", out _jsonData))
                {
                    // Each master table is a JSON array parsed by its own List<T> overload. Tables
                    // whose keys are absent keep their constructor values, because only
                    // important_installations_master and voice_master have else branches.
                    data.TerritoryLevelMaster = _jsonData.Create(default(List<TerritoryLevelMaster>));
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("combat_power_rank_master", out _jsonData))
                {
                    data.CombatPowerRankMaster = _jsonData.Create(default(List<CombatPowerRankMaster>));
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("union_cost_master", out _jsonData))
                {
                    data.UnionCostMaster = _jsonData.Create(default(List<UnionCostMaster>));
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("card_rarity_master", out _jsonData))
                {
                    data.CardRarityMaster = _jsonData.Create(default(List<CardRarityMaster>));
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("formation_master", out _jsonData))
                {
                    data.FormationMaster = _jsonData.Create(default(List<FormationMaster>));
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("require_fame_for_village_master", out _jsonData))
                {
                    if (_jsonData != null)
                    {
                        // require_fame_for_village_master is a plain int array. Like exp in
                        // SkillMaster, it is re-serialized and mapped into List<int>, and a null
                        // JsonData is skipped so that ToJson is never called on it.
                        data.RequireFameForVillageMaster = JsonMapper.ToObject<List<int>>(_jsonData.ToJson());
                    }
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("element_compatibility_master", out _jsonData))
                {
                    data.ElementCompatibilityMaster = _jsonData.Create(default(List<ElementCompatibility>));
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("train_troop_count_max", out _jsonData))
                {
                    // The counts and sizes from here down to war_alliance_bookmark_count_max are
                    // plain ints. A missing key leaves the constructor value in place instead of
                    // writing zero or null.
                    data.TrainTroopCountMax = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("war_train_troop_count_max", out _jsonData))
                {
                    data.WarTrainTroopCountMax = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("reduce_time_dungeon_hunt_master", out _jsonData))
                {
                    data.ReduceTimeDungeonHuntMaster = _jsonData.Create(default(ReduceTimeDungeonHuntMaster));
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("skill_stock_limit", out _jsonData))
                {
                    data.SkillStockLimit = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("card_extend_max", out _jsonData))
                {
                    data.CardExtendMax = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("world_map_size", out _jsonData))
                {
                    data.WorldMapSize = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("war_map_size", out _jsonData))
                {
                    data.WarMapSize = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("base_capture_registration_max", out _jsonData))
                {
                    data.BaseCaptureRegistrationMax = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("base_capture_show_dispatch_max", out _jsonData))
                {
                    data.BaseCaptureShowDispatchMax = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("bookmark_count_max", out _jsonData))
                {
                    data.BookmarkCountMax = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("alliance_bookmark_count_max", out _jsonData))
                {
                    data.AllianceBookmarkCountMax = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("up_deck_cost_num", out _jsonData))
                {
                    data.UpDeckCostNum = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("war_alliance_bookmark_count_max", out _jsonData))
                {
                    data.WarAllianceBookmarkCountMax = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("war_tile_point_master", out _jsonData))
                {
                    data.WarTilePointMaster = _jsonData.Create(default(List<WarTilePointMaster>));
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("strife_setting_master", out _jsonData))
                {
                    // The strife_setting_master key is parsed with the WarSettingMaster overload.
                    // Only the type of the dummy argument decides which parser runs, not the key
                    // name.
                    data.StrifeSettingMaster = _jsonData.Create(default(WarSettingMaster));
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("important_installations_master", out _jsonData))
                {
                    // important_installations_master is one of only two keys in SmallMasters that
                    // are explicitly set to null when absent.
                    data.ImportantInstallationsMaster = _jsonData.Create(default(ImportantInstallationsMaster));
                }
                else
                {
                    data.ImportantInstallationsMaster = null;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("troop_effect_ratio", out _jsonData))
                {
                    data.TroopEffectRatio = _jsonData.Create(default(TroopEffectRatio));
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("default_skill_max_level", out _jsonData))
                {
                    data.DefaultSkillMaxLevel = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("strife_rank_win_count", out _jsonData))
                {
                    if (_jsonData != null)
                    {
                        // strife_rank_win_count is an int array converted through JsonMapper in
                        // the same way as the other int arrays here. When the key is absent, the
                        // property keeps its initial value.
                        data.StrifeRankWinCount = JsonMapper.ToObject<List<int>>(_jsonData.ToJson());
                    }
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("collabo_master", out _jsonData))
                {
                    data.CollaboMaster = _jsonData.Create(default(List<CollaboMaster>));
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("voice_master", out _jsonData))
                {
                    // voice_master goes through the List<VoiceMaster> overload. It is forced to
                    // null when absent, the second of the two SmallMasters keys that have an else
                    // branch.
                    data.VoiceMaster = _jsonData.Create(default(List<VoiceMaster>));
                }
                else
                {
                    data.VoiceMaster = null;
                }
            }
            return data;
        }

        public static List<SmallMasters> Create(this JsonData jsonData, List<SmallMasters> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            List<SmallMasters> response = new List<SmallMasters>();
            // Maps each array element through the SmallMasters overload. A non-object element
            // becomes a null entry.
            for (int i = 0; i < jsonData.Count; ++i) response.Add(jsonData[i].Create(default(SmallMasters)));
            return response;
        }
        #endregion
        #region SpecialLotInfo
        public static string ToJson(this SpecialLotInfo item)
        {
            // Null serializes as the JSON literal null. Any other SpecialLotInfo serializes as its
            // ToString text.
            return item != null ? item.ToString() : "null";
        }

        public static JsonData ToJsonData(this SpecialLotInfo item)
        {
            // The item must be non-null; ToString is called without a check.
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<SpecialLotInfo> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Builds a SpecialLotInfo. lot_type and drawing_card_count are plain ints that keep their
        /// defaults when missing. drawable_limit_count, drawable_max_count and sale_type are
        /// nullable and are cleared when missing.
        /// </summary>
        public static SpecialLotInfo Create(this JsonData jsonData, SpecialLotInfo dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            SpecialLotInfo data = new SpecialLotInfo();
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("lot_type", out _jsonData))
                {
                    data.LotType = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("drawing_card_count", out _jsonData))
                {
                    data.DrawingCardCount = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("drawable_limit_count", out _jsonData))
                {
                    data.DrawableLimitCount = (int?)_jsonData;
                }
                else
                {
                    data.DrawableLimitCount = null;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("drawable_max_count", out _jsonData))
                {
                    data.DrawableMaxCount = (int?)_jsonData;
                }
                else
                {
                    data.DrawableMaxCount = null;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("sale_type", out _jsonData))
                {
                    data.SaleType = (int?)_jsonData;
                }
                else
                {
                    data.SaleType = null;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("cost", out _jsonData))
                {
                    // cost is a nested object parsed by the UserPoint overload. If the value is
                    // present but is not an object, Cost becomes null.
                    data.Cost = _jsonData.Create(default(UserPoint));
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("image_url", out _jsonData))
                {
                    // image_url is a string with no else branch, so when the key is absent
                    // ImageUrl keeps whatever the constructor set.
                    data.ImageUrl = (string)_jsonData;
                }
            }
            return data;
        }

        public static List<SpecialLotInfo> Create(this JsonData jsonData, List<SpecialLotInfo> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            List<SpecialLotInfo> response = new List<SpecialLotInfo>();
            // Converts an array of lot descriptions in order. A non-object element becomes a null
            // entry.
            for (int i = 0; i < jsonData.Count; ++i) response.Add(jsonData[i].Create(default(SpecialLotInfo)));
            return response;
        }
        #endregion
        #region StrifeTeamInfo
        public static string ToJson(this StrifeTeamInfo item)
        {
            // A null StrifeTeamInfo serializes to the JSON literal null. Other values serialize to
            // their ToString text.
            return item != null ? item.ToString() : "null";
        }

        public static JsonData ToJsonData(this StrifeTeamInfo item)
        {
            // Has no null guard; a null team throws when ToString is called.
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<StrifeTeamInfo> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }

        /// <summary>
        /// Builds a StrifeTeamInfo. For {"team_id":2,"is_own":true}, TeamId becomes 2 and IsOwn
        /// becomes true. TeamScore and MemberNum become null, while TeamName and TeamRate keep
        /// their constructor values.
        /// </summary>
        public static StrifeTeamInfo Create(this JsonData jsonData, StrifeTeamInfo dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            StrifeTeamInfo data = new StrifeTeamInfo();
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("team_id", out _jsonData))
                {
                    data.TeamId = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("team_name", out _jsonData))
                {
                    data.TeamName = (string)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("team_rate", out _jsonData))
                {
                    data.TeamRate = (int)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("is_own", out _jsonData))
                {
                    // is_own is read as a plain bool with no else branch. When the key is missing,
                    // IsOwn keeps its initial value, normally false for a bool.
                    data.IsOwn = (bool)_jsonData;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("team_score", out _jsonData))
                {
                    // team_score and member_num are nullable, so their absence is recorded as null
                    // rather than as zero.
                    data.TeamScore = (int?)_jsonData;
                }
                else
                {
                    data.TeamScore = null;
                }
            }
            {
                JsonData _jsonData;
                if (jsonData.TryGetValue("member_num", out _jsonData))
                {
                    data.MemberNum = (int?)_jsonData;
                }
                else
                {
                    data.MemberNum = null;
                }
            }
            return data;
        }

        public static List<StrifeTeamInfo> Create(this JsonData jsonData, List<StrifeTeamInfo> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            List<StrifeTeamInfo> response = new List<StrifeTeamInfo>();
            // Maps each array element through the StrifeTeamInfo overload in order. A non-object
            // element becomes a null entry, and [] gives an empty list.
            for (int i = 0; i < jsonData.Count; ++i) response.Add(jsonData[i].Create(default(StrifeTeamInfo)));
            return response;
        }
        #endregion
    }
}
