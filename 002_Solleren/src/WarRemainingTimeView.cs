/*
 * Shows a once-per-second countdown for either a war or a strife, chosen once at Start by
 * IsStrife. A status-data object hides which model is read. A countdown-state object chooses
 * between the time until the start and the battle time left, each with its own header text. When
 * the countdown's continue condition turns false, the view either restarts with the remaining-time
 * countdown or shows a panel that changes to the information scene.
 */
using System;
using System.Collections;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using UnityEngine;

public class WarRemainingTimeView : MonoBehaviour
{
    [SerializeField]
    private SpriteText remainingTime;

    [SerializeField]
    private SpriteText remainingTimeHeader;

    [SerializeField]
    private WarFinishPanel warFinishPanel;

    /// <summary>
    /// Fixed for the life of the view once Start has picked war or strife.
    /// </summary>
    private IWarStatusData warStatusData;
    /// <summary>
    /// Replaced on every SetupCountdown call.
    /// </summary>
    private ICountdownState countdownState;

    private void Start()
    {
        if (GameModel.Current.War.IsStrife)
        {
            warStatusData = new StrifeStatusData();
        }
        else
        {
            warStatusData = new WarStatusData();
        }

        this.SetupCountdown();
    }

    private void OnDestroy()
    {
        this.StopAllCoroutines();
    }

    /// <summary>
    /// StopAllCoroutines runs first, so at most one Countdown coroutine of this behaviour runs at a
    /// time. Example: a strife still waiting gives BeginsWar false, so a WaitingTimeCountdown is
    /// used; once InStrife is reached, a later call switches to RemainingTimeCountdown.
    /// </summary>
    public void SetupCountdown()
    {
        this.StopAllCoroutines();

        if (warStatusData.BeginsWar())
        {
            countdownState = new RemainingTimeCountdown(warStatusData);
        }
        else
        {
            countdownState = new WaitingTimeCountdown(warStatusData);
        }

        this.remainingTimeHeader.Text = this.countdownState.HeaderText;

        // The value is drawn at once, so the label is filled even when no coroutine starts.
        this.UpdateCountdown();
        this.SetupCountdownCoroutine();
    }

    private void SetupCountdownCoroutine()
    {
        var shouldContinue = countdownState.IsContinue;
        // If the condition is already false, no coroutine runs and CountdownFinished is not
        // reached from here, so the label keeps the single value drawn above.
        if (shouldContinue)
        {
            this.StartCoroutine("Countdown");
        }
    }

    /// <summary>
    /// Each pass draws and then waits one second, so when the loop ends the last value it drew can
    /// be up to a second old.
    /// </summary>
    private IEnumerator Countdown()
    {
        while (countdownState.IsContinue)
        {
            this.UpdateCountdown();
            yield return new WaitForSeconds(1.0f);
        }

        this.CountdownFinished();
    }

    private void UpdateCountdown()
    {
        TimeSpan remainTime = countdownState.Time;
        this.remainingTime.Text = Constants.GetTimeSpanString(remainTime, true);
    }

    /// <summary>
    /// Draws the final value, then offers the scene change only if the battle had started; a
    /// finished waiting countdown switches to the remaining time once the battle has begun.
    /// </summary>
    private void CountdownFinished()
    {
        // Redrawn because the loop exits after a wait without drawing again.
        this.UpdateCountdown();

        if (this.countdownState is WaitingTimeCountdown)
        {
            if (warStatusData.BeginsWar())
            {
                this.SetupCountdown();
            }

            return;
        }

        if (warStatusData.BeginsWar())
        {
            this.warFinishPanel.Show(() => GameModel.Current.SceneChanger.Change(warStatusData.NextSceneName));
        }
    }

    /// <summary>
    /// War-side data. GetWaitingTime always yields a zero TimeSpan, so a waiting countdown for a
    /// war shows zero for as long as IsWarStartWait holds.
    /// </summary>
    private class WarStatusData : IWarStatusData
    {
        public string NextSceneName
        {
            get { return "WarInformation"; }
        }

        public bool BeginsWar()
        {
            // This compares enum values, so every state whose value is at or above InWar counts as
            // begun.
            return GameModel.Current.War.WarState >= WarModel.WarStates.InWar;
        }

        public TimeSpan GetWaitingTime()
        {
            return new TimeSpan(0);
        }

        public TimeSpan GetRemainTime()
        {
            return GameModel.Current.War.GetRemainTime();
        }

        public bool IsContinueWar()
        {
            return GameModel.Current.War.IsUnderWar();
        }

        public bool WaitingForWarStart()
        {
            return GameModel.Current.War.IsWarStartWait();
        }
    }

    /// <summary>
    /// Strife-side data read from StrifeModel; unlike the war side, it supplies a real time until
    /// the start.
    /// </summary>
    private class StrifeStatusData : IWarStatusData
    {
        public string NextSceneName
        {
            get { return "StrifeInformation"; }
        }

        public bool BeginsWar()
        {
            return GameModel.Current.Strife.StrifeState >= StrifeModel.StrifeStates.InStrife;
        }

        public TimeSpan GetWaitingTime()
        {
            return GameModel.Current.Strife.GetStrifeStartRemainingTime();
        }

        public TimeSpan GetRemainTime()
        {
            return GameModel.Current.Strife.GetInStrifeRemainingTime();
        }

        public bool IsContinueWar()
        {
            return GameModel.Current.Strife.IsUnderStrife();
        }

        public bool WaitingForWarStart()
        {
            return GameModel.Current.Strife.IsStrifeStartWait();
        }
    }

    /// <summary>
    /// Counts down the battle time left and continues while the battle is under way.
    /// </summary>
    private class RemainingTimeCountdown : ICountdownState
    {
        private IWarStatusData data;

        public RemainingTimeCountdown(IWarStatusData data)
        {
            this.data = data;
        }

        public TimeSpan Time
        {
            get { return this.data.GetRemainTime(); }
        }

        public string HeaderText
        {
            get { return TermDefinition.Instance.RemainingTime; }
        }

        public bool IsContinue
        {
            get { return this.data.IsContinueWar(); }
        }
    }

    /// <summary>
    /// Counts down to the start and continues while the model reports waiting for the start; the
    /// header uses the strife waiting text for both war and strife.
    /// </summary>
    private class WaitingTimeCountdown : ICountdownState
    {
        private IWarStatusData data;

        public WaitingTimeCountdown(IWarStatusData data)
        {
            this.data = data;
        }

        public TimeSpan Time
        {
            get { return this.data.GetWaitingTime(); }
        }

        public string HeaderText
        {
            get { return TermDefinition.Instance.StrifeWaitingToStart; }
        }

        public bool IsContinue
        {
            get { return this.data.WaitingForWarStart(); }
        }
    }

    private interface ICountdownState
    {
        TimeSpan Time { get; }

        string HeaderText { get; }

        bool IsContinue { get; }
    }

    private interface IWarStatusData
    {
        string NextSceneName { get; }

        bool BeginsWar();

        TimeSpan GetWaitingTime();

        TimeSpan GetRemainTime();

        bool IsContinueWar();

        bool WaitingForWarStart();
    }
}
