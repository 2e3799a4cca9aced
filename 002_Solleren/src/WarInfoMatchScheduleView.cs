/*
 * Fills the schedule panel from the war model. Initialize sets the static captions once. SetParams
 * rewrites the matching, preparation and play times and the matching-condition text from
 * GameModel.Current.War. Whether any times are shown depends on WarMatchingTime being non-null.
 * Open and Close toggle the whole panel recursively.
 */
using Solleren.TSS;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class WarInfoMatchScheduleView : MonoBehaviour
{
    [SerializeField]
    private SpriteText label;
    [SerializeField]
    private SpriteText preMatchingMessage;
    [SerializeField]
    private SpriteText matchingConditionMessage;
    [SerializeField]
    private SpriteText undecidedMessage;
    [SerializeField]
    private GameObject scheduleFieldContainer;
    [SerializeField]
    private SpriteText matchingTimeLabel;
    [SerializeField]
    private SpriteText matchingTime;
    [SerializeField]
    private SpriteText preparationTimeLabel;
    [SerializeField]
    private SpriteText preparationTime;
    [SerializeField]
    private SpriteText playTimeLabel;
    [SerializeField]
    private SpriteText playTime;

    public void Initialize(WarInformationController controller)
    {
        label.Text = TermDefinition.Instance.WarSchedule;
        matchingTimeLabel.Text = TermDefinition.Instance.WarMatchingTimeLabel;
        preparationTimeLabel.Text = TermDefinition.Instance.WarPreparationTimeLabel;
        playTimeLabel.Text = TermDefinition.Instance.WarPlayTimeLabel;
    }

    public void SetParams()
    {
        SetScheduleMessages(GameModel.Current.War);
        SetMatchingConditionMessage(GameModel.Current.War.WarMatchingCondition);
    }

    public void Open()
    {
        Utility.SetActiveRecursively(gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }

    /// <summary>
    /// Null or empty times become the WarUndefinedScheduleTime placeholder. Anything else goes to
    /// Utility.DateTimeParse with a month/day hour:minute pattern, so one missing time does not
    /// blank the others.
    /// </summary>
    private string ParseDateString(string dateString)
    {
        return System.String.IsNullOrEmpty(dateString) ? TermDefinition.Instance.WarUndefinedScheduleTime : Utility.DateTimeParse(dateString, "MM/dd HH:mm");
    }

    private void SetScheduleMessages(WarModel warModel)
    {

        // A null matching time hides the whole time grid and shows only the no-plan message. An
        // empty string is not null, so it takes the else branch and shows the undefined
        // placeholder as the matching time.
        if (warModel.WarMatchingTime == null)
        {
            Utility.SetActive(scheduleFieldContainer.gameObject, false);
            preMatchingMessage.Text = string.Empty;
            undecidedMessage.Text = TermDefinition.Instance.WarNoPlanMessage;
            
        }
        else
        {
            Utility.SetActive(scheduleFieldContainer.gameObject, true);
            preMatchingMessage.Text = TermDefinition.Instance.WarPreMatchingMessage;

            string matchingTimeText = ParseDateString(warModel.WarMatchingTime);
            string preparationEndTimeText = ParseDateString(warModel.WarPreparationEndTime);
            string startTimeText = ParseDateString(warModel.WarStartTime);
            string endTimeText = ParseDateString(warModel.WarEndTime);            
            
            matchingTime.Text = matchingTimeText;
            // The preparation window runs from matching time to preparation end, and the play
            // window from start to end. Both use the same two-slot format term.
            preparationTime.Text = string.Format(TermDefinition.Instance.WarScheduleTimesFormat, matchingTimeText, preparationEndTimeText);
            playTime.Text = string.Format(TermDefinition.Instance.WarScheduleTimesFormat, startTimeText, endTimeText);            
        }
    }

    private void SetMatchingConditionMessage(string conditionMessage)
    {
        // Null and empty both clear the text, so a condition set by an earlier call does not stay
        // on screen.
        if (string.IsNullOrEmpty(conditionMessage))
        {
            matchingConditionMessage.Text = string.Empty;
        }
        else
        {
            matchingConditionMessage.Text = conditionMessage;
        }
    }
}
