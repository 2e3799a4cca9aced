/*
 * Confirmation panel that lists the chosen take-over cards for one sub-world, shows the world
 * summary and caution messages, and runs a continuation when Next is tapped. SetData stores the
 * continuation and rebuilds the scroll list. Back only dismisses the panel, while Next dismisses
 * it and then calls the stored continuation if one was given.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using Models = Solleren.TSS.Models;

public class TakeOverCardsConfirmationPanel : MonoBehaviour {
	[SerializeField] private GameObject takeOverCardListItemPrefab;
	[SerializeField] private UIScrollList takeOverCardsScrollList;
	[SerializeField] private SpriteText takeOverCardsOfWorldMessage;
	[SerializeField] private SpriteText messageText;
	[SerializeField] private UIButton nextButton;
	[SerializeField] private UIButton backButton;

	private System.Action _NextFunc;

	public void Start()
	{
		backButton.Text = TermDefinition.Instance.Back;
		nextButton.Text = TermDefinition.Instance.Next;

		backButton.SetInputDelegate(OnBackButton);
		nextButton.SetInputDelegate(OnNextButton);

		backButton.spriteText.gameObject.SetActive(true);
		nextButton.spriteText.gameObject.SetActive(true);
	}

	public void SetData(List<CardCharacter> subWorldCardCharacter, IEnumerable<int> cardIds, System.Action NextFunc)
	{
		_NextFunc = NextFunc;

		var count = 0;
		var bgColors = new Color[]{new Color(1f, 1f, 1f),
			new Color(0.85f,0.85f, 0.85f)};

		// The list is cleared first, so calling SetData again replaces the rows rather than
		// appending to them.
		takeOverCardsScrollList.ClearList(true);
		foreach(var cardId in cardIds) {
			var pair = Models.GameModel.Current.Card.Cards.GetCardAndMaster(cardId);
			var obj = Instantiate(takeOverCardListItemPrefab) as GameObject;
			var cardItem = obj.GetComponent<TakeOverCardListItem>();
			var listItemContainer = obj.GetComponent<UIListItemContainer>();
			cardItem.SetData(subWorldCardCharacter, pair);
			// count & 1 alternates the row backgrounds: rows 0, 2 and 4 get white, and rows 1 and
			// 3 get light grey; after the loop, count is the number of rows listed.
			foreach(var backGround in cardItem.BackGrounds) { backGround.SetColor(bgColors[count & 0x1]); }
			count++;
			takeOverCardsScrollList.AddItem(listItemContainer);
		}
		var worldInfo = Models.GameModel.Current.TakeOver.GetSubWorld();
		if (worldInfo != null) {
			takeOverCardsOfWorldMessage.Text = string.Format (
				TermDefinition.Instance.TakeOverCardsOfSubWorldInfo, worldInfo.WorldName, count);
			var importantCards = Models.GameModel.Current.TakeOver.GetImportantCardsMessage(cardIds, subWorldCardCharacter);
			messageText.Text = "[#24162A]";
			// The important-card caution and its newline are added only when the model returns a
			// non-empty list; the delete caution follows in both cases.
			if (importantCards != string.Empty) {
				messageText.Text += string.Format (
					TermDefinition.Instance.TakeOverImportantCardsCautionMessage, "[#FF3C3C]" + importantCards + "[#24162A]");
				messageText.Text += "\n";
			}
			messageText.Text += TermDefinition.Instance.TakeOverDeleteCardsCautionMessage;
		} else {
			// Without a sub-world, the message text is left as it was.
			takeOverCardsOfWorldMessage.Text = string.Empty;
		}
	}

 private void ClosePanel() {
    var panel = GetComponent<UIPanel>();
		panel.Dismiss();
	}

	private void OnBackButton(ref POINTER_INFO ptr)
	{
		switch (ptr.evt) {
		case POINTER_INFO.INPUT_EVENT.TAP:
			ClosePanel();
			break;
		}
	}

	private void OnNextButton(ref POINTER_INFO ptr)
	{
		switch (ptr.evt) {
		case POINTER_INFO.INPUT_EVENT.TAP:
			ClosePanel();
			if (_NextFunc != null) { _NextFunc(); }
			break;
		}
	}
}
