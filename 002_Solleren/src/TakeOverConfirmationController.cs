/*
 * Final confirmation scene that lists every sub-world's chosen take-over cards, grouped under one
 * header row per world. For each saved world selection, it loads that world's cached characters
 * into the card model, adds a header, and then adds a row per card id. It finally writes the world
 * name and row count into the header. Decide moves on to user registration, and Back returns to
 * the previous scene.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Card;

public class TakeOverConfirmationController : MonoBehaviour {
	[SerializeField]
	private TakeOverConfirmationView view;
	[SerializeField] private GameObject takeOverCardListItemPrefab;
	[SerializeField] private GameObject takeOverTagItemPrefab;
	[SerializeField] private UIScrollList takeOverCardsScrollList;

	private void Start()
	{
		GameModel.Current.Fader.AdjustScreen();
		GameModel.Current.Fader.FadeIn();
		view.DecisionButton.SetInputDelegate(OnDecisionButton);
		view.BackButton.SetInputDelegate(OnBackButton);
		var model = GameModel.Current;
		foreach (var takeOverCards in model.TakeOver.SubWorldCards)
		{
			var cardCharacterList = model.TakeOver.SubWorldCardCharacterCache [takeOverCards.WorldId];
			//CardModelにキャラクタの情報を入れ込んでいる
			model.Card.Cards.Init(cardCharacterList);

			//キャラクター引継アイテムかどうか判断出来るプレファブにする
			var sub = Instantiate(takeOverTagItemPrefab) as GameObject;
			var cardTagItem = sub.GetComponent<TakeOverCardTagItem>();
			var tagListItemContainer = sub.GetComponent<UIListItemContainer>();
			takeOverCardsScrollList.AddItem(tagListItemContainer);

			//1ワールド内
			var count = 0;
			foreach (var cardId in takeOverCards.CardId)
			{
				// This lookup resolves against the characters loaded for the current world just
				// above.
				var pair = model.Card.Cards.GetCardAndMaster(cardId);

				var obj = Instantiate(takeOverCardListItemPrefab) as GameObject;
				var cardItem = obj.GetComponent<TakeOverCardListItem>();
				cardItem.SetData(cardCharacterList, pair );
				// Rows alternate white and light grey within each world, because count restarts at
				// zero for every world.
				foreach(var backGround in cardItem.BackGrounds) { backGround.SetColor(count % 2 == 0 ? new Color(1f, 1f, 1f) : new Color(0.85f, 0.85f, 0.85f)); }
				var listItemContainer = obj.GetComponent<UIListItemContainer>();
				takeOverCardsScrollList.AddItem(listItemContainer);
				count++;
			}
			var worldInfo = model.TakeOver.GetTakingOverWorldInfo (takeOverCards.WorldId);
			// The header was added before its rows and is filled in here, once count is known.
			if (worldInfo != null) {
				cardTagItem.TakeOverCardsOfWorld.Text = string.Format (
					TermDefinition.Instance.TakeOverCardsOfSubWorldInfo, worldInfo.WorldName, count);
			} else {
				cardTagItem.TakeOverCardsOfWorld.Text = string.Empty;
			}
		}
	}

	private void OnBackButton(ref POINTER_INFO ptr)
	{
		switch (ptr.evt) {
		case POINTER_INFO.INPUT_EVENT.TAP:
			GameModel.Current.SceneChanger.Back();
			break;
		}
	}

	private void OnDecisionButton(ref POINTER_INFO ptr)
	{
		switch (ptr.evt) {
		case POINTER_INFO.INPUT_EVENT.TAP:
			GameModel.Current.SceneChanger.Change("TakeOverUserRegistration");
			break;
		}
	}
}
