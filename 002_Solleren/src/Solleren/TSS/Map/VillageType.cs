using System.Runtime.Serialization;

namespace Solleren.TSS.Map
{
    /// <summary>
    /// 拠点の種類
    /// </summary>
    public enum VillageType
    {
        /// <summary>
        /// 王城
        /// </summary>
        [EnumMember(Value = "CODE_VILLAGE_ATTRIBUTE_CASTLE")]
        CODE_VILLAGE_ATTRIBUTE_CASTLE = 0,

        /// <summary>
        /// 居城
        /// </summary>
        [EnumMember(Value = "CODE_VILLAGE_ATTRIBUTE_VILLAGE")]
        CODE_VILLAGE_ATTRIBUTE_VILLAGE = 1,

        /// <summary>
        /// 砦
        /// </summary>
        [EnumMember(Value = "CODE_VILLAGE_ATTRIBUTE_FORT")]
        CODE_VILLAGE_ATTRIBUTE_FORT = 2,

        /// <summary>
        /// 領域（戦場のみ）
        /// </summary>
        [EnumMember(Value = "CODE_VILLAGE_ATTRIBUTE_TERRITORY")]
        CODE_VILLAGE_ATTRIBUTE_TERRITORY = 3
    }
}
