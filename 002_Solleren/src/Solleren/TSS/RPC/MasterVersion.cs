/*
 * Holds one version string for each kind of master data, thirteen in all, from cards and abilities
 * through lots, facilities, map tiles, skills and tactics to small masters. Instances come from
 * the constructor, from JSON through Parse, or as a list through ParseList. ToString writes every
 * version back under its snake_case key in declaration order.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class MasterVersion : IJsonLoadable<MasterVersion>
    {
        /// <summary>
        /// Leaves all thirteen versions null.
        /// </summary>
        public MasterVersion()
        {
        }

        /// <summary>
        /// Takes the versions in the same order as the properties and JSON keys. Since every
        /// parameter is a string, swapping two arguments still compiles and stores each under the
        /// other's property.
        /// </summary>
        public MasterVersion(string cardVersion, string cardAbilityVersion, string lotVersion, string facilityVersion, string mapTileVersion, string skillVersion, string skillExclusionVersion, string chargeItemVersion, string unitUnlockVersion, string warTacticsVersion, string strifeTacticsVersion, string boxLotVersion, string smallMastersVersion)
        {
            CardVersion = cardVersion;
            CardAbilityVersion = cardAbilityVersion;
            LotVersion = lotVersion;
            FacilityVersion = facilityVersion;
            MapTileVersion = mapTileVersion;
            SkillVersion = skillVersion;
            SkillExclusionVersion = skillExclusionVersion;
            ChargeItemVersion = chargeItemVersion;
            UnitUnlockVersion = unitUnlockVersion;
            WarTacticsVersion = warTacticsVersion;
            StrifeTacticsVersion = strifeTacticsVersion;
            BoxLotVersion = boxLotVersion;
            SmallMastersVersion = smallMastersVersion;
        }

        /// <summary>
        /// The versions are kept as opaque strings; nothing here parses or compares them.
        /// </summary>
        public string CardVersion { get; set; }
        public string CardAbilityVersion { get; set; }
        public string LotVersion { get; set; }
        public string FacilityVersion { get; set; }
        public string MapTileVersion { get; set; }
        public string SkillVersion { get; set; }
        public string SkillExclusionVersion { get; set; }
        public string ChargeItemVersion { get; set; }
        public string UnitUnlockVersion { get; set; }
        public string WarTacticsVersion { get; set; }
        public string StrifeTacticsVersion { get; set; }
        public string BoxLotVersion { get; set; }
        public string SmallMastersVersion { get; set; }

        public override string ToString()
        {
            // Every entry is a plain string handed to ToJson, so the output always has thirteen
            // keys, whatever their values.
            string[] strList = {
                "\"card_version\":" + CardVersion.ToJson(),
                "\"card_ability_version\":" + CardAbilityVersion.ToJson(),
                "\"lot_version\":" + LotVersion.ToJson(),
                "\"facility_version\":" + FacilityVersion.ToJson(),
                "\"map_tile_version\":" + MapTileVersion.ToJson(),
                "\"skill_version\":" + SkillVersion.ToJson(),
                "\"skill_exclusion_version\":" + SkillExclusionVersion.ToJson(),
                "\"charge_item_version\":" + ChargeItemVersion.ToJson(),
                "\"unit_unlock_version\":" + UnitUnlockVersion.ToJson(),
                "\"war_tactics_version\":" + WarTacticsVersion.ToJson(),
                "\"strife_tactics_version\":" + StrifeTacticsVersion.ToJson(),
                "\"box_lot_version\":" + BoxLotVersion.ToJson(),
                "\"small_masters_version\":" + SmallMastersVersion.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        /// <summary>
        /// Returns the Parse result and leaves this instance unchanged.
        /// </summary>
        public MasterVersion LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static MasterVersion Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static MasterVersion Parse(JsonData jsonData)
        {
            return jsonData.Create((MasterVersion)null);
        }

        /// <summary>
        /// Expects a JSON array and builds the list in one Create call rather than through Parse
        /// for each element.
        /// </summary>
        public static List<MasterVersion> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<MasterVersion>)null);
        }
    }
}
