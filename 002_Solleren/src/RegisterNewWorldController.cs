/*
 * Runs new-player registration for the current world. It fills a shared view model, hands it to
 * the name-entry, location and transfer-code panels, and wires their callbacks to panel moves,
 * scene changes or the registration task. Start opens either the transfer-code panel or the
 * goddess intro, and finishing the intro leads to name entry. Register sends the collected data to
 * the game model, then either finishes the name-entry panel or offers a return to the title scene.
 */
using System;
using System.Collections;
using Solleren.IteratorTasks.Extensions;
using Solleren.TSS.Models;
using Solleren.NativeCodes;
using UnityEngine;

public class RegisterNewWorldController : MonoBehaviour
{
    [SerializeField]
    private GoddessSpeechView goddessSpeech = null;

    [SerializeField]
    private LocationSelectView locationSelectView = null;

    [SerializeField]
    private UserNameEntryView userNameEntryView = null;

    [SerializeField]
    private TransferCodeView transferCodeView = null;

    [SerializeField]
    private UIPanelManager panelManager = null;

    /// <summary>
    /// Shared by all panels. Each panel writes its own fields, and Register reads them all.
    /// </summary>
    public WorldSelectionViewModel ViewModel = new WorldSelectionViewModel();

    void Start()
    {
        GameModel.Current.KpiDriver.LogEvent("RegisterStart");

        var m_world = GameModel.Current.World;
        this.ViewModel.worldId = m_world.WorldId;
        this.ViewModel.worldName = m_world.WorldName;
        this.ViewModel.CanInvite = m_world.CanInvite;

        // Name entry moves the panel manager forward, and its back route asks before leaving for
        // world selection.
        this.userNameEntryView.MoveSelectLocation = this.MoveForward;
        this.userNameEntryView.MoveBack = this.BackToWorldSelection;
        this.userNameEntryView.ViewModel = ViewModel;
        // Each call to the generator builds a new task from Register.
        this.userNameEntryView.RegisterTaskGenerator = () => new Solleren.IteratorTasks.Task(Register);


        this.locationSelectView.ViewModel = ViewModel;
        // Both callbacks move the panel manager back, so confirming or cancelling a location
        // returns to the previous panel.
        this.locationSelectView.MoveForward = this.MoveBack;
        this.locationSelectView.MoveBack = this.MoveBack;

        this.transferCodeView.ViewModel = this.ViewModel;
        this.transferCodeView.MoveForward = this.GotoUserNameEntry;
        this.transferCodeView.MoveBack = this.BackToWorldSelection;

        //初回はランダムが方向なのでその情報をセット
        ViewModel.directionId = WorldSelectionViewModel.DirectionID.Random;
        // Because the name matches the Random id, the location panel highlights the random
        // direction on its first showing.
        ViewModel.directionName = TermDefinition.Instance.RandomDirection;
        
        // A null flag counts as false and leads to the goddess intro.
        if (m_world.IsElnotixTransferWorld ?? false) {
            //やばいけの初期移行画面を表示する場合は移行コードの入力画面へ
            GameModel.Current.SceneChanger.AdjustScreen();
            GameModel.Current.SceneChanger.FadeIn();
            this.GotoTransferCode();
        } else {
            //やばいけ以外の場合は従来通り女神のセリフから
            GameModel.Current.SceneChanger.AdjustScreen();
            GameModel.Current.SceneChanger.FadeIn();
            GotoGoddessSpeech();
        }
    }

    private void GotoGoddessSpeech()
    {
        GameModel.Current.Fader.FadeIn();
        this.panelManager.BringIn(this.goddessSpeech.GetComponent<UIPanel>());
        // GotoUserNameEntry runs once the player has tapped through the speech.
        goddessSpeech.Call(TermDefinition.Instance.DialogRegisterNewGameIntro, GotoUserNameEntry);
    }

    private void GotoTransferCode()
    {
        GameModel.Current.Fader.FadeIn();
        this.panelManager.BringIn(this.transferCodeView.GetComponent<UIPanel>());
    }

    private void GotoUserNameEntry()
    {
        GameModel.Current.Fader.FadeIn();
        this.panelManager.BringIn(this.userNameEntryView.GetComponent<UIPanel>());
    }

    private void GotoSceneStart(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            GameModel.Current.SceneChanger.Change("Title");
        }
    }

    private void MoveForward()
    {
        this.panelManager.MoveForward();
        GameModel.Current.Fader.FadeIn();
    }

    private void MoveBack()
    {
        this.panelManager.MoveBack();
        GameModel.Current.Fader.FadeIn();
    }

    IEnumerator Register()
    {
        var game = GameModel.Current;
        // The card number is always set to the first initial card before sending, replacing any
        // earlier value.
        ViewModel.cardNumber = int.Parse(TermDefinition.Instance.InitialFirstCardNumber);

        GameModel.Current.IndicatorController.BeginIndicator();
        var deviceName = SystemBinding.GetDeviceName();
        bool hasError = false;
        // hasError is set by the OnComplete callback and read only after this yield returns. The
        // value 120 is passed straight to StartTask.
        yield return game.StartTask(game.RegisterUser(
            this.ViewModel.userName,
            this.ViewModel.cardNumber,
            this.ViewModel.worldId,
            (int)this.ViewModel.directionId,
            deviceName,
            this.ViewModel.InvitationCode,
            this.ViewModel.firstOwnerId,
            this.ViewModel.transferCode
        ).OnComplete(t => {
            hasError = t.Error != null;
        }),120);
        // The indicator ends before either outcome is handled.
        GameModel.Current.IndicatorController.EndIndicator();

        if (hasError) {
            GameModel.Current.ShowConfirmDialog(
                TermDefinition.Instance.FailedRegisterContinuationMessage,
                ()=> GameModel.Current.SceneChanger.Change("Title")
            );

            // yield break skips the KPI logging and FinishRegister.
            yield break;
        }

        Solleren.TSS.Models.GameModel.Current.KpiDriver.TargetComplete(KpiAction.RegistUser);
        Solleren.TSS.Models.GameModel.Current.KpiDriver.ActionComplete(KpiAction.RegistUser);
        Solleren.TSS.Models.GameModel.Current.KpiDriver.LogEvent("RegisterEnd");

        userNameEntryView.FinishRegister();        
    }

    private void BackToWorldSelection()
    {
        // The scene changes to world selection only if the player confirms.
        GameModel.Current.ShowConfirmDialog(
            TermDefinition.Instance.ConfirmBackToWorldSelectionMessage,
            () => GameModel.Current.SceneChanger.Change("WorldSelection")
        );
    }

}
