/*
 * Header bar of the lot screen. It holds the card holder view, a history button that opens a web
 * page, buttons to switch between the lot pack and ticket lot pages, and a help button. Initialize
 * must run first, because it stores the controller, wires the handlers and sets the labels. Each
 * page calls one of the Set...PageButton methods to pick which navigation button shows and whether
 * help is available.
 */
using System;
using Solleren.TSS.Models;
using UnityEngine;

public class LotHeaderView : MonoBehaviour
{
    [SerializeField]
    private CardHolderView cardHolderView;
    [SerializeField]
    private CommonUIButton lotHistoryButton;
    [SerializeField]
    private UIButton lotPackPageButton;
    [SerializeField]
    private UIButton ticketLotPageButton;
    [SerializeField]
    private UIButton helpButton;

    private LotController lotController;
    private Action onHelp;

    public void Initialize(LotController lotController)
    {
        this.lotController = lotController;
        cardHolderView.Initialize(lotController);
        
        lotHistoryButton.SetInputDelegate(OnLotHistoryButton);
        lotPackPageButton.SetInputDelegate(OnLotPackPageButton);
        ticketLotPageButton.SetInputDelegate(OnTicketLotPageButton);
        helpButton.SetInputDelegate(OnHelpButton);

        lotHistoryButton.Text = TermDefinition.Instance.LotHistory;
        lotPackPageButton.Text = TermDefinition.Instance.Title_Lot;
        ticketLotPageButton.Text = TermDefinition.Instance.Title_TicketLot;
    }

    public void UpdateView()
    {
        cardHolderView.UpdateView();
    }

    /// <summary>
    /// On the lot pack page only the ticket lot button ends up visible. Help is hidden and its
    /// action is cleared. Both page buttons are hidden first, then one is shown.
    /// </summary>
    public void SetLotPackPageButton()
    {
        Utility.SetActiveRecursively(lotPackPageButton.gameObject, false);
        Utility.SetActiveRecursively(ticketLotPageButton.gameObject, false);
        Utility.SetActiveRecursively(ticketLotPageButton.gameObject, true);
        Utility.SetActiveRecursively(helpButton.gameObject, false);
        onHelp = null;
    }
    
    /// <summary>
    /// The ticket, special and collabo pages all end with only the lot pack button visible, help
    /// hidden and the help action cleared.
    /// </summary>
    public void SetTicketLotPageButton()
    {
        Utility.SetActiveRecursively(lotPackPageButton.gameObject, false);
        Utility.SetActiveRecursively(ticketLotPageButton.gameObject, false);
        Utility.SetActiveRecursively(lotPackPageButton.gameObject, true);
        Utility.SetActiveRecursively(helpButton.gameObject, false);
        onHelp = null;
    }

    public void SetSpecialLotPageButton()
    {
        Utility.SetActiveRecursively(lotPackPageButton.gameObject, false);
        Utility.SetActiveRecursively(ticketLotPageButton.gameObject, false);
        Utility.SetActiveRecursively(lotPackPageButton.gameObject, true);
        Utility.SetActiveRecursively(helpButton.gameObject, false);
        onHelp = null;
    }

    /// <summary>
    /// The box lot page is the only one that shows the help button. The given action runs when it
    /// is tapped.
    /// </summary>
    public void SetBoxLotPageButton(Action onHelp)
    {
        Utility.SetActiveRecursively(lotPackPageButton.gameObject, false);
        Utility.SetActiveRecursively(ticketLotPageButton.gameObject, false);
        Utility.SetActiveRecursively(lotPackPageButton.gameObject, true);
        Utility.SetActiveRecursively(helpButton.gameObject, true);
        this.onHelp = onHelp;
    }

    public void SetCollaboLotPageButton()
    {
        Utility.SetActiveRecursively(lotPackPageButton.gameObject, false);
        Utility.SetActiveRecursively(ticketLotPageButton.gameObject, false);
        Utility.SetActiveRecursively(lotPackPageButton.gameObject, true);
        Utility.SetActiveRecursively(helpButton.gameObject, false);
        onHelp = null;
    }

    private void OnLotHistoryButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            var user = GameModel.Current.User;
            // The history address is built from HtmlBaseURL plus the user's TssID and a back
            // action parameter, then opened in the game's web view.
            var url = GameModel.Current.HtmlBaseURL + "/gacha/history.php?TSSID=" + user.TssID + "&back_action=close";
            GameModel.Current.WebViewController.Open(url);
        }
    }

    private void OnLotPackPageButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            lotController.LotView.OpenLotPackPage();
        }
    }

    private void OnTicketLotPageButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            lotController.LotView.OpenTicketLotPage();
        }
    }
    
    private void OnHelpButton(ref POINTER_INFO ptr)
    {
        // The null check makes a tap do nothing on pages that cleared the help action.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && onHelp != null)
        {
            onHelp();
        }
    }
}
