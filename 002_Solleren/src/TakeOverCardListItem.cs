/*
 * Fills one row of a take-over card list with a card's rarity, name, combat power, ability and
 * skills, and opens a card detail popup when the name is tapped. The row's sub-world characters
 * and card pair are stored on the name button. The tap handler reads them back to load those
 * characters into the card model before showing the popup. The popup panel is created from a
 * resource prefab on the first tap and destroyed when the popup closes.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Card;
using Solleren.TSS.RPC;
using Models = Solleren.TSS.Models;

public class TakeOverCardListItem : MonoBehaviour {
	[SerializeField]
	private SpriteText rarity;
	[SerializeField]
	private UIButton cardNameButton;
	[SerializeField]
	private SpriteText combatPower;
	[SerializeField]
	private SpriteText ability;
	[SerializeField]
	private SpriteText skill;
	[SerializeField]
	private List<SimpleSprite> backGrounds;

	private GameObject cardDetailPanel;
	private CardDetailPopupView detailPopUpView;

	/// <summary>
	/// Bundles what the tap handler needs into the button's Data, which the handler casts back to
	/// this type.
	/// </summary>
	private struct SubWorldCardInfo {
		public List<CardCharacter> SubWorldCardCharacters;
		public CardMasterPair Pair;

		public SubWorldCardInfo(List<CardCharacter> subWorldCardCharacters, CardMasterPair pair) {
			SubWorldCardCharacters = subWorldCardCharacters;
			Pair = pair;
		}
	}

	public SpriteText Rarity { get { return rarity; } }
	public UIButton CardNameButton { get { return cardNameButton; } }
	public SpriteText CombatPower { get { return combatPower; } }
	public SpriteText Ability { get { return ability; } }
	public List<SimpleSprite> BackGrounds { get { return backGrounds; } }

	public void SetData(List<CardCharacter> subWorldCardCharacter, CardMasterPair pair)
	{
		var gameModel = GameModel.Current;
		var AbilityMaster = gameModel.Master.GetAbilityMaster (pair.Card.AbilityId);

		Rarity.Text = "[#24162A]" + pair.Master.RarityDisplay;
		CardNameButton.Text = pair.Master.CharacterName;
		CardNameButton.Data = new SubWorldCardInfo (subWorldCardCharacter, pair);
		CardNameButton.SetInputDelegate(OnCardNameButton);
		CombatPower.Text = "[#24162A]" + TermDefinition.Instance.CombatPower + "\n" + "[#24162A]" + pair.Card.GetCombatPower(false);
		Ability.Text = "[#24162A]" + AbilityMaster.AbilityName;
		skill.Text = string.Empty;
		// Skills are joined with a newline after every skill but the last: with two skills, the
		// count equals Skill.Count only on the second, so a single newline is added, after the
		// first.
		int skillCount = 0;
		foreach (var skills in pair.Card.Skill) {
			skillCount++;
			skill.Text += "[#24162A]" + gameModel.Master.GetSkillMaster(skills.SkillId).SkillName + "Lv" + skills.SkillLevel;
			skill.Text += (pair.Card.Skill.Count == skillCount) ? string.Empty : "\n";
		}
	}

	private void OnCardNameButton(ref POINTER_INFO ptr)
	{
		switch (ptr.evt) {
			case POINTER_INFO.INPUT_EVENT.TAP:
				var info = (SubWorldCardInfo)ptr.targetObj.Data;
				// The cards model is reloaded with this row's sub-world characters before the
				// popup reads it.
				Models.GameModel.Current.Card.Cards.Init (info.SubWorldCardCharacters);
				if (cardDetailPanel == null) {
					var prefab = Resources.Load ("Card/Prefabs/CardDetailPanel");
					cardDetailPanel = Instantiate (prefab, new Vector3 (0f, 0f, -50f), Quaternion.identity) as GameObject;
					cardDetailPanel.name = "CardDetailPanel";
				}
				var detailViewStatus = new CardDetailViewStatus(CardDetailType.TakeOver);
				detailPopUpView = cardDetailPanel.GetComponent<CardDetailPopupView> ();
				detailPopUpView.PopupFromCardList (info.Pair, GameModel.Current.Card, GameModel.Current.WorldMap,
					null, OnDetailCloseCallBack, null, detailViewStatus);
				break;
		}
	}

	private void OnDetailCloseCallBack() {
		detailPopUpView.ClosePopup ();
		// Clearing the field lets the next tap create a new panel.
		Destroy (cardDetailPanel);
		cardDetailPanel = null;
	}
}
