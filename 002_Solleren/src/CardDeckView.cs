/*
 * Drives the deck-editing screen: Initialize localizes button labels, hooks each button to its
 * handler and starts the tutorial coroutine for the current key quest. Every navigation button
 * first calls deckUnitView.CheckAndSave and leaves the scene only when it returns true. Tutorial
 * hints reach other code only through the DeckTutorialChanged event, so the coroutines wait until
 * it has a subscriber. The sort and cost-up dialogs hide the hints on open and get ShowTutorial as
 * a callback to bring them back. Initialize must run before any handler, because controller,
 * deckUnitView and deckView are only set there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;

public class CardDeckView : MonoBehaviour
{
	[SerializeField] private UIButton moveUnionButton;
	[SerializeField] private UIButton moveMapButton;
	[SerializeField] private UIButton exitButton;
	[SerializeField] private UIButton costUpButton;
	[SerializeField] private UIButton pictureBoxButton;
	[SerializeField] private SimpleSprite pictureBoxAlertIcon;
	[SerializeField] private UIButton sortButton;
	[SerializeField] private GameObject deckViewGameObject;
	[SerializeField] private GameObject costUpDailogGameObject;
	[SerializeField] private UIPanelManager panelManager;
	[SerializeField] private SpriteText titleDeck;

	private DeckControllerBase controller;
	private DeckUnitView deckUnitView;
	private DeckView deckView;
	private UIBistateInteractivePanel uiCostUpDialogPanel;

	/// <summary>
	/// Arguments are the tutorial, a position and an optional coroutine factory that animates the
	/// hint object; HideTutorial raises it with a null tutorial, Vector3.zero and no factory.
	/// </summary>
	public event Action<Tutorial, Vector3, Func<GameObject, IEnumerator>> DeckTutorialChanged;

	private void OnDestroy()
	{
		this.moveUnionButton = null;
		this.moveMapButton = null;
		this.exitButton = null;
		this.costUpButton = null;
		this.sortButton = null;
		this.deckViewGameObject = null;
		this.costUpDailogGameObject = null;
		this.panelManager = null;
		this.titleDeck = null;

		this.deckView = null;
	}

	void InitializeUI()
	{
		// GoTo is a format string filled with one argument; here card and union are joined by a
		// newline so the label spans two lines.
		this.moveUnionButton.Text = string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Card + "\n" + TermDefinition.Instance.Union);
		this.moveMapButton.Text = string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Map);
		this.costUpButton.Text = TermDefinition.Instance.CostUpButton;
		this.pictureBoxButton.Text = TermDefinition.Instance.PictureBoxButton;
		this.exitButton.Text = TermDefinition.Instance.Done;
		this.sortButton.Text = TermDefinition.Instance.Sort;
		this.titleDeck.Text = TermDefinition.Instance.Title_Deck;

		// deckView is read from the assigned GameObject here; the sort handler and both tutorial
		// updates use it.
		this.deckView = this.deckViewGameObject.GetComponent<DeckView>();
	}

	public void Initialize(DeckControllerBase controller, DeckUnitView deckUnitView)
	{
		this.controller = controller;
		this.deckUnitView = deckUnitView;

		this.InitializeUI();

		this.sortButton.SetInputDelegate(OnPressSortButton);

		// コスト上昇ダイアログ
		this.uiCostUpDialogPanel = this.costUpDailogGameObject.GetComponent<UIBistateInteractivePanel>();
		// The cost-up button shows only when both the short and long cost items exist in the
		// charge master data.
		this.costUpButton.Hide(!this.IsExistCostUp());
		this.costUpButton.SetInputDelegate(OnPressCostUp);

		this.moveMapButton.SetInputDelegate(OnMoveMapButton);
		this.moveUnionButton.SetInputDelegate(OnMoveUnionButton);
		this.exitButton.SetInputDelegate(OnPressReturn);
		this.pictureBoxButton.SetInputDelegate(OnPictureBoxButton);
		if ( this.pictureBoxAlertIcon != null )
		{
			// A null HasPictureBoxReward counts as false, so the icon shows only for an explicit
			// true.
			Utility.SetActive(this.pictureBoxAlertIcon.gameObject,
				GameModel.Current.User.NewInfo.HasPictureBoxReward.HasValue &&
				GameModel.Current.User.NewInfo.HasPictureBoxReward.Value);
		}

		// Quest 16 gets the troop production hint and quest 4 the unit setup hint; a finished
		// quest or a missing key quest gets neither.
		var quest = GameModel.Current.User.KeyQuest;
		if ( quest != null && !quest.IsComplete ) {
			if ( quest.QuestId == 16 ) {
				StartCoroutine( this.CheckTutorialTroopProduction() );
			}
			if ( quest.QuestId == 4 ) {
				StartCoroutine( this.CheckTutorialSetupUnit() );
			}
		}

		Utility.SetActiveRecursively(this.pictureBoxButton.gameObject, true);
	}

	void OnMoveMapButton(ref POINTER_INFO ptr)
	{
		// Only a TAP acts; every other pointer event is ignored, as in all handlers below.
		if ( ptr.evt != POINTER_INFO.INPUT_EVENT.TAP )
		{
			return;
		}
		// A false result shows the cost-over warning and keeps the player on this screen.
		if (this.deckUnitView.CheckAndSave(null) == true)
		{
			GameModel.Current.SceneChanger.Change("Map");
		}
		else
		{
			this.controller.WarningCostOverDialogWindow();
		}
	}

	void OnPressReturn(ref POINTER_INFO ptr)
	{
		if ( ptr.evt != POINTER_INFO.INPUT_EVENT.TAP )
		{
			return;
		}
		if (this.deckUnitView.CheckAndSave(null) == true)
		{
			GameModel.Current.SceneChanger.Back();
		}
		else
		{
			this.controller.WarningCostOverDialogWindow();
		}
	}

	void OnPictureBoxButton(ref POINTER_INFO ptr)
	{
		if ( ptr.evt != POINTER_INFO.INPUT_EVENT.TAP )
		{
			return;
		}

		// Unlike the other navigation buttons, a failed save here shows no warning and the tap
		// does nothing.
		if (this.deckUnitView.CheckAndSave(null) == true)
		{
			GameModel.Current.SceneChanger.Change("PictureBox");
		}
	}

	void OnMoveUnionButton(ref POINTER_INFO ptr)
	{
		if ( ptr.evt != POINTER_INFO.INPUT_EVENT.TAP )
		{
			return;
		}
		if (this.deckUnitView.CheckAndSave(null) == true)
		{
			GameModel.Current.SceneChanger.ChangeSceneAfterPop("Union");
		}
		else
		{
			this.controller.WarningCostOverDialogWindow();
		}
	}

	void OnPressSortButton(ref POINTER_INFO ptr)
	{
		if ( ptr.evt != POINTER_INFO.INPUT_EVENT.TAP )
		{
			return;
		}
		// Hints are hidden while the sort dialog is open; the callback passed to CreateSortDialog
		// restores them through ShowTutorial.
		this.HideTutorial();
		this.deckView.CreateSortDialog( () => this.ShowTutorial() );
	}

	void OnPressCostUp(ref POINTER_INFO ptr)
	{
		if ( ptr.evt != POINTER_INFO.INPUT_EVENT.TAP )
		{
			return;
		}

		this.HideTutorial();

		CostUpDialogWindow dialogController = this.costUpDailogGameObject.GetComponent<CostUpDialogWindow>();

		// The dialog gets the current limit cast to int, a Close button that closes the dialog,
		// ShowTutorial to restore hints, and completeDeckCostUp to receive the new limit.
		dialogController.SetDialogData((int)this.deckUnitView.DeckCostLimit,
			new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, delegate(string f) { GameModel.Current.CloseDialog(); }),
			ShowTutorial,
			this.completeDeckCostUp);
		this.panelManager.BringIn(this.uiCostUpDialogPanel);
	}

	bool IsExistCostUp()
	{
		var costUpShort = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_COST_SHORT);
		var costUpLong = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_COST_LONG);

		return (costUpShort != null) && (costUpLong != null);
	}

	void completeDeckCostUp(int cardCostLimit)
	{
		// Writing the limit back to deckUnitView means later CheckAndSave calls check against the
		// raised cost.
		this.deckUnitView.DeckCostLimit = cardCostLimit;
	}

	/// <summary>
	/// Repeats the quest checks from Initialize but calls the update methods directly, without
	/// waiting for a subscriber.
	/// </summary>
	public void ShowTutorial()
	{
		var quest = GameModel.Current.User.KeyQuest;
		if ( quest != null && !quest.IsComplete ) {
			if ( quest.QuestId == 16 ) {
				this.UpdateTutorialTroopProduction();
			}
			if ( quest.QuestId == 4 ) {
				this.UpdateTutorialSetupUnit();
			}
		}
	}

	public void HideTutorial()
	{
		if ( this.DeckTutorialChanged != null ) {
			this.DeckTutorialChanged( null, Vector3.zero, null );
		}
	}

	private IEnumerator CheckTutorialTroopProduction()
	{
		if ( GameModel.Current.User.IsTutorial == false ) {
			yield break;
		}
		// Waits until something subscribes to DeckTutorialChanged. UpdateTutorialTroopProduction
		// shows nothing while there is no subscriber, so calling it earlier would lose the hint.
		while ( true ) {
			if ( this.DeckTutorialChanged != null ) {
				break;
			}
			yield return null;
		}
		this.UpdateTutorialTroopProduction();
	}

	private void UpdateTutorialTroopProduction()
	{
		// With no trainable card position no hint is raised.
		var pos = this.deckView.CardList.GetTutorialTrainableCardPosition();
		if ( pos.HasValue ) {
			var tutorial = TutorialViewModel.GetCurrentQuestTutorial( TutorialName.LocationIndicator );
			var balloonPos = pos.Value;
			// The balloon is moved 10 along z from the card; a card at z 0 gives a balloon at z
			// -10.
			balloonPos.z -= 10;
			if ( this.DeckTutorialChanged != null ) {
				this.DeckTutorialChanged( tutorial, balloonPos, null );
			}
		}
	}

	private IEnumerator CheckTutorialSetupUnit()
	{
		if ( GameModel.Current.User.IsTutorial == false ) {
			yield break;
		}
		while ( true ) {
			if ( this.DeckTutorialChanged != null ) {
				break;
			}
			yield return null;
		}
		this.UpdateTutorialSetupUnit();
		// デッキの設定を待機
		while ( true ) {
			if ( this.deckUnitView.IsDeckSet() == true ) {
				this.deckUnitView.CheckAndSave(null);
				yield break;
			}
			yield return null;
		}
	}

	private void UpdateTutorialSetupUnit()
	{
		if ( GameModel.Current.User.IsTutorial == false ) {
			return;
		}
		if ( this.DeckTutorialChanged == null ) {
			return;
		}
		// Existing hints are cleared before new ones are raised.
		this.DeckTutorialChanged( null, Vector3.zero, null );

		if ( this.deckUnitView.IsDeckSet() == false ) {
			var pos = this.deckView.CardList.GetTutorialTrainableCardPosition();
			Tutorial tutorial;
			if ( pos.HasValue ) {
				tutorial = TutorialViewModel.GetCurrentQuestTutorial( TutorialName.LocationIndicator );
				var tapPos = pos.Value;
				// Offsets the pointer from the card; a card at (100, 200, 0) puts it at (100, 150,
				// -20), and Move animates it.
				tapPos.z -= 20;
				tapPos.y -= 50;
				this.DeckTutorialChanged( tutorial, tapPos, this.Move );
			}
			// The selection balloon is raised whether or not a card position was found.
			tutorial = TutorialViewModel.GetCurrentQuestTutorial( TutorialName.SetupUnitSelectBalloon );
			this.DeckTutorialChanged( tutorial, TutorialViewModel.DefaultBalloonPosision( -50 ), null );
		}
	}

	// 指差し部分を動かすアニメーション
	private IEnumerator Move(GameObject obj)
	{
		var startPos = obj.transform.localPosition;
		// The pointer slides from its spawn position to 20 below the first deck slot.
		var tgtPos = this.deckUnitView.GetDeckPos( 0 );
		tgtPos.y -= 20;
		var distX = tgtPos.x - startPos.x;
		var distY = tgtPos.y - startPos.y;
		// Starting at 1 makes the first frame overshoot, so the loop waits 1.5 seconds before the
		// first sweep.
		var counter = 1f;

		// 1秒かけて指を移動
		while ( true ) {
			const float time = 1;	// 1秒
			counter += Time.deltaTime / time;
			if ( counter > 1 ) {
				counter = 0;
				// 動作が終了したら1秒待機して再度同じ動作
				yield return new WaitForSeconds(1);
				obj.transform.localPosition = startPos;
				yield return new WaitForSeconds(0.5f);
			} else {
				var pos = startPos;
				// This equals (1 - cos(pi * counter)) / 2, an ease in and out: counter 0 gives 0,
				// 0.5 gives 0.5 and 1 gives 1.
				var dist = (float)( System.Math.Sin( System.Math.PI * ( counter * 180 - 90 ) / 180 ) + 1 ) / 2;
				pos.x += dist * distX;
				pos.y += dist * distY;
				obj.transform.localPosition = pos;
			}
			// Checked every frame and after each pause, so the pointer is destroyed as soon as the
			// deck is set.
			if ( this.deckUnitView.IsDeckSet() == true ) {
				UnityEngine.Object.Destroy( obj );
				yield break;
			}
			yield return null;
		}
	}
}
