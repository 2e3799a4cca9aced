/*
 * Duel-specific deck editing controller built on DuelDeckControllerBase. It supplies the duel card
 * and map models, the entry checks (cost and at least one card), change detection, and the
 * register and dissolve flows, each behind a confirm dialog. In tutorial mode it publishes hints
 * through DuelEntryTutorialChanged. A call with (null, null, zero) clears the hints, and each
 * update clears before showing new ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;

using Solleren.IteratorTasks;

public class DuelDeckController : DuelDeckControllerBase {
	/// <summary>
	/// Arguments are the tutorial element type, its message and its world position. A null type
	/// means clear.
	/// </summary>
	public event Action<TutorialType?, string, Vector3> DuelEntryTutorialChanged;

	protected override void SetModels() {
		CardModel = GameModel.Current.DuelCard;
		MapModel = GameModel.Current.WorldMap;
		// The detail view is created with deckUnitView.CheckAndSave as its callback.
		CardDetailViewStatus = new CardDetailViewStatus(Solleren.TSS.Models.Card.CardDetailType.Duel, deckUnitView.CheckAndSave);
	}

	protected override void Initialize () {
		base.Initialize ();

		// Runs as a coroutine because the subscriber may attach after Initialize.
		StartCoroutine(CheckTutorialDuelEntry());

		GameModel.Current.SceneChanger.FadeIn();
	}

	/// <summary>
	/// One nullable card id per slot, where null is an empty slot.
	/// </summary>
	public override int?[] GetDeckCards() {
		return GameModel.Current.Duel.Deck.CardId.ToArray();
	}

	private bool DuelCostCheck(IEnumerable<int?> ids) {
		return CardModel.GetTotalCost(ids) <= GameModel.Current.Duel.MaxCost;
	}

	protected override void OnSortButtonPressed() {
		HideTutorial();

		deckView.CreateSortDialog(ShowTutorial);
	}

	/// <summary>
	/// Cost is checked before emptiness, so an over-cost deck reports cost first. For example, [5,
	/// null, null] passes if card 5 fits within MaxCost.
	/// </summary>
	protected override bool CheckEntry(out string errorMessage) {
		var cards = deckUnitView.GetCurrentCardIds();
		if (!DuelCostCheck(cards)) {
			errorMessage = TermDefinition.Instance.DuelCardCostOverMessage;
			return false;
		}
		int count = cards.ToList().FindAll(p => p != null).Count;
		if (count == 0) {
			errorMessage = TermDefinition.Instance.DuelCardUnsetErrorMessage;
			return false;
		}
		errorMessage = null;
		return true;
	}
	
	protected override bool IsDeckChanged() {
		return GameModel.Current.Duel.IsChangeDuelCard(deckUnitView.GetCurrentCardIds()) || GameModel.Current.Duel.Deck.IsChangeFormation();
	}

	protected override void RegisterDuel() {
		var model = GameModel.Current.Duel;
		string message;
		// The change-card message is used only when already registered and the chosen cards differ
		// from the registration.
		if (model.IsRegistered() && model.IsChangeDuelCard(deckUnitView.GetCurrentCardIds()))
			message = TermDefinition.Instance.DuelEntryChangeCardDialogMessage;
		else
			message = TermDefinition.Instance.DuelEntryDialogMessage;

		var cards = deckUnitView.GetCurrentCardIds();
		int count = cards.ToList().FindAll(p => p != null).Count;
		// Any empty slot appends a red notice. For example, 3 of 5 slots filled adds it.
		if (count < cards.Count()) {
			message = message + "\n\n" + string.Concat(new string[]{"[#FF3C3C]",TermDefinition.Instance.DuelCardNotFullMessage});
		}

		// Which collaboration bonus is shown depends on the previous scene. "Duel" uses the duel
		// model's bonus, "LeagueDuel" uses the league duel's bonus, and any other scene shows
		// none.
		bool isDuel = (GameModel.Current.SceneChanger.PrevSceneName == "Duel");
		bool isLeagueDuel = (GameModel.Current.SceneChanger.PrevSceneName == "LeagueDuel");

		if (isDuel && model.IsCollaboBonusEnabled) {
			message = message + "\n\n" + CollaboBonusStringFormat(model.GetCollaboBonusPercent(cards));
		}
		else if (isLeagueDuel && model.LeagueDuel.IsCollaboBonusEnabled) {
			message = message + "\n\n" + CollaboBonusStringFormat(model.LeagueDuel.GetCollaboBunusPercent(cards));
		}

		GameModel.Current.ShowConfirmDialog(message,
		                                    ()=>{
													// On error the callback returns without leaving the
													// scene. Otherwise a server message, if any, is
													// shown first. Both paths then mark the card list
													// invalid when the formation changed, so a later
													// LoadIfInvalid reloads it, and go back.
													GameModel.Current.Duel.RegisterDuel(deckUnitView.GetCurrentCardIds()).OnComplete(delegate(Task<RegisterDuelResponse> r) {
														if (r.Error != null) {
															return;
														}

														var response = r.Result;
														if (response.Message != null) {
															GameModel.Current.ShowOkDialog(response.Message, () => {
																if (GameModel.Current.Duel.Deck.IsChangeFormation()) {
																	CardModel.Cards.Invalidate();
																}
																GameModel.Current.SceneChanger.Back();
															});
														}
														else {
															if (GameModel.Current.Duel.Deck.IsChangeFormation()) {
																CardModel.Cards.Invalidate();
															}
															GameModel.Current.SceneChanger.Back();
														}
													});
												},
		                                    TermDefinition.Instance.Back);
	}

	/// <summary>
	/// Builds two colour-tagged parts separated by a blank line: the announcement, and the trimmed
	/// bonus label followed by the trimmed percent text.
	/// </summary>
	private string CollaboBonusStringFormat(int bonusPercent) {
		string notice = string.Concat(new string[]{"[#24162A]",TermDefinition.Instance.CollaboDuelAnnouncementMessage});
		notice = notice + "\n\n";
		notice = notice + string.Concat(new string[]{"[#FF3C3C]",TermDefinition.Instance.GetCollaboPointLabel.Trim(),string.Format(TermDefinition.Instance.PercentUp, bonusPercent).Trim()});
		return notice;
    }
	
	protected override void DissolveDuel() {
		GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.DuelCancelDialogMessage,
		                                    () => {
												// Only after a successful dissolve does the
												// completion dialog appear and its OK navigate back.
												GameModel.Current.Duel.DissolveDuel().OnComplete(delegate(Task<DissolveDuelResponse> r) {
													if (r.Error != null) {
														return;
													}

													GameModel.Current.ShowOkDialog(TermDefinition.Instance.DuelCancelDialogCompleteMessage,
					                                               () => { GameModel.Current.SceneChanger.Back(); });
												});
											},
		                                    TermDefinition.Instance.Back);
	}
	
	public override void ShowTutorial() {
		UpdateTutorialDuelEntry();
	}
	
	/// <summary>
	/// Sends the clear signal, which removes both the arrow and the balloon.
	/// </summary>
	public override void HideTutorial() {
		if (DuelEntryTutorialChanged != null) {
			DuelEntryTutorialChanged(null, null, Vector3.zero);
		}
	}

	/// <summary>
	/// Ready when the filled slots equal the smaller of the slot count and the owned card count.
	/// For example, with 5 slots and 3 owned cards, 3 filled slots is ready.
	/// </summary>
	private bool IsRegisterReady() {
		var cards = deckUnitView.GetCurrentCardIds();
		var currentCount = cards.Count(p => p.HasValue);
		int cardCount = Math.Min(deckUnitView.deckStruct.Length, CardModel.Cards.Count());
		return currentCount == cardCount;
	}

	/// <summary>
	/// Outside the tutorial it ends at once. Otherwise it polls each frame until a subscriber
	/// exists, then shows the first hint.
	/// </summary>
	private IEnumerator CheckTutorialDuelEntry() {
		// チュートリアルじゃない場合は関係ない
		if (!GameModel.Current.Duel.IsTutorial) {
			yield break;
		}

		while(true) {
			if (DuelEntryTutorialChanged != null) {
				break;
			}

			yield return null;
		}

		UpdateTutorialDuelEntry();
	}

	public void UpdateTutorialDuelEntry() {
		if (!GameModel.Current.Duel.IsTutorial) {
			return;
		}

		if (DuelEntryTutorialChanged == null) {
			return;
		}

		// 初期化
		string message = string.Empty;
		// Places hints one unit nearer than the entry button on z so they draw in front of it.
		float balloonZ = duelCardDeckView.DuelEntryButton.transform.position.z - 1.0f;
		DuelEntryTutorialChanged(null, null, Vector3.zero);

		// 登録出来る場合
		if(IsRegisterReady()) {
			// 矢印表示
			var arrowPosition = duelCardDeckView.DuelEntryButton.transform.position;
			arrowPosition.z = balloonZ;
			// The arrow sits 38 units above the entry button.
			arrowPosition.y += 38;
			DuelEntryTutorialChanged(TutorialType.Arrow, null, arrowPosition);

			// 吹き出し表示
			message = TermDefinition.Instance.TutorialDuelEntryBalloonMessage;
			DuelEntryTutorialChanged(TutorialType.Goddess, message, TutorialViewModel.DefaultBalloonPosision(balloonZ));
		}
		else if (!deckUnitView.IsDeckSet()) {
			// カードを編成する必要がある
			message = TermDefinition.Instance.TutorialDuelEntryReadyBalloonMessage;
			// When the deck is set but not ready, only the clear call above takes effect.
			DuelEntryTutorialChanged(TutorialType.Goddess, message, TutorialViewModel.DefaultBalloonPosision(balloonZ));
		}
	}
}
