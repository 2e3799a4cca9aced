/*
 * Dialog for booking a strife match. It lists the controller's war matches as rows. Tapping a row
 * asks for confirmation and then registers for that schedule on the server. On success it shows a
 * result dialog, refreshes the controller and closes. A null match list shows a notice instead of
 * rows, and closing clears the scroll list, so Initialize has to be called again to rebuild the
 * rows.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class StrifeEntryAppointmentView : MonoBehaviour
{
    [SerializeField]
    private GameObject entryAppointmentListItemPrefab;

    [SerializeField]
    private SpriteText description;

    [SerializeField]
    private CommonPanelBackground background;

    [SerializeField]
    private CommonUIScrollList scrollList;
    
    [SerializeField]
    private SpriteText notificationDescription;

    private StrifeInformationController controller;
    private List<WarMatch> warMatchesList;

    public void Initialize(StrifeInformationController controller)
    {
        this.controller = controller;
        this.background.Title = TermDefinition.Instance.Title_Strife;
        this.background.CloseButton.SetInputDelegate(OnCloseButton);
        this.description.Text = TermDefinition.Instance.StrifeEntryAppointmentDescription;
        SetScrollList();
    }

    private void SetScrollList()
    {
        this.warMatchesList = this.controller.GetWarMatches();
        if (this.warMatchesList == null)
        {
            this.notificationDescription.Text = TermDefinition.Instance.StrifeEntryNoWarMatchesDescription;
            return;
        }

        foreach (var warMatch in this.warMatchesList)
        {
            var entryAppointmentListItem = Utility.InstantiateGetComponent<StrifeEntryAppointmentListItem>(null, this.entryAppointmentListItemPrefab);
            // Times are parsed from the match's strings; a string DateTime.Parse cannot read
            // throws and stops the remaining rows from being built.
            var startTime = DateTime.Parse(warMatch.StartTime);
            var matchingTime = DateTime.Parse(warMatch.MatchingTime);
            // A row can be tapped only while the game's current time is strictly before its
            // matching time. The button texts keep hours and minutes only, for example 20:30.
            var canButtonPress = GameModel.Current.Now < matchingTime;
            entryAppointmentListItem.SetParams(
                warMatch,
                startTime.ToString("HH:mm"),
                matchingTime.ToString("HH:mm"),
                this.ShowEntryAppointmentConfirmDialog,
                canButtonPress);
            this.scrollList.AddItem(entryAppointmentListItem.gameObject);
        }
    }

    public void Open()
    {
        Utility.SetActiveRecursively(this.gameObject, true);
    }

    public void Close()
    {
        // Clearing the list here keeps rows from piling up when Initialize fills it again on the
        // next open.
        this.scrollList.ClearList(true);
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    private void ShowEntryAppointmentConfirmDialog(int scheduleID, string startTimeStr, string matchingTimeStr)
    {
        var messages = String.Format(TermDefinition.Instance.StrifeEntryConfirmDialogDescription, startTimeStr);
        GameModel.Current.ShowConfirmDialog(messages, () =>
            {
                this.RegisterStrife(scheduleID, startTimeStr, matchingTimeStr);
            }, CommonDialogWindow.DialogSize.SmallWide);
    }

    private void RegisterStrife(int scheduleID, string startTimeStr, string matchingTimeStr)
    {
        // The indicator ends in the completion callback whether or not the call failed; when an
        // error comes back, no dialog is shown.
        GameModel.Current.IndicatorController.BeginIndicator();
        GameModel.Current.Strife.RegisterStrife(scheduleID).OnComplete(r =>
            {
                GameModel.Current.IndicatorController.EndIndicator();
                if (r.Error == null)
                {
                    this.ShowRegisterStrifeDialogSuccess(startTimeStr, matchingTimeStr);
                }
            });
    }

    private void ShowRegisterStrifeDialogSuccess(string startTimeStr, string matchingTimeStr)
    {
        // The third format argument is a colour tag inserted into the message text.
        var messages = String.Format(TermDefinition.Instance.StrifeEntryedConfirmDialogDescription, startTimeStr, matchingTimeStr, "[#FF3C3C]");
        GameModel.Current.ShowOkDialog(messages, () =>
            {
                // After OK, the controller refreshes first and then this dialog closes and empties
                // its list.
                this.controller.UpdateView();
                this.Close();
            }, CommonDialogWindow.DialogSize.MiddleWide);
    }

    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.Close();
        }
    }
}
