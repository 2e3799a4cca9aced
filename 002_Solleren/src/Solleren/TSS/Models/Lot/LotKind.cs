namespace Solleren.TSS.Models.Lot
{
    /// <summary>
    /// ガチャ種別定義
    /// </summary>
    public enum LotKind
    {
        /// <summary>
        /// リーシェクトガチャ（ライト）
        /// </summary>
        LotLite = 0,

        /// <summary>
        /// リーシェクトガチャ（ゴールド）
        /// </summary>
        GoldLot = 1,

        /// <summary>
        /// リームリーシェクトガチャ（ゴールド）
        /// </summary>
        ReamGoldLot = 2,

        /// <summary>
        /// ガチャチケットガチャ
        /// </summary>
        TicketLot = 3,

        // <summary>
        /// スペシャルガチャ
        /// </summary>
        SpecialLot = 4,
        /// <summary>
        /// 天啓ガチャ
        /// </summary>
        ChanceLot = 5,

        /// <summary>
        /// ボックスガチャ
        /// </summary>
        BoxLot = 6,

        /// <summary>
        /// コラボガチャ。いままでと違ってコラボにはデスティニーはないんです。
        /// </summary>
        CollaboLot = 7,

        /// <summary>
        /// リームコラボガチャ
        /// </summary>
        ReamCollaboLot = 8,

        /// <summary>
        /// コラボポイントガチャ
        /// </summary>
        CollaboPointLot = 9
    }
}
