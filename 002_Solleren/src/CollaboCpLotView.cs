/*
 * Shows the CP-cost collaboration lot with a single draw button, a ream draw button, a banner and
 * a lineup link. Initialize stores the controller and wires the buttons. SetParams keeps the
 * CollaboLotInfo that the draw handlers read later, labels both buttons with count and CP cost,
 * and loads the CP image. Both SetParams and Initialize must run before a draw tap.
 */
using UnityEngine;

/// <summary>
/// コラボCP抽選ビュー
/// </summary>
public class CollaboCpLotView : MonoBehaviour
{
    /// <summary>
    /// コラボ用ラインナップID(CP)
    /// </summary>
    const int CollaboLotLineupID = 411;

    /// <summary>
    /// コラボアセットバンドル名
    /// </summary>
    const string AssetBundleName = "CollaboLotto";

    /// <summary>
    /// 画像
    /// </summary>
    [SerializeField]
    AssetBundleSprite imageSprite;

    /// <summary>
    /// ラインナップボタン
    /// </summary>
    [SerializeField]
    UIButton lineupButton;

    /// <summary>
    /// 引くボタン
    /// </summary>
    [SerializeField]
    UIButton drawButton;

    /// <summary>
    /// まとめて引くボタン
    /// </summary>
    [SerializeField]
    UIButton reamDrawButton;

    /// <summary>
    /// 抽選制御
    /// </summary>
    LotController controller;

    /// <summary>
    /// 抽選情報
    /// </summary>
    Solleren.TSS.RPC.CollaboLotInfo lotInfo;

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize(LotController controller)
    {
        // The controller is used only by the two draw handlers.
        this.controller = controller;

        lineupButton.Text = TermDefinition.Instance.LotLineup;
        lineupButton.SetInputDelegate(this.OnLineupButton);
        drawButton.SetInputDelegate(this.OnDrawButton);
        reamDrawButton.SetInputDelegate(this.OnReamDrawButton);
    }

    /// <summary>
    /// パラメータセット
    /// </summary>
    public void SetParams(Solleren.TSS.RPC.CollaboLotInfo lotInfo)
    {
        // The draw handlers read this stored info, so tapping before SetParams dereferences null.
        this.lotInfo = lotInfo;

        string buttonFormat;
        var buttonNum = 0;

        // 通常抽選
        var lot = lotInfo.CollaboLot;
        buttonFormat = TermDefinition.Instance.CollaboLotDrawButtonLabel;
        // A DrawingCardCount of 0 is shown as 1; for example, 10 gives "10" and 0 gives "1". The
        // CP cost fills the second placeholder.
        buttonNum = lot.DrawingCardCount != 0 ? lot.DrawingCardCount : 1;
        this.drawButton.Text = string.Format(buttonFormat, buttonNum, lot.Cost.Cp);

        // まとめて引く抽選
        var reamLot = lotInfo.ReamCollaboLot;
        // The ream lot uses its own format term but the same 0-to-1 count rule.
        buttonFormat = TermDefinition.Instance.CPReamLotButtonText;
        buttonNum = reamLot.DrawingCardCount != 0 ? reamLot.DrawingCardCount : 1;
        this.reamDrawButton.Text = string.Format(buttonFormat, buttonNum, reamLot.Cost.Cp);

        // 画像
        imageSprite.LoadImage(AssetBundleName, lotInfo.ImageUrlCp, null);
    }

    /// <summary>
    /// 開く
    /// </summary>
    public void Open()
    {
        Utility.SetActiveRecursively(this.gameObject, true);
    }

    /// <summary>
    /// 閉じる
    /// </summary>
    public void Close()
    {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    /// <summary>
    /// ラインナップボタン
    /// </summary>
    void OnLineupButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The lineup page always gets the fixed lineup ID as got_type, whatever the current
            // lot info says.
            var options = new System.Collections.Generic.Dictionary<string, string>
            {
                { "got_type", CollaboLotLineupID.ToString() },
                { "back_action", "close" },
            };
            // The page opens over the current scene, and back_action is set to close.
            Solleren.TSS.Models.GameModel.Current.WebView.OpenWebViewOnCurrentScene("/gacha/lineup.php", options, null);
        }
    }

    /// <summary>
    /// 引くボタン
    /// </summary>
    void OnDrawButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Draws with CollaboLot's type and kind CollaboLot, while the ream handler uses
            // ReamCollaboLot for both.
            this.controller.DrawLot(this.lotInfo.CollaboLot.LotType, Solleren.TSS.Models.Lot.LotKind.CollaboLot, null);
        }
    }

    /// <summary>
    /// まとめて引くボタン
    /// </summary>
    void OnReamDrawButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.controller.DrawLot(this.lotInfo.ReamCollaboLot.LotType, Solleren.TSS.Models.Lot.LotKind.ReamCollaboLot, null);
        }
    }
}
