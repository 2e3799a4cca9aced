/*
 * One special lot card. Initialize stores the controller and the image name and wires the draw and
 * lineup buttons. Open shows the card, loads its image and toggles the sale balloon. SetParams
 * keeps the info and sets the button's label and state. Both tap handlers read their lot type from
 * the info stored by SetParams, so SetParams must run before a tap.
 */
using Solleren.TSS.Models;
using Solleren.TSS.Models.Lot;
using Solleren.TSS.RPC;
using UnityEngine;

public class SpecialLotItemView : MonoBehaviour
{
    [SerializeField]
    AssetBundleSprite imageSprite;
    [SerializeField]
    CommonUIButton drawLotButton;
    [SerializeField]
    CommonUIButton lineupButton;
    [SerializeField]
    private SpecialLotBalloon balloon;

    private LotController lotController;
    private SpecialLotInfo info;
    private string imageName = string.Empty;

    public void Initialize(LotController lotController, string imageName)
    {
        this.lotController = lotController;
        this.imageName = imageName;
        this.lineupButton.Text = TermDefinition.Instance.LotLineup;
        this.drawLotButton.SetInputDelegate(OnDrawLotButton);
        this.lineupButton.SetInputDelegate(OnLotLineupButton);
    }

    public void Open(SpecialLotInfo info)
    {
        Utility.SetActiveRecursively(gameObject, true);
        // The balloon appears only for a non-null sale type with a positive draw limit. A limit of
        // 1 opens it; a limit of 0, a null limit or a null sale type closes it.
        if (info.SaleType != null && info.DrawableLimitCount != null && 0 < info.DrawableLimitCount)
        {
            this.balloon.Open();
        }
        else
        {
            this.balloon.Close();
        }

        imageSprite.LoadImage("SpecialLotto", imageName);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }

    public void SetParams(SpecialLotInfo info)
    {
        this.info = info;
        // Re-enabled on each call, so a card disabled earlier becomes usable again once its limit
        // turns positive.
        this.drawLotButton.controlIsEnabled = true;
        this.drawLotButton.Text = string.Format(TermDefinition.Instance.DrawSpecialLotButtonText, info.Cost.Cp);
        // A limit of zero or below disables the button. For sale types 0, 1 and 2 it also replaces
        // the price label with the matching purchase limit text; other sale types keep the price
        // label.
        if (info.DrawableLimitCount != null && 0 >= info.DrawableLimitCount)
        {
            this.drawLotButton.controlIsEnabled = false;

            if (info.SaleType != null)
            {
                switch (info.SaleType.Value)
                {
                    case 0:
                        this.drawLotButton.Text = TermDefinition.Instance.SpecialLotPurchaseLimitWorldNumberRestrictions;
                        break;
                    case 1:
                        this.drawLotButton.Text = TermDefinition.Instance.SpecialLotPurchaseLimitOneDaySale;
                        break;
                    case 2:
                        this.drawLotButton.Text = TermDefinition.Instance.SpecialLotPurchaseLimitPrivateNumberRestrictions;
                        break;
                }
            }
        }
        if (info.SaleType != null)
        {
            // The balloon gets its parameters only when a sale type exists, matching the condition
            // Open uses.
            balloon.SetParams(info);
        }
    }

    private void OnDrawLotButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            lotController.DrawLot(this.info.LotType, LotKind.SpecialLot);
        }
    }

    private void OnLotLineupButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.OpenPage("/gacha/lineup", "&got_type=" + this.info.LotType.ToString() + "&back_action=close");
        }
    }
}
