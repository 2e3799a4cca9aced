using System.Runtime.Serialization;

namespace Solleren.TSS.Map
{
    /// <summary>
    /// マップ上の拠点関係定義
    /// </summary>
    public enum RelationType
    {
        // No relation: a tile without detail (the server's codes start at 1).
        NoTie = 0,
        /// <summary>
        /// 自分の拠点
        /// </summary>
        [EnumMember(Value = "CODE_MAP_RELATION_TYPE_OWN")]
        CODE_MAP_RELATION_TYPE_OWN = 1,
        /// <summary>
        /// 同盟の拠点
        /// </summary>
        [EnumMember(Value = "CODE_MAP_RELATION_TYPE_ALLIANCE")]
        CODE_MAP_RELATION_TYPE_ALLIANCE,
        /// <summary>
        /// 親善関係の拠点
        /// </summary>
        [EnumMember(Value = "CODE_MAP_RELATION_TYPE_NONAGGRESSION")]
        CODE_MAP_RELATION_TYPE_NONAGGRESSION,
        /// <summary>
        /// NPCの拠点
        /// </summary>
        [EnumMember(Value = "CODE_MAP_RELATION_TYPE_NPC")]
        CODE_MAP_RELATION_TYPE_NPC,
        /// <summary>
        /// 敵の拠点
        /// </summary>
        [EnumMember(Value = "CODE_MAP_RELATION_TYPE_ENEMY")]
        CODE_MAP_RELATION_TYPE_ENEMY
    }
}
