using UnityEngine;

public class AutoSpriteControlBaseMirror : SpriteRootMirror
{
  private string text;
  private float textOffsetZ;

  public override void Mirror(SpriteRoot s)
  {
    // Records the text and its z offset only when the sprite is an AutoSpriteControlBase, in
    // addition to the base snapshot.
    AutoSpriteControlBase b = s as AutoSpriteControlBase;
    base.Mirror(s);
    if (b != null)
    {
      this.text = b.text;
      this.textOffsetZ = b.textOffsetZ;
    }
  }

  public override bool DidChange(SpriteRoot s)
  {
    AutoSpriteControlBase b = s as AutoSpriteControlBase;
    if (b != null)
    {
      // A changed text is re-applied through the Text property and returns immediately, so a
      // simultaneous offset change is not applied in this call.
      if (this.text != b.text)
      {
        b.Text = b.text;
        return true;
      }
      if (this.textOffsetZ != b.textOffsetZ)
      {
        if (b.spriteText != null)
        {
          b.spriteText.offsetZ = b.textOffsetZ;
        }
        return true;
      }
    }
    // Reached only when neither field differs or the sprite is another type.
    return base.DidChange(s);
  }
}
