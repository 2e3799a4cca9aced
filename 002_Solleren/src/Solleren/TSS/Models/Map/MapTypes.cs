namespace Solleren.TSS.Models.Map
{
    /// <summary>
    /// マップの種類
    /// </summary>
    /// <remarks>
    /// マップ独自のIDという位置づけのため、クラスには入れずにクラス外に定義
    /// マジックナンバーの排除目的のためだけに定義しているので、将来的に、これ自体がなくなるかもしれません
    /// </remarks>
    public enum MapTypes
    {
        /// <summary>
        /// Zero means no map is chosen; the map values start at 1.
        /// </summary>
        None = 0,

        /// <summary>
        /// ワールドマップ
        /// </summary>
        WorldMap,

        /// <summary>
        /// 戦場マップ
        /// </summary>
        WarMap
    }
}
