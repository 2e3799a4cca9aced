using System.Runtime.Serialization;

namespace Solleren.TSS.Models.Lot
{
    /// <summary>
    /// チケットガチャ種別
    /// </summary>
    /// <remarks>シェア、フレンドはシステム的な出し分けのため省略</remarks>
    public enum TicketLotType
    {
        /// <summary>
        /// ナイトチケット.
        /// </summary>
        [EnumMember(Value = "stn1")]
        KnightLot = 500,


        /// <summary>
        /// ヒーローチケット.
        /// </summary>
        [EnumMember(Value = "stn2")]
        HeroLot = 600,

        /// <summary>
        /// チャンピオンチケット.
        /// </summary>
        [EnumMember(Value = "stn3")]
        ChampionLot = 700,

        /// <summary>
        /// 女神チケット.
        /// </summary>
        [EnumMember(Value = "stn4")]
        GoddessLot = 800
    }
}
