/*
 * Sets up the war or strife deck-building screen. Start picks the active model, fills the deck
 * view's texts and the material card types it refuses, then fetches the buildable cards and the
 * saved card ids in nested callbacks before starting the view and fading in. Back compares the
 * view's deck with the model's selection and asks for confirmation only when they differ, while
 * finish submits the view's ids and leaves.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Card = Solleren.TSS.Models.Card;
using Solleren.TSS.RPC;
using System;
using System.Collections.Generic;
using UnityEngine;

public class WarCardSelectorController : MonoBehaviour
{
	[SerializeField]
	private CardSelectorDeckView deckView;

	private int slotCount;
	private IWarModel model;

	private void Start()
	{
		GameModel.Current.SceneChanger.AdjustScreen();
		// Strife is used through the same IWarModel interface, so later code needs no mode check;
		// only the title text reads IsStrife again.
		model = GameModel.Current.War.IsStrife ? (IWarModel)GameModel.Current.Strife : GameModel.Current.War;
		slotCount = model.Card.MaxCardNum;
		deckView.TitleText = GetSceneTitleText();
		deckView.CardCountText = TermDefinition.Instance.WarDeckSettingsCardCount;
		// slotCount fills the balloon's format placeholder, so a MaxCardNum of 5 is written into
		// the text as 5.
		deckView.BalloonText = "[#24162A]" + string.Format(TermDefinition.Instance.WarDeckSettingsBalloon, slotCount);
		deckView.UnSettableCardMessage = TermDefinition.Instance.NotDeckSetMessage;

		deckView.UnSettableCardTypesInDeck.Add(CardCharacterMaster.CardTypeEnum.UnionMaterial);
		deckView.UnSettableCardTypesInDeck.Add(CardCharacterMaster.CardTypeEnum.SkillUnionMaterial);
		deckView.UnSettableCardTypesInDeck.Add(CardCharacterMaster.CardTypeEnum.LimitBreakUnionMaterial);
		deckView.UnSettableCardTypesInDeck.Add(CardCharacterMaster.CardTypeEnum.ArousalUnionMaterial);

		model.GetCardsToBuildDeck((WarCardModel cardModel) =>
		{
			// One selected id that no longer resolves is enough to clear the whole saved list, and
			// the clear is issued before the ids are requested.
			if (IsAnyLostWarCard())
			{
				model.ClearWarCardIdList();
			}
			model.GetWarCardIds((List<int> cardIds) =>
			{
				// A null id list or a zero slot count is handled as a bad server response: it goes
				// to the global exception handler with a "RESTART" code, and the view is neither
				// begun nor faded in.
				if (cardIds != null && slotCount > 0)
				{
					deckView.Begin(
						DeckView.DeckType.WAR_CARD_SELECTOR,
						cardModel,
						CreateSortConfig(),
						slotCount,
						cardIds,
						new CardDetailViewStatus(Card.CardDetailType.WarCardSelector),
						OnBack,
						OnFinish);
					GameModel.Current.SceneChanger.FadeIn();
				}
				else
				{
					Debug.Log("ERROR: Invalid API Responce - GetWarCardIds");
					var exception = new Solleren.TSS.Models.Tasks.RpcoderException("RESTART", TermDefinition.Instance.InvalidServerResponseMessage + "\n[GetWarCardIds]", null);
					GameModel.Current.HandleRpcoderException(new[] { exception });
				}
			});
		});
	}

	private string GetSceneTitleText()
	{
		Terms term = TermDefinition.Instance;
		return GameModel.Current.War.IsStrife ? term.StrifeDeckSettingsTitle : term.WarDeckSettingsTitle;
	}

	/// <summary>
	/// Stops at the first selected id that GetById cannot find; an empty selection returns false.
	/// </summary>
	private bool IsAnyLostWarCard()
	{
		foreach (int deckSetCardId in model.Card.SelectedCardIds)
		{
			if (GameModel.Current.Card.Cards.GetById(deckSetCardId) == null)
			{
				return true;
			}
		}
		return false;
	}

    private void OnBack()
    {
	    var cardIds = model.Card.SelectedCardIds;
	    // An unchanged deck goes straight back; otherwise going back happens only from the
	    // dialog's confirm callback.
	    if (Constants.ListEquals(cardIds, deckView.GetDeckSetCardIds()))
	    {
		    GameModel.Current.SceneChanger.Back();
	    }
	    else
	    {
		    GameModel.Current.ShowConfirmDialog(
			    TermDefinition.Instance.WarDeckSettingsExitWarning,
			    () =>
			    {
				    GameModel.Current.SceneChanger.Back();
			    });
	    }
    }

	private void OnFinish()
	{
		// Ids are read from the view at the moment of finishing, so they hold the player's latest
		// edits.
		List<int> cardIds = deckView.GetDeckSetCardIds();
		model.EntryWarCards(cardIds);
		GameModel.Current.SceneChanger.Back();
	}

	/// <summary>
	/// Sort settings are stored under the "SortWarSelector" key, and acquisition date is the only
	/// descending entry.
	/// </summary>
	private SortConfig CreateSortConfig()
	{
		return new SortConfig()
		{
			ProfKey = "SortWarSelector",
			OrderList = new[]
			{
				new OrderSetting() { Type = OrderSetting.OrderType.EVOLUTION },
				new OrderSetting() { Type = OrderSetting.OrderType.LEVEL },
				new OrderSetting() { Type = OrderSetting.OrderType.TOGETHER_ATTACK_ID },
				new OrderSetting() { Type = OrderSetting.OrderType.TOGETHER_BREAK_ID },
				new OrderSetting() { Type = OrderSetting.OrderType.GET_DATETIME, Descending = true },
				new OrderSetting() { Type = OrderSetting.OrderType.RARITY },
				new OrderSetting() { Type = OrderSetting.OrderType.ELEMENT }
			}
		};
	}
}
