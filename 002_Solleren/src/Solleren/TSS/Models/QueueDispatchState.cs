namespace Solleren.TSS.Models
{
    /// <summary>
    /// 出城キューの主体
    /// </summary>
    public enum QueueDispatchState
    {
        /// <summary>
        /// 不明
        /// </summary>
        None,
        /// <summary>
        /// 自分
        /// </summary>
        Mine,
        /// <summary>
        /// 同盟の人
        /// </summary>
        AllianceMember,
        /// <summary>
        /// 敵
        /// </summary>
        Enemy,
        /// <summary>
        /// 完了
        /// </summary>
        Complete
    }
}
