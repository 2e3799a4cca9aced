/// <summary>
/// マップの詳細ビューに表示するステート
/// </summary>
public enum MapDetailViewState
{
    /// <summary>
    /// デフォルト(非表示)
    /// </summary>
    None = -1,
 
    /// <summary>
    /// 自分の領地
    /// </summary>
    OwnTerritory = 1,
    
    /// <summary>
    /// 自分の接点・砦
    /// </summary>
    OwnFort,
 
    /// <summary>
    /// 自分の居城
    /// </summary>
    OwnCastle,

    /// <summary>
    /// 同盟の領地
    /// </summary>
    AllianceTerritory,

    /// <summary>
    /// 敵の領地
    /// </summary>
    EnemyTerritory,

    /// <summary>
    /// NPCの領地
    /// </summary>
    NpcTerritory,

    /// <summary>
    /// 親善の領地
    /// </summary>
    NonAggressionTerritory,

    /// <summary>
    /// 未開拓の領地
    /// </summary>
    EmptyTerritory
}
