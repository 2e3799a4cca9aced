/*
 * Read-only list of the opposing team's lineup: SetParams spawns one non-draggable member row per
 * match, stacks the rows 50 units apart, and masks the rows of matches already finished.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System.Collections.Generic;

public class LeagueDuelOpponentsOrderView : MonoBehaviour
{
    // メンバー郡が格納されているルートオブジェクト
    [SerializeField]
    private GameObject memberObjectRoot;

    // 相手の名称表示
    [SerializeField]
    private SpriteText viewHeaderText;

    // 対戦相手順序情報
    [SerializeField]
    private SpriteText viewNavigationText;

    // リーグデュエル対戦参加者　オブジェクト
    [SerializeField]
    private GameObject LeagueDuelOpponentPrefab;

    private List<LeagueDuelMemberItem> opponents = new List<LeagueDuelMemberItem>();

    // オブジェクトを初期化
    public void Initialize()
    {
        viewNavigationText.Text = TermDefinition.Instance.LeagueDuelOpponentDeck;
    }

    public void SetParams(DuelModel model)
    {
        viewHeaderText.Text = model.OpponentTeamName;

        for (int i = 0; i < model.LeagueDuelMatchInfos.Count; ++i)
        {
            LeagueDuelMemberItem item = memberObjectRoot.InstantiateGetComponent<LeagueDuelMemberItem>(LeagueDuelOpponentPrefab);
            item.transform.localPosition = Vector3.zero;
            // Row i sits at y = -50 * i; for example, the third row (i = 2) sits at -100.
            item.transform.localPosition = item.transform.localPosition.SetY(i * -(50));
            item.Initialize();

            item.SetParams(i);
            item.UpdateTeamMember(model.LeagueDuelMatchInfos[i].Opponent);
            opponents.Add(item);
        }
        
        // 結果の確定した試合を表示
        for (int i = 0; i < model.FinishedMatchCount; ++i)
        {
            // This indexes the rows just created, so FinishedMatchCount must not exceed the number
            // of matches.
            opponents[i].FinishedMatch();
        }
    }
}
