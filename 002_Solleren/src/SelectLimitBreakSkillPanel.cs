/*
 * Lists up to four skills of a card as rows with limit-break buttons, stacked down from a fixed
 * top position. The rows are built once, on Start or the first ShowPanel, and then reused.
 * ShowPanel fills row i with skill i, or with an empty row when the card has fewer skills. Tapping
 * a row's button opens the confirmation dialog, and accepting there passes that skill's ID to the
 * caller's callback.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;
using Solleren.Interrogator;

public class SelectLimitBreakSkillPanel : MonoBehaviour
{
    /// <summary>
    /// Row spacing. Row i sits at y 68.5 - 45.5*i, so rows 0-3 are at 68.5, 23, -22.5 and -68.
    /// </summary>
    private const float skillItemOffsetPositionY = -45.5f;
    private static readonly Vector3 skillItemDefaultPosition = new Vector3(0, 68.5f, -1);

    [SerializeField]
    private SpriteText headerText;

    [SerializeField]
    private UIButton closeButton;

    [SerializeField]
    private UIPanelManager panelManager;

    [SerializeField]
    private GameObject SelectSkillItemPrefab;

    [SerializeField]
    private SkillLimitBreakConfirmDialog confirmDialog;

    /// <summary>
    /// 左上の背景画像
    /// </summary>
    [SerializeField]
    private CommonPanelBackground background;

    private List<SelectLimitBreakSkillItemView> skillViews = new List<SelectLimitBreakSkillItemView>();

    void Start()
    {
        this.closeButton.SetInputDelegate(this.OnClose);
        this.background.CloseButton.SetInputDelegate(this.OnClose);
        this.headerText.Text = TermDefinition.Instance.SelectLimitBreakSkill;
        this.closeButton.Text = TermDefinition.Instance.Close;
        this.CreateSkillViews();
    }

    public void ShowPanel(CardCharacter card, Action<int> OnLimitBreak)
    {
        CreateSkillViews();
        // Only the first four skills of a card get a row.
        for (int i = 0; i < this.skillViews.Count; i++)
        {
            Skill skill = i < card.Skill.Count ? card.Skill[i] : null;
            this.skillViews[i].SetData(skill, (Skill s) =>
            {
                // The accept callback reports the tapped skill's ID, not the row index.
                this.confirmDialog.Show(s, () => {
                OnLimitBreak(s.SkillId);
                });
            });
        }
    }
    private SelectLimitBreakSkillItemView CreateSelectSkillItem(int index)
    {
        var ret = Utility.InstantiateGetComponent<SelectLimitBreakSkillItemView>(this.gameObject, SelectSkillItemPrefab);
        float positionY = SelectLimitBreakSkillPanel.skillItemDefaultPosition.y + SelectLimitBreakSkillPanel.skillItemOffsetPositionY * index;
        ret.transform.localPosition = SelectLimitBreakSkillPanel.skillItemDefaultPosition.SetY(positionY);

        return ret;
    }

    private void CreateSkillViews()
    {
        // This guard lets Start and ShowPanel both call the method in either order without
        // duplicating rows.
        if (this.skillViews.Count <= 0)
        {
            for (int i = 0; i < 4; i++)
            {
                this.skillViews.Add(this.CreateSelectSkillItem(i));
            }
        }
    }

    private void OnClose(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            panelManager.Dismiss();
        }
    }
}
