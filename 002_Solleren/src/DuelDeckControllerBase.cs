/*
 * Abstract base for duel deck editing. Initialize sets up the button bar, subscribes its events to
 * private handlers, and limits deck cost to the duel's MaxCost. Entry runs CheckEntry and then
 * either RegisterDuel or an error dialog. Cancel is allowed only when the duel model says it can
 * be dissolved. Exit asks for confirmation if the deck changed. Subclasses supply sorting, the
 * entry check, change detection, and the register and dissolve actions.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using Solleren.IteratorTasks;

using Solleren.TSS.Models;

using Task = Solleren.IteratorTasks.Task;

public abstract class DuelDeckControllerBase : DeckControllerBase {
	[SerializeField]
	public DuelCardDeckView duelCardDeckView;

	protected override void Initialize () {
		base.Initialize ();

		// The view is initialized before subscribing, and its events fire only on later taps.
		duelCardDeckView.Initialize();
		duelCardDeckView.OnDuelEntryButtonPressed += OnDuelEntryButtonPressed;
		duelCardDeckView.OnDuelCancelButtonPressed += OnDuelCancelButtonPressed;
		duelCardDeckView.OnSortButtonPressed += OnSortButtonPressed;
		duelCardDeckView.OnExitButtonPressed += OnExitButtonPressed;

		// 各決闘におけるコストの設定
		deckUnitView.Initialize(this, deckView, true, false);
		// The unit view is initialized before the cost limit is applied.
		deckUnitView.DeckCostLimit = GameModel.Current.Duel.MaxCost;
		deckUnitView.BalloonText = TermDefinition.Instance.DragHereToCard;
	}

	/// <summary>
	/// Validity is decided by the card-type check alone.
	/// </summary>
	public override bool IsUnitValid(int cardId, out string message) {
		return CheckCardType(cardId, out message);
	}


	public override int?[] GetDeckCards() {
		return GameModel.Current.Duel.Deck.CardId.ToArray();
	}

	protected abstract void OnSortButtonPressed();

	protected abstract bool CheckEntry(out string errorMessage);

	protected abstract bool IsDeckChanged();

	protected abstract void RegisterDuel();

	protected abstract void DissolveDuel();

	private void OnDuelEntryButtonPressed() {
		string errorMessage;
		if (CheckEntry(out errorMessage)) {
			RegisterDuel();
		}
		else {
			GameModel.Current.ShowOkDialog(errorMessage);
		}
	}
	
	private void OnDuelCancelButtonPressed() {
		// When dissolving is not allowed, a message is shown and DissolveDuel is never called.
		if (!GameModel.Current.Duel.IsDissolveDuel()) {
			GameModel.Current.ShowOkDialog(TermDefinition.Instance.DuelNotDissolveMessage);
			return;
		}

		DissolveDuel();
	}

	public void OnExitButtonPressed() {
		// Unsaved changes prompt for confirmation, and only the confirm action navigates back.
		if (IsDeckChanged()) {
			GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.DuelReturnWarningDialogMessage, () => { GameModel.Current.SceneChanger.Back(); });
        }
		else {
			GameModel.Current.SceneChanger.Back();
		}
	}

	private bool DuelCostCheck(IEnumerable<int?> ids) {
		return CardModel.GetTotalCost(ids) <= GameModel.Current.Duel.MaxCost;
	}
}
