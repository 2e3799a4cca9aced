/*
 * Asks the player to confirm a skill limit break by showing the skill's detail at its current
 * level and at the next level. Show brings the panel in through the panel manager and stores the
 * accept action. Accepting dismisses the panel and runs the action once. Closing dismisses it and
 * drops the action.
 */
using System;
using Solleren.TSS.RPC;
using UnityEngine;
using Solleren.Interrogator;

/// <summary>
/// Hide looks up this required component on the same object to bring the panel in.
/// </summary>
[RequireComponent(typeof(UIBistateInteractivePanel))]
public class SkillLimitBreakConfirmDialog : MonoBehaviour
{
    [SerializeField]
    private SpriteText topText;
    [SerializeField]
    private SkillDetail beforeSkillDetail;
    [SerializeField]
    private SkillDetail afterSkillDetail;
    /// <summary>左上の背景画像。</summary>
    [SerializeField]
    private CommonPanelBackground background;
    [SerializeField]
    private UIButton AcceptButton;
    [SerializeField]
    private UIButton CloseButton;
    [SerializeField]
    private UIPanelManager uiPanelManager;
    [SerializeField]
    private SpriteText beforeText;
    [SerializeField]
    private SpriteText afterText;

    private Action onAccept;

    void Awake()
    {
        this.topText.Text = TermDefinition.Instance.SkillLimitBreakConfirmDialogMessage;
        this.AcceptButton.Text = TermDefinition.Instance.Union;
        this.AcceptButton.SetInputDelegate(this.OnAcceptButton);
        this.CloseButton.Text = TermDefinition.Instance.Close;
        this.CloseButton.SetInputDelegate(this.OnCloseButton);
        this.background.CloseButton.SetInputDelegate(this.OnCloseButton);
        this.beforeText.Text = TermDefinition.Instance.NowSelectedSkill;
        this.afterText.Text = TermDefinition.Instance.SkillAfterLimitBreak;
    }

    public void Show(Skill skill, Action onAccept)
    {
        this.Hide(false);
        this.onAccept = onAccept;

        // Both sides use the same skill master, and only the level differs. A skill at level 4 is
        // shown against level 5.
        this.beforeSkillDetail.SetData(skill.GetSkillMaster(), skill.GetSkillDetailText(skill.SkillLevel), skill.SkillLevel, null);
        int nextSkillLevel = skill.SkillLevel + 1;
        afterSkillDetail.SetData(skill.GetSkillMaster(), skill.GetSkillDetailText(nextSkillLevel), nextSkillLevel, null);
    }

    /// <summary>
    /// isHide true dismisses through the panel manager. False brings this panel in.
    /// </summary>
    private void Hide(bool isHide)
    {
        var InteractiveControllSet = this.GetComponent<UIBistateInteractivePanel>();
        if (isHide)
        {
          this.uiPanelManager.Dismiss();
        }
        else{
          this.uiPanelManager.BringIn(InteractiveControllSet);
        }
    }

    private void OnAcceptButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.Hide(true);
            if (this.onAccept != null)
            {
                this.onAccept();
                // Cleared after running, so a second accept tap does nothing.
                this.onAccept = null;
            }
        }
    }

    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.Hide(true);
            this.onAccept = null;
        }
    }
}
