/*
 * Shows the chance gauge as a percentage label and a proportional bar. Both are refreshed on Open
 * and whenever the lot model raises LotInfoUpdated. Start subscribes the handler and registers its
 * removal through AddDisposable. The lineup button opens the lineup page in a web view for the
 * current chance lot type.
 */
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using UnityEngine;

/// <summary>
/// チャンス抽選ゲージビュー
/// </summary>
public class ChanceLotGaugeView : EventDrivenBehavior
{
    /// <summary>
    /// ゲージの最大幅
    /// </summary>
    const float gaugeMaxWidth = 130.5f;

    /// <summary>
    /// ラインナップボタン
    /// </summary>
    [SerializeField]
    UIButton lineupButton;

    /// <summary>
    /// ゲージ
    /// </summary>
    [SerializeField]
    UISlicedSprite gauge;

    /// <summary>
    /// パーセンテージテキスト
    /// </summary>
    [SerializeField]
    SpriteText percentageText;
    
    /// <summary>
    /// 起動時
    /// </summary>
    void Start()
    {
        // The handler ignores its argument and reads ChanceGauge from the model again.
        GameModel.Current.Lot.LotInfoUpdated += LotInfoUpdate;

        // The removal is registered alongside the subscription, so the handler is detached when
        // the behaviour's disposables are released.
        this.AddDisposable(GameModel.Current.Lot, x =>
        {
            x.LotInfoUpdated -= LotInfoUpdate;
        });
    }

    /// <summary>
    /// ロット情報が更新された時のイベントハンドラ
    /// </summary>
    void LotInfoUpdate(Solleren.TSS.RPC.LotInfo info)
    {
        // ％の設定
        this.SetPercentage(GameModel.Current.Lot.LotInfo.ChanceLotInfo.ChanceGauge);
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize(LotController lotController)
    {
        // Only the lineup button is wired here; the controller is not stored.
        this.lineupButton.SetInputDelegate(this.OnChanceLotLineupButton);
    }
  
    /// <summary>
    /// オープン
    /// </summary>
    public void Open()
    {
        Utility.SetActiveRecursively(this.gameObject, true);

        // ％の設定
        this.SetPercentage(GameModel.Current.Lot.LotInfo.ChanceLotInfo.ChanceGauge);
    }

    /// <summary>
    /// クローズ
    /// </summary>
    public void Close()
    {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    /// <summary>
    /// パーセンテージを設定する
    /// </summary>
    /// <param name="percentage">パーセンテージ値</param>
    void SetPercentage(int percentage)
    {
        // Values outside 0–100 are clamped before display; for example, 130 shows as 100 and -5 as
        // 0.
        percentage = Mathf.Clamp(percentage, 0, 100);
        this.percentageText.Text = string.Format(TermDefinition.Instance.Percentage, percentage).Trim();

        // The bar width is a fraction of 130.5; for example, 45 gives 0.45 × 130.5 = 58.725. The
        // bar's height is kept as it is.
        var rate = percentage * 0.01f;
        this.gauge.SetSize(gaugeMaxWidth * rate, this.gauge.height);
    }

    /// <summary>
    /// チャンス抽選のラインナップボタン
    /// </summary>
    void OnChanceLotLineupButton(ref POINTER_INFO ptr)
    {
        // LotType is appended to the query as got_type, and back_action is set to close.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            var lotInfo = GameModel.Current.Lot.LotInfo.ChanceLotInfo;

            // ラインナップWebView表示
            GameModel.Current.OpenPage("/gacha/lineup", "&got_type=" + lotInfo.LotType + "&back_action=close");
        }
    }
}
