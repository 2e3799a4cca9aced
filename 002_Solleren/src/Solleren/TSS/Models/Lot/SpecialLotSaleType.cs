namespace Solleren.TSS.Models.Lot
{
    /// <summary>
    /// スペシャルガチャの販売条件
    /// </summary>
    public enum SpecialLotSaleType
    {
        /// <summary>
        /// 所持しているワールド数による制限ありのガチャかどうか.
        /// </summary>
        WorldNumberRestrictions = 0,
        /// <summary>
        /// 指定時間帯制限ありのガチャかどうか.
        /// </summary>
        LimitOneDaySale = 1,
        /// <summary>
        /// プライベートポイント所持数による制限ありのガチャかどうか.
        /// </summary>
        PrivateNumberRestrictions = 2
    }
}
