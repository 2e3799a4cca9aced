/*
 * One row in the strife entry appointment list: a button showing a match's start and matching
 * times. On a tap, the row reports the match's schedule id and both time texts to the callback it
 * was given. The owner decides whether the button is enabled.
 */
using System;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class StrifeEntryAppointmentListItem : MonoBehaviour
{
    [SerializeField]
    private UIButton entryAppointmentButton;

    private Action<int, string, string> entryAppointmentAction;
    private string startTime;
    private string matchingTime;
    private WarMatch warMatch;

    public void SetParams(WarMatch warMatch, string startTimeText, string matchingTimeText, Action<int, string, string> buttonEvent, bool canButtonPress)
    {
        this.warMatch = warMatch;
        this.entryAppointmentAction = buttonEvent;
        this.startTime = startTimeText;
        this.matchingTime = matchingTimeText;
        this.entryAppointmentButton.Text = String.Format(TermDefinition.Instance.StrifeEntryAppointmentMatchText, this.startTime, this.matchingTime);
        this.entryAppointmentButton.SetInputDelegate(OnEntryAppointmentButton);
        this.entryAppointmentButton.controlIsEnabled = canButtonPress;
    }

    private void OnEntryAppointmentButton(ref POINTER_INFO ptr)
    {
        // Ignores non-tap events and a missing callback. SetParams must have stored the match
        // before any tap, since ScheduleId is read from it.
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP || this.entryAppointmentAction == null)
        {
            return;
        }

        this.entryAppointmentAction.Invoke(this.warMatch.ScheduleId, this.startTime, this.matchingTime);
    }
}
