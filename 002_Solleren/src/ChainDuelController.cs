/*
 * Drives the chain-duel screen. On Start it adjusts the screen, wires the view and the
 * order-change panel, then asks the duel model to refresh. Once the refresh responds and the
 * chain-duel card list has loaded, it fills the view, fades in, shows any lost-card warning and
 * opens the duel report panel. The view calls back into OpenOrderChangePanel, and a scene-change
 * hook sends read report ids before the screen is left.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class ChainDuelController : MonoBehaviour
{
    /// <summary>
    /// 連想連戦画面の全体を制御する
    /// </summary>
    [SerializeField] private ChainDuelView chainDuelView;

    // 連想連戦順番変更パネル
    [SerializeField] private ChainDuelOrderChangePanel orderChangePanel;

    /// <summary>
    /// Use this for initialization
    /// </summary>
    private void Start()
    {
        // These models are read once for initialization only; the asynchronous callbacks below
        // read GameModel.Current again when they run.
        var duelModel = GameModel.Current.Duel;
        var cardModel = GameModel.Current.Card;
        GameModel.Current.SceneChanger.AdjustScreen();

        Initialize(duelModel, cardModel);

        GameModel.Current.Duel.UpdateDuel(
            (response) =>
            {
                // The card load is started only inside the duel update callback, so SetParams runs
                // after both the update response and the card load have finished.
                var loadTask = new Solleren.IteratorTasks.Task(GameModel.Current.ChainDuelCard.Cards.LoadIfInvalid())
                    .OnComplete(t =>
                    {
                        // When the load reports an error nothing in this block runs, so there is
                        // no fade-in, no warning and no report panel.
                        if (t.Error == null)
                        {
                            SetParams(GameModel.Current.Duel.ChainDuel);
                            GameModel.Current.SceneChanger.FadeIn();
                            CheckAndShowWarningDialog();
                            chainDuelView.ShowDuelReportPanel();
                        }
                    });
                GameModel.Current.StartTask(loadTask);
            }
        );

        // Registered once per Start, so read report ids are sent whenever the scene changer is
        // about to leave this screen.
        GameModel.Current.SceneChanger.OnBeforeSceneChange +=
            () => GameModel.Current.Duel.SendReadReportId();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="duelModel">連戦議事堂モデル</param>
    /// <param name="cardModel">カードモデル</param>
    private void Initialize(DuelModel duelModel, CardModel cardModel)
    {
        chainDuelView.Initialize(this, cardModel);
        // The panel's completion callback refreshes the view's entry unit before closing, so the
        // main screen already shows the new order when the panel disappears.
        orderChangePanel.Initialize(duelModel, cardModel, false, () =>
        {
            chainDuelView.UpdateEntryUnit(); // ChainDuelView の entryUnit を更新
            orderChangePanel.Close();
        });
    }

    /// <summary>
    /// パラメーターをセットする
    /// </summary>
    /// <param name="chainDuelModel">連戦議事堂モデル</param>
    private void SetParams(ChainDuel chainDuelModel)
    {
        chainDuelView.SetParams(chainDuelModel);
    }

    /// <summary>
    /// 出陣順を変更する編成画面を開く
    /// </summary>
    public void OpenOrderChangePanel()
    {
        var duelModel = GameModel.Current.Duel;
        // The order can only be changed while an entry exists; otherwise an OK dialog with the
        // order-change error message is shown instead.
        if (duelModel.ChainDuel.IsEntry())
        {
            orderChangePanel.SetParams();
            orderChangePanel.Open();
        }
        else
        {
            GameModel.Current.ShowOkDialog(TermDefinition.Instance.ChainDuelOrderChangeErrorMessage);
        }
    }

    private void CheckAndShowWarningDialog()
    {
        var chainDuel = GameModel.Current.Duel.ChainDuel;
        // Returns early when there is no chain duel data or no card was lost, so the warning
        // appears only after a loss.
        if (chainDuel == null || !chainDuel.CardWasLost) {
            return;
        }

        // OKボタン
        var okParam = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (string s) =>
        {
            GameModel.Current.CloseDialog();
        }, null);

        // 編成画面へのリンクボタン
        if (chainDuel.IsEntry())
        {
            GameModel.Current.ShowDialog(TermDefinition.Instance.AnIncompleteDeckWarningMessage,
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.GoChainDuelDeck, (string s) =>
                {
                    GameModel.Current.SceneChanger.Change("ChainDuelDeck");
                    GameModel.Current.CloseDialog();
                }, null), okParam
            );
        }
        else
        {
            GameModel.Current.ShowDialog(TermDefinition.Instance.UnregisterForciblyWarningMessage, okParam, null,
                CommonDialogWindow.DialogSize.Middle);
        }
    }
}
