/*
 * Scroll list of four ticket lot entries, each built from its own prefab. Initialize hooks Close
 * to the package-close event, sets up the scroll list, and creates and adds each entry only if it
 * does not exist yet, so repeated calls add no duplicates; it then closes the view. LotInfoUpdate
 * picks each entry's TicketLotInfo by a fixed lot type. While the view is open, a coroutine
 * refreshes the scroll arrows every tenth of a second until Close stops it.
 */
using System.Collections;
using System.Linq;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using UnityEngine;

public class TicketLotView : GameEventDrivenBehavior
{
    [SerializeField]
    private CommonUISlideScrollList scrollList;
    [SerializeField]
    private GameObject knightLotPrefab;
    [SerializeField]
    private GameObject heroLotPrefab;
    [SerializeField]
    private GameObject championLotPrefab;
    [SerializeField]
    private GameObject goddessLotPrefab;

    private TicketLotItemView knightLotView;
    private TicketLotItemView heroLotView;
    private TicketLotItemView championLotView;
    private TicketLotItemView goddessLotView;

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

    public void Initialize(LotController lotController)
    {
        lotController.LotView.OnCloselotPackages += Close;
        this.AddDisposable(lotController.LotView, x => x.OnCloselotPackages -= Close);
        this.scrollList.Initialize();
        // The previous arrow starts hidden; the refresh coroutine shows it once CanPrevScroll
        // reports true.
        Utility.SetActiveSelf(this.scrollList.PrevButton.gameObject, false);

        if (this.knightLotView == null)
        {
            // Entries are added to the list in knight, hero, champion, goddess order.
            this.knightLotView = Utility.InstantiateGetComponent<TicketLotItemView>(null, this.knightLotPrefab);
            this.knightLotView.Initialize(lotController);
            this.scrollList.AddItem(this.knightLotView.gameObject);
        }

        if (this.heroLotView == null)
        {
            this.heroLotView = Utility.InstantiateGetComponent<TicketLotItemView>(null, this.heroLotPrefab);
            this.heroLotView.Initialize(lotController);
            this.scrollList.AddItem(this.heroLotView.gameObject);
        }

        if (this.championLotView == null)
        {
            this.championLotView = Utility.InstantiateGetComponent<TicketLotItemView>(null, this.championLotPrefab);
            this.championLotView.Initialize(lotController);
            this.scrollList.AddItem(this.championLotView.gameObject);
        }

        if (this.goddessLotView == null)
        {
            this.goddessLotView = Utility.InstantiateGetComponent<TicketLotItemView>(null, this.goddessLotPrefab);
            this.goddessLotView.Initialize(lotController);
            this.scrollList.AddItem(this.goddessLotView.gameObject);
        }

        this.Close();
    }

    /// <summary>
    /// Loops for as long as it runs. Open starts it by name and Close stops it by name, so the
    /// strings there must match this method's name.
    /// </summary>
    private IEnumerator UpdateScrollButton()
    {
        while (true)
        {
            Utility.SetActiveSelf(this.scrollList.PrevButton.gameObject, this.scrollList.CanPrevScroll());
            Utility.SetActiveSelf(this.scrollList.NextButton.gameObject, this.scrollList.CanNextScroll());

            yield return new WaitForSeconds(0.1f);
        }
    }

    private void LotInfoUpdate(Solleren.TSS.RPC.LotInfo info)
    {
        // SingleOrDefault gives null when no entry has the lot type and throws if more than one
        // does; the result goes straight to the entry's SetParams.
        var ticketLot = info.TicketLotInfo.SingleOrDefault(e => e.LotType == 500);
        this.knightLotView.SetParams(TermDefinition.Instance.TicketLot_Knight, ticketLot);

        ticketLot = info.TicketLotInfo.SingleOrDefault(e => e.LotType == 600);
        this.heroLotView.SetParams(TermDefinition.Instance.TicketLot_Hero, ticketLot);

        ticketLot = info.TicketLotInfo.SingleOrDefault(e => e.LotType == 700);
        this.championLotView.SetParams(TermDefinition.Instance.TicketLot_Champion, ticketLot);

        ticketLot = info.TicketLotInfo.SingleOrDefault(e => e.LotType == 800);
        this.goddessLotView.SetParams(TermDefinition.Instance.TicketLot_Goddess, ticketLot);
    }

    public void Open()
    {
        this.Active = true;
        Utility.SetActiveRecursively(gameObject, this.Active);

        this.LotInfoUpdate(Solleren.TSS.Models.GameModel.Current.Lot.LotInfo);

        // Stopping first keeps a second Open from running two refresh loops at once.
        base.StopCoroutine("UpdateScrollButton");
        base.StartCoroutine("UpdateScrollButton");
    }

    public void Close()
    {
        // Stops the arrow refresh before the object is hidden.
        base.StopCoroutine("UpdateScrollButton");

        this.Active = false;
        Utility.SetActiveRecursively(gameObject, this.Active);
    }
}
