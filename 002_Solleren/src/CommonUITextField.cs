/*
 * Wraps the UITextField on the same GameObject: sizes a background sprite to it, picks which
 * SpriteText shows its text, and recolours it and its sibling fields on focus. With numberOnly
 * set, input is filtered to integer characters and the parsed value can go through CoerceIntValue,
 * which rewrites both the text and IntValue. Awake must run first because Start and every handler
 * use the field fetched there. Start collects the siblings, attaches delegates and starts a
 * coroutine that greys the field while it is disabled.
 */
#region NameSpace
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
#endregion NameSpace

public class CommonUITextField : MonoBehaviour
{


    #region Constant Variables
    private const float textOffset = 6.0f;
    #endregion Constant Variables


    #region SerializeField
    [SerializeField]
    private bool numberOnly = false;
    [SerializeField]
    //数字のみ
	private SpriteText alphamericText = null;
    [SerializeField]
	//全角文字入力可能
	private SpriteText uiText = null;
    [SerializeField]
	private UISlicedSprite slicedSprite = null;

    [SerializeField]
    private Color normalColor = default(Color);
    [SerializeField]
    private Color focusColor = default(Color);
    [SerializeField]
    private Color disabledColor = default(Color);
    #endregion SerializeField


    #region private変数

    /// <summary>
    /// Every UITextField under this object's parent, filled in Start; it includes this object's own
    /// field.
    /// </summary>
    protected List<UITextField> fields = new List<UITextField>();

    private UITextField textField = null;
    #endregion private変数


    #region Monobehaviour Functions
    private void Awake()
    {
        this.textField = this.GetComponent<UITextField>();
        this.slicedSprite.SetSize(this.textField.width, this.textField.height);

        this.SetSpriteText();
    }

    private void Start()
    {
        this.ScanChildren();

        if (this.numberOnly)
        {
            this.textField.SetValidationDelegate(this.Validate);
            this.textField.SetCommitDelegate(this.Commit);
            this.textField.SetFocusDelegate(this.Focus);
            this.textField.commitOnLostFocus = true;
        }

        this.textField.SetFocusDelegate(this.OnInput);

        StartCoroutine(this.CheckControllEnabled());
    }

    private void OnDisabled()
    {
        this.StopAllCoroutines();
    }
    #endregion Monobehaviour Functions

    /// <summary>
    /// Every collected field is reset first and the focused one is coloured last, so its focus or
    /// disabled colour is what stays on it.
    /// </summary>
    private void OnInput(UITextField field)
    {
        foreach (var aField in this.fields)
        {
            aField.SetColor(field.controlIsEnabled ? this.normalColor : this.disabledColor);
        }
        field.SetColor(this.textField.controlIsEnabled ? this.focusColor : this.disabledColor);
    }

    #region Public Functions
    /// <summary>
    /// Loops once per frame with no exit; the colour comparison keeps SetColor from being called
    /// again once the disabled colour is on.
    /// </summary>
    public IEnumerator CheckControllEnabled()
    {
        while (true)
        {
            if (this.textField.controlIsEnabled == false && this.textField.Color != this.disabledColor)
            {
                this.textField.SetColor(this.disabledColor);
            }

            yield return null;
        }
    }

    private void ScanChildren()
    {
        this.fields.Clear();
        // Without a parent the list stays empty, so OnInput colours only the focused field.
        if (this.transform.parent)
        {
            foreach (var field in this.transform.parent.GetComponentsInChildren<UITextField>())
            {
                this.fields.Add(field);
            }
        }
    }
    #endregion Public Functions

    private void SetSpriteText()
    {
        SpriteText targetText;

        Vector3 localPosition = new Vector3();

        var width = this.textField.width;

        // Example: width 100 gives x 44, so numeric text sits 44 right of centre and other text 44
        // left of it.
        var x = width / 2.0f - textOffset;
        if (this.numberOnly)
        {
            targetText = this.alphamericText;
            localPosition.x = x;
        }
        else
        {
            targetText = this.uiText;
            localPosition.x = -x;
        }
        localPosition.z = -0.1f;

        targetText.transform.localPosition = localPosition;
        this.textField.spriteText = targetText;
    }

    /// <summary>
    /// Written only by Coerce, so it stays 0 until CoerceIntValue is set and the text parses as an
    /// int.
    /// </summary>
    public int IntValue { get; private set; }

    public Func<int, int> CoerceIntValue
    {
        get;
        set;
    }

    public void SetText(string str)
    {
        this.textField.Text = str;
        this.Validate(null, str);
    }

    /// <summary>
    /// Nothing changes without CoerceIntValue or when the text does not parse, such as "" or "-".
    /// With a function clamping to 99, text "150" becomes 99 in IntValue and "99" in the field.
    /// </summary>
    private void Coerce()
    {
        var func = this.CoerceIntValue;

        if (func != null)
        {
            int val;
            if (int.TryParse(this.textField.Text, out val))
            {
                val = func(val);
                this.IntValue = val;
                this.textField.Text = val.ToString();
            }
        }
    }

    private void Focus(IKeyFocusable field)
    {
        this.Coerce();
    }

    private void Commit(IKeyFocusable field)
    {
        this.Coerce();
    }

    /// <summary>
    /// Keeps digits anywhere and '-' only at index 0, so "-1a-2" becomes "-12". Coerce reads
    /// textField.Text, not this filtered string, and insertionPoint is left as passed.
    /// </summary>
    private string Validate(UITextField field, string text, ref int insertionPoint)
    {
        var original = text;
        var coerced =
            new string(
                original.Select((c, i) => new { c, i })
                    .Where(x => CheckValidCharacter(x.i, x.c))
                    .Select(x => x.c)
                    .ToArray());
        Coerce();
        return coerced;
    }

    /// <summary>
    /// Same filter as the three-argument overload; SetText discards its return value, so there only
    /// the Coerce step has an effect.
    /// </summary>
    private string Validate(UITextField field, string text)
    {
        var original = text;
        var coerced =
            new string(
                original.Select((c, i) => new { c, i })
                    .Where(x => CheckValidCharacter(x.i, x.c))
                    .Select(x => x.c)
                    .ToArray());
        Coerce();
        return coerced;
    }

    private static bool CheckValidCharacter(int index, char c)
    {
        if ('0' <= c && c <= '9')
        {
            return true;
        }
        else if (index == 0 && c == '-')
        {
            return true;
        }
        return false;
    }
}
