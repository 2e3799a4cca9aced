/*
 * Balloon advertising the discounted gold lot. SetParams fills two fixed labels, the buy limit
 * formatted from DrawableLimitCount, and the CP price from info.Cost. Open and Close toggle the
 * whole hierarchy; the text is set only by SetParams, never by Open.
 */
using UnityEngine;

using Solleren.TSS.Models;

public class DiscountGoldLotBalloon : MonoBehaviour {

    [SerializeField] SpriteText buyLimitCount;
    [SerializeField] SpriteText lotDiscountLimitText;
    [SerializeField] SpriteText lotDiscountCPText;
    [SerializeField] SpriteText priceValue;

    public void Open() {
        Utility.SetActiveRecursively(this.gameObject, true);
    }

    public void Close() {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    public void SetParams(Solleren.TSS.RPC.GoldLotInfo info) {
        lotDiscountLimitText.Text = TermDefinition.Instance.DiscountGoldLotLimit;
        lotDiscountCPText.Text = TermDefinition.Instance.DiscountGoldLotCP;
        buyLimitCount.Text = string.Format(TermDefinition.Instance.ReamGoldLotBuyLimitCount, info.DrawableLimitCount);
        priceValue.Text = info.Cost.Cp.ToString();
    }
}
