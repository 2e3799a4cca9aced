/*
 * Builds the footer of the war information screen: five buttons whose labels come from
 * TermDefinition and whose taps go to the WarInformationController, the scene changer, the web
 * view or a dialog. Initialize must run first, because it stores the controller and binds every
 * handler. SetParams then reads GameModel.Current.War.WarState to enable or disable the deck and
 * result buttons, and it can be called again when the state changes. Every handler acts on taps
 * only and ignores other pointer events.
 */
using System;
using Solleren.IteratorTasks;
using Solleren.TSS;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class WarInfoFooterView : MonoBehaviour
{
    [SerializeField]
    private UIButton warMapButton;
    [SerializeField]
    private UIButton warDeckButton;
    [SerializeField]
    private UIButton warRewardListButton;
    [SerializeField]
    private UIButton warResultButton;
    [SerializeField]
    private UIButton warHistoryButton;
    
    /// <summary>
    /// Set in Initialize, which also binds the map and result handlers that use it, so it is in
    /// place before any tap reaches them.
    /// </summary>
    private WarInformationController controller;
    
    public void Initialize(WarInformationController controller)
    {
        this.controller = controller;
        warMapButton.Text = TermDefinition.Instance.WarMap;
        warMapButton.SetInputDelegate(OnWarMapButton);

        warDeckButton.Text = TermDefinition.Instance.WarDeckSettingsButton;
        warDeckButton.SetInputDelegate(OnWarDeckButton);

        warRewardListButton.Text = TermDefinition.Instance.WarRewardList;
        warRewardListButton.SetInputDelegate(OnWarRewardListButton);

        warResultButton.Text = TermDefinition.Instance.WarResult;
        warResultButton.SetInputDelegate(OnWarResultButton);

        warHistoryButton.Text = TermDefinition.Instance.WarHistory;
        warHistoryButton.SetInputDelegate(OnWarHistoryButton);
    }
    
    public void SetParams()
    {
        WarModel.WarStates warState = GameModel.Current.War.WarState;
        // The deck button is enabled from before matching until the war starts. InWar, AfterWar
        // and RewardReceived all leave it disabled.
        warDeckButton.controlIsEnabled = warState == WarModel.WarStates.BeforeMatch ||
                                         warState == WarModel.WarStates.WarPreparation ||
                                         warState == WarModel.WarStates.WarBeforeTheStart;

        // Results can be opened only in RewardReceived. Every other state disables the button.
        warResultButton.controlIsEnabled = warState == WarModel.WarStates.RewardReceived;
    }
    
    private void OnWarMapButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            WarModel.WarStates warState = GameModel.Current.War.WarState;
            // The map opens only for InWar, AfterWar and RewardReceived. Every other state, such
            // as BeforeMatch, WarPreparation or WarBeforeTheStart, gets a dialog with a single
            // Close button.
            switch (warState)
            {
                case (WarModel.WarStates.InWar):
                case (WarModel.WarStates.AfterWar):
                case (WarModel.WarStates.RewardReceived):
                    controller.ChangeSceneToWarMap();
                    break;
                default:
                    GameModel.Current.ShowDialog(TermDefinition.Instance.WarNotMoveMapMessage, 
                                                 new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, 
                                                                                     x => GameModel.Current.CloseDialog()));
                    break;
            }
        }
    }
    
    private void OnWarDeckButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Shared helper, so both refusal cases build the same one-button Close dialog from a
            // message term.
            Action<string> openDialog = message =>
            {
                GameModel.Current.ShowDialog(message, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, s => GameModel.Current.CloseDialog()));
            };

            // SetParams enables this button in three states. BeforeMatch and WarBeforeTheStart are
            // refused here with their own messages, so of those three only WarPreparation reaches
            // the card selector scene through the default branch.
            switch(GameModel.Current.War.WarState)
            {
                case WarModel.WarStates.BeforeMatch:
                    openDialog(TermDefinition.Instance.NotOpenWarDeckWhenBeforeMatch);
                    break;
                case WarModel.WarStates.WarBeforeTheStart:
                    openDialog(TermDefinition.Instance.NotOpenWarDeckWhenWarPreparationEnd);
                    break;
                default:
                    GameModel.Current.SceneChanger.Change("WarCardSelector");
                    break;
            }
        }
    }
    
    private void OnWarRewardListButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The reward list is a relative path opened in the shared web view with a close
            // button, not a local panel. The history button below works the same way.
            GameModel.Current.WebView.OpenWebViewWithCloseButton("/war/reward.php");
        }
    }
    
    private void OnWarResultButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // WarResult can still be null in RewardReceived, the only state that enables this
            // button. In that case an OK dialog with the WarResultNoReward text is shown instead
            // of the panel.
            if (GameModel.Current.War.WarResult != null)
            {
                controller.OpenWarResultPanel();
            }
            else
            {
                GameModel.Current.ShowDialog(TermDefinition.Instance.WarResultNoReward, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok, f => GameModel.Current.CloseDialog()));
            }
        }
    }
    
    private void OnWarHistoryButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.WebView.OpenWebViewWithCloseButton("/war/history_list.php");
        }
    }
}
