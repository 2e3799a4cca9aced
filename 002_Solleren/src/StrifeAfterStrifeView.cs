/*
 * Shows the post-strife screen: a reward-receiving notice, a personal ranking filled from the
 * current strife model, and a match-info view created once from a prefab. Initialize sets the
 * notice, creates or re-initialises the match info, feeds the ranking and then calls UpdateView.
 * UpdateView only asks the match info to refresh its parameters.
 */
using Solleren.TSS.Models;
using UnityEngine;

public class StrifeAfterStrifeView : MonoBehaviour
{
    [SerializeField]
    private SpriteText notificationText;

    [SerializeField]
    private GameObject matchInfoViewPrefab;

    [SerializeField]
    private PrefabPlaceholder strifePersonalRanking;

    private StrifeMatchInfoView matchInfoView;
    private readonly Vector3 matchInfoPos = new Vector3(0f, 23f, -1f);
    private readonly Vector3 matchInfoPosForAfterStrifeAndRewardReceived = new Vector3(0f, 70f, -1f);

    public void Initialize()
    {
        this.notificationText.Text = TermDefinition.Instance.StrifeRewardReceivingMessage;
        InitMatchInfoView();
        this.strifePersonalRanking.Get<StrifePersonalRankingView>().SetData(GameModel.Current.Strife);
        this.UpdateView();
    }

    private void InitMatchInfoView()
    {
        if (matchInfoView == null)
        {
            matchInfoView = Utility.InstantiateGetComponent<StrifeMatchInfoView>(this.gameObject, matchInfoViewPrefab);
            // The match info sits higher (y 70 instead of 23) when the state is AfterStrife or
            // RewardReceived. The position is chosen only when the view is first created, so a
            // later state change does not move it.
            var isAfterStrifeOrRewardReceived = GameModel.Current.Strife.StrifeState == StrifeModel.StrifeStates.AfterStrife
                                                || GameModel.Current.Strife.StrifeState == StrifeModel.StrifeStates.RewardReceived;
            matchInfoView.transform.localPosition = isAfterStrifeOrRewardReceived ?
                matchInfoPosForAfterStrifeAndRewardReceived : matchInfoPos;
        }

        matchInfoView.Initialize();
    }

    public void UpdateView()
    {
        Display();
    }

    private void Display()
    {
        matchInfoView.SetParams();
    }
}
