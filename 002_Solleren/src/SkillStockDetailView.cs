/*
 * Shows one stocked skill for a selected card: whether it can be added, the skill's details
 * through SkillDetailInfoView, and an operate button that passes the card and the stock to the
 * caller on tap.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using UnityEngine;

public class SkillStockDetailView : MonoBehaviour
{
    [SerializeField]
    private UIButton button;
    [SerializeField]
    private SkillDetailInfoView skilldetails; //ストックしているスキルの詳細
    [SerializeField]
    private SpriteText addSkillMessage; //スキルセット可否
    [SerializeField]
    private Color canAddColor = Color.gray;
    [SerializeField]
    private Color cannotAddColor = Color.gray;

    public void SetData(CardMasterPair selectCardPair, SkillStock skillStock, Action<CardMasterPair, SkillStock> buttonAction)
    {
        //当該カードへのスキルセット可否
        SkillMaster skillMaster = GameModel.Current.Master.GetSkillMaster(skillStock.Skill.SkillId);
        // Only AddSkillError.None counts as addable; any other result shows the cannot-add notice
        // and colour.
        bool canSetSkill = skillMaster.AddableTo(selectCardPair.Card) == SkillMaster.AddSkillError.None;

        //ボタンはデフォルトで使用不可
        button.Text = TermDefinition.Instance.SkillStockOperate;
        // The button stays hidden unless a callback is supplied below.
        button.Hide(true);

        //スキルセット可否表示
        addSkillMessage.Text = canSetSkill ? TermDefinition.Instance.SkillStockUnionCanAddNotice : TermDefinition.Instance.SkillStockUnionCannotAddNotice;
        addSkillMessage.SetColor(canSetSkill ? this.canAddColor : this.cannotAddColor);

        //ストックしているスキルの表示
        skilldetails.SetData(skillStock.Skill);

        //ボタンのコールバック設定
        if (button != null && buttonAction != null)
        {
            button.Hide(false);
            // Only tap events reach the callback. The stock is read from the tapped object's Data,
            // not from the captured skillStock, and is null when that Data is not a SkillStock.
            button.SetInputDelegate((ref POINTER_INFO ptr) =>
            {
                if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
                {   //タップ時 対象=スキルストック
                    var data = ptr.targetObj.Data as SkillStock;
                    buttonAction(selectCardPair, data);
                }
            });
            button.data = skillStock;
        }
    }
}
