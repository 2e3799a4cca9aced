/*
 * Footer of the strife info screen with five buttons: map, deck, reward list, result and history.
 * UpdateView reads the current strife state once and uses it to enable or disable the deck button.
 * It also sets the result button from the model's CanPushStrifeResult flag and picks the actions
 * the map and deck buttons run. Reward list and history open web pages with a close button, and
 * result opens a panel through the controller. Initialize wires the buttons and calls UpdateView;
 * later state changes need another UpdateView call.
 */
using Solleren.TSS.Models;
using UnityEngine;

public class StrifeInfoFooterView : MonoBehaviour
{
    [SerializeField]
    private UIButton strifeMapButton;

    [SerializeField]
    private UIButton strifeDeckButton;

    [SerializeField]
    private UIButton strifeRewardListButton;

    [SerializeField]
    private UIButton strifeResultButton;

    [SerializeField]
    private UIButton strifeHistoryButton;

    private StrifeInformationController controller;
    /// <summary>
    /// Chosen by UpdateMapAction and UpdateDeckAction; the tap handlers call whatever is stored and
    /// do nothing while the field is null.
    /// </summary>
    private System.Action strifeMapAction;
    private System.Action strifeDeckAction;

    public void Initialize(StrifeInformationController controller)
    {
        this.controller = controller;

        strifeMapButton.Text = TermDefinition.Instance.StrifeMapButtonLabel;
        strifeMapButton.SetInputDelegate(OnStrifeMapButton);

        strifeDeckButton.Text = TermDefinition.Instance.StrifeDeckSettingsButton;
        strifeDeckButton.SetInputDelegate(this.OnStrifeDeckButton);

        strifeRewardListButton.Text = TermDefinition.Instance.WarRewardList;
        strifeRewardListButton.SetInputDelegate(OnStrifeRewardListButton);

        strifeResultButton.Text = TermDefinition.Instance.StrifeResult;
        strifeResultButton.SetInputDelegate(OnStrifeResultButton);

        strifeHistoryButton.Text = TermDefinition.Instance.WarHistory;
        strifeHistoryButton.SetInputDelegate(OnStrifeHistoryButton);

        UpdateView();
    }

    public void UpdateView()
    {
        var strifeState = GameModel.Current.Strife.StrifeState;
        this.UpdateDeckButtonState(strifeState);
        this.UpdateResultButtonState();
        this.UpdateMapAction(strifeState);
        this.UpdateDeckAction(strifeState);
    }

    private void UpdateResultButtonState()
    {
        strifeResultButton.controlIsEnabled = GameModel.Current.Strife.CanPushStrifeResult;
    }

    /// <summary>
    /// The deck button is enabled from BeforeEntry through StrifeBeforeTheStart, and disabled in
    /// play, after the strife and for any unlisted state.
    /// </summary>
    private void UpdateDeckButtonState(StrifeModel.StrifeStates strifeState)
    {
        switch (strifeState)
        {
            case StrifeModel.StrifeStates.BeforeEntry:
            case StrifeModel.StrifeStates.InEntry:
            case StrifeModel.StrifeStates.StrifePreparation:
            case StrifeModel.StrifeStates.StrifeBeforeTheStart:
                strifeDeckButton.controlIsEnabled = true;
                break;

            case StrifeModel.StrifeStates.InStrife:
            case StrifeModel.StrifeStates.AfterStrife:
            case StrifeModel.StrifeStates.RewardReceived:
                strifeDeckButton.controlIsEnabled = false;
                break;

            default:
                strifeDeckButton.controlIsEnabled = false;
                break;
        }
    }

    /// <summary>
    /// BeforeEntry, InEntry and any unlisted state warn that the map cannot be opened.
    /// StrifePreparation through AfterStrife go to the war map through the controller.
    /// RewardReceived says the strife is over.
    /// </summary>
    private void UpdateMapAction(StrifeModel.StrifeStates strifeState)
    {
        switch (strifeState)
        {
            case StrifeModel.StrifeStates.BeforeEntry:
            case StrifeModel.StrifeStates.InEntry:
                strifeMapAction = ShowStrifeMapWarningDialog;
                break;

            case StrifeModel.StrifeStates.StrifePreparation:
            case StrifeModel.StrifeStates.StrifeBeforeTheStart:
            case StrifeModel.StrifeStates.InStrife:
            case StrifeModel.StrifeStates.AfterStrife:
                strifeMapAction = ChangeSceneToWarMap;
                break;

            case StrifeModel.StrifeStates.RewardReceived:
                strifeMapAction = ShowStrifeFinishedDialog;
                break;

            default:
                strifeMapAction = ShowStrifeMapWarningDialog;
                break;
        }
    }

    /// <summary>
    /// Only BeforeEntry through StrifePreparation open WarCardSelector. In StrifeBeforeTheStart the
    /// deck button is enabled, but a tap shows the warning dialog instead.
    /// </summary>
    private void UpdateDeckAction(StrifeModel.StrifeStates strifeState)
    {
        switch (strifeState)
        {
            case StrifeModel.StrifeStates.BeforeEntry:
            case StrifeModel.StrifeStates.InEntry:
            case StrifeModel.StrifeStates.StrifePreparation:
                strifeDeckAction = ChangeSceneToWarDeck;
                break;

            case StrifeModel.StrifeStates.StrifeBeforeTheStart:
            case StrifeModel.StrifeStates.InStrife:
            case StrifeModel.StrifeStates.AfterStrife:
            case StrifeModel.StrifeStates.RewardReceived:
                strifeDeckAction = ShowStrifeDeckWarningDialog;
                break;

            default:
                strifeDeckAction = ShowStrifeDeckWarningDialog;
                break;
        }
    }

    /// <summary>
    /// Each warning dialog has a single button that only closes the dialog; the three dialogs
    /// differ in message and size.
    /// </summary>
    private void ShowStrifeMapWarningDialog()
    {
        var messages = TermDefinition.Instance.StrifeNotMoveMapMessage;
        GameModel.Current.ShowDialog(
            messages,
            new CommonDialogWindow.ButtonStruct(
                TermDefinition.Instance.Close,
                f => GameModel.Current.CloseDialog()),
            null,
            CommonDialogWindow.DialogSize.SmallWide);
    }

    private void ShowStrifeDeckWarningDialog()
    {
        var messages = TermDefinition.Instance.NotOpenStrifeDeckWhenWarPreparationEnd;
        GameModel.Current.ShowDialog(
            messages,
            new CommonDialogWindow.ButtonStruct(
                TermDefinition.Instance.Close,
                f => GameModel.Current.CloseDialog()),
            null,
            CommonDialogWindow.DialogSize.Middle);
    }

    private void ShowStrifeFinishedDialog()
    {
        var messages = TermDefinition.Instance.StrifeFinishedMessage;
        GameModel.Current.ShowDialog(
            messages,
            new CommonDialogWindow.ButtonStruct(
                TermDefinition.Instance.Close,
                f => GameModel.Current.CloseDialog()),
            null,
            CommonDialogWindow.DialogSize.Small);
    }

    private void ChangeSceneToWarMap()
    {
        this.controller.ChangeSceneToWarMap();
    }

    private void ChangeSceneToWarDeck()
    {
        GameModel.Current.SceneChanger.Change("WarCardSelector");
    }

    private void OnStrifeMapButton(ref POINTER_INFO ptr)
    {
        // Non-tap events are ignored, as is a tap that arrives before UpdateView has chosen an
        // action.
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP || strifeMapAction == null)
        {
            return;
        }

        strifeMapAction();
    }

    private void OnStrifeDeckButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP || strifeDeckAction == null)
        {
            return;
        }

        strifeDeckAction();
    }

    private void OnStrifeRewardListButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        GameModel.Current.WebView.OpenWebViewWithCloseButton("/strife/reward.php", null, null);
    }

    private void OnStrifeResultButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        controller.OpenStrifeResultPanel();
    }

    private void OnStrifeHistoryButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        GameModel.Current.WebView.OpenWebViewWithCloseButton("/strife/history_list.php", null, null);
    }
}
