/*
 * Same balloon pattern for the ream gold lot, with one fixed label fewer. SetParams writes the CP
 * label, the buy limit formatted from DrawableLimitCount and the CP price, and Open and Close only
 * toggle visibility.
 */
using UnityEngine;

using Solleren.TSS.Models;

public class DiscountReamGoldLotBalloon : MonoBehaviour {

    [SerializeField] SpriteText buyLimitCount;
    [SerializeField] SpriteText lotDiscountCPText;
    [SerializeField] SpriteText priceValue;

    public void Open() {
        Utility.SetActiveRecursively(this.gameObject, true);
    }

    public void Close() {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    public void SetParams(Solleren.TSS.RPC.ReamGoldLotInfo info) {
        lotDiscountCPText.Text = TermDefinition.Instance.DiscountGoldLotCP;
        buyLimitCount.Text = string.Format(TermDefinition.Instance.ReamGoldLotBuyLimitCount, info.DrawableLimitCount);
        priceValue.Text = info.Cost.Cp.ToString();
    }
}
