/*
 * Runs the scene where the player picks which cards of the current sub-world to take over. Start
 * loads that world's card characters; when there are no more than TakingOverCardNum of them, it
 * stores all their ids as the world's selection. It then opens the deck selector with the saved
 * ids and shows a welcome dialog. Finish requires exactly slotCount cards and asks for consent if
 * important cards are among them. It then fills the confirmation panel, whose Next saves the
 * selection and either reloads this scene for the next sub-world or moves to the final
 * confirmation scene.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Constant;
using Solleren.TSS.Models.Card;
using System.Linq;

public class TakeOverCardsController : MonoBehaviour {
	[SerializeField]
	private CardSelectorDeckView deckView;
	[SerializeField]
	private GameObject confirmPanelObject;
	private int slotCount;

	/// <summary>
	/// Holds the loaded characters and world id; both are set in the Start callback and read by the
	/// later handlers.
	/// </summary>
	private TakeOverCardsViewModel _vm = new TakeOverCardsViewModel();

	private void Start()
	{
		GameModel.Current.SceneChanger.AdjustScreen();
		var subWorldInfo = GameModel.Current.TakeOver.GetSubWorld();
		if (subWorldInfo != null) {
			GameModel.Current.TakeOver.getSubWorldCardCharacter(GameModel.Current.LoginInfo.LoginToken, subWorldInfo.WorldId, (CardCharacterList) => {
				_vm.SubWorldCardCharacter = CardCharacterList;
				_vm.worldId = subWorldInfo.WorldId;
				// With few enough characters, all their ids are stored as this world's selection
				// before StartDeckView reads the saved ids.
				if (CardCharacterList.Count <= GameModel.Current.TakeOver.TakingOverCardNum) {
					var cardIds = CardCharacterList.Select (x => x.CardId);
					GameModel.Current.TakeOver.SetSubWorldCards (subWorldInfo.WorldId, cardIds.ToList ());
				}
				StartDeckView(subWorldInfo.WorldId, subWorldInfo.WorldName, subWorldInfo.UserName);
			});
		} else {
			//キャラクター移行に飛ばされてくるのでここに来ることはない
		}
	}

	private void StartDeckView(int worldId, string worldName, string userName) {
		var titleName = string.Format("{0} ({1})", TermDefinition.Instance.Title_TakeOverCards, worldName);
		this.slotCount = GameModel.Current.TakeOver.TakingOverCardNum;
		// slotCount is TakingOverCardNum unless the world has fewer characters than that, in which
		// case it becomes the card model's count: with a limit of 10 and 4 characters, slotCount
		// is the number of cards in the model.
		if (_vm.SubWorldCardCharacter.Count < GameModel.Current.TakeOver.TakingOverCardNum) {
			this.slotCount = GameModel.Current.Card.Cards.Count ();
		}
		var setCardIds = GameModel.Current.TakeOver.GetSubWorldCardIds(worldId);
		deckView.TitleText = titleName;
		deckView.CardCountText = TermDefinition.Instance.TakeOverCardsCount;
		deckView.BalloonText = "[#24162A]" + TermDefinition.Instance.TakeOverDragHereToCard;
		deckView.Begin(DeckView.DeckType.CARD_SELECTOR, GameModel.Current.Card, CreateSortConfig(),
			this.slotCount, setCardIds, new CardDetailViewStatus (CardDetailType.TakeOver), OnBack, OnFinish);
		var warningMsg = string.Empty;
		// The welcome text depends on whether the characters fit within the limit; only the second
		// variant reports slotCount.
		if (_vm.SubWorldCardCharacter.Count <= GameModel.Current.TakeOver.TakingOverCardNum) {
			warningMsg = string.Format(TermDefinition.Instance.TakeOverWelcomeMessage2
				,worldName, GameModel.Current.TakeOver.TakingOverCardNum);
		} else {
			warningMsg = string.Format(TermDefinition.Instance.TakeOverWelcomeMessage
				,worldName, this.slotCount);
		}
		GameModel.Current.ShowDialog (warningMsg,
			new CommonDialogWindow.ButtonStruct (TermDefinition.Instance.Ok, f => {
				GameModel.Current.CloseDialog ();
			}));
		GameModel.Current.SceneChanger.FadeIn();
	}

	/// <summary>
	/// AcceptFunc runs at once when no important cards are reported; otherwise only the Accept
	/// button runs it, and Decline just closes the dialog.
	/// </summary>
	private void CheckImportantCards(List<int> cardIds, System.Action AcceptFunc) {
		var importantCards = GameModel.Current.TakeOver.GetImportantCardsMessage(cardIds, _vm.SubWorldCardCharacter);
		if (importantCards != string.Empty) {
			GameModel.Current.ShowDialog(
				string.Format(TermDefinition.Instance.TakeOverImportantCardsDialogMessage,
					"[#FF3C3C]" + importantCards + "[#24162A]"),
				new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, f => {
						GameModel.Current.CloseDialog();
						AcceptFunc();
					}),
				new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, f => {
						GameModel.Current.CloseDialog();
					}),
				CommonDialogWindow.DialogSize.Middle,
				CommonDialogWindow.AlignmentType.Left);
		} else {
			AcceptFunc();
		}
	}

	private void OnBack() {
		// Leaving with cards already set asks for confirmation first; with none set, the scene is
		// left at once.
		if (deckView.GetDeckSetCardNum() > 0) {
			GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.TakeOverSetCardWarningMessage, _BackScene);
		} else {
			_BackScene();
		}
	}

	private void _BackScene() {
		// When the model can step back to a previous sub-world, this scene is reloaded for it;
		// otherwise the scene changer goes back.
		if (GameModel.Current.TakeOver.BackSubWorld()) {
			GameModel.Current.SceneChanger.Change ("TakeOverCards");
		} else {
			GameModel.Current.SceneChanger.Back ();
		}
	}

	private void WarningLackCardDialogWindow() {
		GameModel.Current.ShowDialog (string.Format(TermDefinition.Instance.TakeOverLackCardMessage, this.slotCount),
			new CommonDialogWindow.ButtonStruct (TermDefinition.Instance.Ok, f => {
				GameModel.Current.CloseDialog ();
			}));
	}

	private void OnFinish () {
		// Finish proceeds only when exactly slotCount cards are set; any other count shows the
		// lack-of-cards dialog.
		if (deckView.GetDeckSetCardNum() == this.slotCount) {
			var cardIds = deckView.GetDeckSetCardIds ();
			CheckImportantCards (cardIds, () =>	{
				var view = confirmPanelObject.GetComponent<TakeOverCardsConfirmationPanel>();
				view.SetData(_vm.SubWorldCardCharacter, cardIds, () => { NextScene(cardIds); });
				var panel = confirmPanelObject.GetComponent<UIPanel>();
				panel.BringIn(); });
		} else {
			WarningLackCardDialogWindow();
		}
	}

	private void NextScene(List<int> cardIds) {
		// Saves this world's selection before either scene change.
		GameModel.Current.TakeOver.SetSubWorldCards(_vm.worldId, cardIds);
		if (GameModel.Current.TakeOver.IsNextSubWorld()) {
			GameModel.Current.TakeOver.ForwardSubWorld();
			GameModel.Current.SceneChanger.Change("TakeOverCards");
		} else {
			GameModel.Current.SceneChanger.Change ("TakeOverConfirmation");
		}
	}

	private SortConfig CreateSortConfig()
	{
		return new SortConfig () {
			ProfKey = "TakeOver",
			OrderList = new OrderSetting[] {
				new OrderSetting() { Type = OrderSetting.OrderType.Rarity, },
				new OrderSetting() { Type = OrderSetting.OrderType.CardIconOrder },
				new OrderSetting() { Type = OrderSetting.OrderType.Time,  Descending = true },
				new OrderSetting() { Type = OrderSetting.OrderType.OwnNum,  },
				new OrderSetting() { Type = OrderSetting.OrderType.CardName,  },
				new OrderSetting() { Type = OrderSetting.OrderType.CVName,  },
				new OrderSetting() { Type = OrderSetting.OrderType.CharInfo,  },
				new OrderSetting() { Type = OrderSetting.OrderType.BaseHP,  },
				new OrderSetting() { Type = OrderSetting.OrderType.BaseAtk,  },
				new OrderSetting() { Type = OrderSetting.OrderType.BaseDef,  },
				new OrderSetting() { Type = OrderSetting.OrderType.Decoration,  },
				new OrderSetting() { Type = OrderSetting.OrderType.Hse,  }
			}
		};
	}
}
