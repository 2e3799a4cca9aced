/// <summary>
/// 入力イベント: what an InputEventHandler is told about an input.
/// </summary>
public class InputEvent
{
}
