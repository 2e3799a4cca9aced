/*
 * Screen-level view for reordering the league duel lineup: it wires the back and confirm buttons,
 * passes the duel model to the own-team and opponent order views, and records whether any swap
 * happened. Initialize must run before SetParams, which stores the model that the other methods
 * read. The confirm button is enabled only for the leader. Confirming after a change asks for
 * approval, sends the new order by RPC and returns to the league duel top scene on success;
 * confirming with no change returns at once.
 */
using UnityEngine;
using Solleren.TSS.Models;
using System;
using Solleren.TSS.RPC;

public class LeagueDuelChangeOrderView : MonoBehaviour
{
    // 味方の順位変更を行うオブジェクト
    [SerializeField]
    private LeagueDuelTeamMemberOrderView teamMemberOrderView;

    // 一括表示用の相手の順順
    [SerializeField]
    private LeagueDuelOpponentsOrderView opponentsOrderView;

    // 戻るボタン
    [SerializeField]
    private UIButton backButton;

    // 順位決定ボタン
    [SerializeField]
    private UIButton confirmButton;

    // モデル
    private DuelModel model;

    // 確定処理が必要か保持
    private bool isConfirmNeeded = false;

    public void Initialize()
    {
        // Cleared here; only the swap callback handed to the team view in SetParams sets it back
        // to true.
        isConfirmNeeded = false;
        backButton.Text = TermDefinition.Instance.Back;
        backButton.SetInputDelegate(this.OnBackButton);

        confirmButton.Text = TermDefinition.Instance.Confirm;
        confirmButton.SetInputDelegate(this.OnConfirmButton);

        teamMemberOrderView.Initialize();
        opponentsOrderView.Initialize();
    }

    public void SetParams(DuelModel model)
    {
        this.model = model;
        confirmButton.controlIsEnabled = model.IsLeader();
        // The team view calls this lambda after each swap, which marks that the new order must be
        // sent on confirm.
        teamMemberOrderView.SetParams( model, () => isConfirmNeeded = true );
        opponentsOrderView.SetParams( model );
    }

    public void ShowChangeOrderAnnouncementForNonLeader()
    {
        // The notice shows at most once per league period: a stored period that differs from the
        // current one is deleted, so the next check finds no key and shows the dialog again.
        if (PlayerPrefs.HasKey("LeagueDuelPeriod") && PlayerPrefs.GetString("LeagueDuelPeriod") != model.LeagueDuel.LeaguePeriod)
        {
            PlayerPrefs.DeleteKey("LeagueDuelPeriod");
        }

        if (!PlayerPrefs.HasKey("LeagueDuelPeriod"))
        {
            PlayerPrefs.SetString("LeagueDuelPeriod", model.LeagueDuel.LeaguePeriod);
            PlayerPrefs.Save();
            GameModel.Current.ShowOkDialog(TermDefinition.Instance.LeagueDuelChangeOrderNavigationMessageForNonLeader);
        }
    }

    private void OnBackButton(ref POINTER_INFO ptr)
    {
        // Only taps navigate; other pointer events are ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
            GameModel.Current.SceneChanger.Change("LeagueDuel");
    }

    // 確定処理
    private void OnConfirmButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // 順序が入れ替わった場合
            if (isConfirmNeeded)
            {
                // Runs only when the player answers yes in the confirm dialog.
                Action onYes = delegate
                {
                    // ウェイトを開始し、順序をRPCに送る
                    GameModel.Current.IndicatorController.BeginIndicator();
                    GameModel.Current.Duel.RegisterLeagueDuelMemberInfo().OnComplete((task) =>
                        {
                        
                            if( task.Error == null )
                            {
                                // On an RPC error the scene stays, but the dialog is closed and
                                // the indicator ended in both cases.
                                GameModel.Current.SceneChanger.Change("LeagueDuel");
                            }
                            GameModel.Current.CloseDialog();
                            GameModel.Current.IndicatorController.EndIndicator();
                        }
                    );
                };

                GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.LeagueDuelChangeOrderConfirmMessage, onYes);
            }
            else
            {
                // 正常時は　リーグデュエル TOP　に戻る
                GameModel.Current.SceneChanger.Change("LeagueDuel");
            }
        }
    }
}
