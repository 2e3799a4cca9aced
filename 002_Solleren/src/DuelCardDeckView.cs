/*
 * Button bar of the duel deck screen. It labels its buttons, wires their input delegates, and
 * turns taps into plain C# events that a controller subscribes to. Initialize must run before the
 * buttons react. Entry is enabled only while the duel model allows entry. Cancel additionally
 * requires a registration, checked as a chain-duel registration when the loaded scene is
 * "ChainDuelDeck" and as a normal one otherwise.
 */
using System;

using UnityEngine;

using Solleren.TSS.Models;

public class DuelCardDeckView : MonoBehaviour {
	public event Action OnDuelEntryButtonPressed;
	public event Action OnDuelCancelButtonPressed;
	public event Action OnSortButtonPressed;
	public event Action OnExitButtonPressed;

	[SerializeField]
	private UIButton exitButton;
	[SerializeField]
	private UIButton sortButton;
	[SerializeField]
	private SpriteText titleDeck;
	[SerializeField]
	private UIButton duelEntryButton;
	[SerializeField]
	private UIButton duelCancelButton;

	public UIButton DuelEntryButton { get { return duelEntryButton; } }

	/// <summary>
	/// Drops serialized references when the object is destroyed.
	/// </summary>
	void OnDestroy() {
		exitButton = null;
		duelEntryButton = null;
		duelCancelButton = null;
		titleDeck = null;
	}

	private void InitializeUI() {
		// These labels are partly overwritten in Initialize: the title becomes the duel deck title
		// and the exit button text becomes Back.
		exitButton.Text = TermDefinition.Instance.Done;
		sortButton.Text = TermDefinition.Instance.Sort;
		titleDeck.Text = TermDefinition.Instance.Title_Deck;
	}

	/// <summary>
	/// Virtual so derived views can extend the setup.
	/// </summary>
	public virtual void Initialize () {
		InitializeUI();

		sortButton.SetInputDelegate(OnPressSortButton);
		titleDeck.Text = TermDefinition.Instance.Title_DuelDeck;

		duelEntryButton.Text = TermDefinition.Instance.DuelEntryButton;
		duelEntryButton.SetInputDelegate(OnRegisterButton);
		duelEntryButton.controlIsEnabled = GameModel.Current.Duel.CanEntry;

		duelCancelButton.Text = TermDefinition.Instance.DuelCancelButton;
		duelCancelButton.SetInputDelegate(OnDuelCancelButton);
		if (Application.loadedLevelName == "ChainDuelDeck") {
			duelCancelButton.controlIsEnabled = GameModel.Current.Duel.CanEntry && GameModel.Current.Duel.IsRegisteredChainDuel();
		}
		else {
			duelCancelButton.controlIsEnabled = GameModel.Current.Duel.CanEntry && GameModel.Current.Duel.IsRegistered();
		}
		
		exitButton.Text = TermDefinition.Instance.Back;
		exitButton.SetInputDelegate(OnDuelReturnButton);
	}

	/// <summary>
	/// Reacts only to TAP, so presses, drags and other pointer events are ignored. With no
	/// subscriber the tap does nothing.
	/// </summary>
	private void OnPressSortButton(ref POINTER_INFO ptr) {
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
			return;

		if (OnSortButtonPressed != null)
			OnSortButtonPressed();
	}

	private void OnDuelReturnButton(ref POINTER_INFO ptr) {
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
			return;

		if (OnExitButtonPressed != null)
			OnExitButtonPressed();
	}

	private void OnRegisterButton(ref POINTER_INFO ptr) {
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) {
			return;
		}

		if (OnDuelEntryButtonPressed != null) {
			OnDuelEntryButtonPressed();
		}
	}

	private void OnDuelCancelButton(ref POINTER_INFO ptr) {
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) {
			return;
		}

		if (OnDuelCancelButtonPressed != null) {
			OnDuelCancelButtonPressed();
		}
	}
}
