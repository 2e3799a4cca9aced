/*
 * Builds four skill rows under the skill background when the component wakes and fills them from a
 * card on request. Awake instantiates and stacks the rows, and SetDetail later hands each row with
 * its slot number to a shared CardSkillView, so SetDetail relies on Awake having run first. Start
 * sets the background title and wires its close button to dismiss this component's UIPanel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Solleren.Extensions;
using Solleren.TSS;
using Solleren.TSS.Models;

/// <summary> 
///	カード詳細画面-》スキルの管理パネルのView
/// </summary> 
public class CardSkillDetailView : MonoBehaviour
{
    /// <summary> スキル表示Yオフセット </summary>
    private const float skillDetailOffsetY = 66.5f;

    /// <summary> スキル表示位置</summary>
    private static readonly Vector3 skillDetailPosition = new Vector3(0.0f, -37.5f, -0.2f);

    #region SerializeField

    [SerializeField]
    private CommonPanelBackground background;

    /// <summary> スキル表示プレハブ</summary>
    [SerializeField]
    GameObject skillDetailItemPrefab;

    /// <summary> スキル背景</summary>
    [SerializeField]
    UISlicedSprite skillBackground;

    #endregion

    #region public 

    /// <summary> 
    /// スキル表示リスト
    /// </summary> 
    private List<GameObject> skillObjectList = new List<GameObject>();
    #endregion

    #region Monobehaivior Event
    /// <summary> 
    /// Awake
    /// </summary> 
    void Awake()
    {
        this.CreateComponents();
    }

    /// <summary> 
    /// Start
    /// </summary> 
    void Start()
    {
        this.background.Title = TermDefinition.Instance.Skill;
        this.background.CloseButton.SetInputDelegate(this.OnCloseButton);
    }

    #endregion

    #region private
    /// <summary> 
    /// スキルの表示プレハブ生成
    /// </summary> 
    void CreateComponents()
    {
        // Exactly four rows are made, slots 0 to 3; SetDetail indexes the same four entries, so
        // both loop counts must change together.
        for (int i = 0; i < 4; ++i)
        {
            GameObject skillObj = UnityEngine.Object.Instantiate(this.skillDetailItemPrefab) as GameObject;
            skillObj.transform.parent = this.skillBackground.transform;

            // Vector3 is a struct, so this is a copy and the shared static position is left
            // untouched.
            UnityEngine.Vector3 position = CardSkillDetailView.skillDetailPosition;
            // Each row sits one offset lower than the previous: slot 2 lands at y = -37.5 - 66.5 *
            // 2 = -170.5.
            position.y -= (CardSkillDetailView.skillDetailOffsetY * i);
            skillObj.transform.localPosition = position;

            skillObjectList.Add(skillObj);
        }
    }
    #endregion

    #region public
    /// <summary> 
    /// 詳細情報表示
    /// </summary> 
    public void SetDetail(CardSkillView cardSkillView, CardMasterPair pair)
    {
        for (int i = 0; i < 4; ++i)
        {
            // Each pre-built row is filled for its slot; the last argument is null here, whereas
            // CardSkillOperateView passes true for the same call.
            cardSkillView.SetData(this.skillObjectList[i], i, pair, null);
        }
    }
    #endregion

    #region Delegate
    /// <summary>
    ///  閉じるボタンを押したときのイベント
    /// </summary>
    /// <param name="ptr">POINTER_INFO</param>
    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        // Only a tap closes the panel; other pointer events are ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            UIPanel panel = this.GetComponent<UIPanel>();
            panel.Dismiss();
        }
    }

    #endregion
}
