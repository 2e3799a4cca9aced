using System.Runtime.Serialization;

namespace Solleren.TSS.Models.Lot
{
    /// <summary>
    /// ボックスガチャラインナップタイプ定義
    /// </summary>
    public enum BoxLotLineupType
    {
        /// <summary>
        /// ノーマルカード.
        /// </summary>
        [EnumMember(Value = "pnrm")]
        NormalCard = 1,

        /// <summary>
        /// ピックアップ.
        /// </summary>
        [EnumMember(Value = "ppkp")]
        PickupCard = 2,

        /// <summary>
        /// ニューカード.
        /// </summary>
        [EnumMember(Value = "pnew")]
        NewCard = 3
    }
}
