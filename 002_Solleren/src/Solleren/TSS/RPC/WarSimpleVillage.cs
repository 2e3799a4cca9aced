/*
 * Holds the reduced village data used during a war. It implements ISimpleVillage like
 * SimpleVillage but carries the NPC HP percentage as data. It has no level, background or
 * staying-power fields, and Population reads null and drops any value written to it. Parsing and
 * ToString follow the same pattern as the other RPC models.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
using Solleren.TSS.Models;

namespace Solleren.TSS.RPC
{
    // war_simple_village
    public class WarSimpleVillage : ISimpleVillage, IJsonLoadable<WarSimpleVillage>
    {
        #region Constructor
        public WarSimpleVillage()
        {
        }
        /// <summary>
        /// Population has no parameter because it cannot be stored.
        /// </summary>
        public WarSimpleVillage(int villageId, int villageType, string villageName, SimpleUser user, int villageX, int villageY, Alliance alliance, int? npcPower, int? enemyCardNumber, double? npcHpPercent)
        {
            VillageId = villageId;
            VillageType = villageType;
            VillageName = villageName;
            User = user;
            VillageX = villageX;
            VillageY = villageY;
            Alliance = alliance;
            NpcPower = npcPower;
            EnemyCardNumber = enemyCardNumber;
            NpcHpPercent = npcHpPercent;
        }
        #endregion

        #region Properties
        // フィールド共通化のための互換メソッド
        public int? Population
        {
            get { return null; }
            // The setter discards its value, so assigning and then reading still gives null.
            set { ; }
        }
        #endregion

        #region Instance Properties
        public int VillageId { get; set; }
        public int VillageType { get; set; }
        public string VillageName { get; set; }
        public SimpleUser User { get; set; }
        public int VillageX { get; set; }
        public int VillageY { get; set; }
        public Alliance Alliance { get; set; }
        public int? NpcPower { get; set; }
        public int? EnemyCardNumber { get; set; }
        /// <summary>
        /// Nullable; ToString writes JSON null when it is unset.
        /// </summary>
        public double? NpcHpPercent { get; set; }
        #endregion

        #region Instance Methods
        /// <summary>
        /// Writes only the ten stored properties, in constructor order. Population is not emitted.
        /// </summary>
        public override string ToString()
        {
            var items = new string[] { 
                "\"village_id\":" + VillageId.ToJson(),
                "\"village_type\":" + VillageType.ToJson(),
                "\"village_name\":" + VillageName.ToJson(),
                "\"user\":" + User.ToJson(),
                "\"village_x\":" + VillageX.ToJson(),
                "\"village_y\":" + VillageY.ToJson(),
                "\"alliance\":" + Alliance.ToJson(),
                "\"npc_power\":" + (NpcPower == null ? "null" : NpcPower.ToJson()),
                "\"enemy_card_number\":" + (EnemyCardNumber == null ? "null" : EnemyCardNumber.ToJson()),
                "\"npc_hp_percent\":" + (NpcHpPercent == null ? "null" : NpcHpPercent.ToJson()),
            }
            ;
            return "{" + string.Join(",", items) + "}";
        }
        #endregion

        #region IJsonLoadable メンバ

        /// <summary>
        /// Returns a new instance from Parse rather than filling this one.
        /// </summary>
        public WarSimpleVillage LoadJson(JsonData json)
        {
            return Parse(json);
        }

        #endregion

        #region Static Methods
        public static WarSimpleVillage Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static WarSimpleVillage Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (WarSimpleVillage)null);
        }
        public static List<WarSimpleVillage> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<WarSimpleVillage>)null);
        }
        #endregion
    }
}
