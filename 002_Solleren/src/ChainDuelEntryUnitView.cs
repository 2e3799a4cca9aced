/*
 * Fills the panel that lists the player's chain-duel deck entries and wires its deck and
 * order-change buttons. Initialize hides every entry item, the unit container and the formation
 * labels. SetParams then shows one item per order name and switches the labels, buttons and
 * no-entry message on whether the player is entered. When formation is running, the first deck's
 * formation positions label the units and the container moves to another height.
 */
using System.Collections.Generic;
using UnityEngine;
using Solleren.Extensions;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class ChainDuelEntryUnitView : MonoBehaviour {
	[SerializeField] List<ChainDuelEntryUnitItem> entryUnitList;
	[SerializeField] SpriteText entryStateLabel;
	[SerializeField] SpriteText noEntryMessage;
	[SerializeField] CommonUIButton deckButton;
	[SerializeField] CommonUIButton orderButton;
	[SerializeField] GameObject  unitContainer;
	[SerializeField] GameObject formationLabelContainer;
	[SerializeField] List<FormationLabelView> formationLabelViews = new List<FormationLabelView>();

	/// <summary>
	/// Local Y of the unit container: 0 while formation labels are shown, 9 while they are hidden.
	/// </summary>
	const float unitContainerPositionYWithFormation    = 0.0f;
	const float unitContainerPositionYWithoutFormation = 9.0f;

	ChainDuelController controller;

	#region Initializing

	public void Initialize(ChainDuelController controller, CardModelBase cardModel) {
		this.controller = controller;
		foreach (var item in entryUnitList) {
			item.Initialize(cardModel);
		}

		Utility.SetActive(noEntryMessage.gameObject, false);
		noEntryMessage.Text = TermDefinition.Instance.ChainDuelNoEntryMessage;
		deckButton.Text = string.Empty;
		deckButton.SetInputDelegate( new EZInputDelegate( OnDeckButton ) );
		orderButton.Text = TermDefinition.Instance.ChainDuelOrderChange;
		orderButton.SetInputDelegate( new EZInputDelegate( OnOrderChangeButton ) );
		entryUnitList.ForEach(item => Utility.SetActiveRecursively(item.gameObject, false));
		Utility.SetActive(unitContainer, false);
		Utility.SetActive(formationLabelContainer, false);
	}

	#endregion
	#region Updating

	public void SetParams(ChainDuel chainDuel)
    {
		// Every item is hidden first, so items left over from a longer earlier list stay hidden.
		// Item i then gets the deck at index i and the order name at index i.
		entryUnitList.ForEach(item => Utility.SetActiveRecursively(item.gameObject, false));
		chainDuel.OrderNames.ForEach((orderName, i) => {
			entryUnitList[i].SetParams(chainDuel.GetDeck(i), orderName, i);
			Utility.SetActiveRecursively(entryUnitList[i].gameObject, true);
		});

		entryStateLabel.Text = chainDuel.IsEntry() ?
			TermDefinition.Instance.InDuelEntry : TermDefinition.Instance.NonDuelEntry;
		deckButton.Text = chainDuel.IsEntry() ?
			TermDefinition.Instance.ChainDuelDeckButtonLabel : TermDefinition.Instance.DuelEntryButton;
		Utility.SetActive(unitContainer, chainDuel.IsEntry());
		// The formation branch below sets this container again, so its final state follows the
		// formation check and not entry alone.
		Utility.SetActive(formationLabelContainer, chainDuel.IsEntry() );
		Utility.SetActive(noEntryMessage.gameObject, !chainDuel.IsEntry());

		// Formation labels come only from the first deck, and only when at least one deck exists
		// and formation is running.
		if (chainDuel.Decks.Count > 0 && chainDuel.IsRunFormation){
			ShowFormationLabels(chainDuel.Decks[0]);
		} else {
			HideFormationLabels();
		}

		orderButton.controlIsEnabled = chainDuel.IsEntry();
	}

	private void ShowFormationLabels( DuelDeck deck )
	{
		Utility.SetActive(formationLabelContainer, true);
		unitContainer.transform.localPosition = unitContainer.transform.localPosition.SetY(unitContainerPositionYWithFormation);
		var masters = GameModel.Current.Master.SmallMasters.Data.FormationMaster;
		// Label i takes position i of the deck's formation master entry, cast to the duel model's
		// position type.
		masters[deck.FormationId].FormationPositions.ForEach((formationPosition, i) => {
			var positionId = (DuelModel.FormationPositionType)formationPosition.PositionId;
			formationLabelViews[i].SetParams(positionId);
		});
	}

	#endregion
	#region Handling of button events.

	void OnDeckButton( ref POINTER_INFO ptr )
	{
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			GameModel.Current.SceneChanger.Change("ChainDuelDeck");
		}
	}

	void OnOrderChangeButton( ref POINTER_INFO ptr )
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			// Once the chain duel has finished, a tap shows a dialog instead of opening the
			// order-change panel.
			if(GameModel.Current.Duel.ChainDuel.IsChainDuelFinished()) {
				GameModel.Current.ShowOkDialog(TermDefinition.Instance.ChainDuelChangeOrderAfterPeriodMessage);
			} else {
				controller.OpenOrderChangePanel();
			}
		}
	}

	#endregion
	#region Formation labels

	void HideFormationLabels()
	{
		Utility.SetActive(formationLabelContainer, false);
		unitContainer.transform.localPosition = unitContainer.transform.localPosition.SetY(unitContainerPositionYWithoutFormation);
	}

	#endregion
}
