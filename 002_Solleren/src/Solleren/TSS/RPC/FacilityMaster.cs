/*
 * Holds one facility's master-data row and works out, per village, whether that facility may be
 * built. UpdateCanBuild must run first. It reads the villages' current facilities, checks the
 * dependence groups (exclusive or indispensable) and the MaxCount cap, and stores the results in
 * two dictionaries keyed by village id. CanBuild, GetCanBuildByVillageId, IsMaxBuildByVillageId
 * and GetCanBuildAny only read those dictionaries. FacilityForRebuild searches the global facility
 * master list and lifts the count cap for any facility that some row names as its
 * RebuildFacilityId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class FacilityMaster : IJsonLoadable<FacilityMaster>
    {
        /// <summary>
        /// These values are compared with DependenceFacilityMasterGroup.DependenceType in
        /// CheckCanBuild; a group whose type matches neither is skipped and does not block
        /// building.
        /// </summary>
        public const int Exclusive     = 0;
        public const int Indispensable = 1;
        /// <summary>
        /// This is the position in the villages sequence given to UpdateCanBuild that counts as the
        /// home village; every later position counts as a base.
        /// </summary>
        private const int HomeBaseIndex = 0;

        /// <summary>
        /// Both dictionaries are filled only by UpdateCanBuild and its helpers, so reading a
        /// village id that has not been through UpdateCanBuild throws KeyNotFoundException.
        /// </summary>
        private Dictionary<int, bool> _canBuildByVillageId = new Dictionary<int, bool>();
        private Dictionary<int, bool> _isMaxBuild          = new Dictionary<int, bool>();

        public FacilityMaster()
        {
        }

        public FacilityMaster(int facilityId, string facilityName, int? groupId, int maxLevel, int maxCount, int? rebuildFacilityId, string comment, int displayOrder, bool canBuildHome, bool canBuildBase, bool inBuildMenu, bool isMaterial, bool shouldReload, List<DependenceFacilityMasterGroup> dependenceFacilityGroupMst, List<FacilityLevelMaster> facilityLevelMst)
        {
            FacilityId = facilityId;
            FacilityName = facilityName;
            GroupId = groupId;
            MaxLevel = maxLevel;
            MaxCount = maxCount;
            RebuildFacilityId = rebuildFacilityId;
            Comment = comment;
            DisplayOrder = displayOrder;
            CanBuildHome = canBuildHome;
            CanBuildBase = canBuildBase;
            InBuildMenu = inBuildMenu;
            IsMaterial = isMaterial;
            ShouldReload = shouldReload;
            DependenceFacilityGroupMst = dependenceFacilityGroupMst;
            FacilityLevelMst = facilityLevelMst;
        }

        /// <summary>
        /// Combines the dependence result with the home/base flags. For example, index 0 with
        /// CanBuildHome false stores false even when canBuild is true, while index 2 with
        /// CanBuildBase true stores canBuild unchanged.
        /// </summary>
        private void SetCanBuildWithBaseIndex(int villageId, bool canBuild, int index)
        {
            _canBuildByVillageId[villageId] = canBuild
                && ((index == HomeBaseIndex && CanBuildHome)
                    || (index != HomeBaseIndex && CanBuildBase));
        }

        /// <summary>
        /// Named facility ids. The values are neither contiguous nor listed in numeric order, and
        /// Empty is 0.
        /// </summary>
        public enum FacilityIdDefinitions
        {
            Castle = 200,
            Empty  = 0,
            Resource_Barren = 130,
            Resource_Crystal = 120,
            Resource_Mana = 110,
            Resource_Mana2 = 111,
            Resource_Mana3 = 112,
            Resource_Money = 100,
            Resource_Money2 = 101,
            Resource_Money3 = 102,
            Fort = 201,
            Fame_Facility = 217,
            Fire_Altar = 202,
            Wind_Altar = 204,
            Water_Altar = 203,
            Earth_Altar = 205,
            Light_Altar = 220,
            Dark_Altar = 221,
            Mana_Altar = 230,
            Inn = 206,
            Restaurant = 231,
            Farm = 232,
            Field = 233,
            Private_House = 207,
            Big_Private_House = 223,
            Apartment_House = 237,
            Mana_Tree = 208,
            Storehouse = 209,
            Store = 224,
            Market = 210,
            Guild = 222,
            Mews = 211,
            Blacksmith = 212,
            Protector_Factory = 213,
            Life_Fountain = 214,
            Battery = 215,
            Laboratory = 216,
            Rampart = 218,
            Territory = 219,
            Magic_Square = 225,
            Obelisk = 226,
            Mana_Mining_Place = 227,
            Magic_Store = 234,
            Casino = 235,
            Spell_Book_Store = 236,
            Magical_Farm = 238,
            Mana_Refinery = 239,
            Magic_Refinery = 240,
            Jewelry = 229,
            Bar = 228,
        }

        /// <summary>
        /// Cache for FacilityForRebuild; it stays null until a computation runs with master data
        /// loaded.
        /// </summary>
        bool? facilityForRebuild;
        /// <summary>
        /// True when some facility master names this facility as its RebuildFacilityId. The scan
        /// runs once and its answer is cached for the object's lifetime. While master data is not
        /// loaded the getter returns false without caching, so a later call can still find true.
        /// </summary>
        public bool FacilityForRebuild
        {
            get
            {
                if (GameModel.Current.Master.Facilities.Data == null) return false;

                if (facilityForRebuild.HasValue) return facilityForRebuild.Value;
                foreach (var facility in GameModel.Current.Master.Facilities.Data)
                {
                    if (FacilityId == facility.RebuildFacilityId)
                    {
                        facilityForRebuild = true;
                        return facilityForRebuild.Value;
                    }
                }
                facilityForRebuild = false;
                return facilityForRebuild.Value;
            }
        }

        /// <summary>
        /// Buildable only when the stored dependence and home/base result is true and the stored
        /// max-count flag is false; both come from the last UpdateCanBuild.
        /// </summary>
        public bool CanBuild(int villageId)
        {
            return GetCanBuildByVillageId(villageId) && !IsMaxBuildByVillageId(villageId);
        }

        public bool GetCanBuildByVillageId(int villageId)
        {
            return _canBuildByVillageId[villageId];
        }

        public bool IsMaxBuildByVillageId(int villageId)
        {
            return _isMaxBuild[villageId];
        }

        /// <summary>
        /// True if any village evaluated by UpdateCanBuild allows building, and false when none has
        /// been evaluated; it does not consult the max-count dictionary itself.
        /// </summary>
        public bool GetCanBuildAny()
        {
            return _canBuildByVillageId.Values.Any(x => x == true);
        }

        /**
         * このメソッドで建設可能かどうかの情報を更新する。
         */
        public void UpdateCanBuild(IEnumerable<Village> villages)
        {
            // There are three paths. Dependence groups with at least one non-local entry pool all
            // villages' facilities; groups whose entries are all local are checked village by
            // village; with no groups, only the count cap and IsMaterial decide.
            if (DependenceFacilityGroupMst != null && DependenceFacilityGroupMst.Count > 0)
            {
                var otherFacilityExist = false;
                foreach (var group in DependenceFacilityGroupMst)
                {
                    foreach (var facility in group.DependenceFacilityMst)
                    {
                        // One non-local entry is enough: the inner break and the check after the
                        // inner loop stop both loops.
                        if (facility.LocalFlg == false)
                        {
                            otherFacilityExist = true;
                            break;
                        }
                    }

                    if (otherFacilityExist) break;
                }

                if (otherFacilityExist)
                {
                    // 現状のデータではサーバデータが自分の国のものである前提. 他国のデータの参照が追加されたらこのやり方では対応できない.
                    var facilities = new List<Facility>();
                    // Every village's facilities are merged so that a non-local dependence can be
                    // met in any village; the same canBuild and isMaxBuild are then given to every
                    // village.
                    foreach (var village in villages)
                    {
                        foreach (var f in village.Facility)
                        {
                            facilities.Add(f);
                        }
                    }

                    var canBuild = CheckCanBuild(facilities);
                    var isMaxBuild = CheckMaxCount(facilities);

                    // This second pass over villages must see them in the same order as the first,
                    // because the running index decides home versus base and is the only thing
                    // that can differ between villages here.
                    var villageIndex = 0;
                    foreach (var village in villages)
                    {
                        _isMaxBuild[village.VillageId] = isMaxBuild;
                        SetCanBuildWithBaseIndex(village.VillageId, canBuild, villageIndex++);
                    }
                }
                else
                {
                    var villageIndex = 0;
                    foreach (var village in villages)
                    {
                        // Each village is judged only on its own facilities.
                        var canBuild = CheckCanBuild(village.Facility);
                        _isMaxBuild[village.VillageId] = CheckMaxCount(village.Facility);
                        SetCanBuildWithBaseIndex(village.VillageId, canBuild, villageIndex++);
                    }
                }
            }
            else
            {
                var villageIndex = 0;
                foreach (var village in villages)
                {
                    _isMaxBuild[village.VillageId] = CheckMaxCount(village.Facility);
                    // Material facilities are never marked buildable on this path, but their
                    // max-count flag is still recorded above.
                    if (IsMaterial)
                    {
                        SetCanBuildWithBaseIndex(village.VillageId, false, villageIndex++);
                    }
                    else
                    {
                        // Without dependences the only limit is the count cap, so canBuild is its
                        // negation; for example, MaxCount 3 with 3 matching facilities gives
                        // false.
                        var canBuild = !CheckMaxCount(village.Facility);
                        SetCanBuildWithBaseIndex(village.VillageId, canBuild, villageIndex++);
                    }
                }
            }
        }

        /// <summary>
        /// Every group must pass (logical AND), and the first failing group returns false. Within
        /// this class it is called only when DependenceFacilityGroupMst has entries.
        /// </summary>
        private bool CheckCanBuild(IEnumerable<Facility> facilities)
        {
            // 必要施設系設定のチェック
            foreach (var group in DependenceFacilityGroupMst)
            {
                switch (group.DependenceType)
                {
                    case Exclusive:
                        {
                            if (CheckExclusive(facilities, group) == false)
                            {
                                return false;
                            }
                        }
                        break;
                    case Indispensable:
                        {
                            if (CheckNecessity(facilities, group) == false)
                            {
                                return false;
                            }
                        }
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// An exclusive group fails when the cap is reached or when any facility listed in the
        /// group already exists at any level; one matching facility is enough to return false.
        /// </summary>
        private bool CheckExclusive(IEnumerable<Facility> facilities, DependenceFacilityMasterGroup group)
        {
            if (CheckMaxCount(facilities)) return false;

            foreach (var dependence in group.DependenceFacilityMst)
            {
                var count = 0;

                foreach (var facility in facilities)
                {
                    if (facility.FacilityId == dependence.FacilityId)
                    {
                        count++;
                    }
                }

                if (count != 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// An indispensable group passes when at least one listed dependence is met (logical OR).
        /// Level and count are checked separately: with LevelRequired 3 and CountRequired 2,
        /// facilities at levels 3 and 1 pass, but two at level 2 do not. A group with no entries
        /// fails.
        /// </summary>
        private bool CheckNecessity(IEnumerable<Facility> facilities, DependenceFacilityMasterGroup group)
        {
            if (CheckMaxCount(facilities)) return false;

            var satisfyCondition = false;

            foreach (var dependence in group.DependenceFacilityMst)
            {
                var levelSatisfied = false;

                foreach (var facility in facilities)
                {
                    if (facility.FacilityId == dependence.FacilityId &&
                        facility.FacilityLevel >= dependence.LevelRequired)
                    {
                        levelSatisfied = true;
                        break;
                    }
                }

                // The count includes instances at every level, not only those meeting
                // LevelRequired.
                var countSatisfied = false;
                var count = 0;
                foreach (var facility in facilities)
                {
                    if (facility.FacilityId == dependence.FacilityId)
                    {
                        count++;
                    }
                }
                if (count >= dependence.CountRequired)
                {
                    countSatisfied = true;
                }

                if (levelSatisfied && countSatisfied)
                {
                    satisfyCondition = true;
                    break;
                }
            }

            return satisfyCondition;
        }

        /// <summary>
        /// Returns true once the number of matching facilities reaches MaxCount; a facility named
        /// as a rebuild target is never capped. With GroupId null only the same FacilityId counts;
        /// otherwise every facility whose master shares this GroupId counts. For example, MaxCount
        /// 2 with one facility of this id and one other group member gives true.
        /// </summary>
        private bool CheckMaxCount(IEnumerable<Facility> facilities)
        {
            if (FacilityForRebuild)
            {
                return false;
            }

            var count = 0;
            bool maxBuild = false;
            var villageId = 0;

            foreach (var f in facilities)
            {
                if (villageId != f.VillageId)
                {
                    villageId = f.VillageId;
                }

                if (GroupId == null)
                {
                    if (f.FacilityId == FacilityId) count++;
                }
                else
                {
                    // Each facility's master is looked up through GameModel.Current, so the global
                    // master data must be loaded.
                    if (GameModel.Current.Master.GetFacilityMaster(f.FacilityId).GroupId == GroupId) count++;
                }

                if (count >= MaxCount)
                {
                    maxBuild = true;
                }
            }

            _isMaxBuild[villageId] = maxBuild;

            return maxBuild;
        }

        public int FacilityId { get; set; }
        public string FacilityName { get; set; }
        public int? GroupId { get; set; }
        public int MaxLevel { get; set; }
        public int MaxCount { get; set; }
        public int? RebuildFacilityId { get; set; }
        public string Comment { get; set; }
        public int DisplayOrder { get; set; }
        public bool CanBuildHome { get; set; }
        public bool CanBuildBase { get; set; }
        public bool InBuildMenu { get; set; }
        public bool IsMaterial { get; set; }
        public bool ShouldReload { get; set; }
        public List<DependenceFacilityMasterGroup> DependenceFacilityGroupMst { get; set; }
        public List<FacilityLevelMaster> FacilityLevelMst { get; set; }

        /// <summary>
        /// Builds JSON by hand with snake_case keys in property order; nullable ids and a null
        /// dependence list are written as null.
        /// </summary>
        public override string ToString()
        {
          var jsonElements = new[] {
            "\"facility_id\":" + FacilityId.ToJson(),
            "\"facility_name\":" + FacilityName.ToJson(),
            "\"group_id\":" + (GroupId.HasValue ? GroupId.ToJson() : "null"),
            "\"max_level\":" + MaxLevel.ToJson(),
            "\"max_count\":" + MaxCount.ToJson(),
            "\"rebuild_facility_id\":" + (RebuildFacilityId.HasValue ? RebuildFacilityId.ToJson() : "null"),
            "\"comment\":" + Comment.ToJson(),
            "\"display_order\":" + DisplayOrder.ToJson(),
            "\"can_build_home\":" + CanBuildHome.ToJson(),
            "\"can_build_base\":" + CanBuildBase.ToJson(),
            "\"in_build_menu\":" + InBuildMenu.ToJson(),
            "\"is_material\":" + IsMaterial.ToJson(),
            "\"should_reload\":" + ShouldReload.ToJson(),
            "\"dependence_facility_group_mst\":" + (DependenceFacilityGroupMst != null ? "[" + String.Join(",", DependenceFacilityGroupMst.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
            "\"facility_level_mst\":[" + String.Join(",", FacilityLevelMst.Select(i => i.ToJson()).ToArray()) + "]",
          };
          return "{" + String.Join(",", jsonElements) + "}";
        }

        /// <summary>
        /// Ignores this instance's state and returns a new object parsed from json.
        /// </summary>
        public FacilityMaster LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static FacilityMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// default(FacilityMaster) is null; the argument only fixes the generic type that
        /// JsonExtensions.Create produces.
        /// </summary>
        public static FacilityMaster Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, default(FacilityMaster));
        }

        /// <summary>
        /// As in Parse, the null argument only selects List&lt;FacilityMaster&gt; as the result
        /// type.
        /// </summary>
        public static List<FacilityMaster> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), default(List<FacilityMaster>));
        }
    }
}
