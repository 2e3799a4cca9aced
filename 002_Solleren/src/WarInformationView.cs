/*
 * Shows the war information screen by opening only the sub-views that fit the war state read from
 * GameModel. Initialize hands the controller to the sub-views once. Each SetParams call then
 * closes every state-dependent view, reopens and fills the ones for the current state, and
 * refreshes the footer, which is not part of that switching.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using UnityEngine;

public class WarInformationView : MonoBehaviour
{
    [SerializeField]
    private WarInfoFooterView warInfoFooterView;

    [SerializeField]
    private WarMatchInfoView warMatchInfoView;

    [SerializeField]
    private WarInfoMatchScheduleView warInfoMatchScheduleView;

    [SerializeField]
    private WarPersonalRankingView warPersonalRankingView;

    [SerializeField]
    private WarRewardView warRewardView;

    [SerializeField]
    private WarTimeView warTimeView;

    public void Initialize(WarInformationController controller)
    {
        this.warInfoFooterView.Initialize(controller);
        this.warMatchInfoView.Initialize(controller);
        this.warInfoMatchScheduleView.Initialize(controller);
        this.warRewardView.Initialize();
        this.warTimeView.Initialize(controller);
    }

    public void SetParams()
    {
        this.NowWarStateSwitchView();
        this.warInfoFooterView.SetParams();
    }

    /// <summary>
    /// Closing everything first means a state change never leaves the previous state's view open; a
    /// state without a case here leaves all five views closed.
    /// </summary>
    private void NowWarStateSwitchView()
    {
        var now = GameModel.Current.War.WarState;

        CloseViews();

        switch (now)
        {
            // Before matching, the schedule view is the only one opened.
            case WarModel.WarStates.BeforeMatch:
                this.warInfoMatchScheduleView.Open();
                this.warInfoMatchScheduleView.SetParams();
                break;

            case WarModel.WarStates.WarPreparation:
            case WarModel.WarStates.WarBeforeTheStart:
                this.warMatchInfoView.Open();
                this.warMatchInfoView.SetParams();
                this.warTimeView.Open();
                this.warTimeView.SetParams();
                break;

            // During the war the personal ranking view is added, and it is given the whole
            // WarModel through SetData rather than being refreshed through SetParams.
            case WarModel.WarStates.InWar:
                this.warMatchInfoView.Open();
                this.warMatchInfoView.SetParams();
                this.warTimeView.Open();
                this.warTimeView.SetParams();
                this.warPersonalRankingView.Open();
                this.warPersonalRankingView.SetData(GameModel.Current.War);
                break;

            case WarModel.WarStates.AfterWar:
                this.warMatchInfoView.Open();
                this.warMatchInfoView.SetParams();
                this.warTimeView.Open();
                this.warTimeView.SetParams();
                this.warPersonalRankingView.Open();
                this.warPersonalRankingView.SetData(GameModel.Current.War);
                break;

            // Once rewards are received, the reward view takes the ranking view's place alongside
            // match info and time.
            case WarModel.WarStates.RewardReceived:
                this.warRewardView.Open();
                this.warRewardView.SetParams();
                this.warMatchInfoView.Open();
                this.warMatchInfoView.SetParams();
                this.warTimeView.Open();
                this.warTimeView.SetParams();
                break;
        }
    }

    /// <summary>
    /// The footer is not closed here, so it is left as it is in every state.
    /// </summary>
    private void CloseViews()
    {
        this.warMatchInfoView.Close();
        this.warInfoMatchScheduleView.Close();
        this.warPersonalRankingView.Close();
        this.warRewardView.Close();
        this.warTimeView.Close();
    }
}
