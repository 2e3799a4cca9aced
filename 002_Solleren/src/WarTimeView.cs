/*
 * Shows the war time strip, whose content follows the war state. Before the war it shows a start
 * time or a countdown, during the war the remaining time, and afterwards a closing message.
 * SetParams stops any running countdown, then picks the layout and, where needed, starts a
 * one-second coroutine. That coroutine updates the text until the model reports the phase is over.
 * The remaining-time countdown also calls WarFinish on the model when it ends.
 */
using System.Collections;
using Solleren.TSS;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using UnityEngine;

public class WarTimeView : MonoBehaviour
{
    [SerializeField]
    private SpriteText label;
    [SerializeField]
    private SpriteText timeOrMessage;
    [SerializeField]
    private SpriteText noticeText;

    public void Initialize(WarInformationController controller)
    {
    }

    public void SetParams()
    {
        // Stopping first means repeated SetParams calls never leave two countdowns writing the
        // same label.
        StopAllCoroutines();

        switch (GameModel.Current.War.WarState)
        {
            case WarModel.WarStates.BeforeMatch:
                // Before matching the strip is hidden entirely. Open is needed to show it again.
                Utility.SetActiveRecursively(gameObject, false);
                break;
            case WarModel.WarStates.WarPreparation:
            case WarModel.WarStates.WarBeforeTheStart:
                label.Text = TermDefinition.Instance.WarStartTime;
                SetTime(true);
                StartCoroutine(PreparationTimeCountdown());
                break;
            case WarModel.WarStates.InWar:
                label.Text = TermDefinition.Instance.RemainingTime;
                SetTime(false);
                // The countdown starts only while the war is running. Otherwise timeOrMessage
                // keeps the start-time text that SetTime wrote through UpdateTime.
                if (GameModel.Current.War.IsUnderWar())
                {
                    StartCoroutine(RemainingTimeCountdown());
                }
                break;
            case WarModel.WarStates.AfterWar:
                SetAfterMessage();
                break;
            case WarModel.WarStates.RewardReceived:
                SetAfterMessage();
                break;
            default:
                break;
        }
    }

    public void Open()
    {
        Utility.SetActiveRecursively(gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }
    
    private void SetTime(bool enabledNotice)
    {
        WarModel warModel = GameModel.Current.War;

        // UpdateTime runs in both cases, so InWar also shows the start-time text at first, until a
        // countdown replaces it.
        UpdateTime();
        
        if(enabledNotice)
        {
            System.DateTime preparationEndTime = System.DateTime.Parse(warModel.WarPreparationEndTime);
            System.DateTime warStartTime = System.DateTime.Parse(warModel.WarStartTime);
            
            // The notice shows the gap from preparation end to start as hours and minutes. For
            // example, an end at 20:00 and a start at 21:30 pass a 1h30m span to
            // GetHourMinutesText.
            System.TimeSpan span = warStartTime - preparationEndTime;

            noticeText.Text = string.Format(TermDefinition.Instance.WarDeckSettingsNoticeMessage, Utility.GetHourMinutesText( span ));
        }
        else
        {
            noticeText.Text = string.Empty;
        }
    }

    private void SetAfterMessage()
    {
        // AfterWar shows the reward-receiving message. RewardReceived, the only other caller's
        // state, shows the war-finished text.
        timeOrMessage.Text = GameModel.Current.War.WarState == WarModel.WarStates.AfterWar ? TermDefinition.Instance.WarRewardReceivingMessage : TermDefinition.Instance.WarFinish;
        noticeText.Text = string.Empty;
    }
    
    private void UpdateTime()
    {
        System.DateTime startTime = System.DateTime.Parse(GameModel.Current.War.WarStartTime);
        // Time until start, clamped to zero once Now has reached or passed it.
        System.TimeSpan period = (GameModel.Current.Now < startTime) ? startTime - GameModel.Current.Now : System.TimeSpan.Zero;
        
        // One whole hour or more left shows the absolute start time; less shows minutes and
        // seconds. For example, 1h05m left gives TotalHours 1.08, cast to 1, so the date is shown.
        // 59m30s gives 0, so 59 and 30 go into the remaining-time format.
        if (0 < (int) period.TotalHours)
        {
            timeOrMessage.Text = string.Format("{0:D2}/{1:D2} {2:D2}:{3:D2}:{4:D2}", startTime.Month, startTime.Day, startTime.Hour, startTime.Minute, startTime.Second);
        }
        else
        {
            // Only Minutes and Seconds are needed, because this branch is reached only when less
            // than an hour is left.
            timeOrMessage.Text = string.Format(TermDefinition.Instance.WarPreparationRemainingTime, period.Minutes, period.Seconds);
        }
    }
    
    private IEnumerator PreparationTimeCountdown()
    {        
        // Refreshes every second while the model reports the start wait, then writes once more
        // after the loop ends.
        while(GameModel.Current.War.IsWarStartWait())
        {
            UpdateTime();
            yield return new WaitForSeconds(1.0f);
        }
        
        UpdateTime();
    }
    
    private void DisplayRemainingTime()
    {
        timeOrMessage.Text = Constants.GetTimeSpanString(GameModel.Current.War.GetRemainTime());
    }

    private IEnumerator RemainingTimeCountdown()
    {
        // When the war stops, the final remaining time is drawn once more and the model's
        // WarFinish is called. This happens only if SetParams did not stop the coroutine earlier.
        while (GameModel.Current.War.IsUnderWar())
        {
            DisplayRemainingTime();
            yield return new WaitForSeconds(1f);
        }
        DisplayRemainingTime();
        GameModel.Current.War.WarFinish();
    }
}
