/*
 * Drives the ream gold lot button. Initialize stores the controller and wires the tap handler.
 * SetParams fills the label and the enabled state from a ReamGoldLotInfo. Open toggles the ticket
 * panel. A positive ticket count swaps the CP price label for the ticket name and the required
 * count. A tap draws using the lot type read from the current game model at that moment.
 */
using Solleren.TSS.RPC;
using UnityEngine;

public class DrawReamGoldLotButton : MonoBehaviour
{
    [SerializeField]
    private CommonUIButton button;
    [SerializeField]
    GameObject ticketRoot;
    [SerializeField]
    SpriteText ticketName;
    [SerializeField]
    SpriteText ticketNeedNum;

    private LotController controller;

    public void Initialize(LotController controller)
    {
        this.controller = controller;
        this.button.SetInputDelegate(this.OnDrawReamGoldLotButton);
    }
    public void Open(ReamGoldLotInfo info)
    {
        if (info == null)
        {
            return;
        }
        Utility.SetActiveRecursively(ticketRoot, false);
        // The ticket panel shows only for a non-null ticket count above zero; null or 0 hides it.
        if (info.Ticket != null && 0 < info.Ticket.Value)
        {
            Utility.SetActiveRecursively(ticketRoot, true);
        }
        else
        {
            Utility.SetActiveRecursively(ticketRoot, false);
        }
    }
    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }

    public void SetParams(ReamGoldLotInfo info)
    {
        if (info == null)
        {
            return;
        }
        // Enabled first so each call starts from a usable button; only the limit check below turns
        // it off again.
        button.controlIsEnabled = true;
        if (info.Ticket != null && 0 < info.Ticket.Value)
        {
            button.Text = string.Empty;
            ticketName.Text = TermDefinition.Instance.ReamGoldLotTicketNameButtonText;
            ticketNeedNum.Text = string.Format(TermDefinition.Instance.Counter, info.NeedTicket);
        }
        else
        {
            // A DrawingCardCount of 0 is shown as 1, so 0 gives a label for 1 card at
            // info.Cost.Cp, while 10 stays 10.
            int drawingCardCount = info.DrawingCardCount == 0 ? 1 : info.DrawingCardCount;
            button.Text = string.Format(TermDefinition.Instance.CPReamLotButtonText, drawingCardCount, info.Cost.Cp);
        }

        // A null limit leaves the button enabled; a value of 0 or below disables it.
        if (info.DrawableLimitCount != null)
        {
            if (info.DrawableLimitCount.Value < 1)
            {
                button.controlIsEnabled = false;
            }
        }
    }

    private void OnDrawReamGoldLotButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.controller.DrawLot(Solleren.TSS.Models.GameModel.Current.Lot.LotInfo.ReamGoldLotInfo.LotType, Solleren.TSS.Models.Lot.LotKind.ReamGoldLot);
        }
    }
}
