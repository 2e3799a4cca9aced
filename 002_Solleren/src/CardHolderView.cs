/*
 * Shows the player's card holder count as current over maximum, and switches between a normal
 * panel with an expand button and a maxed-out panel. Initialize subscribes to lot info updates
 * from the game model. UpdateView picks the panel and redraws the count from the current lot info.
 * Taps on the expand button go to the LotController's purchase flow.
 */
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class CardHolderView : EventDrivenBehavior
{
    [SerializeField]
    private SpriteText holderText;
    [SerializeField]
    private GameObject defaultHolder;
    [SerializeField]
    private GameObject maxHolder;
    [SerializeField]
    private CommonUIButton expandCardHolderButton;

    private LotController lotController;

    public void Initialize(LotController lotController)
    {
        this.lotController = lotController;
        GameModel.Current.Lot.LotInfoUpdated += LotInfoUpdate;
        // Pairs the LotInfoUpdated subscription above with its removal, handing the removal to
        // AddDisposable.
        AddDisposable(GameModel.Current.Lot, x =>
        {
            x.LotInfoUpdated -= LotInfoUpdate;
        });

        expandCardHolderButton.SetInputDelegate(OnExpandCardHolderButton);
    }

    private void LotInfoUpdate(LotInfo info)
    {
        var currentHoldersCount = info.HasCardCount;
        var maxHoldersCount = GameModel.Current.Card.MaxCardNum;
        holderText.Text = string.Format("{0}\n{1}/{2}",
            TermDefinition.Instance.CardHoldersCount,
            currentHoldersCount,
            maxHoldersCount);
    }

    public void UpdateView()
    {
        var chargeItem = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_USER_CARD);
        var isSold = chargeItem != null && chargeItem.IsSold;
        var isMaxCardHolder = GameModel.Current.Lot.IsCardHolderLimit();
        // The default panel shows only when the card-holder expansion item exists and is on sale
        // and the limit is not reached. For example, an item on sale with the limit reached shows
        // the max panel.
        var visibleDefault = isSold && !isMaxCardHolder;
        
        Utility.SetActiveRecursively(defaultHolder.gameObject, visibleDefault);
        Utility.SetActiveRecursively(maxHolder.gameObject, !visibleDefault);
        // Redraws the count straight away instead of waiting for the next LotInfoUpdated event.
        LotInfoUpdate(GameModel.Current.Lot.LotInfo);
    }

    private void OnExpandCardHolderButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            lotController.PurchaseExpandCardHolder();
        }
    }
}
