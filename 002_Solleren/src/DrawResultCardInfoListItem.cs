/*
 * Fills one card panel in a draw result from a drawn card and its master data: name, rarity icon,
 * seven base stats, ability, and the sell, indemnity, present-box and new markers. Cards of rarity
 * R or below get a sell checkbox that a tap on the illustration toggles, exposed through IsSell.
 * OnEnable re-applies the sell, indemnity and present-box visibility from the data stored by
 * SetCardData.
 */
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.Extensions;
using Solleren.TSS.RPC;

public class DrawResultCardInfoListItem : MonoBehaviour
{
	[SerializeField] CardDetailIllust cardIllust;
	[SerializeField] SimpleSprite rarityRank;
	[SerializeField] SpriteText cardName;
	[SerializeField] GameObject combatPower;
	[SerializeField] GameObject hp;
	[SerializeField] GameObject mp;
	[SerializeField] GameObject attack;
	[SerializeField] GameObject agility;
	[SerializeField] GameObject move;
	[SerializeField] GameObject destroy;
	[SerializeField] SimpleSprite abilityRank;
	[SerializeField] SpriteText abilityEffect;
	[SerializeField] SpriteText abilityHeader;
	[SerializeField] SimpleSprite indemnityIcon;
	[SerializeField] SpriteText indemnityIconText;
	[SerializeField] SimpleSprite newIcon;
	[SerializeField] SpriteText newIconText;
	[SerializeField] SimpleSprite presentBoxIcon;
	[SerializeField] GameObject sellCheck;
	
	private UIStateToggleBtn sellCheckBox;

	#region Property
	public CardCharacterMaster CardMasterData { get; private set; }
	public DrawnLotCard		   DrawnLotCardData { get; private set; }
	/// <summary>
	/// Reads and writes the toggle's state name; until a low-rarity card has been set there is no
	/// checkbox, so it reads false and ignores writes.
	/// </summary>
	public bool IsSell
	{
		get
		{
			if (sellCheckBox == null)
				return false;

			return sellCheckBox.StateName == "Selected";
		}
		set
		{
			if (sellCheckBox != null)
			{
				if (value)
				{
					sellCheckBox.SetToggleState("Selected");
				}
				else
				{
					sellCheckBox.SetToggleState("Normal");
				}
			}
		}
	}
	#endregion

	#region Public
	public void SetCardData(DrawnLotCard card)
	{
		var cardMasterData   = GameModel.Current.Master.GetCardMaster(card.CardNumber);
		// A missing skill level falls back to 1 for the illustration.
		var cardSkillLevel   = cardMasterData.SkillLevel ?? 1;
		const float indemnityIconSinglePositionX = 216;
		const float indemnityIconSecondPositionX = 168;
		DrawnLotCardData = card;
		CardMasterData   = GameModel.Current.Master.GetCardMaster(card.CardNumber);
		cardIllust.SetData(card.CardNumber, cardSkillLevel, CardDetailIllust.IllustType.Detail);
		cardIllust.gameObject.GetComponent<UIButton>().SetInputDelegate(OnTapCardIllust);
		cardName.Text					 = CardMasterData.CharacterName;
		rarityRank.SetUVs(Constants.RarityIconUVs[CardMasterData.Rarity.Index()]);
		SetStatusData(combatPower,		 TermDefinition.Instance.CombatPower,  CardMasterData.GetBaseCombatPower().ToString());
		SetStatusData(hp,				 TermDefinition.Instance.HP,		   CardMasterData.BaseMaxHp.ToString());
		SetStatusData(mp,				 TermDefinition.Instance.MP,		   CardMasterData.BaseMaxMp.ToString());
		SetStatusData(attack,			 TermDefinition.Instance.AttackPoint,  CardMasterData.BaseAttack.ToString());
		SetStatusData(agility,			 TermDefinition.Instance.SpeedPoint,   CardMasterData.BaseSpeed.ToString());
		SetStatusData(move,				 TermDefinition.Instance.MovePoint,	   CardMasterData.BaseMove.ToString());
		SetStatusData(destroy,			 TermDefinition.Instance.DestroyPower, CardMasterData.BaseDestroy.ToString());
		SetAbilityData(card.AbilityId);

		// Only rarity R and lower can be marked for sale; the toggle is cached here so IsSell and
		// the illustration tap can reach it.
		if (CardMasterData.Rarity <= Rarity.R)
		{
			Utility.SetActiveRecursively(sellCheck.gameObject, true);
			sellCheckBox = sellCheck.GetComponentInChildren<UIStateToggleBtn>();
			sellCheck.GetComponentInChildren<SpriteText>().Text = TermDefinition.Instance.Sell;
		}
		else
		{
			Utility.SetActiveRecursively(sellCheck.gameObject, false);
		}
		
		var isIndemnified = string.IsNullOrEmpty(DrawnLotCardData.IndemnityMessage) == false;
		Utility.SetActiveRecursively(indemnityIcon.gameObject, isIndemnified);
		// The indemnity icon moves left to x 168 when the New icon is also shown and sits at 216
		// otherwise; a null IsNew counts as not new.
		var indemnityIconX = DrawnLotCardData.IsNew == true ? indemnityIconSecondPositionX : indemnityIconSinglePositionX;
		indemnityIcon.transform.localPosition = indemnityIcon.transform.localPosition.SetX(indemnityIconX);
		if (isIndemnified)
			indemnityIconText.Text = DrawnLotCardData.IndemnityMessage;

		Utility.SetActiveRecursively(presentBoxIcon.gameObject, DrawnLotCardData.IsPresentBox);
		
		Utility.SetActiveRecursively(newIcon.gameObject, DrawnLotCardData.IsNew ?? false);
		newIconText.Text = TermDefinition.Instance.New;
	}

	private void OnTapCardIllust(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
			return;

		// Each tap flips the sell mark; on cards without a checkbox this reads false and the write
		// is ignored.
		IsSell = !IsSell;
	}

	void OnEnable()
	{
		// Both properties start null, so nothing is re-applied until SetCardData has run.
		if (CardMasterData != null)
		{
			var isLowRarity = CardMasterData.Rarity <= Rarity.R;
			Utility.SetActiveRecursively(sellCheck.gameObject, isLowRarity);
		}

		if (DrawnLotCardData != null)
		{
			var isIndemnified = string.IsNullOrEmpty(DrawnLotCardData.IndemnityMessage) == false;
			Utility.SetActiveRecursively(indemnityIcon.gameObject, isIndemnified);
			Utility.SetActiveRecursively(presentBoxIcon.gameObject, DrawnLotCardData.IsPresentBox);
		}
	}
	#endregion

	private void SetStatusData(GameObject target , string label , string value)
	{
		// Expects the target to have direct children named label and value, each with a
		// SpriteText.
		target.transform.FindChild("label").GetComponent<SpriteText>().Text = label + ":";
		target.transform.FindChild("value").GetComponent<SpriteText>().Text = value;
	}
	
	private void SetAbilityData(int abilityID)
	{
		var ability = GameModel.Current.Master.GetAbilityMaster(abilityID);

		abilityHeader.Text = TermDefinition.Instance.Ability + ":";
		// With no ability master found only the header is set; the rank icon and effect text keep
		// whatever they showed before.
		if (ability != null)
		{
			// Two ability ranks share one icon: ranks 1 and 2 use index 0, 3 and 4 use index 1,
			// and 5 uses index 2.
			int index = (ability.AbilityRank - 1) / 2;
			abilityRank.SetUVs(Constants.AbilityRankIconUVs[index]);
			abilityEffect.Text = ability.AbilityName;
		}
	}
}
