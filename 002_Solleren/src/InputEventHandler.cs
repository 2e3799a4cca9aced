using Solleren.TSS.Input;

/// <summary>
/// 入力イベントのハンドラ
/// </summary>
public delegate void InputEventHandler(InputEvent result);
