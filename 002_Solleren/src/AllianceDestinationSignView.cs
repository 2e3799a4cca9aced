/*
 * Shows one destination marker. The label sprite is resized to fit its text plus a margin, and the
 * arrow animation plays only while the marker is visible.
 */
using UnityEngine;

public class AllianceDestinationSignView : MonoBehaviour
{
	[SerializeField]
    private SimpleSprite arrow;
    [SerializeField]
    private UISlicedSprite labelSprite;
    [SerializeField]
    private SpriteText labelText;

    private float marginWidth = 14;

    public void SetLabelText(string text)
    {
        this.labelText.Text = text;
        // The sprite width follows the text width plus 14, so a 100-wide text gives a 114-wide
        // sprite, and the height is kept.
        this.labelSprite.SetSize(labelText.TotalWidth + marginWidth, this.labelSprite.height);
    }

    public void SetVisibility(bool visibility)
    {
        Utility.SetActive(this.gameObject, visibility);

        if (visibility)
        {
            this.arrow.animation.Play();
        }
        else
        {
            this.arrow.animation.Stop();
        }
    }
}
