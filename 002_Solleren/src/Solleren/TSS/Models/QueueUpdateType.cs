using System.Runtime.Serialization;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// キュー更新タイプ定義
    /// </summary>
    public enum QueueUpdateType
    {
        /// <summary>
        /// キュー追加
        /// </summary>
        [EnumMember(Value="add")]
        Add = 0,

        /// <summary>
        /// キュー削除
        /// </summary>
        [EnumMember(Value="del")]
        Remove = 1,

        /// <summary>
        /// キュー変更
        /// </summary>
        [EnumMember(Value="modify")]
        Replace = 2,
    }
}
