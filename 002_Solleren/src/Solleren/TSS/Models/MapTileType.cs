using System.Runtime.Serialization;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// バトルフィールドの属性
    /// </summary>
    public enum MapTileType
    { 
        /// <summary>
        /// 複合
        /// </summary>
        [EnumMember(Value="gold")]
        Composite = 1,
        
        /// <summary>
        /// 貨幣
        /// </summary>
        [EnumMember(Value="gmon")]
        Money = 2,

        /// <summary>
        /// 魔力
        /// </summary>
        [EnumMember(Value="mons")]
        Mana = 3,

        /// <summary>
        /// 水晶
        /// </summary>
        [EnumMember(Value="bead")]
        Crystal = 4,

        /// <summary>
        /// 下合
        /// </summary>
        [EnumMember(Value="deag")]
        Barren = 5,

        /// <summary>
        /// 王城
        /// </summary>
        [EnumMember(Value="town")]
        Castle = 6,

        /// <summary>
        /// NPCの王城
        /// </summary>
        [EnumMember(Value="ntwn")]
        NpcCastle = 7,

        /// <summary>
        /// NPCの砦
        /// </summary>
        [EnumMember(Value="nfrt")]
        NpcFort = 8,
    }
}
