/*
 * Draws one stat row with a name, before value, arrow and after value, each value optionally
 * marked with a max icon. Awake records where the two value texts start, and every SetData
 * positions them from those records, so repeated calls don't drift. Setting Width resizes the
 * background and moves the name and after text.
 */
using UnityEngine;

public class StatusParameterColumn : MonoBehaviour
{
    private const float DefaultWidth = 260f;

    [SerializeField]
    private SpriteText statusName;

    [SerializeField]
    private SpriteText currentValue;

    [SerializeField]
    private SimpleSprite currentMaxSprite;

    [SerializeField]
    private UISlicedSprite background;

    [SerializeField]
    private SpriteText afterValue;

    [SerializeField]
    private SimpleSprite afterMaxSprite;

    [SerializeField]
    private SpriteText arrow;

    [SerializeField]
    private float maxOffset;

    private Vector3 currentValuePosition = Vector3.zero;

    private Vector3 afterValuePosition = Vector3.zero;

    private float _width = 260f;

    public float Width
    {
        get
        {
            return _width;
        }
        set
        {
            _width = value;
            SetColumnTransform();
        }
    }

    private void Awake()
    {
        currentValuePosition = currentValue.transform.localPosition;
        afterValuePosition = afterValue.transform.localPosition;
    }

    private void SetColumnTransform()
    {
        background.SetSize(_width, background.height);
        // With the default width of 260 the name sits at x -122 and the after value at x 125.
        statusName.transform.localPosition = new Vector3(-(_width / 2f - 8f), 1f, -0.1f);
        afterValue.transform.localPosition = new Vector3(_width / 2f - 5f, 0.3f, -0.1f);
    }

    public void SetData(string name, double before, double after)
    {
        SetData(name, before.ToString(), after.ToString(), false, false, 0.0 < after - before);
    }

    public void SetData(string name, string before, string after, bool isBeforeMax, bool isAfterMax, bool isParamUp)
    {
        arrow.Text = TermDefinition.Instance.DesignRightArrow;
        statusName.Text = name;
        currentValue.Text = before;
        currentValue.transform.localPosition = SetupMaxIcon(isBeforeMax, currentValuePosition, currentMaxSprite);
        // A rise puts a color tag in front of the after text.
        afterValue.Text = (isParamUp ? "[#FF3C3C]" : string.Empty) + after;
        afterValue.transform.localPosition = SetupMaxIcon(isAfterMax, afterValuePosition, afterMaxSprite);
    }

    /// <summary>
    /// pos is a copy, so the shift reaches the caller only through the return value; a max value
    /// shows the icon and moves the text left by maxOffset.
    /// </summary>
    private Vector3 SetupMaxIcon(bool isMax, Vector3 pos, SimpleSprite maxSprite)
    {
        maxSprite.Hide(!isMax);
        if (isMax)
        {
            pos.x -= maxOffset;
        }
        return pos;
    }

    /// <summary>
    /// Clears only the three texts; the arrow and max icons keep their last state.
    /// </summary>
    public void Reset()
    {
        statusName.Text = string.Empty;
        currentValue.Text = string.Empty;
        afterValue.Text = string.Empty;
    }
}
