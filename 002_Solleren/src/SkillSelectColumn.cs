/*
 * Shows one selectable skill row. Start fills the fixed labels and hooks the button, SetData fills
 * the per-skill text and stores the callback, and a tap on the button runs that callback.
 */
using System;
using UnityEngine;

public class SkillSelectColumn : MonoBehaviour
{
    [SerializeField]
    private SpriteText skillName;

    [SerializeField]
    private SpriteText successRateLabel;

    [SerializeField]
    private SpriteText successRateValue;

    [SerializeField]
    private SpriteText skillDetail;

    [SerializeField]
    private UIButton selectButton;

    private Action SelectFunc;

    private void Start()
    {
        successRateLabel.Text = TermDefinition.Instance.SkillUnionSuccessRate;
        selectButton.Text = TermDefinition.Instance.GetSkill;
        selectButton.SetInputDelegate(OnSelectButton);
    }

    public void SetData(Action func, string name, string detail, string successRate)
    {
        skillName.Text = name;
        successRateValue.Text = successRate;
        skillDetail.Text = detail;
        SelectFunc = func;
    }

    /// <summary>
    /// Only taps act, and nothing happens until SetData has stored a callback.
    /// </summary>
    private void OnSelectButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && SelectFunc != null)
        {
            SelectFunc();
        }
    }

    /// <summary>
    /// Blanks every SpriteText under this object but keeps the stored callback, so a tap after
    /// Reset still runs the last function passed to SetData.
    /// </summary>
    public void Reset()
    {
        SpriteText[] componentsInChildren = GetComponentsInChildren<SpriteText>();
        foreach (SpriteText spriteText in componentsInChildren)
        {
            spriteText.Text = string.Empty;
        }
    }
}
