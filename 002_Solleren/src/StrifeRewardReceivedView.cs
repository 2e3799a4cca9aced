/*
 * Builds the screen shown after strife rewards are received: a finished message, a match-info
 * child and a reward child, both children created once under this object. Initialize sets the
 * message, initializes both children and refreshes them. UpdateView re-runs SetParams on each
 * child.
 */
using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// 報酬受取済みView
/// </summary>
public class StrifeRewardReceivedView : MonoBehaviour
{
    [SerializeField]
    SpriteText notificationText;

    [SerializeField]
    GameObject matchInfoViewPrefab;
    StrifeMatchInfoView matchInfoView;
    readonly Vector3 matchInfoPos = new Vector3(0, 23, -1);
    readonly Vector3 matchInfoPosForAfterStrifeAndRewardReceived = new Vector3(0, 70, -1);

    [SerializeField]
    GameObject rewardViewPrefab;
    StrifeRewardView rewardView;
    readonly Vector3 rewardViewPos = new Vector3(0, -10.5f, -1);

    public void Initialize()
    {
        notificationText.Text = TermDefinition.Instance.StrifeFinishedMessage;
        InitMatchInfoView();
        InitRewardView();
        UpdateView();
    }

    void InitMatchInfoView()
    {
        if (matchInfoView == null)
        {
            matchInfoView = Utility.InstantiateGetComponent<StrifeMatchInfoView>(gameObject, matchInfoViewPrefab);
            // The position is chosen only when the child is first created: in AfterStrife or
            // RewardReceived it goes to y 70, otherwise to y 23. A later state change does not
            // move it.
            var isPosInParent = GameModel.Current.Strife.StrifeState == StrifeModel.StrifeStates.AfterStrife
                    || GameModel.Current.Strife.StrifeState == StrifeModel.StrifeStates.RewardReceived;
            matchInfoView.transform.localPosition = isPosInParent ? matchInfoPosForAfterStrifeAndRewardReceived : matchInfoPos;
        }
        matchInfoView.Initialize();
    }

    void InitRewardView()
    {
        if (rewardView== null)
        {
            rewardView = Utility.InstantiateGetComponent<StrifeRewardView>(gameObject, rewardViewPrefab);
            rewardView.transform.localPosition = rewardViewPos;
        }
        rewardView.Initialize();
    }

    public void UpdateView()
    {
        Display();
    }

    void Display()
    {
        matchInfoView.SetParams();
        rewardView.SetParams();
    }
}
