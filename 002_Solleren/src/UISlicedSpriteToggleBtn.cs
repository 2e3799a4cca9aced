/// <summary>
/// An EZ GUI toggle button drawn as a border-sliced sprite.
/// </summary>
public class UISlicedSpriteToggleBtn : UIStateToggleBtn
{
}
