using System.Runtime.Serialization;

namespace Solleren.TSS.Models.Lot
{
    /// <summary>
    /// ボックスガチャ種別タイプ定義
    /// </summary>
    public enum BoxLotType
    {
        /// <summary>
        /// シルバーボックスガチャ.
        /// </summary>
        [EnumMember(Value = "tbss")]
        SilverBoxLot = 110,

        /// <summary>
        /// ゴールドボックスガチャ.
        /// </summary>
        [EnumMember(Value = "tbgs")]
        GoldBoxLot = 120,

        /// <summary>
        /// プラチナボックスガチャ.
        /// </summary>
        [EnumMember(Value = "tbls")]
        PlatinumBoxLot = 130
    }
}
