/// <summary>
/// マップタイルの表示モード
/// </summary>
public enum TileDisplayMode
{
    /// <summary>
    /// 拠点名表示モード
    /// </summary>
    SHOW_VILLAGE_NAME,

    /// <summary>
    /// 同盟名表示モード
    /// </summary>
    SHOW_ALLIANCE_NAME,

    /// <summary>
    /// 空白マスの詳細表示モード
    /// </summary>
	SHOW_EMPTY_TILE_DETAIL
}
