/*
 * Sets up the redraw and back buttons under a lot result. Initialize stores the lot type and kind,
 * then picks the redraw label from the matching lot info in GameModel. A tap on redraw replays
 * DrawLot with those stored values, and back closes the result view before showing the box-empty
 * notification.
 */
using Solleren.TSS.Models;
using Solleren.TSS.Models.Lot;
using Solleren.TSS.RPC;
using System.Linq;
using UnityEngine;

public class CpLotRedrawListItem : MonoBehaviour
{
	[SerializeField]	CommonUIButton redrawButton;
	[SerializeField]	CommonUIButton backButton;
	 
	private LotController lotController;
	
	private LotKind _lotKind;
	private int     _lotType;
	
	public void Initialize(LotController controller, int lotType, LotKind kind)
	{
		lotController = controller;
		_lotKind      = kind;
		_lotType      = lotType;

		switch (_lotKind)
		{
		case LotKind.GoldLot:
			var goldLot = GameModel.Current.Lot.LotInfo.GoldLotInfo;
			// Ticket wording is used only when a ticket cost is defined (non-zero) and the player
			// holds at least that many; otherwise the CP wording is shown.
			if (goldLot.NeedTicket != 0 && goldLot.Ticket >= goldLot.NeedTicket)
			{
				redrawButton.Text = string.Format(
					TermDefinition.Instance.TicketRedraw,
					goldLot.DrawingCardCount, goldLot.NeedTicket
				);
			}
			else
			{
				// 旧仕様適応: DrawingCardCountが0の場合は1枚の抽選券 or CPで再抽選
				int cardNum = (goldLot.DrawingCardCount != 0) ? goldLot.DrawingCardCount : 1;
				redrawButton.Text = string.Format(
					TermDefinition.Instance.UseCpRedraw,
					cardNum, goldLot.Cost.Cp
				);
			}
			break;
		case LotKind.ReamGoldLot:
			var reamLotInfo = GameModel.Current.Lot.LotInfo.ReamGoldLotInfo;
			// Same ticket test as the gold case, but the CP fallback uses the ream label and
			// passes DrawingCardCount through without the zero-to-one substitution.
			if (reamLotInfo.NeedTicket != 0 && reamLotInfo.Ticket >= reamLotInfo.NeedTicket)
			{
				redrawButton.Text = string.Format(
					TermDefinition.Instance.TicketRedraw,
					reamLotInfo.DrawingCardCount, reamLotInfo.NeedTicket
				);
			}
			else
			{
				redrawButton.Text = string.Format(
					TermDefinition.Instance.CPReamLotButtonText,
					reamLotInfo.DrawingCardCount, reamLotInfo.Cost.Cp
				);
			}
			break;
		case LotKind.SpecialLot:
			// SingleOrDefault expects at most one special lot per type; more than one match
			// throws.
			var specialLot = GameModel.Current.Lot.LotInfo.SpecialLotInfo.SingleOrDefault(e => e.LotType == lotType);
			redrawButton.controlIsEnabled = true;
			redrawButton.Text = TermDefinition.Instance.Title_SpecialLot + "\n" +
				specialLot.Cost.Cp + TermDefinition.Instance.CP;
			// With a null limit the button keeps the enabled state and cost label set above; only
			// a limit below 1 disables it.
			if (specialLot.DrawableLimitCount != null)
			{
				if (specialLot.DrawableLimitCount < 1)
				{
					redrawButton.controlIsEnabled = false;
					if (specialLot.SaleType != null)
					{
						// Sale types other than 0, 1 and 2 leave the cost label in place on the
						// disabled button.
						switch (specialLot.SaleType)
						{
							case 0:
								redrawButton.Text = TermDefinition.Instance.SpecialLotPurchaseLimitWorldNumberRestrictions;
								break;
							case 1:
								redrawButton.Text = TermDefinition.Instance.SpecialLotPurchaseLimitOneDaySale;
								break;
							case 2:
								redrawButton.Text = TermDefinition.Instance.SpecialLotPurchaseLimitPrivateNumberRestrictions;
								break;
						}
					}
				}
			}
			break;
		case LotKind.CollaboLot:
			var collaboLot = GameModel.Current.Lot.LotInfo.CollaboLotInfo.CollaboLot;
			// 旧仕様適応: DrawingCardCountが0の場合は1枚の抽選券 or CPで再抽選
			int cardNumL = (collaboLot.DrawingCardCount != 0) ? collaboLot.DrawingCardCount : 1;
			redrawButton.Text = string.Format(
				TermDefinition.Instance.UseCpRedraw,
				cardNumL, collaboLot.Cost.Cp
			);
			break;
		case LotKind.ReamCollaboLot:
			var reamCollaboLot = GameModel.Current.Lot.LotInfo.CollaboLotInfo.ReamCollaboLot;
			redrawButton.Text = string.Format(
				TermDefinition.Instance.CPReamLotButtonText,
				reamCollaboLot.DrawingCardCount, reamCollaboLot.Cost.Cp
			);
			break;
		}
		
		// Kinds not handled by the switch leave the redraw label untouched but still get both
		// handlers bound.
		backButton.Text = TermDefinition.Instance.Back;
		
		redrawButton.SetInputDelegate(OnRedrawButton);
		backButton.SetInputDelegate(OnBackButton);
	}

	private void OnRedrawButton(ref POINTER_INFO ptr)
	{
		if (POINTER_INFO.INPUT_EVENT.TAP != ptr.evt)
			return;
		
		lotController.DrawLot(_lotType, _lotKind, null);
	}

	private void OnBackButton(ref POINTER_INFO ptr)
	{
		if (POINTER_INFO.INPUT_EVENT.TAP != ptr.evt)
			return;

		// 非表示→レスパ走らせる
		lotController.LotResultView.Close();
		lotController.LotResultView.ShowBoxEmptyNotification();
	}
}
