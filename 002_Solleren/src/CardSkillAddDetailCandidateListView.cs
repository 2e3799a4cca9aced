/*
 * Shows a card's skill details in a panel. SetParams titles the background, wires its close
 * button, builds or refreshes a SkillDetail child at a fixed local position, and then has the
 * candidate list fill its rows for the same card number. The SkillDetail instance is created once
 * and reused on later calls.
 */
using Solleren.TSS.Models;
using UnityEngine;

/// <summary>
/// スキル追加結果表示
/// </summary>
public class CardSkillAddDetailCandidateListView : MonoBehaviour
{
    [SerializeField]
    SpriteText skillLabel;

    /// <summary>
    /// 追加されたスキルの詳細
    /// </summary>
    [SerializeField]
    GameObject skillDetailPrefab;

    /// <summary>
    /// スキル詳細位置
    /// </summary>
    static readonly Vector3 skillDetailPosition = new Vector3(0f, 78f, -1f);

    /// <summary>
    /// スキル追加結果表示
    /// </summary>
    [SerializeField]
    CardSkillAddCandidateColumnList cardSkillAddCandidateColumnList;

    /// <summary>
    /// 背景
    /// </summary>
    [SerializeField]
    CommonPanelBackground background;

    /// <summary>
    /// 追加されたスキルの詳細
    /// </summary>
    SkillDetail skillDetail;

    /// <summary>
    /// パラメータ設定
    /// </summary>
    public void SetParams(int cardNumber)
    {
        // The close delegate is set again on every SetParams call, not only once.
        background.Title = TermDefinition.Instance.SkillDetail;
        background.CloseButton.SetInputDelegate(OnCloseButton);
        this.SetSkillDetail(cardNumber);
        cardSkillAddCandidateColumnList.SetParams(cardNumber);
    }

    /// <summary>
    /// 追加されたスキルの詳細の設定
    /// </summary>
    void SetSkillDetail(int cardNumber)
    {
        // The detail view is instantiated from the prefab on first use only, then reused.
        if (skillDetail == null)
        {
            skillDetail = Utility.InstantiateGetComponent<SkillDetail>(this.gameObject, this.skillDetailPrefab);
            // The position is local, so it is relative to the object the detail was placed under.
            skillDetail.transform.localPosition = skillDetailPosition;
        }

        // スキルラベル
        this.skillLabel.Text = TermDefinition.Instance.Skill;

        // The card and skill masters are looked up by card number and the card's SkillId.
        var card = GameModel.Current.Master.GetCardMaster(cardNumber);
        var skill = GameModel.Current.Master.GetSkillMaster(card.SkillId);

        // スキルレベル
        var skillLevel = card.SkillLevel ?? 1;

        // スキル情報設定
        var detail = skill.GetSkillDetailText(skillLevel);
        // Both the detail text and the total experience use the same level, which falls back to 1
        // when the card's SkillLevel is null.
        var totalExp = skill.GetTotalExp(skillLevel);
        skillDetail.SetData(skill, detail, skillLevel, totalExp);
    }

    /// <summary>
    /// 閉じるボタン
    /// </summary>
    void OnCloseButton(ref POINTER_INFO ptr)
    {
        // Only a TAP event closes the panel.
        if (POINTER_INFO.INPUT_EVENT.TAP == ptr.evt)
        {
            this.Close();
        }
    }

    /// <summary>
    /// オープン
    /// </summary>
    public void Open()
    {
        Utility.SetActiveRecursively(this.gameObject, true);
    }

    /// <summary>
    /// クローズ
    /// </summary>
    public void Close()
    {
        Utility.SetActiveRecursively(this.gameObject, false);
    }
}
