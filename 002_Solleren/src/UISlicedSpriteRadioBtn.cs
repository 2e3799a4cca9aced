/// <summary>
/// An EZ GUI radio button drawn as a border-sliced sprite.
/// </summary>
public class UISlicedSpriteRadioBtn : UIRadioBtn
{
}
