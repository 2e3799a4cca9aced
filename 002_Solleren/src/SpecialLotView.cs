/*
 * Lays out special lot cards by how many SpecialLotInfo entries the model holds: one card for a
 * single entry, a left and right pair for two. Initialize hooks Close to the package-close event.
 * Only on its first call does it give each card the controller and an image name from the current
 * list. LotInfoUpdate opens and closes cards only while Active, and always passes each entry to
 * its card's SetParams. Any other count, zero included, leaves the cards untouched.
 */
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using UnityEngine;

public class SpecialLotView : GameEventDrivenBehavior
{
    [SerializeField]
    SpecialLotItemView specialLotSingleItem;

    [SerializeField]
    SpecialLotItemView specialLotLeftItem;

    [SerializeField]
    SpecialLotItemView specialLotRightItem;

    public bool Active { get; private set; }
    /// <summary>
    /// Set by the first Initialize, so later calls skip card setup and keep the image names chosen
    /// then.
    /// </summary>
    public bool IsInitialized { get; private set; }

    void Start()
    {
        this.SetGame(GameModel.Current);
    }

    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        GameModel.Current.Lot.LotInfoUpdated += LotInfoUpdate;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        GameModel.Current.Lot.LotInfoUpdated -= LotInfoUpdate;
    }

    private void LotInfoUpdate(Solleren.TSS.RPC.LotInfo info)
    {
        if (info.SpecialLotInfo != null)
        {
            if (info.SpecialLotInfo.Count == 1)
            {
                if (this.Active)
                {
                    specialLotSingleItem.Open(info.SpecialLotInfo[0]);
                    specialLotLeftItem.Close();
                    specialLotRightItem.Close();
                }
                specialLotSingleItem.SetParams(info.SpecialLotInfo[0]);
            }
            else if (info.SpecialLotInfo.Count == 2)
            {
                if (this.Active)
                {
                    specialLotLeftItem.Open(info.SpecialLotInfo[0]);
                    specialLotRightItem.Open(info.SpecialLotInfo[1]);
                    specialLotSingleItem.Close();
                }
                specialLotLeftItem.SetParams(info.SpecialLotInfo[0]);
                specialLotRightItem.SetParams(info.SpecialLotInfo[1]);
            }
        }
    }

    public void Initialize(LotController lotController)
    {
        // Read before the guard; the list may be null.
        var specialLotParams = GameModel.Current.Lot.LotInfo.SpecialLotInfo;

        lotController.LotView.OnCloselotPackages += Close;
        this.AddDisposable(lotController.LotView, x => x.OnCloselotPackages -= Close);

        if (!this.IsInitialized)
        {
            // The null-conditional makes a null list equal neither 1 nor 2, so no card is
            // initialized.
            if (specialLotParams?.Count == 1)
            {
                specialLotSingleItem.Initialize(lotController, specialLotParams[0].ImageUrl);
            }
            else if (specialLotParams?.Count == 2)
            {
                specialLotLeftItem.Initialize(lotController, specialLotParams[0].ImageUrl);
                specialLotRightItem.Initialize(lotController, specialLotParams[1].ImageUrl);
            }

            this.IsInitialized = true;
        }

        // Marks the view inactive without hiding it; hiding happens only through Close.
        this.Active = false;
    }




    public void Open()
    {
        this.Active = true;
        Utility.SetActiveRecursively(gameObject, this.Active);

        // Replays the current info so the now active view opens the right cards.
        this.LotInfoUpdate(Solleren.TSS.Models.GameModel.Current.Lot.LotInfo);
    }

    public void Close()
    {
        this.Active = false;
        Utility.SetActiveRecursively(gameObject, this.Active);
    }
}
