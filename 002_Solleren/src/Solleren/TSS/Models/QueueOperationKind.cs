using System.Runtime.Serialization;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// キューの種類
    /// </summary>
    public enum QueueOperationKind
    {
        /// <summary>
        /// 建設
        /// </summary>
        [EnumMember(Value="komd")]
        Build = 201,

        /// <summary>
        /// 施設レベル
        /// </summary>
        [EnumMember(Value="kmlv")]
        LevelUp,

        /// <summary>
        /// 施設撤去
        /// </summary>
        [EnumMember(Value="kmrm")]
        Remove,

        /// <summary>
        /// 領地撤去
        /// </summary>
        [EnumMember(Value="rytr")]
        RemoveTerritory,

        /// <summary>
        /// 拠点→領地
        /// </summary>
        [EnumMember(Value="kmtr")]
        VillageToTerritory,

        /// <summary>
        /// 領地→砦
        /// </summary>
        [EnumMember(Value="trkm")]
        TerritoryToVillage,

        /// <summary>
        /// 拠点再建築
        /// </summary>
        [EnumMember(Value="fbld")]
        Rebuild,

        /// <summary>
        /// 同盟役職での領地撤去
        /// </summary>
        [EnumMember(Value="artr")]
        RemoveTerritoryByAlliancePost,

        /// <summary>
        /// 援軍
        /// </summary>
        [EnumMember(Value="dfc")]
        ReInforcement = 301,

        /// <summary>
        /// 攻撃
        /// </summary>
        [EnumMember(Value="atk")]
        Attack,

        /// <summary>
        /// 兵返し
        /// </summary>
        [EnumMember(Value="rtn")]
        UnitReturn = 304,

        /// <summary>
        /// 訓練
        /// </summary>
        [EnumMember(Value="dril")]
        TrainTroops = 505,

        /// <summary>
        /// ダンジョン
        /// </summary>
        [EnumMember(Value="drgn")]
        Dungeon = 307,

        /// <summary>
        /// 戦争時の拠点→領地
        /// </summary>
        [EnumMember(Value="warkmtr")]
        WarVillageToTerritory = 1501,

        /// <summary>
        /// 戦争時の領地→砦
        /// </summary>
        [EnumMember(Value="wartrkm")]
        WarTerritoryToVillage,

        /// <summary>
        /// 戦争時の援軍
        /// </summary>
        [EnumMember(Value="wardfc")]
        WarReInforcement,

        /// <summary>
        /// 戦争時の攻撃
        /// </summary>
        [EnumMember(Value="waratk")]
        WarAttack,

        /// <summary>
        /// 戦争時の兵返し
        /// </summary>
        [EnumMember(Value="warrtn")]
        WarUnitReturn,

        // Names the battle queue and its list item use for the kinds above.
        Explore = Attack,
        Trade = ReInforcement,
        Corps = UnitReturn,
        CompanyAccompany = Dungeon,
        WarPlayerBattle = WarAttack,
        WarAlly = WarReInforcement,
        WarEnemyBattle = WarUnitReturn,
        RozJoinAttack = WarAttack,
        RozAttackerSelfDispatch = WarReInforcement
    }
}
