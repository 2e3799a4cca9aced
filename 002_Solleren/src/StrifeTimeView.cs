/*
 * Shows either the strife start time or the remaining time, chosen by strife state, and keeps the
 * value ticking with once-per-second coroutines. SetParams stops any running countdown before
 * starting another, so repeated calls never stack coroutines. When the in-strife countdown ends,
 * it calls StrifeFinish on the model.
 */
using System;
using System.Collections;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using UnityEngine;

/// <summary>
/// 戦姫日時情報
/// </summary>
public class StrifeTimeView : MonoBehaviour
{
    [SerializeField]
    SpriteText label;

    [SerializeField]
    SpriteText time;

    [SerializeField]
    SpriteText noticeMessage;

    /// <summary>
    /// 表示
    /// </summary>
    public void SetParams()
    {
        StopAllCoroutines();

        switch (GameModel.Current.Strife.StrifeState)
        {
            case StrifeModel.StrifeStates.StrifePreparation:
            case StrifeModel.StrifeStates.StrifeBeforeTheStart:
                {
                    label.Text = TermDefinition.Instance.StrifeStartTime;
                    ToggleNoticeMessage(true);
                    UpdateTime();
                    StartCoroutine(PreparationTimeCountdown());
                }
                break;
            case StrifeModel.StrifeStates.InStrife:
                {
                    label.Text = TermDefinition.Instance.RemainingTime;
                    ToggleNoticeMessage(false);
                    UpdateTime();
                    if (GameModel.Current.Strife.IsUnderStrife())
                    {
                        StartCoroutine(RemainingTimeCountdown());
                    }
                }
                break;
            default:
                {
                    // Any other state hides this object and its children, and nothing in this
                    // class shows it again.
                    Utility.SetActiveRecursively(gameObject, false);
                }
                break;
        }
    }

    void ToggleNoticeMessage(bool visible)
    {
        Utility.SetActive(noticeMessage.gameObject, visible);

        if (visible)
        {
            // The notice shows the gap between preparation end and war start in hours and minutes;
            // for example, preparation ending at 19:30 with a start at 20:00 gives a 30-minute
            // span.
            DateTime start = DateTime.Parse(GameModel.Current.Strife.WarStartTime);
            DateTime preparationEnd = DateTime.Parse(GameModel.Current.Strife.WarPreparationEndTime);
            TimeSpan span = start - preparationEnd;
            noticeMessage.Text = string.Format(TermDefinition.Instance.StrifeDeckSettingsNoticeMessage,
                Utility.GetHourMinutesText(span));
        }
    }

    /// <summary>
    /// 時間情報更新
    /// </summary>
    void UpdateTime()
    {
        DateTime startDate = DateTime.Parse(GameModel.Current.Strife.WarStartTime);
        // Clamped to zero once the start time has passed, so the display never goes negative.
        TimeSpan spanStart = GameModel.Current.Now < startDate ? startDate - GameModel.Current.Now : TimeSpan.Zero;

        // At one hour or more before the start, the absolute start time is shown; under an hour, a
        // minutes-and-seconds countdown is used, so 0:45:10 left shows 45 and 10.
        if (0 < (int)spanStart.TotalHours)
        {
            time.Text = string.Format("{0:D2}/{1:D2} {2:D2}:{3:D2}:{4:D2}",
                    startDate.Month, startDate.Day, startDate.Hour, startDate.Minute, startDate.Second);
        }
        else
        {
            time.Text = string.Format(TermDefinition.Instance.WarPreparationRemainingTime, spanStart.Minutes,
                spanStart.Seconds);
        }
    }

    /// <summary>
    /// 準備確認
    /// </summary>
    /// <returns></returns>
    IEnumerator PreparationTimeCountdown()
    {
        while (GameModel.Current.Strife.IsStrifeStartWait())
        {
            UpdateTime();
            yield return new WaitForSeconds(1.0f);
        }
        // One final update after the wait ends, which shows zero if the start has passed.
        UpdateTime();
    }

    void DisplayRemainingTime()
    {
        time.Text = Constants.GetTimeSpanString(GameModel.Current.Strife.GetInStrifeRemainingTime());
    }

    /// <summary>
    /// 戦姫中　残り時間
    /// </summary>
    /// <returns></returns>
    IEnumerator RemainingTimeCountdown()
    {
        while (GameModel.Current.Strife.IsUnderStrife())
        {
            DisplayRemainingTime();
            yield return new WaitForSeconds(1);
        }
        // Shows the final remaining time once before telling the model that the strife has
        // finished.
        DisplayRemainingTime();
        GameModel.Current.Strife.StrifeFinish();
    }
}
