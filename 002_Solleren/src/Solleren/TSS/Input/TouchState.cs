namespace Solleren.TSS.Input
{
    /// <summary>
    /// タッチの状態定義
    /// </summary>
    public enum TouchState
    {
        /// <summary>
        /// イベントなし
        /// </summary>
        Nil = 0,

        /// <summary>
        /// タッチ
        /// </summary>
        Press = 1,

        /// <summary>
        /// タッチを離した
        /// </summary>
        PressOut = 2,

        /// <summary>
        /// シングルタッチ
        /// </summary>
        Tap = 3,

        /// <summary>
        /// ダブルタッチ
        /// </summary>
        DoubleTap = 4,

        /// <summary>
        /// ドラッグ
        /// </summary>
        Drag = 5,

        /// <summary>
        /// はじめて指を離してから一定時間以上経過
        /// </summary>
        Drop = 6,

        /// <summary>
        /// フリック（スワイプ）
        /// </summary>
        Flick = 7,

        /// <summary>
        /// ピンチイン
        /// </summary>
        PinchIn = 8,

        /// <summary>
        /// ピンチアウト
        /// </summary>
        PinchOut = 9,

        /// <summary>
        /// The frame a touch begins (Press follows while it is held).
        /// </summary>
        Touch = 10
    }
}
