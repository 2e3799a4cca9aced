using System.Runtime.Serialization;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// バトルフィールドの属性
    /// </summary>
    public enum MapTileElement
    {
        /// <summary>
        /// 火
        /// </summary>
        [EnumMember(Value = "rand")]
        Fire = 1,

        /// <summary>
        /// 水
        /// </summary>
        [EnumMember(Value = "aqua")]
        Water = 2,

        /// <summary>
        /// 風
        /// </summary>
        [EnumMember(Value = "aess")]
        Wind = 3,

        /// <summary>
        /// 土
        /// </summary>
        [EnumMember(Value = "dril")]
        Earth = 4,

        /// <summary>
        /// 光
        /// </summary>
        [EnumMember(Value = "ruks")]
        Light = 5,

        /// <summary>
        /// 闇
        /// </summary>
        [EnumMember(Value = "varz")]
        Dark = 6,

        /// <summary>
        /// 無属性
        /// </summary>
        [EnumMember(Value = "nltr")]
        None = 15
    }
}
