using UnityEngine;

/// <summary>
/// A border-sliced sprite (a panel background, a balloon, a gauge) that can carry a label.
/// </summary>
public class UISlicedSprite : SimpleSprite
{
	#region SerializeField
	[SerializeField]
	private SpriteText spriteText = null;	// ラベル (無くてもよい)
	#endregion

	private string text = string.Empty;

	/// <summary>
	/// The label on the sprite; shown by the child SpriteText when there is one.
	/// </summary>
	public string Text
	{
		get { return text; }
		set
		{
			text = value ?? string.Empty;
			if (spriteText != null)
			{
				spriteText.Text = text;
			}
		}
	}
}
