/*
 * Shows one chain-duel deck entry: its order name, a one-based entry label, the deck's total
 * combat power, and a row of card images that a coroutine fills one per frame. Initialize must run
 * before SetParams, because the image loop reads the card model stored there. When SetParams runs
 * on an inactive object, the image load waits until OnEnable.
 */
using System.Collections;
using System.Collections.Generic;
using Solleren.Extensions;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class ChainDuelEntryUnitItem : MonoBehaviour
{
	[SerializeField] List<CardImageIconView> cardImageList;
	[SerializeField] SpriteText entryText;
	[SerializeField] SpriteText orderText;
	[SerializeField] SpriteText combatPowerText;
	[SerializeField] SpriteText combatPowerLabelText;

	CardModelBase cardModel;
	DuelDeck deck;
	bool waitImageLoad;


	void OnEnable()
	{
		if (waitImageLoad) {
			StartCoroutine(LoadImage());
			waitImageLoad = false;
		}
	}

	public void Initialize(CardModelBase cardModel)
	{
		this.cardModel = cardModel;
		this.combatPowerLabelText.Text = TermDefinition.Instance.TotalCombatPower;
	}

	public void SetParams(DuelDeck deck, string orderName, int deckIndex)
	{
		// Cancels any image load still running for the previous deck, so the new load starts again
		// at the first slot.
		this.StopAllCoroutines();

		this.deck = deck;
		orderText.Text = orderName;
		// deckIndex is zero-based and the label is one-based, so index 0 is shown as 1.
		entryText.Text = string.Format(TermDefinition.Instance.ChainDuelDeckLabel, deckIndex + 1);
		combatPowerText.Text = deck.GetTotalCombatPower (GameModel.Current.ChainDuelCard.Cards).ToString();
		// Unity cannot run a coroutine on an inactive object, so this flag hands the load to
		// OnEnable instead.
		waitImageLoad = !Utility.IsActiveInHierarchy(this.gameObject);

		if (!waitImageLoad) {
			StartCoroutine(LoadImage());
		}
	}

	IEnumerator LoadImage()
	{
        yield return new WaitForEndOfFrame();

        for (int i = 0; i < cardImageList.Count; ++i) {
			// Slots past the deck's card count, or with no card id, are cleared with null.
			if (i < deck.CardId.Count && deck.CardId[i].HasValue) {
				var pair = cardModel.Cards.GetCardAndMaster(deck.CardId[i].Value);
                cardImageList[i].SetImage(pair.Master.CharacterId);
                yield return new WaitForEndOfFrame();
			} else {
                cardImageList[i].SetImage( null );
			}
		}
	}
}
