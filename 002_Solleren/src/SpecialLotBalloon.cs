/*
 * Balloon for a special lot that shows its sale form and draw limit and widens its background to
 * fit the longer of the two texts. SetParams picks the term strings by SaleType and then sizes the
 * background. Open and Close only toggle visibility.
 */
using UnityEngine;
using Solleren.TSS.Models;

public class SpecialLotBalloon : MonoBehaviour {
    [SerializeField] SpriteText saleFormText;
    [SerializeField] SpriteText drawLimitText;

    [SerializeField] SimpleSprite balloonBackground;     // ステートで色が変わる下地
    /// <summary>
    /// The width is a floor for the background; the height is always used as it is.
    /// </summary>
    static Vector2 minBalloonSize = new Vector2(107.5f, 38f);    // 背景ギリギリの大きさ
    /// <summary>
    /// Added to each text's measured width before the widths are compared.
    /// </summary>
    static float balloonHorizontalMargin = 16;  // 背景の水平マージン

    public void Open() {
        Utility.SetActiveRecursively(this.gameObject, true);
    }

    public void Close() {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    public void SetParams(Solleren.TSS.RPC.SpecialLotInfo info) {
        // A null SaleType leaves the texts and background from the previous call unchanged.
        if (info.SaleType.HasValue) {
            string saleForm = string.Empty;
            string drawLimit = string.Empty;
            // Types 0, 1 and 2 pick different sale-form terms, all formatted with
            // DrawableMaxCount. Type 0 uses the buy-limit-set term, while 1 and 2 use the
            // buy-limit-count term, formatted with DrawableLimitCount. Any other value writes
            // empty strings and still resizes.
            switch (info.SaleType) {
                case 0:
                    saleForm = string.Format(TermDefinition.Instance.SpecialLotWorldNumberRestrictions, info.DrawableMaxCount);
                    drawLimit = string.Format(TermDefinition.Instance.BuyLimitSet, info.DrawableLimitCount);
                    break;
                case 1:
                    saleForm = string.Format(TermDefinition.Instance.SpecialLotLimitOneDaySale, info.DrawableMaxCount);
                    drawLimit = string.Format(TermDefinition.Instance.BuyLimitCount, info.DrawableLimitCount);
                    break;
                case 2:
                    saleForm = string.Format(TermDefinition.Instance.SpecialLotPrivateNumberRestrictions, info.DrawableMaxCount);
                    drawLimit = string.Format(TermDefinition.Instance.BuyLimitCount, info.DrawableLimitCount);
                    break;
                default:
                    break;
            }
            saleFormText.Text = saleForm;
            drawLimitText.Text = drawLimit;
            FitBalloonWidth(saleForm, drawLimit);
        }
    }
    /// <summary>
    /// テキストに合わせて横幅を調整する
    /// </summary>
    /// <param name="saleLimit">saleLimit.</param>
    void FitBalloonWidth(string saleLimit, string drawLimit) {
        float width1 = saleFormText.GetWidth(saleLimit) + balloonHorizontalMargin;
        float width2 = drawLimitText.GetWidth(drawLimit) + balloonHorizontalMargin;
        // For example, measured widths 80 and 120 become 96 and 136, and the maximum with 107.5
        // gives 136. When both texts are short, the floor of 107.5 wins.
        float maxWidth = Mathf.Max(width1, width2, minBalloonSize.x);

        balloonBackground.SetSize(maxWidth, minBalloonSize.y);
    }

}
