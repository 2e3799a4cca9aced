/*
 * Builds the player's own team lineup for the order-change screen and applies drag swaps to it.
 * SetParams creates one draggable row and one header column per match, each stacked 50 units
 * apart, and the header shows the order label and result. The rows call back into GetDragState,
 * OnDragStart and GetDragFinish. A finished drag with two indices swaps the members in the model's
 * match infos, the row list and the rows' indices, then notifies the owner so the order is sent on
 * confirm.
 */
using System;
using Solleren.TSS.Models;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.RPC;

public class LeagueDuelTeamMemberOrderView : MonoBehaviour
{
    // メンバー郡が格納されているルートオブジェクト
    [SerializeField]
    private GameObject memberObjectRoot;

    // 結果が格納されているオブジェクト
    [SerializeField]
    private GameObject headerObjectRoot;

    // 自分のチーム名称表示
    [SerializeField]
    private SpriteText viewHeaderText;

    // 順序変更説明
    [SerializeField]
    private SpriteText viewNavigationText;

    // リーグデュエルヘッダーオブジェクト
    [SerializeField]
    private GameObject leagueDuelMatchColumnPrefab;

    // リーグデュエル対戦順序オブジェクト
    [SerializeField]
    private GameObject leagueDuelMemberPrefab;

    // モデル
    private DuelModel model;

    // ドラッグ中かどうか
    private bool isDraging;

    // 順序変更した時の処理
    private Action onChangeMember;

    /// <summary>
    /// Rows kept in slot order: after each swap members[i] is again the row for match i, so the
    /// header loop and OnSwitchMember can index it by match.
    /// </summary>
    private List<LeagueDuelMemberDragItem> members = new List<LeagueDuelMemberDragItem>(); 

    // オブジェクトを初期化
    public void Initialize()
    {
        viewNavigationText.Text = TermDefinition.Instance.LeagueDuelOrderChangeNavigation;
    }

    public void SetParams(DuelModel model, Action onChangeMember)
    {
        this.model = model;
        this.onChangeMember = onChangeMember;
        viewHeaderText.Text = model.LeagueDuel.TeamName;
        
        // 順番をセット
        for (int i = 0; i < model.LeagueDuelMatchInfos.Count; ++i)
        {
            LeagueDuelMemberDragItem drag = memberObjectRoot.InstantiateGetComponent<LeagueDuelMemberDragItem>(leagueDuelMemberPrefab);
            drag.transform.localPosition = Vector3.zero;
            drag.transform.localPosition = drag.transform.localPosition.SetY(i * -(50));
            drag.Initialize();

            // All three callbacks work through the single isDraging flag of this view, shared by
            // every row.
            drag.SetParams( i, GetDragState, OnDragStart,GetDragFinish);
            drag.UpdateTeamMember(model.LeagueDuelMatchInfos[i].Member);
            drag.SetLeaderIcon(model.LeagueDuelMatchInfos[i].Member.IsLeader);

            // Rows of finished matches are masked and stop taking input.
            if (i < model.FinishedMatchCount) drag.FinishedMatch();
            members.Add(drag);
        }

        // 各順序の戦闘結果枠を作る
        for (int i = 0; i < model.LeagueDuelMatchInfos.Count; ++i)
        {
            LeagueDuelMatchItem item = headerObjectRoot.InstantiateGetComponent<LeagueDuelMatchItem>(leagueDuelMatchColumnPrefab);

            string resulttext = string.Empty;

            // 確定している試合があれば入力
            if (i < model.FinishedMatchCount)
            {
                members[i].FinishedMatch();
                // A null IsMemberWin leaves the result empty even for a finished match.
                resulttext = GetMatchResultText(model.LeagueDuelMatchInfos[i].IsMemberWin);
            }

            item.transform.localPosition = Vector3.zero;
            item.transform.localPosition = item.transform.localPosition.SetY(i * -(50));
            item.Initialize();
            // Labels count from 1, so match i = 0 is shown as order 1.
            item.SetParams(TermDefinition.Instance.GetDuelOrder(i + 1), resulttext);
        }
    }

    private string GetMatchResultText(bool? isMemberWin)
    {
        string result = string.Empty;
        if (isMemberWin.HasValue)
        {
            // true gives the win term and false the lose term.
            result = isMemberWin.Value ? TermDefinition.Instance.LeagueDuelMatchWin : TermDefinition.Instance.LeagueDuelMatchLose;
        }

        return result;
    }

    // 順序の入れ替が行われたときに呼ばれる
    private void OnSwitchMember(int memberIndex1, int memberIndex2)
    {
        // Only the Member of each match info is swapped; the match slots keep their Opponent, so
        // each position still faces the same opponent.
        TeamMember temp1 = model.LeagueDuelMatchInfos[memberIndex1].Member;
        TeamMember temp2 = model.LeagueDuelMatchInfos[memberIndex2].Member;

        model.LeagueDuelMatchInfos[memberIndex1].Member = temp2;
        model.LeagueDuelMatchInfos[memberIndex2].Member = temp1;

        LeagueDuelMemberDragItem marker1 = members[memberIndex1];
        LeagueDuelMemberDragItem marker2 = members[memberIndex2];
        members[memberIndex1] = marker2;
        members[memberIndex2] = marker1;
        // Swapping Index keeps each row's stored index equal to its new slot. For example, after
        // swapping 0 and 2, the row now in slot 0 reports Index 0.
        int indextemp = marker1.Index;
        marker1.Index = marker2.Index;
        marker2.Index = indextemp;

        if (onChangeMember != null) onChangeMember();
    }

    private bool GetDragState()
    {
        return isDraging;
    }

    private void OnDragStart()
    {
        isDraging = true;
    }

    private void GetDragFinish(int? index1, int? index2)
    {
        // The flag is cleared at the end of every drag. If either index is null, the order is left
        // as it was.
        isDraging = false;
        if (index1.HasValue && index2.HasValue)
        {
            OnSwitchMember(index1.Value, index2.Value);
        }
    }
}
