using UnityEngine;

public class CommonPagedScrollListItem : MonoBehaviour
{
    [SerializeField]
    private SimpleSprite background;
    [SerializeField]
    private SpriteText timeAndName;
    [SerializeField]
    private SpriteText text;

    public void SetData(string str, int index)
    {
        if (index % 2 == 0)
        {
            background.transform.localPosition = new Vector3(0, 0f, 4f);
        }

        var strs = str.Split('\n');
        timeAndName.Text = string.Format("{0}  {1}", strs[0], TruncateString(strs[1], 44));
        text.Text = TruncateString(strs[2], 285);
    }

    /// <summary>
    /// Measures with the body label's font and drops one trailing character at a time until the
    /// text fits.
    /// </summary>
    private string TruncateString(string str, int maxWidth)
    {
        if (text.GetWidth(str) <= maxWidth)
        {
            return str;
        }

        while(text.GetWidth(str) > maxWidth)
        {
            str = str.Substring(0, str.Length - 1);
        }

        return str;
    }
}
