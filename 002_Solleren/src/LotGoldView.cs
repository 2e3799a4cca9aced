/*
 * Panel for the gold and ream gold lots, kept in step with the lot model. Start calls SetGame,
 * which leads to a LotInfoUpdated subscription, and each update rebuilds both halves. Initialize
 * wires the buttons and labels, hooks Close to the lot view's package-close event with a
 * disposable that unhooks it, and leaves the panel closed. Open marks it active, loads the gold
 * image and replays the current LotInfo. Child views are opened only while Active is true, but
 * their parameters are refreshed either way, so a later Open shows current data.
 */
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using UnityEngine;

public class LotGoldView : GameEventDrivenBehavior
{
    /// <summary>
    /// Sent as got_type in the lineup page query.
    /// </summary>
    private const int LotGoldLineupID = 200;
    private const string AssetBundleName = "GoldLotto";

    [SerializeField]
    AssetBundleSprite imageSprite;
    [SerializeField]
    DrawGoldLotButton drawLotButton;
    [SerializeField]
    DrawReamGoldLotButton drawReamLotButton;
    [SerializeField]
    DiscountGoldLotBalloon discountGoldLot;
    [SerializeField]
    DiscountReamGoldLotBalloon discountReamGoldLot;
    [SerializeField]
    CommonUIButton lineupButton;
    [SerializeField]
    GoldLotTicketView goldLotTicketView;
    [SerializeField]
    GoldLotTicketView reamGoldLotTicketView;
    [SerializeField]
    SpriteText title;


    /// <summary>
    /// True between Open and Close; LotInfoUpdate reads it to decide whether child views may be
    /// opened or only refreshed.
    /// </summary>
    public bool Active { get; private set; }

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
        var goldInfo = info.GoldLotInfo;
        if (goldInfo != null)
        {
            // Opening happens only while this panel is active, but SetParams runs regardless so
            // hidden views stay current.
            if (this.Active)
            {
                drawLotButton.Open(goldInfo);
            }
            drawLotButton.SetParams(goldInfo);
            // The discount balloon needs a positive draw limit and no positive ticket count. A
            // limit of 2 with 0 tickets shows it, a limit of 2 with 3 tickets closes it, and a
            // null or 0 limit closes it.
            if (goldInfo.DrawableLimitCount != null && 0 < goldInfo.DrawableLimitCount)
            {
                if (goldInfo.Ticket == null || goldInfo.Ticket.Value < 1)
                {
                    if (this.Active)
                    {
                        discountGoldLot.Open();
                    }
                    discountGoldLot.SetParams(goldInfo);
                }
                else
                {
                    discountGoldLot.Close();
                }
            }
            else
            {
                discountGoldLot.Close();
            }

            // The ticket count view shows only when tickets exceed zero, and it is labelled with
            // the gold ticket term.
            if (goldInfo.Ticket != null && 0 < goldInfo.Ticket.Value)
            {
                if (this.Active)
                {
                    goldLotTicketView.Open();
                }
                this.goldLotTicketView.SetParams(TermDefinition.Instance.GoldLotTicket, goldInfo.Ticket.Value);
            }
            else
            {
                goldLotTicketView.Close();
            }

        }
        // The ream half follows the same rules as the gold half, using its own button, balloon and
        // ticket view.
        var reamInfo = info.ReamGoldLotInfo;
        if (reamInfo != null)
        {
            if (this.Active)
            {
                drawReamLotButton.Open(reamInfo);
            }
            drawReamLotButton.SetParams(reamInfo);
            if (reamInfo.DrawableLimitCount != null && 0 < reamInfo.DrawableLimitCount)
            {
                if (reamInfo.Ticket == null || reamInfo.Ticket.Value < 1)
                {
                    if (this.Active)
                    {
                        discountReamGoldLot.Open();
                    }
                    discountReamGoldLot.SetParams(reamInfo);
                }
                else
                {
                    discountReamGoldLot.Close();
                }
            }
            else
            {
                discountReamGoldLot.Close();
            }

            if (reamInfo.Ticket != null && 0 < reamInfo.Ticket.Value)
            {
                if (this.Active)
                {
                    reamGoldLotTicketView.Open();
                }
                this.reamGoldLotTicketView.SetParams(TermDefinition.Instance.ReamGoldLotTicket, reamInfo.Ticket.Value);
            }
            else
            {
                reamGoldLotTicketView.Close();
            }
        }

    }

	public void Initialize(LotController lotController)
	{
		lotController.LotView.OnCloselotPackages += Close;
		// Registers the unhook so the handler is removed when this behaviour's disposables are
		// released.
		this.AddDisposable(lotController.LotView, x => x.OnCloselotPackages -= Close);
		drawLotButton.Initialize(lotController);
		drawReamLotButton.Initialize(lotController);
		lineupButton.SetInputDelegate(OnGoldLotLineupButton);
		lineupButton.Text = TermDefinition.Instance.LotLineup;
		title.Text = TermDefinition.Instance.LotGold;
		// Starts closed; the panel becomes visible only through Open.
		this.Close();
	}

    public void Open()
    {
        var currentModel = GameModel.Current.Lot;

        // Stops any coroutines still running on this behaviour before reopening.
        this.StopAllCoroutines();
        this.Active = true;
        Utility.SetActiveRecursively(gameObject, this.Active);

        // GoldLotInfo may be absent here, as in LotInfoUpdate.
        if (currentModel.LotInfo.GoldLotInfo != null)
        {
            imageSprite.LoadImage(AssetBundleName, currentModel.LotInfo.GoldLotInfo.ImageUrl);
        }

        // Replays the model's current info so the view is filled without waiting for a fresh
        // LotInfoUpdated event.
        this.LotInfoUpdate(Solleren.TSS.Models.GameModel.Current.Lot.LotInfo);
    }

    public void Close()
    {
        this.Active = false;
        Utility.SetActiveRecursively(gameObject, this.Active);
    }

    private void OnGoldLotLineupButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Opens the lineup page with the fixed gold lineup id and a close back action, giving
            // the query &got_type=200&back_action=close.
            GameModel.Current.OpenPage("/gacha/lineup", "&got_type=" + LotGoldLineupID.ToString() + "&back_action=close");
        }
    }
}
