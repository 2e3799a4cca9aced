/*
 * Panel for the lite lot, with one draw button and one lineup button, shown in a large or a small
 * layout. Initialize stores the controller, wires both buttons, sets the titles and hooks Close to
 * the lot view's package-close event. It leaves the draw button text empty until LotInfoUpdate
 * asks the controller for it. LotInfoUpdate runs on each LotInfoUpdated once Start has set the
 * game, and again from Open.
 */
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using UnityEngine;

public class LotLiteView : GameEventDrivenBehavior
{
    [SerializeField]
    GameObject largeRoot;
    [SerializeField]
    GameObject smallRoot;

    [SerializeField]
    CommonUIButton drawLotLiteButton;
    [SerializeField]
    CommonUIButton lineupButton;
    [SerializeField]
    SpriteText largeTitle;
    [SerializeField]
    SpriteText smallTitle;

    readonly int LotLiteLineupID;
    LotController lotController;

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
        this.lotController = lotController;

        lotController.LotView.OnCloselotPackages += Close;
        this.AddDisposable(lotController.LotView, x => x.OnCloselotPackages -= Close);

        this.drawLotLiteButton.SetInputDelegate(OnDrawLotLiteButton);
        this.lineupButton.SetInputDelegate(OnLotLiteLineupButton);
        this.drawLotLiteButton.Text = string.Empty;
        this.lineupButton.Text = TermDefinition.Instance.LotLineup;
        largeTitle.Text = TermDefinition.Instance.LotLite;
        smallTitle.Text = TermDefinition.Instance.LotLite;
    }

    private void LotInfoUpdate(Solleren.TSS.RPC.LotInfo info)
    {
        // Only a limit of exactly 0 changes the button, turning it off. A null limit or any other
        // value leaves its current enabled state untouched.
        if (info.LiteLotInfo.DrawableLimitCount != null )
        {
            if (info.LiteLotInfo.DrawableLimitCount == 0)
            {
                this.drawLotLiteButton.controlIsEnabled = false;
            }
        }

        // The controller is set by Initialize; before that, an update leaves the button text as it
        // is.
        if (this.lotController != null)
        {
            this.drawLotLiteButton.Text = lotController.GetLotLiteButtonText();
        }
    }

    public void Open()
    {
        this.Active = true;
        Utility.SetActiveRecursively(gameObject, this.Active);

        this.LotInfoUpdate(Solleren.TSS.Models.GameModel.Current.Lot.LotInfo);

        var liteInfo = GameModel.Current.Lot.LotInfo.SpecialLotInfo;
        var boxInfo = GameModel.Current.Lot.LotInfo.BoxLotInfo;
        var collaboInfo = GameModel.Current.Lot.LotInfo.CollaboLotInfo;
        // The large layout is used only when the special, box and collabo lot infos are all null;
        // any one of them being present switches to the small layout.
        bool isLarge = liteInfo == null
                       && boxInfo == null
                       && collaboInfo == null;
        Utility.SetActiveRecursively(largeRoot, isLarge);
        Utility.SetActiveRecursively(smallRoot, !isLarge);
    }

    public void Close()
    {
        this.Active = false;
        Utility.SetActiveRecursively(gameObject, this.Active);
    }

    private void OnDrawLotLiteButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The lot type is read from the current model at tap time.
            this.lotController.DrawLot(Solleren.TSS.Models.GameModel.Current.Lot.LotInfo.LiteLotInfo.LotType, Solleren.TSS.Models.Lot.LotKind.LotLite);
        }
    }

    private void OnLotLiteLineupButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.OpenPage("/gacha/lineup", "&got_type=" + LotLiteLineupID.ToString() + "&back_action=close");
        }
    }
}
