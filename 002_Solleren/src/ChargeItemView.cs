/*
 * Builds one row of the shop list. It spawns a purchase button from a prefab and fills the name
 * and comment labels. A tap goes either to a callback that receives an item pair or to a plain
 * action for the cost-up row. For item rows, SetData stores the two items and the deadline, and
 * the tap passes them on together with ConfirmPurchasePopup, so the receiver can hand a chosen
 * item back here. ConfirmPurchasePopup checks the CP balance, asks for confirmation, sends the
 * purchase request under a busy indicator and, on success, shows the server message.
 */
using System;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

using Action = System.Action;

public class ChargeItemView : MonoBehaviour
{
	[SerializeField]
	private SpriteText itemName;

	[SerializeField]
	private SpriteText comment;

	[SerializeField]
	private SpriteText otherComments;

	[SerializeField]
	private GameObject purchaseButton;

	private Action< ChargeItemMaster, ChargeItemMaster, string, Action< ChargeItemMaster > > itemButtonAction;

	private Action costUpButtonAction;

	private string deadlineText		= string.Empty;

	private ChargeItemMaster itemUpper = null;
	private ChargeItemMaster itemLower = null;

	public void SetData(ChargeItemMaster itemUpSide, ChargeItemMaster itemBelowSide, string deadline, Action< ChargeItemMaster, ChargeItemMaster, string, Action< ChargeItemMaster > > itemButtonAction )
	{
		itemName.Text = string.Empty;
		comment.Text = string.Empty;

		this.deadlineText = deadline ?? string.Empty;
		this.itemButtonAction = itemButtonAction;

		if ( itemUpSide != null || itemBelowSide != null ) {
			itemUpper = itemUpSide;
			itemLower = itemBelowSide;

			// The button sits 131.5 units right of the row origin at z -1, in front of the row,
			// with a size of 74 by 42.
			float left = 131.5f;
			Vector2 buttonSize = new Vector2(74.0f, 42.0f);

			GameObject userInput = Instantiate( purchaseButton ) as GameObject;
			userInput.transform.parent = transform;
			userInput.transform.localPosition = new Vector3 ( left, 0f, -1f );

			UIButton button = userInput.GetComponent< CommonUIButton >();
			button.SetSize(buttonSize.x, buttonSize.y);
			button.SetInputDelegate( OnItemButton );

			comment.Text = itemLower.ChargeItemComment ?? string.Empty;

			// A non-empty deadline means the item is already active: the end date goes to
			// otherComments behind a colour tag, and the button text below becomes ExtendDays
			// instead of Buy.
			if ( !string.IsNullOrEmpty( deadlineText ) ) {
				comment.Text += "\n";
				otherComments.Text =  "[#E495FF]" + TermDefinition.Instance.ChargeItemEndTime + string.Empty + GameModel.Current.ParseDate( deadlineText );
			}

			itemName.Text = itemLower.ChargeItemName;

			// The button is enabled when either item of the pair is on sale; for example, upper
			// not sold and lower sold gives true.
			bool availability = itemUpper.IsSold || itemLower.IsSold;
			button.Text = string.IsNullOrEmpty( deadlineText ) ? TermDefinition.Instance.Buy : TermDefinition.Instance.ExtendDays;

			button.controlIsEnabled  = availability;
		}
	}


	public void SetDataForCostUp(Action costUpAction)
	{
		itemName.Text = string.Empty;
		comment.Text = string.Empty;

		float left = 131.5f;
		Vector2 buttonSize = new Vector2(74.0f, 42.0f);

		GameObject userInput = Instantiate( purchaseButton ) as GameObject;
		userInput.transform.parent = transform;
		userInput.transform.localPosition = new Vector3 ( left, 0f, -1f );

		UIButton button = userInput.GetComponent< CommonUIButton >();
		button.SetSize(buttonSize.x, buttonSize.y);
		button.SetInputDelegate( OnCostUpButton );

		costUpButtonAction = costUpAction;

		comment.Text = TermDefinition.Instance.DeckCostUpComment;
	 	itemName.Text = TermDefinition.Instance.DeckCostUp;

		button.Text = TermDefinition.Instance.Buy;
		button.controlIsEnabled  = true;

	}

	private void OnItemButton( ref POINTER_INFO ptr )
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			if ( itemButtonAction != null ) {
				// ConfirmPurchasePopup is handed over so the chooser can call back with the single
				// item that was picked.
				itemButtonAction( itemUpper, itemLower, deadlineText, ConfirmPurchasePopup );
			}
		}
	}

	private void OnCostUpButton( ref POINTER_INFO ptr )
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			costUpButtonAction();
		}
	}

	private void ResultPopup( string message )
	{
		GameModel.Current.ShowDialog( message, new CommonDialogWindow.ButtonStruct( TermDefinition.Instance.Close, ( f ) => {
			GameModel.Current.CloseDialog();
			GameModel.Current.SceneChanger.Reload();
		}, null ), null );
	}

	private void ConfirmPurchasePopup( ChargeItemMaster item )
	{
		// Example: with 500 CP, a price of 300 leaves 200 and opens the confirm popup, while a
		// price of 600 gives -100 and opens the not-enough-CP popup.
		int cpRemaining = GameModel.Current.User.UserPoint.Cp - item.Price;

		if ( cpRemaining < 0 ) {
			GameModel.Current.ShopNotEnoughCPPopup( item.Price );
		} else {
			GameModel.Current.ShopConfirmPurchasePopup(item, deadlineText, () => {
				GameModel.Current.IndicatorController.BeginIndicator();
				GameModel.Current.CpCharger.PurchaseChargeItem( item.ChargeItemId )
					.OnComplete( ( Task< PurchaseChargeItemResponse> res ) => {
						GameModel.Current.IndicatorController.EndIndicator();

						// On error the indicator is already hidden and the confirm dialog stays
						// open; only a success closes it and shows the result.
						if ( res.Error != null ) {
							return;
						}

						PurchaseChargeItemResponse response = res.Result;

						GameModel.Current.CloseDialog();
						ResultPopup(response.Message);
					});
			});
		}
	}
}
