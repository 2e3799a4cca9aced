/*
 * Toggle button that tints its text by selection state. The text is white for state index 1
 * (Selected) and grey at 0.78 otherwise or when disabled. The button also records its visibility
 * through Hide.
 */
#region Namespace
using UnityEngine;
#endregion

[AddComponentMenu("TSS/CommonUIToggleButton")]
public class CommonUIStateToggleBtn : UISlicedSpriteToggleBtn
{

	public enum ToggleControlState : int
	{
		Normal,
		Selected
	}

    public bool IsSelected
    {
        get;
        private set;
    }

    public bool IsActive
    {
        get;
        private set;
    }

    private Color defaultColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    private Color disabledColor = new Color(0.78f, 0.78f, 0.78f, 1.0f);

    public override void Hide(bool tf)
    {
        base.Hide(tf);
        // IsActive is only the inverse of the last Hide argument, not the GameObject's active
        // state.
        IsActive = !tf;
    }

    /// <summary>
    /// on/offスイッチ
    /// </summary>
    public override bool controlIsEnabled
    {
        get
        {
            return m_controlIsEnabled;
        }
        set
        {
            m_controlIsEnabled = value;
            // Disabling greys the text at once; re-enabling sets no colour itself but calls
            // SetToggleState with curStateIndex so the current state is applied again.
            if (value == false)
            {
                this.DisableMe();
                this.spriteText.Color = this.disabledColor;
            }
            else
            {
                SetToggleState(curStateIndex);
            }
        }
    }

    /// <summary>
    /// 指定したSpriteに切り替えて、必要なスプライトも作成
    /// </summary>
    /// <param name="s">Toggle state.</param>
    /// <param name="suppressTransition">切替後アニメーションを動かすかどうか</param>
    public override void SetToggleState(int s, bool suppressTransition)
    {
        base.SetToggleState(s, suppressTransition);

        // Only index 1 counts as selected; Normal and any other index get the grey text.
        this.IsSelected = (s == (int)ToggleControlState.Selected) ? true : false;
        if (this.IsSelected)
        {
            this.spriteText.Color = this.defaultColor;
        }
        else
        {
            this.spriteText.Color = this.disabledColor;
        }
    }
}
