/*
 * Shows one CP product tile: the CP amount, an optional bonus message and a purchase button
 * labelled with the price. The price text is parsed into a nullable number. The button is enabled
 * only when that parse succeeded and the purchase stays within the user's age-based limit.
 * CreateButton must run before SetData, which writes the button label.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// Handle visual data about CP Items on ChargeCPController
/// </summary>
public class ChargeCPItemView : MonoBehaviour
{
    [SerializeField] private SpriteText chargePoint;
    [SerializeField] private GameObject bonus;
    [SerializeField] private GameObject purchaseButtonPrefab;

    /// <summary>
    /// Null when the price text could not be parsed; the label then shows no number and the button
    /// stays disabled.
    /// </summary>
    private double? price;
    private CommonUIButton purchaseButton;

    public UIButton Button
    {
        get { return purchaseButton; }
    }

    public void SetData(CpProductMaster data)
    {
        UpdatePrice(data.Price);

        chargePoint.Text = "[#FFBE00]" + data.Cp.ToString() + TermDefinition.Instance.CP;

        // The bonus object is shown only when a bonus message exists.
        if (!string.IsNullOrEmpty(data.BonusPointMessage))
        {
            Utility.SetActiveRecursively(bonus, true);
            bonus.GetComponentInChildren<SpriteText>().Text = "[#24162A]" + data.BonusPointMessage;
        }
        else
        {
            Utility.SetActiveRecursively(bonus, false);
        }

        var p = GetPriceText();
        // In Mobage mode the platform medal symbol follows the price, and on any other platform
        // the label is left unchanged; otherwise the currency symbol comes first.
        if (GameModel.Current.MobageMode)
        {
            if (UnityEngine.Application.platform == RuntimePlatform.Android)
            {
                purchaseButton.Text = p + TermDefinition.Instance.MobageAndroidMedalSymbol;
            }
            if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
            {
                purchaseButton.Text = p + TermDefinition.Instance.MobageiOSMedalSymbol;
            }
        }
        else
        {
            purchaseButton.Text = TermDefinition.Instance.MoneySymbol + p;
        }
    }

    private void UpdatePrice(string priceText)
    {
        double priceResult;
        if (double.TryParse(priceText, out priceResult))
        {
            price = priceResult;
        }
        else
        {
            price = null;
        }
    }

    public void UpdateEnableState(double totalPurchaseAmount, int age)
    {
        purchaseButton.controlIsEnabled =
            price != null && CanBuyCP(totalPurchaseAmount, age, price.Value);
    }

    private string GetPriceText()
    {
        if (price != null)
        {
            return price.Value.ToString();
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// A missing or unparseable limit means no restriction. With limit 10000 and total 9000, a
    /// price of 1200 gives 10200, which is refused, and a price of 1000 gives exactly 10000, which
    /// is allowed.
    /// </summary>
    private bool CanBuyCP(double totalPurchaseAmount, int age, double purchasePrice)
    {
        var cpPurchaseLimit = GameModel.Current.CpCharger.GetCPPurchaseLimit(age);
        if (string.IsNullOrEmpty(cpPurchaseLimit)) return true;

        double limit;
        var result = double.TryParse(cpPurchaseLimit, out limit);
        if (!result)
        {
            return true;
        }
        return limit >= totalPurchaseAmount + purchasePrice;
    }

    /// <summary>
    /// The button is parented to this tile, placed 10 units below its centre and sized 82 by 42.
    /// </summary>
    public void CreateButton()
    {
        var pbInstance = Instantiate(purchaseButtonPrefab) as GameObject;
        pbInstance.transform.parent = transform;
        pbInstance.transform.localPosition = new Vector3(0f, -10f, -1f);
        this.purchaseButton = pbInstance.GetComponent<CommonUIButton>();
        this.purchaseButton.SetSize(82f, 42f);
    }
}
