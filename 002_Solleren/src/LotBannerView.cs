/*
 * Decides whether the lottery top shows one campaign banner or a top and bottom pair, based on
 * which of the special, box and collaboration lot infos are present. Banner types are picked in a
 * fixed priority: special, then box, then collaboration. The first present type takes ImageUrl1
 * and the next present one takes ImageUrl2. Initialize must run before Open, since it sets the
 * images and the tap actions that route into LotView's page openers. Open repeats the
 * single-or-pair check against the current lot info and activates only the matching root.
 */
using System;
using UniRx;
using UnityEngine;

using Solleren.TSS.Models;
using Solleren.TSS.Models.Lot;

public class LotBannerView : MonoBehaviour {

    #region Constants
    /// <summary>
    /// Asset bundle names passed to LotBannerImage.Initialize; the image names come from the lot
    /// info's URLs.
    /// </summary>
    private const string SingleBannerImageName = "Lotto_CampaignSingleBanner";
    private const string TopBannerImageName = "Lotto_CampaignTopBanner";
    private const string BottomBannerImageName = "Lotto_CampaignBottomBanner";
    #endregion Constants

    #region Fields
    [SerializeField] GameObject singleRoot;
    [SerializeField] GameObject multiRoot;
    [SerializeField] LotBannerImage singleBanner;
    [SerializeField] LotBannerImage topBanner;
    [SerializeField] LotBannerImage bottomBanner;
    LotController lotController;
    #endregion Fields

    #region Properties
    /// <summary>
    /// True after Open and false after Close, matching the activation passed to
    /// SetActiveRecursively.
    /// </summary>
    public bool Active { get; private set; }
    #endregion Properties

    public void Initialize(LotController lotController) {
        this.lotController = lotController;

        var lot = GameModel.Current.Lot.LotInfo;

        // Only one set is initialized: either the single banner or the pair. The other set stays
        // uninitialized, so Open must reach the same decision, which holds as long as the lot info
        // has not changed in between.
        bool isBannerSingle = this.IsBannerSingle();
        if (isBannerSingle) {
            this.singleBanner.BannerType = this.GetBannerType();
            this.singleBanner.Initialize(lotController, SingleBannerImageName, lot.ImageUrl1);
            this.singleBanner.ButtonAction = this.GetBannerPushAction(this.singleBanner.BannerType);
        } else {
            this.topBanner.Initialize(lotController, TopBannerImageName, lot.ImageUrl1);
            this.topBanner.BannerType = this.GetBannerType();
            this.topBanner.ButtonAction = this.GetBannerPushAction(this.topBanner.BannerType);
            this.bottomBanner.Initialize(lotController, BottomBannerImageName, lot.ImageUrl2);
            // The bottom banner takes the next present type after the top one. With all three
            // infos present it is BoxLot, so no collaboration banner appears.
            this.bottomBanner.BannerType = this.GetSecondBannerType(this.topBanner.BannerType);
            this.bottomBanner.ButtonAction = this.GetBannerPushAction(this.bottomBanner.BannerType);
        }
    }

    public void Open() {
        this.Active = true;
        Utility.SetActiveRecursively(this.gameObject, this.Active);
        bool isBannerSingle = this.IsBannerSingle();
        this.singleRoot.SetActiveSelf(isBannerSingle);
        this.multiRoot.SetActiveSelf(!isBannerSingle);
        if (isBannerSingle) {
            this.singleBanner.Open();
        } else {
            this.topBanner.Open();
            this.bottomBanner.Open();
        }
    }

    public void Close() {
        this.Active = false;
        Utility.SetActiveRecursively(this.gameObject, this.Active);
    }

    /// <summary>
    /// Reports single exactly when no second type exists. With only CollaboLotInfo present, the
    /// first type is CollaboLot, the second search finds nothing else and returns None, so the
    /// result is single. With special and box present the second type is BoxLot, so the result is a
    /// pair. With no info at all both types are None, and this still reports single.
    /// </summary>
    private bool IsBannerSingle() {
        LotBannerType firstBannerType = GetBannerType();
        LotBannerType secondBannerType = GetSecondBannerType(firstBannerType);

        if (secondBannerType != LotBannerType.None) {
            return false;
        }

        return true;
    }

    private LotBannerType GetBannerType() {
        var lot = GameModel.Current.Lot.LotInfo;
        LotBannerType type = LotBannerType.None;
        if (lot.SpecialLotInfo != null) {
            type = LotBannerType.SpecialLot;
        } else if (lot.BoxLotInfo != null) {
            type = LotBannerType.BoxLot;
        } else if (lot.CollaboLotInfo != null) {
            type = LotBannerType.CollaboLot;
        }

        return type;
    }

    /// <summary>
    /// Same priority as GetBannerType, but skips the type already used for the first banner.
    /// </summary>
    private LotBannerType GetSecondBannerType(LotBannerType firstBannerType) {
        var lot = GameModel.Current.Lot.LotInfo;
        LotBannerType type = LotBannerType.None;
        if (lot.SpecialLotInfo != null && firstBannerType != LotBannerType.SpecialLot) {
            type = LotBannerType.SpecialLot;
        } else if (lot.BoxLotInfo != null && firstBannerType != LotBannerType.BoxLot) {
            type = LotBannerType.BoxLot;
        } else if (lot.CollaboLotInfo != null && firstBannerType != LotBannerType.CollaboLot) {
            type = LotBannerType.CollaboLot;
        }

        return type;
    }

    /// <summary>
    /// Returns null for None, so a banner of that type ignores taps because LotBannerImage checks
    /// for null.
    /// </summary>
    private Action GetBannerPushAction(LotBannerType type) {
        Action result = null;
        switch (type) {
            case LotBannerType.SpecialLot:
                result = lotController.LotView.OpenSpecialLotPage;
                break;
            case LotBannerType.BoxLot:
                result = lotController.LotView.OpenBoxLotPage;
                break;
            case LotBannerType.CollaboLot:
                result = lotController.LotView.OpenCollaboLotPage;
                break;
            default:
                break;
        }
        return result;
    }
}
