/*
 * Draws one rarity row: a remaining-count label, the rarity icon, and a gauge bar. The bar's
 * texture region is chosen per rarity and its width scales with remaining over maximum. SetParams
 * fills the label, then the rarity, then the width.
 */
using UnityEngine;

/// <summary>
///レア毎の残りカード枚数とゲージバー
/// </summary>
public class RemainingCardView : MonoBehaviour
{
    /// <summary>
    /// ゲージバーの最大サイズ
    /// </summary>
    const float gaugeBarMaxWidth = 90f;


    /// <summary>
    /// ゲージバーの最小サイズ
    /// </summary>
    const float gaugeBarMinWidth = 3f;

    /// <summary>
    /// 残りカードの数
    /// </summary>
    [SerializeField]
    SpriteText remainingCountText;

    /// <summary>
    /// ゲージのバー
    /// </summary>
    [SerializeField]
    UISlicedSprite gaugeBar;

    /// <summary>
    /// レアごとのアイコン
    /// </summary>
    [SerializeField]
    RarityIconSpriteView rarityIcon;

    /// <summary>
    /// GRライン
    /// </summary>
    readonly Rect grGaugeBarUVs = new Rect(0.714843750f, 0.5390625f, 0.018554688f, 0.018554688f);

    /// <summary>
    /// URライン
    /// </summary>
    readonly Rect urGaugeBarUVs = new Rect(0.714843750f, 0.51757813f, 0.018554688f, 0.018554688f);

    /// <summary>
    /// SRライン
    /// </summary>
    readonly Rect srGaugeBarUVs = new Rect(0.714843750f, 0.49609375f, 0.018554688f, 0.018554688f);

    /// <summary>
    /// Rライン
    /// </summary>
    readonly Rect rGaugeBarUVs = new Rect(0.714843750f, 0.47363281f, 0.018554688f, 0.018554688f);

    /// <summary>
    /// パラメータセット
    /// </summary>
    /// <param name="rarity">レアリティ識別値</param>
    /// <param name="remainingCount">最後まで引いた時のboxLotDetailを含む残りカード数</param>
    /// <param name="maxCount">boxLotDetailを含むレアリティ最大枚数</param>
    public void SetParams(Solleren.TSS.RPC.Rarity rarity, int remainingCount, int maxCount)
    {
        // The count is shown as given; it is not clamped to the maximum.
        this.remainingCountText.Text = string.Format(TermDefinition.Instance.RemainingCardN, remainingCount);

        this.SetRarity(rarity);

        this.SetGaugeBarWidth(remainingCount, maxCount);
    }

    /// <summary>
    /// レアリティをセット
    /// </summary>
    /// <param name="rarity">レアリティ識別値</param>
    void SetRarity(Solleren.TSS.RPC.Rarity rarity)
    {
        // The icon always takes the rarity, but a rarity outside the four cases keeps the bar's
        // previous UVs.
        this.rarityIcon.Rarity = rarity;
        switch (rarity)
        {
            case Solleren.TSS.RPC.Rarity.GeruRare:
                this.gaugeBar.SetUVs(this.grGaugeBarUVs);
                break;
            case Solleren.TSS.RPC.Rarity.UltraRare:
                this.gaugeBar.SetUVs(this.urGaugeBarUVs);
                break;
            case Solleren.TSS.RPC.Rarity.SuperRare:
                this.gaugeBar.SetUVs(this.srGaugeBarUVs);
                break;
            case Solleren.TSS.RPC.Rarity.Rare:
                this.gaugeBar.SetUVs(this.rGaugeBarUVs);
                break;
        }
    }

    /// <summary>
    /// ゲージバーのサイズをセット
    /// </summary>
    /// <param name="remainingCount">最後まで引いた時のboxLotDetailを含む残りカード数</param>
    /// <param name="maxCount">boxLotDetailを含むレアリティ最大枚数</param>
    void SetGaugeBarWidth(int remainingCount, int maxCount)
    {
        // 最大枚数が０だとゲージは最大になってしまう
        var width = maxCount == 0 ? 0f : gaugeBarMaxWidth / maxCount * remainingCount;
        // Nonzero widths are kept between 3 and 90. For example, 1 of 30 gives 3, 1 of 60 gives
        // 1.5 and is raised to 3, and 40 of 30 gives 120 and is cut to 90. A remaining count of 0
        // skips the clamp and stays 0.
        if (0f < width) width = Mathf.Clamp(width, gaugeBarMinWidth, gaugeBarMaxWidth);
        // Only the width changes; the bar's current height is passed back unchanged.
        this.gaugeBar.SetSize(width, this.gaugeBar.height);
    }
}
