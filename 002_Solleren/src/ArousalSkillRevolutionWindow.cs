/*
 * Shows a dialog that compares a card's first skill before awakening with the level 1 skill of the
 * card it awakens into, and hands the player's choice back through a callback. Awake fills the
 * fixed labels and wires the buttons. Show must then be called with the base card. It looks up the
 * awakened card master in the global master data, fills both halves and activates the object. The
 * showUnionBtn flag decides whether the exec button is visible, and what the close button does:
 * hide the dialog, or run the same callback as exec.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using UnityEngine;
using Solleren.Interrogator;

/// <summary>
/// 覚醒スキル強化ウィンドウ
/// </summary>
public class ArousalSkillRevolutionWindow : MonoBehaviour
{
    /// <summary>
    /// 強化前スキル情報
    /// </summary>
    [SerializeField]
    private SkillDetailInfoView beforeSkillDetail;

    /// <summary>
    /// 強化後スキルラベル
    /// </summary>
    [SerializeField]
    private SpriteText afterSkillLabel;

    /// <summary>
    /// 強化前スキルラベル
    /// </summary>
    [SerializeField]
    private SpriteText beforeSkillLabel;

    /// <summary>
    /// 説明
    /// </summary>
    [SerializeField]
    private SpriteText description;

    /// <summary>
    /// 強化後スキル名
    /// </summary>
    [SerializeField]
    private SpriteText afterSkillName;

    /// <summary>
    /// 強化後スキルMP
    /// </summary>
    [SerializeField]
    private SpriteText afterSkillMp;

    /// <summary>
    /// 強化後スキルボーナス経験値
    /// </summary>
    [SerializeField]
    private SpriteText afterSkillBonusExp;

    /// <summary>
    /// 強化後スキル説明
    /// </summary>
    [SerializeField]
    private SpriteText afterSkillDescription;

    /// <summary>
    /// 強化実行ボタン
    /// </summary>
    [SerializeField]
    private UIButton execButton;

    /// <summary>
    /// 閉じるボタン
    /// </summary>
    [SerializeField]
    private UIButton closeButton;

    /// <summary>
    /// パネル背景
    /// </summary>
    [SerializeField]
    private CommonPanelBackground panelBackground;

    /// <summary>
    /// 強化をするボタンを押したとき
    /// </summary>
    private Action execCallback;

    /// <summary>
    /// Copy of Show's showUnionBtn argument. True means the exec button is shown and closing only
    /// hides the dialog. False means the exec button is hidden and closing triggers execCallback.
    /// </summary>
    private bool isShowCloseButton;

    private void Awake()
    {
        this.execButton.Text = TermDefinition.Instance.Union;
        this.execButton.SetInputDelegate(this.OnTapExecButton);
        this.closeButton.Text = TermDefinition.Instance.Close;
        this.closeButton.SetInputDelegate(this.OnTapCloseButton);
        this.panelBackground.CloseButton.SetInputDelegate(this.OnTapCloseButton);
        this.description.Text = TermDefinition.Instance.ArousalRevolutionDialogDescription;
        this.beforeSkillLabel.Text = TermDefinition.Instance.ArousalRevolutionDialogBeforeSkill;
        this.afterSkillLabel.Text = TermDefinition.Instance.ArousalRevolutionDialogAfterSkill;
    }

    /// <summary>
    /// ダイアログを表示する。
    /// </summary>
    /// <param name="beforeCardPair">強化前のカード</param>
    /// <param name="callback">強化完了するコールバック</param>
    public void Show(CardMasterPair beforeCardPair, Action callback, bool showUnionBtn)
    {
        this.isShowCloseButton = showUnionBtn;
        // Only the first skill of the card is compared, so the card must have at least one skill.
        var beforeSkill = beforeCardPair.Card.Skill[0];
        this.beforeSkillDetail.SetData(beforeSkill);

        // The awakened card is found by the base master's ArousalCardNumber, and its SkillId gives
        // the skill shown on the after side.
        var afterCardMaster = GameModel.Current.Master.GetCardMaster((int)beforeCardPair.Master.ArousalCardNumber);
        var afterSkillMaster = GameModel.Current.Master.GetSkillMaster(afterCardMaster.SkillId);
        // MaterialExp is indexed by level minus one, so a skill at level 3 reads MaterialExp[2].
        // SkillLevel must be at least 1 and within the table.
        var bonusExp = beforeSkill.GetSkillMaster().MaterialExp[beforeSkill.SkillLevel - 1];

        this.SetAfterSkillInfo(afterSkillMaster, bonusExp);

        this.execCallback = callback;
        // Activation comes before the button layout below. Recursive activation would otherwise
        // show the exec button again after it was hidden.
        Utility.SetActiveRecursively(this.gameObject, true);
        if (!this.isShowCloseButton)
        {
            Utility.SetActiveRecursively(this.execButton.gameObject, false);
            // With the exec button hidden, the close button moves to x 0 at the exec button's
            // height and depth.
            this.closeButton.transform.position = new Vector3(0.0f,this.execButton.transform.position.y, this.execButton.transform.position.z);
        }
        else
        {
            // With both buttons shown, the close button sits at x -46 beside the exec button.
            this.closeButton.transform.position = new Vector3(-46.0f,this.execButton.transform.position.y, this.execButton.transform.position.z);
        }
    }

    /// <summary>
    /// ダイアログを隠す。
    /// </summary>
    public void Hide()
    {
        Utility.SetActiveRecursively(this.gameObject, false);
        this.execCallback = null;
    }

    private void SetAfterSkillInfo(SkillMaster afterSkillMaster, int bonusExp)
    {
        var level = 1; //強化前提なのでレベルは1

        // For example, a skill named X is shown as "X Lv1".
        this.afterSkillName.Text = afterSkillMaster.SkillName + " Lv" + level;
        this.afterSkillMp.Text = TermDefinition.Instance.Consumption + TermDefinition.Instance.MP + afterSkillMaster.GetMp(level);
        // The format string receives the bonus experience computed in Show as its first argument.
        this.afterSkillBonusExp.Text = string.Format(TermDefinition.Instance.ArousalRevolutionDialogAfterSkillBonusExp, bonusExp);
        this.afterSkillDescription.Text = afterSkillMaster.GetSkillDetailText(level);
    }

    /// <summary>
    /// Only the TAP event acts. A null callback, as after Hide, makes the tap do nothing.
    /// </summary>
    private void OnTapExecButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        if (this.execCallback != null)
        {
            this.execCallback();
        }
    }


    private void OnTapCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        // When the exec button is hidden, this button is the only way out, so it reuses
        // execCallback and lets the caller decide what happens next.
        if (this.isShowCloseButton)
        {
            this.Hide();
        }
        else if (this.execCallback != null)
        {
            this.execCallback();
        }
    }
}
