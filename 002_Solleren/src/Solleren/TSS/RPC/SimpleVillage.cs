/*
 * Holds the map data for one village (position, owner, alliance, background and NPC strength) and
 * implements ISimpleVillage alongside WarSimpleVillage. Nullable fields let one type describe
 * villages that lack a population, level or NPC data, and ToString writes each unset one as JSON
 * null. NpcHpPercent is fixed at null here. WarSimpleVillage does the reverse: it carries that
 * percentage as data and fixes Population at null. Parsing goes through JsonExtensions.Create as
 * in the other RPC models.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    // simple_village
    public class SimpleVillage : ISimpleVillage, IJsonLoadable<SimpleVillage>
    {
        #region Constructor
        public SimpleVillage()
        {
        }
        /// <summary>
        /// Takes all sixteen stored values. NpcHpPercent has no parameter because it is computed.
        /// </summary>
        public SimpleVillage(int villageId, int villageType, string villageName, int villageX, int villageY, SimpleUser user, Alliance alliance, int? population, int? villageLevel, int? npcPower, int? enemyCardNumber, int backgroundId, int backgroundLevel, int? npcStayingPowerCurrent, int? npcStayingPowerMax, bool? baseCaptureRegisterButtonFlg)
        {
            VillageId = villageId;
            VillageType = villageType;
            VillageName = villageName;
            VillageX = villageX;
            VillageY = villageY;
            User = user;
            Alliance = alliance;
            Population = population;
            VillageLevel = villageLevel;
            NpcPower = npcPower;
            EnemyCardNumber = enemyCardNumber;
            BackgroundId = backgroundId;
            BackgroundLevel = backgroundLevel;
            NpcStayingPowerCurrent = npcStayingPowerCurrent;
            NpcStayingPowerMax = npcStayingPowerMax;
            BaseCaptureRegisterButtonFlg = baseCaptureRegisterButtonFlg;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Read-only and always null, so any caller reading it through this type must handle a
        /// missing percentage.
        /// </summary>
        public double? NpcHpPercent
        {
            get
            {
                return null;   // ゲーム上表示予定がない
            }
        }

        #endregion

        #region Instance Properties
        public int VillageId { get; set; }
        /// <summary>
        /// Stored as a plain int. Compare it with VillageTypes by casting, since the int can hold
        /// codes the enum does not name.
        /// </summary>
        public int VillageType { get; set; }

        /// <summary>
        /// VillageType values by name, numbered as Solleren.TSS.Map.VillageType: the village codes,
        /// 1 and 2, which the map models treat alike as villages.
        /// </summary>
        public enum VillageTypes
        {
            Village = (int)Solleren.TSS.Map.VillageType.CODE_VILLAGE_ATTRIBUTE_VILLAGE,
            NewVillage = (int)Solleren.TSS.Map.VillageType.CODE_VILLAGE_ATTRIBUTE_FORT,
        }
        public string VillageName { get; set; }
        public int VillageX { get; set; }
        public int VillageY { get; set; }
        public SimpleUser User { get; set; }
        public Alliance Alliance { get; set; }
        public int? Population { get; set; }
        public int? VillageLevel { get; set; }
        public int? NpcPower { get; set; }
        public int? EnemyCardNumber { get; set; }
        public int BackgroundId { get; set; }
        public int BackgroundLevel { get; set; }
        public int? NpcStayingPowerCurrent { get; set; }
        public int? NpcStayingPowerMax { get; set; }
        /// <summary>
        /// A nullable bool, so null stays distinct from false and is written as JSON null.
        /// </summary>
        public bool? BaseCaptureRegisterButtonFlg { get; set; }
        #endregion

        #region Instance Methods
        /// <summary>
        /// The nullable fields are checked one by one and written as the literal null; VillageName,
        /// User and Alliance go straight to ToJson. NpcHpPercent is not written.
        /// </summary>
        public override string ToString()
        {
            var items = new string[] { 
                "\"village_id\":" + VillageId.ToJson(),
                "\"village_type\":" + VillageType.ToJson(),
                "\"village_name\":" + VillageName.ToJson(),
                "\"village_x\":" + VillageX.ToJson(),
                "\"village_y\":" + VillageY.ToJson(),
                "\"user\":" + User.ToJson(),
                "\"alliance\":" + Alliance.ToJson(),
                "\"population\":" + (Population == null ? "null" : Population.ToJson()),
                "\"village_level\":" + (VillageLevel == null ? "null" : VillageLevel.ToJson()),
                "\"npc_power\":" + (NpcPower == null ? "null" : NpcPower.ToJson()),
                "\"enemy_card_number\":" + (EnemyCardNumber == null ? "null" : EnemyCardNumber.ToJson()),
                "\"background_id\":" + BackgroundId.ToJson(),
                "\"background_level\":" + BackgroundLevel.ToJson(),
                "\"npc_staying_power_current\":" + (NpcStayingPowerCurrent == null ? "null" : NpcStayingPowerCurrent.ToJson()),
                "\"npc_staying_power_max\":" + (NpcStayingPowerMax == null ? "null" : NpcStayingPowerMax.ToJson()),
                "\"base_capture_register_button_flg\":" + (BaseCaptureRegisterButtonFlg == null ? "null" : BaseCaptureRegisterButtonFlg.ToJson()),
            }
            ;
            return "{" + string.Join(",", items) + "}";
        }
        #endregion

        #region IJsonLoadable メンバ

        /// <summary>
        /// Returns Parse(json) and leaves this instance as it is.
        /// </summary>
        public SimpleVillage LoadJson(JsonData json)
        {
            return Parse(json);
        }

        #endregion

        #region Static Methods
        public static SimpleVillage Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static SimpleVillage Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (SimpleVillage)null);
        }
        public static List<SimpleVillage> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<SimpleVillage>)null);
        }
        #endregion
    }
}
