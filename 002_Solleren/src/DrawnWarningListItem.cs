/*
 * Sets the warning text, then resizes the background's height to the text mesh height plus bgSpace
 * while keeping its width. The text is then moved vertically by half its own height from the
 * background's position.
 */
using UnityEngine;

public class DrawnWarningListItem : MonoBehaviour {

    [SerializeField]
    private UISlicedSprite background;

    [SerializeField]
    private SpriteText warningText;

    [SerializeField]
    private float bgSpace = 20;

    public void SetText(string text)
    {
        this.warningText.Text = text;

        // リサイズ必死なので
        this.warningText.CalcSize();

        // 横幅は変えずに
        var tm = this.warningText.GetComponent<MeshFilter>();
        this.background.SetSize(this.background.width, tm.mesh.bounds.size.y + bgSpace);

        var bgpos = this.warningText.transform.localPosition;
        var bounds = tm.mesh.bounds;
        bgpos.y = this.background.transform.localPosition.y + bounds.size.y * 0.5f;
        this.warningText.transform.localPosition = bgpos;
    }
}
