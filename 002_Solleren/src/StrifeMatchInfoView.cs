/*
 * Shows both sides of the current strife match as two item views under a position root: the own
 * team on the left at x -120 and the opponent on the right at x 120. Initialize creates the items
 * once and then fills them. SetParams leaves them unfilled while the war state is before or during
 * entry. Both methods are virtual.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// 戦姫対戦情報 (開戦前および戦姫中のビュー内)
/// </summary>
public class StrifeMatchInfoView : MonoBehaviour
{
    [SerializeField]
    GameObject ownTeamMatchInfoItemViewPrefab;
    readonly Vector3 ownMatchInfoItemViewPos = new Vector3(-120, 0, -0.1f);

    [SerializeField]
    GameObject opponentTeamMatchInfoItemViewPrefab;
    readonly Vector3 opponentMatchInfoItemViewPos = new Vector3(120, 0, -0.1f);

    [SerializeField]
    GameObject matchInfoPositionRoot;

    MatchInfoItemView ownMatchInfoItemView;
    MatchInfoItemView opponentMatchInfoItemView;

    public virtual void Initialize()
    {
        InitTeamMatchInfoItemView();

        SetParams();
    }

    void InitTeamMatchInfoItemView()
    {
        if (ownMatchInfoItemView == null)
        {
            ownMatchInfoItemView = Utility.InstantiateGetComponent<MatchInfoItemView>(matchInfoPositionRoot.gameObject,
                ownTeamMatchInfoItemViewPrefab);
            ownMatchInfoItemView.transform.localPosition = ownMatchInfoItemViewPos;
        }

        if (opponentMatchInfoItemView == null)
        {
            opponentMatchInfoItemView = Utility.InstantiateGetComponent<MatchInfoItemView>(matchInfoPositionRoot.gameObject,
                opponentTeamMatchInfoItemViewPrefab);
            opponentMatchInfoItemView.transform.localPosition = opponentMatchInfoItemViewPos;
        }
    }

    public virtual void SetParams()
    {
        switch ((StrifeModel.StrifeStates)GameModel.Current.Strife.CurrentWarMatchInfo.WarState)
        {
            case StrifeModel.StrifeStates.BeforeEntry:
            case StrifeModel.StrifeStates.InEntry:
                break;
            default:
                SetMatchData();
                break;
        }
    }

    void SetMatchData()
    {
        // OrderByDescending on the bool IsOwn puts true before false, so the own team lands at
        // index 0 and the next entry at index 1; for example, [opponent, own] becomes [own,
        // opponent]. The list needs at least two entries, or reading index 1 throws.
        List<StrifeTeamInfo> orderedList =
                GameModel.Current.Strife.CurrentWarMatchInfo.TeamStrifeList.OrderByDescending(x => x.IsOwn).ToList();
        WarResult result = GameModel.Current.Strife.WarResult;
        ownMatchInfoItemView.SetDataForStrife(orderedList[0], result);
        opponentMatchInfoItemView.SetDataForStrife(orderedList[1], result);
    }
}
