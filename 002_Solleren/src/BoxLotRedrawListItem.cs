/*
 * Drives the button row shown under a box-lot result: Initialize reads the current box lot from
 * GameModel, labels and enables the four buttons, and binds their tap handlers. Return and
 * change-lot taps hand off to callbacks supplied by the caller. The two draw taps go straight to
 * the LotController, along with the page opener kept from Initialize.
 */
using UnityEngine;
using System;
using Solleren.TSS.Models.Lot;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class BoxLotRedrawListItem : MonoBehaviour
{
	[SerializeField]	CommonUIButton returnButton;
	[SerializeField]	CommonUIButton changeLotButton;
	[SerializeField]	CommonUIButton oneDrawButton;
	[SerializeField]	CommonUIButton reamDrawButton;

	private LotController lotController;
	private BoxLotView.PageOpener pageOpener;
	private Action OnReturnAction;
	private Action OnChangeLotAction;
	private Action OnLineUpAction;

	public void Initialize(LotController controller, BoxLotView.PageOpener pageOpener, Action onChangeLotBtn, Action onReturnBtn)
	{
		lotController = controller;
		this.pageOpener = pageOpener;

		var lotInfo = GameModel.Current.Lot.LotInfo.BoxLotInfo;
		var boxLot = lotInfo.BoxLot;
		var changeCount = lotInfo.BoxChangeCount;
		// Counts the cards left in the box; SetButtonParams disables both draw buttons when this
		// count is zero or less.
		var cardInfo = boxLot.GetBoxCardCount(boxLot.BoxCards);

		SetButtonParams(lotInfo, cardInfo, changeCount);

		returnButton.SetInputDelegate(OnReturnButton);
		changeLotButton.SetInputDelegate(OnChangeLotButton);
		oneDrawButton.SetInputDelegate(OnOneDrawButton);
		reamDrawButton.SetInputDelegate(OnReamDrawButton);
		
		// The callbacks are stored without a null check, so Initialize must run, with non-null
		// actions, before the return or change-lot button is tapped.
		OnChangeLotAction = onChangeLotBtn;
		OnReturnAction = onReturnBtn;
	}

	private void SetButtonParams(BoxLotInfo lotInfo, int cardLimitNum, int changeBoxLimitCount)
	{
		var boxLot = lotInfo.BoxLot;
		changeLotButton.Text          = string.Format(TermDefinition.Instance.ChangeBoxLot, changeBoxLimitCount);
		// The change count is both shown in the label and used as a gate: at zero the box cannot
		// be swapped.
		changeLotButton.controlIsEnabled = changeBoxLimitCount > 0;
		returnButton.Text             = TermDefinition.Instance.Back;
		oneDrawButton.Text            = boxLot.GetDrawButtonText();
		reamDrawButton.Text           = boxLot.GetReamDrawButtonText();
		
		SetButtonsEnabled(cardLimitNum > 0);
	}

	private void SetButtonsEnabled(bool state)
	{
		oneDrawButton.controlIsEnabled = state;
		reamDrawButton.controlIsEnabled = state;
	}

	private void OnReturnButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			OnReturnAction();
	}

	private void OnChangeLotButton(ref POINTER_INFO ptr)
	{
		if (POINTER_INFO.INPUT_EVENT.TAP != ptr.evt)
			return;

		OnChangeLotAction();
	}

	private void OnOneDrawButton(ref POINTER_INFO ptr)
	{
		if (POINTER_INFO.INPUT_EVENT.TAP != ptr.evt)
			return;

		// The lot type is read from GameModel at tap time rather than cached, so the box lot
		// current at the moment of the tap decides which type is drawn.
		lotController.DrawBoxLot(GameModel.Current.Lot.LotInfo.BoxLotInfo.BoxLot.LotType,
			LotKind.BoxLot, null, pageOpener);
	}

	private void OnReamDrawButton(ref POINTER_INFO ptr)
	{
		if (POINTER_INFO.INPUT_EVENT.TAP != ptr.evt)
			return;
		
		lotController.DrawBoxLot(GameModel.Current.Lot.LotInfo.BoxLotInfo.BoxLot.ReamLotType,
			LotKind.BoxLot, null, pageOpener);
	}
}
