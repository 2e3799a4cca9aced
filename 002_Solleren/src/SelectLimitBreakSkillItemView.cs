/*
 * Shows one skill's name and level with a limit-break button, and passes the skill to the caller
 * when the button is tapped. A null skill shows the nothing term and disables the button.
 */
using System;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;
using Solleren.Interrogator;

public class SelectLimitBreakSkillItemView : MonoBehaviour
{
    [SerializeField]
    private SpriteText SkillNameText;

    [SerializeField]
    private UIButton LimitBreakButton;

    private Action<Skill> OnSkillLimitBreak;
    private Skill       skill;

    public void SetData(Skill skill, Action<Skill> onSkillLimitBreak)
    {
        if (skill != null)
        {
            var skillMaster = GameModel.Current.Master.GetSkillMaster(skill.SkillId);
            // The SkillText format receives the master's skill name and the card's current skill
            // level.
            this.SkillNameText.Text = string.Format(TermDefinition.Instance.SkillText, skillMaster.SkillName, skill.SkillLevel);
            this.skill = skill;

            bool isLimitBreak             = skill.CanLimitBreak();
            // The button is enabled only when the skill reports that it can still be limit-broken.
            this.LimitBreakButton.controlIsEnabled = isLimitBreak;
        }
        else
        {
            this.SkillNameText.Text = TermDefinition.Instance.Nothing;
            this.LimitBreakButton.controlIsEnabled = false;
        }

        // Replaced on every call, so a reused view reports to the latest caller.
        this.OnSkillLimitBreak = onSkillLimitBreak;
        this.LimitBreakButton.SetInputDelegate(this.OnLimitBreak);
    }

    private void OnLimitBreak(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (this.OnSkillLimitBreak != null)
            {
                this.OnSkillLimitBreak(this.skill);
            }
        }
    }
}
