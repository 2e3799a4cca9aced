/*
 * Shows a card's detail panel from master data. Initialize sets the labels and button handlers
 * once, and SetParams fills in the name, rarity, stats, skill, ability and illustration for one
 * card number. The detail button later passes the card number stored by SetParams to the lazily
 * created skill candidate list, so SetParams should run before that button is tapped. Open and
 * Close toggle the whole hierarchy.
 */
using UnityEngine;
using System;
using Solleren.Helpers;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class CardDetailInfo : MonoBehaviour {
	[SerializeField]
	SpriteText title;
	[SerializeField]
	UIButton closeButton;
	[SerializeField]
	UIButton detailButton;
	[SerializeField]
	CardDetailIllust cardImage;
	[SerializeField]
	CardFullScreenIllust cardFullScreenImage;
	[SerializeField]
	RarityIconSpriteView rarityIcon;
	[SerializeField]
	SpriteText cardName;
	[SerializeField]
	TextPairView hp;
	[SerializeField]
	TextPairView mp;
	[SerializeField]
	TextPairView attack;
	[SerializeField]
	TextPairView speed;
	[SerializeField]
	TextPairView move;
	[SerializeField]
	TextPairView destroy;
	[SerializeField]
	TextPairView skill;
	[SerializeField]
	TextPairView ability;
	[SerializeField]
	CommonPanelBackground panelBackground;
	[SerializeField]
	GameObject cardSkillAddDetailCandidateListViewPrefab;

	CardSkillAddDetailCandidateListView cardSkillAddDetailCandidateListView;
	int cardNumber;
	bool tapCardIllustEnable;
	[SerializeField]
	float LargeCharacterSize = 16f;
	[SerializeField]
	float smallCharacterSize = 14f;

	/// <summary>
	/// When a panel background is assigned, it takes the title and its own close button; otherwise
	/// the plain title text is used. closeButton is wired to OnCloseButton in both cases, so with a
	/// background there are two close buttons.
	/// </summary>
	public void Initialize (bool tapCardIllustEnable)
	{
		this.tapCardIllustEnable = tapCardIllustEnable;
		if (panelBackground != null)
		{
			panelBackground.Title = TermDefinition.Instance.Detail;
			panelBackground.CloseButton.SetInputDelegate(OnCloseButton);
		}
		else
		{
			title.Text = TermDefinition.Instance.Detail;
		}

		closeButton.Text = TermDefinition.Instance.Close;
		closeButton.SetInputDelegate(OnCloseButton);

		detailButton.Text = TermDefinition.Instance.Detail;
		detailButton.SetInputDelegate(OnDetailButton);
		
		hp.LeftText = TermDefinition.Instance.HP;
		mp.LeftText = TermDefinition.Instance.MP;
		attack.LeftText = TermDefinition.Instance.AttackPoint;
		destroy.LeftText = TermDefinition.Instance.DestroyPower;
		move.LeftText = TermDefinition.Instance.MovePoint;
		speed.LeftText = TermDefinition.Instance.SpeedPoint;
		skill.LeftText = TermDefinition.Instance.Skill;
		ability.LeftText = TermDefinition.Instance.Ability;
		
		cardImage.UnloadCardIllustAsset = true;
	}

	public void Open()
	{
		Utility.SetActiveRecursively(gameObject, true);
	}

	public void Close()
	{
		Utility.SetActiveRecursively(gameObject, false);
	}
	
	public void SetParams(int cardNumber, int? customAbilityId)
	{
		this.cardNumber = cardNumber;
		CardCharacterMaster cardMaster = GameModel.Current.Master.GetCardMaster(cardNumber);

		rarityIcon.Rarity = cardMaster.Rarity;
		cardName.Text = cardMaster.CharacterName;
		hp.RightText = cardMaster.BaseMaxHp.ToString();
		mp.RightText = cardMaster.BaseMaxMp.ToString();
		attack.RightText = cardMaster.BaseAttack.ToString();
		speed.RightText = cardMaster.BaseSpeed.ToString();
		destroy.RightText = cardMaster.BaseDestroy.ToString();
		move.RightText = cardMaster.BaseMove.ToString();

		SkillMaster skillMaster = GameModel.Current.Master.GetSkillMaster(cardMaster.SkillId);
		int skillLength = skillMaster.SkillName.Length;
		// Skill names of up to 8 characters use the large size (16 by default); a 9-character name
		// gets the small size (14).
		float characterSize = skillLength <= 8 ? LargeCharacterSize : smallCharacterSize;
		// A null skill level counts as 1, and that level is used for the skill text and both
		// illustrations.
		int cardLevel = cardMaster.SkillLevel ?? 1;
		skill.RightText = string.Format(TermDefinition.Instance.SkillText, skillMaster.SkillName, cardLevel);
		skill.SetCharacterSizeRightText(characterSize);

		// A custom ability id takes precedence over the card's own ability; with neither, the
		// ability shows the Random term.
		if (customAbilityId != null)
		{
			CardAbilityMaster abilityMaster = GameModel.Current.Master.GetAbilityMaster(customAbilityId.Value);
			ability.RightText = abilityMaster.AbilityName;
		} else if(cardMaster.AbilityId != null)
		{
			CardAbilityMaster abilityMaster = GameModel.Current.Master.GetAbilityMaster(cardMaster.AbilityId.Value);
			ability.RightText = abilityMaster.AbilityName;
		}else{
			ability.RightText = TermDefinition.Instance.Random;
		}
		cardImage.SetData(cardNumber, cardLevel, CardDetailIllust.IllustType.Detail);
		// The tap delegate is set only when tapping was enabled in Initialize, so otherwise the
		// full-screen illustration never opens from here.
		if (tapCardIllustEnable)
		{
			cardImage.SetTapDelegate(() =>
			                         {
				cardFullScreenImage.ShowFullScreenIllust(cardImage.IllustMaterial);
			});
			cardFullScreenImage.SetParams(cardNumber, cardLevel);
		}

		SimpleSprite sprite = Utility.GetComponent<SimpleSprite>(rarityIcon.gameObject);
		// The offset is half the name's text width plus half the icon width. For example, a name
		// width of 120 and an icon width of 20 put the icon at the name's x minus 70.
		float rarityX = cardName.GetWidth(cardName.Text) * 0.5f + (sprite.width * 0.5f);
		rarityIcon.transform.position = rarityIcon.transform.position.SetX(cardName.transform.position.x - rarityX);
	}

	public void OnCloseButton(ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			Close();
		}
	}

	public void OnDetailButton(ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			// Created once with no parent on the first tap and reused afterwards; it is opened
			// before SetParams receives the stored card number.
			if (cardSkillAddDetailCandidateListView == null) {
				cardSkillAddDetailCandidateListView = Utility.InstantiateGetComponent<CardSkillAddDetailCandidateListView>(null, cardSkillAddDetailCandidateListViewPrefab);
			}
			cardSkillAddDetailCandidateListView.Open ();
			cardSkillAddDetailCandidateListView.SetParams(cardNumber);
		}
	}
}
