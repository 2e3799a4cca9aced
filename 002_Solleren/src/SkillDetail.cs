/*
 * Fills a skill detail panel of text fields and an optional button. Both SetData overloads first
 * blank every SpriteText under the object and hide the button, then write the name, MP and
 * experience. The card overload looks up the skill by slot and shows only a Nothing label when the
 * slot is empty. SetButtonDelegate is a separate step that shows the button, so calling SetData
 * after it hides the button again.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using UnityEngine;

public class SkillDetail
    : MonoBehaviour
{
    [SerializeField]
    private SpriteText skillName = null;
    [SerializeField]
    private SpriteText mpLabel = null;
    [SerializeField]
    private SpriteText mp = null;
    [SerializeField]
    private SpriteText expLabel = null;
    [SerializeField]
    private SpriteText exp = null;
    [SerializeField]
    private SpriteText comment = null;
    [SerializeField]
    private UIButton button = null;

    public void SetData(CardModelBase cardModel, int index, CardMasterPair pair)
    {
        // Any index at or beyond the card's skill count, such as 2 on a two-skill card, is an
        // empty slot.
        if (index < pair.Card.Skill.Count)
        {
            Skill skill = pair.Card.Skill[index];
            var skillMaster = GameModel.Current.Master.GetSkillMaster(skill.SkillId);
            // The detail text comes from the card rather than the skill master, and the experience
            // is passed on so the exp rows are filled.
            SetData(skillMaster, pair.Card.GetSkillDetailText(index), skill.SkillLevel, skill.SkillExp);
        }
        else
        {
            SetEmptyParams();
            skillName.Text = TermDefinition.Instance.Nothing;
        }
    }

    public void SetData(SkillMaster skillMaster, string skillDetailText, int skillLevel, int? skillExp)
    {
        // Blanking first clears text left from an earlier call, including optional fields that
        // SetTextParams skips when their references are null.
        SetEmptyParams();

        // 各パラメータセット
        SetTextParams(skillMaster, skillDetailText, skillLevel, skillExp);
    }

    public void SetButtonDelegate(string buttonText, Skill skill, Action<POINTER_INFO> buttonCallBack)
    {   //スキルストック一覧用 セットと同時に表示
        if (button != null && buttonCallBack != null)
        {
            button.Text = buttonText;
            // The lambda adapts the Action to the button's delegate, which takes the pointer by
            // ref; the skill is stored in button.data, and the button is shown only when both the
            // button and the callback exist.
            button.SetInputDelegate((ref POINTER_INFO ptr) => buttonCallBack(ptr));
            button.data = skill;
            button.Hide(false);
        }
    }

    private void SetTextParams(SkillMaster skillMaster, string skillDetailText, int skillLevel, int? skillExp)
    {
        // The name is followed by " Lv" and the level, so level 3 ends in "Lv3".
        skillName.Text = skillMaster.SkillName + " Lv" + skillLevel;

        if (mpLabel != null)
        {
            mpLabel.Text = TermDefinition.Instance.Consumption + TermDefinition.Instance.MP;
        }

        if (mp != null)
        {
            mp.Text = skillMaster.GetMp(skillLevel).ToString();
        }

        // 経験値設定 Null＝セットしていいかわからないので、セットしてはいけない。レベルアップしたか、Maxかわからないので。
        if (skillExp != null)
        {
            // expLabel and exp are written without null checks, so unlike mp and mpLabel they must
            // be assigned.
            int nextExp = skillMaster.GetNextExp(skillLevel, skillExp.Value);

            // Zero remaining experience is treated as max level: the label shows the max text in
            // colour and the amount is left blank.
            if (nextExp == 0)
            {   //最大LV
                expLabel.Text = "[#E495FF]" + TermDefinition.Instance.IsLevelMax;
                exp.Text = string.Empty;
            }
            else
            {
                expLabel.Text = TermDefinition.Instance.ToNextLevel;
                exp.Text = string.Format(TermDefinition.Instance.EXP, nextExp);
            }
        }
        else
        {   //受け取りなし、スキルストック一覧で使用中
            expLabel.Text = string.Empty;
            exp.Text = string.Empty;
        }

        // スキルコメント設定
        if (comment != null)
        {
            comment.Text = skillDetailText;
        }
    }

    private void SetEmptyParams()
    {
        // Unity's GetComponentsInChildren also returns components on this object itself, and by
        // default only active ones.
        var spriteTexts = GetComponentsInChildren<SpriteText>();

        foreach (var spriteText in spriteTexts)
        {
            spriteText.Text = string.Empty;
        }

        if (button != null)
        {
            button.Hide(true);
        }
    }
}
