/*
 * Builds the header row at the top of a draw-result list: a title chosen by lot kind, plus one of
 * two mutually exclusive panels showing what the draw cost. Initialize takes the pre-draw points
 * and tickets as arguments and reads the post-draw values from GameModel.Current, so it must run
 * after the model holds the new state. The point panel shows a before-to-after currency line; the
 * ticket panel shows the token change with its icon. isPointMode records which panel won, so
 * OnEnable restores it when the row is re-enabled. A tap on the exit button closes the result
 * view, then runs any notification queued during Initialize.
 */
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Lot;
using Solleren.TSS.Models;

public class DrawResultHeaderListItem : MonoBehaviour {

    [SerializeField]
    private CommonUIButton exitButton;

    [SerializeField]
    private SpriteText Title;

    [SerializeField]
    private GameObject pointRoot;

    [SerializeField]
    private GameObject ticketRoot;

    [SerializeField]
    private SpriteText pointCardHolder;

    [SerializeField]
    private SpriteText pointText;

    [SerializeField]
    private SpriteText ticketCardHolder;

    [SerializeField]
    private SpriteText ticketText;

    [SerializeField]
    private LotTicketSpriteView ticketIcon;
    
    /// <summary>
    /// Kept from Initialize so the close handler can reach the result view.
    /// </summary>
    private LotController lotController;

    // ダイアログ解除時に呼ぶデリゲート
    private System.Action onCloseDelegate;

    [SerializeField]
    float limitTextWidth = 120;

    [SerializeField]
    float largeFontSize = 20;

    [SerializeField]
    float smallFontSize = 16;

    /// <summary>
    /// Written by SetPointMode and SetTicketMode and read by OnEnable; it starts true, so an
    /// uninitialized row shows the point panel.
    /// </summary>
    private bool isPointMode = true;

    /// <summary>
    /// Reapplies the last chosen panel, since re-enabling the object could otherwise leave both
    /// roots active or both inactive.
    /// </summary>
    void OnEnable()
    {
        Utility.SetActiveRecursively(pointRoot, isPointMode);
        Utility.SetActiveRecursively(ticketRoot, !isPointMode);
    }

    public void Initialize(
        LotController lotController,
        LotKind lotKind,
        UserPoint beforeUserPoint,
        UserTickets beforeTickets)
    {
        this.lotController = lotController;
 
        // The post-draw ticket counts; in the gold cases they are compared with beforeTickets to
        // tell a token draw from a coin draw.
        UserTickets afterTickets = GameModel.Current.Lot.UserTickets;

        // Cleared first because the ChanceLot and BoxLot cases add to the delegate with +=, and a
        // second Initialize would otherwise queue the notification twice.
        onCloseDelegate = null;
        
        exitButton.SetInputDelegate(OnCloseButton);
        exitButton.Text = TermDefinition.Instance.Back;

        // For example, CP before 1200 and after 900 gives "CP : 1200", then the arrow term, then
        // "900".
        string cpText = StringFormatPoint(TermDefinition.Instance.CP, beforeUserPoint.Cp, GameModel.Current.User.UserPoint.Cp);
        string kpText = StringFormatPoint(TermDefinition.Instance.KP, beforeUserPoint.Kp, GameModel.Current.User.UserPoint.Kp);
        string collaboPointText = string.Empty;
        // The collabo text is built only when the current user has a collabo point value; a
        // missing before value counts as 0. Otherwise the text stays empty.
        if ( GameModel.Current.User.UserPoint.CollaboPoint != null )
        {
            int beforeCollaboPoint = beforeUserPoint.CollaboPoint != null ? beforeUserPoint.CollaboPoint.Value : 0;
            int afterCollaboPoint = GameModel.Current.User.UserPoint.CollaboPoint != null ? GameModel.Current.User.UserPoint.CollaboPoint.Value : 0;
            collaboPointText = StringFormatPoint(TermDefinition.Instance.CollaboPoint, beforeCollaboPoint, afterCollaboPoint);
        }


        switch(lotKind)
        {
            case LotKind.GoldLot:
                Title.Text = TermDefinition.Instance.LotGoldResult;
                
                // ゴールド抽選はトークンとコインのどっちを消費したか見る必要がある。
                if ( afterTickets.Gold < beforeTickets.Gold )
                {
                    // トークン消費したのでトークンを表示
                    string minusTicketText = string.Format(TermDefinition.Instance.TicketConsumedText,
                                      beforeTickets.Gold, afterTickets.Gold);
                    SetTicketMode(minusTicketText, Constants.TicketType.Gold);
                }
                else
                {
                    // コイン消費なのでコインを表示
                    SetPointMode(cpText);
                }
                break;
            case LotKind.ReamGoldLot:
                // The title is prefixed with the ream lot's draw count, for example 10 followed by
                // the ream result term.
                Title.Text = GameModel.Current.Lot.LotInfo.ReamGoldLotInfo.DrawingCardCount + TermDefinition.Instance.ReamLotGoldResult;

                // ゴールド抽選はトークンとコインのどっちを消費したか見る必要がある。
                if ( afterTickets.ReamGold < beforeTickets.ReamGold )
                {
                    // トークン消費したのでトークンを表示
                    string minusTicketText = string.Format(TermDefinition.Instance.TicketConsumedText,
                                      beforeTickets.ReamGold, afterTickets.ReamGold);

                    SetTicketMode(minusTicketText, Constants.TicketType.ReamGold);
                }
                else
                {
                    // コイン消費なのでコインを表示
                    SetPointMode(cpText);
                }
                break;
            case LotKind.SpecialLot:
                Title.Text = TermDefinition.Instance.SpecialLotResult;
                SetPointMode(cpText);
                break;
            case LotKind.LotLite:
                Title.Text = TermDefinition.Instance.LotLiteResult;
                SetPointMode(kpText);
                break;
            case LotKind.ChanceLot:
                Title.Text = TermDefinition.Instance.ChanceLotResult;
                SetPointMode(cpText);
                // The empty-box notification is queued only when box lot info exists and the lot
                // view is currently on the box lot page.
                if ((GameModel.Current.Lot.LotInfo.BoxLotInfo != null) && lotController.LotView.IsActiveBoxLotPage()) {
                    // 特別抽選（ガチャ）の場合の通知
                    onCloseDelegate += lotController.LotResultView.ShowBoxEmptyNotification;
                }
                break;
            case LotKind.BoxLot:
                // The box lot's LotType is used as the master id to look up the lot name shown in
                // the title.
                int boxLotMasterId = GameModel.Current.Lot.LotInfo.BoxLotInfo.BoxLot.LotType;
                string lotName = GameModel.Current.Master.GetBoxLotMaster((int)(boxLotMasterId)).Name;
                Title.Text = string.Format(TermDefinition.Instance.TicketLotResult, lotName);
                SetPointMode(cpText);
                onCloseDelegate += lotController.LotResultView.ShowBoxEmptyNotification;
                break;
            case LotKind.CollaboLot:
            case LotKind.ReamCollaboLot:
                Title.Text = TermDefinition.Instance.CollaboLotResult;
                SetPointMode(cpText);
                break;
            case LotKind.CollaboPointLot:
                Title.Text = TermDefinition.Instance.CollaboLotResult;
                // Shows an empty point line when the user has no collabo point, since
                // collaboPointText was not built.
                SetPointMode(collaboPointText);
                break;
        }

        // Picks the font size from the title's measured width. With the defaults, a width of 100
        // is under the 120 limit and gets size 20, while 150 gets size 16.
        if ( Title.GetScreenWidth( Title.Text ) < limitTextWidth ){
            Title.SetCharacterSize( largeFontSize );
        }else{
            Title.SetCharacterSize( smallFontSize );
        }
    }

    /// <summary>
    /// The card-holding line reads "HaveCard" followed by count/max, for example 45/100. The same
    /// text is built in SetTicketMode.
    /// </summary>
    private void SetPointMode(string point)
    {
        Utility.SetActiveRecursively(ticketRoot, false);
        Utility.SetActiveRecursively(pointRoot, true);
        pointText.Text = point;
        pointCardHolder.Text = TermDefinition.Instance.HaveCard
            + GameModel.Current.Lot.LotInfo.HasCardCount + "/" + GameModel.Current.Card.MaxCardNum;
        isPointMode = true;
    }

    private void SetTicketMode(string ticket, Constants.TicketType type)
    {
        Utility.SetActiveRecursively(pointRoot, false);
        Utility.SetActiveRecursively(ticketRoot, true);
        // Sets the icon type to match the lot kind whose tickets were spent.
        ticketIcon.Type = type;
        ticketText.Text = ticket;
        ticketCardHolder.Text = TermDefinition.Instance.HaveCard
            + GameModel.Current.Lot.LotInfo.HasCardCount + "/" + GameModel.Current.Card.MaxCardNum;
        isPointMode = false;
    }

    /// <summary>
    /// Only TAP events act; every other pointer event on the button is ignored.
    /// </summary>
    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        // The view is closed before the queued delegate runs, so the empty-box notification
        // appears after the result screen is gone.
        lotController.LotResultView.Close();
        if (onCloseDelegate != null)
        {
            onCloseDelegate();
        }
    }

    /// <summary>
    /// Joins unit, " : ", the before value, the arrow term and the after value, with no spacing
    /// around the arrow.
    /// </summary>
    private string StringFormatPoint(string pointUnit, int beforePoint, int afterPoint)
    {
        return pointUnit + " : " + beforePoint + TermDefinition.Instance.RightArrow + afterPoint;
    }
}
