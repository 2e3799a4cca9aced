/*
 * Shows the point-based collaboration lot with a single draw button, a banner and a lineup link.
 * Initialize stores the controller and wires the buttons. SetParams keeps the CollaboLotInfo that
 * the draw handler reads, takes the button label from the controller and loads the point image.
 * Initialize must run before SetParams, because SetParams calls into the controller.
 */
using UnityEngine;

/// <summary>
/// コラボポイント抽選ビュー
/// </summary>
public class CollaboPointLotView : MonoBehaviour
{
    /// <summary>
    /// コラボ用ラインナップID(ポイント)
    /// </summary>
    const int CollaboPointLotLineupID = 410;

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
        // The stored controller supplies the button text in SetParams and performs the draw on
        // tap.
        this.controller = controller;

        lineupButton.Text = TermDefinition.Instance.LotLineup;
        lineupButton.SetInputDelegate(this.OnLineupButton);
        drawButton.SetInputDelegate(this.OnDrawButton);
    }

    /// <summary>
    /// パラメータセット
    /// </summary>
    public void SetParams(Solleren.TSS.RPC.CollaboLotInfo lotInfo)
    {
        // The draw handler reads PointCollaboLot from this stored info.
        this.lotInfo = lotInfo;

        // 通常抽選
        this.drawButton.Text = this.controller.GetPointCollaboLotButtonText();

        // 画像
        imageSprite.LoadImage(AssetBundleName, lotInfo.ImageUrlPoint, null);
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
            // The lineup page gets this view's own fixed lineup ID as got_type.
            var options = new System.Collections.Generic.Dictionary<string, string>
            {
                { "got_type", CollaboPointLotLineupID.ToString() },
                { "back_action", "close" },
            };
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
            // Draws with PointCollaboLot's type and kind CollaboPointLot, with a null third
            // argument.
            this.controller.DrawLot(this.lotInfo.PointCollaboLot.LotType, Solleren.TSS.Models.Lot.LotKind.CollaboPointLot, null);
        }
    }
}
