namespace Solleren.TSS.Models.Lot
{
    /// <summary>ガチャバナータイプ</summary>
    public enum LotBannerType
    {
        /// <summary>
        /// 指定なし.
        /// </summary>
        None = 0,

        /// <summary>
        /// ボックスパターン.
        /// </summary>
        BoxLot = 1,

        /// <summary>
        /// スペシャルガチャ.
        /// </summary>
        SpecialLot = 2,

        /// <summary>
        /// コラボガチャ.
        /// </summary>
        CollaboLot = 3
    }
}
