/*
 * Root view of the lottery screen, which switches between pages. The pack page is made of the
 * lite, gold, banner and chance gauge views; the other pages are the ticket, special, box and
 * collaboration lot pages. Every Open*Page call first runs CloseLotPackages, which hides
 * everything under lotPackages and raises OnCloselotPackages. It then opens one page, sets the
 * title text and font size, and updates the header buttons through the controller. Special, box
 * and collaboration views are also initialized on first open when not yet initialized.
 */
using UnityEngine;
using System;

using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class LotView : MonoBehaviour {
    #region Fields
    [SerializeField] SpriteText titleText;
    [SerializeField] GameObject lotPackages;
    [SerializeField] LotGoldView lotGoldView;
    [SerializeField] LotLiteView lotLiteView;
    [SerializeField] LotBannerView lotBannerView;
    [SerializeField] TicketLotView ticketLotView;
    [SerializeField] SpecialLotView specialLotView;
    [SerializeField] CollaboLotView collaboLotView;
    [SerializeField] BoxLotView boxLotView;
    [SerializeField] ChanceLotGaugeView chanceLotGaugeView;

    LotController controller;
    /// <summary>
    /// Title sizes applied with SetCharacterSize when each page opens; Inspector values replace
    /// these defaults.
    /// </summary>
    [SerializeField] float lotTitleFontSize = 36;
    [SerializeField] float ticketLotTitleFontSize = 32;
    [SerializeField] float specialLotTitleFontSize = 30;
    [SerializeField] float boxLotTitleFontSize = 30;
    [SerializeField] float collaboLotTitleFontSize = 36;
    #endregion Fields

    #region Events
    public event Action OnCloselotPackages;
    #endregion Events


    #region Functions
    /// <summary>
    /// Initializes with the specified controller.
    /// </summary>
    /// <param name="controller">Controller.</param>
    public void Initialize(LotController controller, LotInfo lotInfo) {
        this.controller = controller;
        lotGoldView.Initialize(controller);
        lotLiteView.Initialize(controller);
        ticketLotView.Initialize(controller);
        lotBannerView.Initialize(controller);
        boxLotView.Initialize(controller);
        collaboLotView.Initialize(controller);
        // The chance gauge is initialized only when a chance lot exists at this point.
        if (lotInfo.ChanceLotInfo != null) {
            chanceLotGaugeView.Initialize(controller);
        }
        CloseLotPackages();
    }

    public void OpenLotPackPage() {
        CloseLotPackages();
        var specialLotList = GameModel.Current.Lot.LotInfo.SpecialLotInfo;
        var chanceLot = GameModel.Current.Lot.LotInfo.ChanceLotInfo;
        var boxLot = GameModel.Current.Lot.LotInfo.BoxLotInfo;
        var collaboLot = GameModel.Current.Lot.LotInfo.CollaboLotInfo;

        lotLiteView.Open();
        // The banner row shows if any of the special, box or collaboration infos exists, the same
        // cases in which LotBannerView finds at least one banner type.
        if (specialLotList != null || boxLot != null || collaboLot != null) {
            lotBannerView.Open();
        } else {
            lotBannerView.Close();
        }
        lotGoldView.Open();

        // The gauge is visible only when a chance lot exists.
        if (chanceLot != null) {
            chanceLotGaugeView.Open();
        } else {
            chanceLotGaugeView.Close();
        }

        this.titleText.Text = TermDefinition.Instance.Title_Lot;
        this.titleText.SetCharacterSize(lotTitleFontSize);
        controller.LotHeaderView.SetLotPackPageButton();
    }

    public void OpenTicketLotPage() {
        CloseLotPackages();

        ticketLotView.Open();
        this.titleText.Text = TermDefinition.Instance.Title_TicketLot;
        this.titleText.SetCharacterSize(ticketLotTitleFontSize);
        controller.LotHeaderView.SetTicketLotPageButton();
    }

    public void OpenSpecialLotPage() {
        CloseLotPackages();

        // Lazy setup: Initialize runs only while IsInitialized reports false, so repeated opens
        // skip it. The view's hierarchy is activated before Initialize runs.
        if (!specialLotView.IsInitialized) {
            Utility.SetActiveRecursively(specialLotView.gameObject, true);
            specialLotView.Initialize(controller);
        }

        specialLotView.Open();
        this.titleText.Text = TermDefinition.Instance.Title_SpecialLot;
        this.titleText.SetCharacterSize(specialLotTitleFontSize);
        controller.LotHeaderView.SetSpecialLotPageButton();
    }

    public void OpenBoxLotPage() {
        CloseLotPackages();

        if (!boxLotView.IsInitialized) {
            Utility.SetActiveRecursively(boxLotView.gameObject, true);
            boxLotView.Initialize(controller);
        }

        boxLotView.Open();
        this.titleText.Text = TermDefinition.Instance.Title_BoxLot;
        this.titleText.SetCharacterSize(boxLotTitleFontSize);
        // The header gets the box page's description-panel opener, unlike the other pages' header
        // setups, which take no argument.
        controller.LotHeaderView.SetBoxLotPageButton(boxLotView.OpenDescriptionPanel);
    }

    public void OpenCollaboLotPage() {
        CloseLotPackages();

        if (!collaboLotView.IsInitialized) {
            Utility.SetActiveRecursively(collaboLotView.gameObject, true);
            collaboLotView.Initialize(controller);
        }

        collaboLotView.Open();
        this.titleText.Text = TermDefinition.Instance.Title_CollaboLot;
        this.titleText.SetCharacterSize(collaboLotTitleFontSize);
        controller.LotHeaderView.SetCollaboLotPageButton();
    }

    void CloseLotPackages() {
        // Deactivates the whole tree, then reactivates only the root, so every page and sub-view
        // starts hidden and the caller opens just one.
        Utility.SetActiveRecursively(this.lotPackages.gameObject, false);
        this.lotPackages.gameObject.SetActiveSelf(true);

        if (OnCloselotPackages != null) {
            OnCloselotPackages();
        }
    }

    public bool IsActiveBoxLotPage() {
        // Lets callers ask whether the box lot page is the one showing, using its game object's
        // active state.
        return boxLotView.gameObject.IsActive();
    }
    #endregion Functions
}
