/*
 * One ticket lot entry in the ticket scroll list. It shows the ticket name, the owned count and
 * the draw cost. Taps go to the controller with the info given to SetParams, so SetParams must run
 * before the buttons are used.
 */
using Solleren.TSS.Models;
using Solleren.TSS.Models.Lot;
using Solleren.TSS.RPC;
using UnityEngine;

public class TicketLotItemView : MonoBehaviour
{
    [SerializeField]
    CommonUIButton drawLotButton;
    [SerializeField]
    CommonUIButton lineupButton;
    [SerializeField]
    SpriteText ticketName;
    [SerializeField]
    SpriteText ticketCount;
    [SerializeField]
    SpriteText drawCost;
    [SerializeField]
    SimpleSprite ticketImage;

    private LotController lotController;
    private TicketLotInfo info;

    public void Initialize(LotController lotController)
    {
        this.lotController = lotController;

        this.drawLotButton.SetInputDelegate(OnDrawLotButton);
        this.lineupButton.SetInputDelegate(OnLotLineupButton);
    }

    public void SetParams(string name, TicketLotInfo info)
    {
        this.info = info;

        this.ticketName.Text = name;
        this.ticketCount.Text = string.Format("x{0}", info.Ticket.Value);
        // The cost text takes 1 as its first argument and the needed ticket count as its second.
        this.drawCost.Text = string.Format(TermDefinition.Instance.TicketLotDrawCost, 1, info.NeedTicket);
        this.drawLotButton.Text = TermDefinition.Instance.DrawLot;
        this.lineupButton.Text = TermDefinition.Instance.LotLineup;

        // Places the ticket icon left of the count text: its centre sits the text width plus half
        // the icon width left of the count's x. A text width of 40 and an icon width of 20 put it
        // 50 to the left.
        Vector3 position = this.ticketImage.transform.position;
        float imageHalfWidth = this.ticketImage.width * 0.5f;
        float x = this.ticketCount.GetWidth(this.ticketCount.Text) + imageHalfWidth;
        position.x = this.ticketCount.gameObject.transform.position.x - x;
        this.ticketImage.transform.position = position;
    }

    private void OnDrawLotButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The displayed ticket name is passed along with the lot type.
            lotController.DrawLotTicket(this.info.LotType, LotKind.TicketLot, this.ticketName.Text);
        }
    }

    private void OnLotLineupButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.OpenPage("/gacha/lineup", "&got_type=" + this.info.LotType.ToString() + "&back_action=close");
        }
    }
}
