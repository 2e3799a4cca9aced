/*
 * Runs the shop scene. Once the charge item master data has loaded, it sets the labels, the CP and
 * medal counts, and builds the scroll list from three groups of charge items. The money and mana
 * groups each become one row holding their two shortest items plus the user's current expiry text,
 * and the cost-up group becomes a row with its own action. Tapping an item row opens a single,
 * lazily created ChooseShopItemView. Tapping the cost-up row opens a cost-up dialog that reports
 * the new limit back into deckCostLimit, and the other buttons switch to other scenes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using NoahUnity;

using Action = System.Action;

public class ShopController : MonoBehaviour
{
	[SerializeField]
	private SpriteText	cpText;

	[SerializeField]
	private SpriteText	headerMessage;

	[SerializeField]
	private SpriteText	closedMessage;

	[SerializeField]
	private UIButton	purchaseCPButton;

	[SerializeField]
	private UIButton	offerCPButton;

	[SerializeField]
	private UIButton	ActivateButton;

	[SerializeField]
	private UIButton	backButton;

	[SerializeField]
	private UIButton	medalShopButton;

	[SerializeField]
	private GameObject	chooseShopItemPrefab;

	[SerializeField]
	private SpriteText  medalText;

	[SerializeField]
	private SpriteText  medalValue;

	[SerializeField]
	private GameObject	costUpDailogGameObject;

	[SerializeField]
	private UIPanelManager	panelManager;

	private GameObject			chooseShopItemPanel;

	private ChooseShopItemView	chooseShopItemView;

	[SerializeField]
	private GameObject			shopListItemPrefab;

	[SerializeField]
	private CommonUIScrollList	shopList;

	private double deckCostLimit;
	
	private UIBistateInteractivePanel uiCostUpDialogPanel;

	private void Start()
	{
		GameModel.Current.SceneChanger.AdjustScreen();
		GameModel.Current.SceneChanger.FadeIn();
		// Everything in StartInternal reads GameModel.Current.Master.ChargeItems, so setup waits
		// for that data; the completion value is ignored.
		GameModel.Current.Master.AwaitChargeItems().OnComplete( _ => {
			StartInternal();
		} );
	}

	private void StartInternal()
	{
		headerMessage.Text       = TermDefinition.Instance.ShopMessage;
		purchaseCPButton.Text 	 = TermDefinition.Instance.PurchaseCP;
		offerCPButton.Text 		 = TermDefinition.Instance.OfferCP;
		ActivateButton.Text	= TermDefinition.Instance.ActivationBtnMessage;
		backButton.Text	= TermDefinition.Instance.Back;
		medalShopButton.Text = TermDefinition.Instance.MedalShopButton;

		UserPoint up = GameModel.Current.User.UserPoint;
		//The free CPが0でも表示してほしい
		if ( up != null ) {
			// If UserPoint is null, the CP label keeps whatever text the prefab gave it.
			cpText.Text = string.Format(TermDefinition.Instance.TotalCurrentCPAndFreeCP, up.Cp, up.FreeCp );
		}

		ChargeItemMaster.ItemId moneyGroupId = ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MONEY_SHORT;
		ChargeItemMaster.ItemId manaGroupId  = ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MANA_SHORT;
		ChargeItemMaster.ItemId costUpGroupId  = ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_COST_SHORT;

		// Items with a null GroupId are compared as 0. Each query is sorted by ValidDays, so the
		// shortest item comes first and becomes the upper entry of its row. The queries are lazy
		// and are re-run by every Count and ElementAtOrDefault call made on them later.
		var moneyItemQuery = GameModel.Current.Master.ChargeItems.Data
			.Where(x => (x.GroupId ?? 0) == (int)moneyGroupId)
			.OrderBy( x => x.ValidDays );

		var manaItemQuery = GameModel.Current.Master.ChargeItems.Data
			.Where(x => (x.GroupId ?? 0) == (int)manaGroupId)
			.OrderBy( x => x.ValidDays );

		var costUpItem = GameModel.Current.Master.ChargeItems.Data
			.Where(x => (x.GroupId ?? 0) == (int)costUpGroupId)
			.OrderBy( x => x.ValidDays );

		string manaItemDeadline  = string.Empty;
		string moneyItemDeadline = string.Empty;

		// A non-null valid date means the group is currently active; its ToString text becomes the
		// row's deadline, which ChargeItemView parses for display and uses to switch to extend
		// mode.
		if ( GameModel.Current.User.GetChargeValidDate( moneyGroupId ) != null ) {
			moneyItemDeadline = GameModel.Current.User.GetChargeValidDate( moneyGroupId ).ToString();
		}

		if ( GameModel.Current.User.GetChargeValidDate( manaGroupId ) != null ) {
			manaItemDeadline = GameModel.Current.User.GetChargeValidDate( manaGroupId ).ToString();
		}

		// The shop shows as closed only when all three groups are empty; one non-empty group is
		// enough to build the list.
		if ( manaItemQuery.Count() == 0 && moneyItemQuery.Count() == 0 && costUpItem.Count() == 0) {
			SetLabelsVisible( false );
			closedMessage.Text = "[#FF3C3C]" + TermDefinition.Instance.NotAvaliableForSale;
		} else {
			SetLabelsVisible( true );

			ShowShopList( moneyItemQuery, manaItemQuery, moneyItemDeadline, manaItemDeadline, costUpItem );
		}
		
		bool isAdList = false;
		// The offer button is shown only when the offer flag is set.
		isAdList = NoahUnity.Noah.Instance.GetOfferFlag();
		
		offerCPButton.Hide( !isAdList );
		offerCPButton.SetInputDelegate( OnOfferCPButton );
		purchaseCPButton.SetInputDelegate( OnPurchaseCPButton );
		ActivateButton.SetInputDelegate ( OnActivateButton );
		backButton.SetInputDelegate ( OnBackButton );
		medalShopButton.SetInputDelegate ( OnMedalShopButton );

		uiCostUpDialogPanel = costUpDailogGameObject.GetComponent<UIBistateInteractivePanel> ();

		// deckCostLimit starts from the current village's card cost limit and is replaced by
		// completeDeckCostUp after a cost-up.
		deckCostLimit = GameModel.Current.WorldMap.Village.CurrentVillage.CardCostLimit;

		medalText.Text = TermDefinition.Instance.GoddessMedal;
		if ( up != null ) {
			medalValue.Text = string.Format( TermDefinition.Instance.MedalCount, up.GoddessMedal );
		}

		ActivateButton.Hide(GameModel.Current.MobageMode);
	}

	private void ItemButtonCallback( ChargeItemMaster itemUpper, ChargeItemMaster itemLower, string deadline, Action< ChargeItemMaster > confirmAction )
	{
		// The panel is created once, placed at z -400 in front of the list, and reused for later
		// taps; the view component is looked up again on every tap.
		if (chooseShopItemPanel == null) {
			chooseShopItemPanel = Instantiate( chooseShopItemPrefab ) as GameObject;
			chooseShopItemPanel.transform.position = new Vector3( 0f, 0f, -400f );
		}

		chooseShopItemView = chooseShopItemPanel.GetComponent< ChooseShopItemView >();
		chooseShopItemView.Popup( itemUpper, itemLower, deadline, confirmAction );
	}

	private void SetLabelsVisible( bool state )
	{
		Utility.SetActiveRecursively( headerMessage.gameObject, state );
		Utility.SetActiveRecursively( closedMessage.gameObject, !state );
	}

	private void OnPurchaseCPButton(ref POINTER_INFO ptr)
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			GameModel.Current.SceneChanger.Change( "ChargeCP" );
		}
	}
	
	private void OnOfferCPButton(ref POINTER_INFO ptr)
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			GameModel.Current.SceneChanger.Change( "Offer" );
		}
	}
	
	private void OnActivateButton( ref POINTER_INFO ptr )
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			GameModel.Current.SceneChanger.Change("Activation");
		}
	}

	private void OnBackButton( ref POINTER_INFO ptr )
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			GameModel.Current.SceneChanger.Back();
		}
	}

	private void OnMedalShopButton( ref POINTER_INFO ptr )
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			GameModel.Current.SceneChanger.Change( "MedalShop" );
		}
	}

	private void CostUpButtonAction()
	{
		//this is for costUp dialog
		CostUpDialogWindow costUpDialog = costUpDailogGameObject.GetComponent<CostUpDialogWindow>();
		// The int cast drops any fractional part of deckCostLimit. completeDeckCostUp stores the
		// new limit, so opening the dialog again starts from it.
		costUpDialog.SetDialogData((int)deckCostLimit,
			new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (f) =>
		                                     	{
													GameModel.Current.CloseDialog();
		                                     	}, null),
			null, completeDeckCostUp );

		panelManager.BringIn( uiCostUpDialogPanel );
	}

	private void completeDeckCostUp( int cardCostLimit )
	{
		deckCostLimit = cardCostLimit;
	}

	private void ShowShopList(IEnumerable<ChargeItemMaster> moneyItemQuery, IEnumerable<ChargeItemMaster> manaItemQuery, string moneyStr, string manaStr, IEnumerable<ChargeItemMaster> costUpItem)
	{

		float listPosition = shopList.ScrollPosition;

		shopList.ClearList (false);
		
		// Rows are added in the order money, mana, cost-up, and an empty group adds no row.
		SetListObject (moneyItemQuery, moneyStr);
		SetListObject (manaItemQuery, manaStr);
		SetListObjectForCostUp (costUpItem);

		// The rebuilt list is always scrolled back to 0, its start, whatever position it had
		// before.
		listPosition = 0f;
		shopList.ScrollListTo( listPosition );
	}

	private void SetListObject( IEnumerable<ChargeItemMaster> item, string deadline  )
	{
		if ( item != null && item.Count() > 0 ) {
			GameObject userInput = Instantiate( shopListItemPrefab ) as GameObject;

			Utility.SetActiveRecursively( userInput, true );

			// Only the first two items of a group are shown, and with a single item the lower
			// entry is null. Example: valid days 7, 30 and 90 give 7 as upper and 30 as lower, and
			// 90 is not shown.
			userInput.GetComponent< ChargeItemView >().SetData( 
				item.ElementAtOrDefault( 0 ),
				item.ElementAtOrDefault( 1 ),
				deadline,
				ItemButtonCallback );

			shopList.AddItem(userInput.GetComponent<UIListItemContainer>());
		}
	}

	private void SetListObjectForCostUp( IEnumerable<ChargeItemMaster> item )
	{
		if ( item != null && item.Count() > 0 ) {
			GameObject userInput = Instantiate( shopListItemPrefab ) as GameObject;
			
			Utility.SetActiveRecursively( userInput, true );
			
			userInput.GetComponent< ChargeItemView >().SetDataForCostUp( CostUpButtonAction );
			
			shopList.AddItem(userInput.GetComponent<UIListItemContainer>());
		}
	}
}
