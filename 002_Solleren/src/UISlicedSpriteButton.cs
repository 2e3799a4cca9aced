/// <summary>
/// An EZ GUI button drawn as a border-sliced sprite.
/// </summary>
public class UISlicedSpriteButton : UIButton
{
}
