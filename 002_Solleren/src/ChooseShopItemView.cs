/*
 * Popup panel that offers two variants of a charge item side by side, each with its valid days,
 * price and a button, and reports the chosen one through the callback given to Popup. Start wires
 * the buttons once. Popup may run again for a new pair and rewrites the labels and stored items
 * each time. The left button always passes the left item and the right button the right item, and
 * a missing item hides its button.
 */
using System;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class ChooseShopItemView : MonoBehaviour
{
	[SerializeField]
	private CommonPanelBackground background;

	[SerializeField]
	private UIButton	closeButton;

	[SerializeField]
	private SpriteText	messageText;

	[SerializeField]
	private SpriteText	lDay;

	[SerializeField]
	private SpriteText	lPrice;

	[SerializeField]
	private UIButton	lButton;

	[SerializeField]
	private SpriteText	rDay;

	[SerializeField]
	private SpriteText	rPrice;

	[SerializeField]
	private UIButton	rButton;

	private ChargeItemMaster leftItem;

	private ChargeItemMaster rightItem;

	private Action< ChargeItemMaster > confirmAction;

	private void Start()
	{
		closeButton.Text = TermDefinition.Instance.Close;
		messageText.Text = TermDefinition.Instance.ShopChooseMessage;

		background.CloseButton.SetInputDelegate( OnCloseButtonPress );
		closeButton.SetInputDelegate( OnCloseButtonPress );
		lButton.SetInputDelegate( OnUpperButtonPress );
		rButton.SetInputDelegate( OnLowerButtonPress );
	}

	public void Popup( ChargeItemMaster leftItem, ChargeItemMaster rightItem, string deadline, Action< ChargeItemMaster > confirmAction )
	{
		UIPanel panel = GetComponent< UIPanel >();
		panel.BringIn();

		this.leftItem = leftItem;
		this.rightItem = rightItem;
		this.confirmAction = confirmAction;

		// Both sides share one flag: a non-empty deadline means the purchase extends an active
		// item.
		SetLabel( this.leftItem, ref lDay, ref lPrice, ref lButton, !string.IsNullOrEmpty( deadline ) );
		SetLabel( this.rightItem, ref rDay, ref rPrice, ref rButton, !string.IsNullOrEmpty( deadline ) );
	}

	private void SetLabel( ChargeItemMaster item, ref SpriteText day, ref SpriteText price, ref UIButton btn, bool isExtendedValidData  )
	{
		if ( item != null ) {
			day.Text   = item.ValidDays.ToString() + TermDefinition.Instance.Day;
			price.Text = item.Price.ToString() + TermDefinition.Instance.CP;
			btn.Text   = PurchaseButtonText( isExtendedValidData, item.IsSold );
			// An unsold item keeps a visible but disabled button, whose text reads CannotPurchase
			// when no deadline is set.
			btn.controlIsEnabled         = item.IsSold;
			btn.Hide( false );
		} else {
			btn.Hide( true );
		}
	}

	private string PurchaseButtonText( bool isExtended, bool isSold )
	{
		// An extension always shows ExtendDays, even for an unsold item, whose button is disabled
		// anyway.
		if ( isExtended ) {
			return TermDefinition.Instance.ExtendDays;
		} else {
			return isSold ? TermDefinition.Instance.Purchase : TermDefinition.Instance.CannotPurchase;
		}
	}

	private void OnUpperButtonPress( ref POINTER_INFO ptr )
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			if ( confirmAction != null ) {
				confirmAction( leftItem );
			}

			
		}
	}

	private void OnLowerButtonPress( ref POINTER_INFO ptr )
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			if ( confirmAction != null ) {
				confirmAction( rightItem );
			}
		}
	}

	private void OnCloseButtonPress( ref POINTER_INFO ptr )
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			UIPanel panel = GetComponent< UIPanel >();
			// The panel object is not destroyed here, so ShopController finds it again on the next
			// tap and calls Popup on it.
			panel.Dismiss();
		}
	}
}
