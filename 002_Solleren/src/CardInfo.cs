/*
 * Fills the card detail panel for one card number. Start localizes the fixed labels, sets the six
 * element icons and wires both close buttons. SetData reads the card and skill master data and
 * writes them into the value fields, then hands the illustration to CardDetailIllust. The element
 * order fire, water, wind, earth, light, dark is shared between ElementIconUVs in Start and
 * BaseElementResistance in SetData. Changing it in one place would show resistances beside the
 * wrong icons. Closing deactivates the whole object, so the caller has to reactivate it to show
 * the panel again.
 */
using System;

using UnityEngine;

using Solleren.Extensions;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;

public class CardInfo : MonoBehaviour 
{
    [SerializeField]
    CardDetailIllust cardIllust;
    [SerializeField]
    SimpleSprite raritySprite;
    [SerializeField]
    SimpleSprite fireSprite;
    [SerializeField]
    SimpleSprite waterSprite;
    [SerializeField]
    SimpleSprite windSprite;
    [SerializeField]
    SimpleSprite earthSprite;
    [SerializeField]
    SimpleSprite lightSprite;
    [SerializeField]
    SimpleSprite darkSprite;
    [SerializeField]
    UIButton closeButton;
    [SerializeField]
    UIButton panelCloseButton;
    [SerializeField]
    SpriteText nameValue;
    [SerializeField]
    SpriteText hpLabel;
    [SerializeField]
    SpriteText mpLabel;
    [SerializeField]
    SpriteText attackLabel;
    [SerializeField]
    SpriteText destroyLabel;
    [SerializeField]
    SpriteText moveLabel;
    [SerializeField]
    SpriteText speedLabel;
    [SerializeField]
    SpriteText elementResistanceLabel;
    [SerializeField]
    SpriteText skillLabel;
    [SerializeField]
    SpriteText hpValue;
    [SerializeField]
    SpriteText mpValue;
    [SerializeField]
    SpriteText attackValue;
    [SerializeField]
    SpriteText destroyValue;
    [SerializeField]
    SpriteText moveValue;
    [SerializeField]
    SpriteText speedValue;
    [SerializeField]
    SpriteText fireValue;
    [SerializeField]
    SpriteText waterValue;
    [SerializeField]
    SpriteText windValue;
    [SerializeField]
    SpriteText earthValue;
    [SerializeField]
    SpriteText lightValue;
    [SerializeField]
    SpriteText darkValue;
    [SerializeField]
    SpriteText skillValue;
    [SerializeField]
    SpriteText titleText;

    /// <summary>
    /// Forwards to the illustration component, so the setting belongs to CardDetailIllust and not
    /// to this panel.
    /// </summary>
    public bool UnloadCardIllustAsset
    {
        get
        {
            return cardIllust.UnloadCardIllustAsset;
        }
        set
        {
            cardIllust.UnloadCardIllustAsset = value;
        }
    }

	/// <summary>
	/// Only the fixed labels and icons are set here; the per-card values come from SetData. For
	/// that reason the two can run in either order.
	/// </summary>
	void Start()
	{
        closeButton.Text = TermDefinition.Instance.Close;
        hpLabel.Text = TermDefinition.Instance.HP;
        mpLabel.Text = TermDefinition.Instance.MP;
        attackLabel.Text = TermDefinition.Instance.AttackPoint;
        destroyLabel.Text = TermDefinition.Instance.DestroyPower;
        moveLabel.Text = TermDefinition.Instance.MovePoint;
        speedLabel.Text = TermDefinition.Instance.SpeedPoint;
        elementResistanceLabel.Text = TermDefinition.Instance.Resistance;
        skillLabel.Text = TermDefinition.Instance.Skill;
        // Indices 0 to 5 must match the resistance indices used in SetData.
        fireSprite.SetUVs(Constants.ElementIconUVs[0]);
        waterSprite.SetUVs(Constants.ElementIconUVs[1]);
        windSprite.SetUVs(Constants.ElementIconUVs[2]);
        earthSprite.SetUVs(Constants.ElementIconUVs[3]);
        lightSprite.SetUVs(Constants.ElementIconUVs[4]);
        darkSprite.SetUVs(Constants.ElementIconUVs[5]);

        // Both the explicit close button and the panel-wide close button share one handler, so
        // either one hides the panel on tap.
        closeButton.SetInputDelegate(OnCloseButton);
        panelCloseButton.SetInputDelegate(OnCloseButton);
	}

    public void SetData(int cardNumber)
    {
        // Clears any previous title by passing an empty string.
        SetData(cardNumber, string.Empty);
    }

    public void SetData(int cardNumber, string title)
    {
        titleText.Text = title;

        var cardMaster = GameModel.Current.Master.GetCardMaster(cardNumber);

        // The rarity's Index() selects the entry in RarityIconUVs, so every rarity value needs an
        // entry there.
        raritySprite.SetUVs(Constants.RarityIconUVs[cardMaster.Rarity.Index()]);

        nameValue.Text = cardMaster.CharacterName;
        hpValue.Text = cardMaster.BaseMaxHp.ToString();
        mpValue.Text = cardMaster.BaseMaxMp.ToString();
        attackValue.Text = cardMaster.BaseAttack.ToString();
        speedValue.Text = cardMaster.BaseSpeed.ToString();
        destroyValue.Text = cardMaster.BaseDestroy.ToString();
        moveValue.Text = cardMaster.BaseMove.ToString();
        // Resistances are shown as plain percentages; a value of 20 is shown as "20%".
        fireValue.Text = string.Format("{0}%", cardMaster.BaseElementResistance[0]);
        waterValue.Text = string.Format("{0}%", cardMaster.BaseElementResistance[1]);
        windValue.Text = string.Format("{0}%", cardMaster.BaseElementResistance[2]);
        earthValue.Text = string.Format("{0}%", cardMaster.BaseElementResistance[3]);
        lightValue.Text = string.Format("{0}%", cardMaster.BaseElementResistance[4]);
        darkValue.Text = string.Format("{0}%", cardMaster.BaseElementResistance[5]);
        var skillMaster = GameModel.Current.Master.GetSkillMaster(cardMaster.SkillId);
        // A card with no skill level is shown and passed on as level 1, giving text such as
        // "<skill name> Lv.1".
        int skillLevel = cardMaster.SkillLevel != null ? cardMaster.SkillLevel.Value : 1;
        skillValue.Text = string.Format("{0} Lv.{1}", skillMaster.SkillName, skillLevel);
        // The illustration is keyed by the master's card number and the resolved skill level, in
        // the detail layout.
        cardIllust.SetData(cardMaster.CardNumber, skillLevel, CardDetailIllust.IllustType.Detail);
    }

    public void OnCloseButton(ref POINTER_INFO ptr)
    {
        // Other pointer events such as press or drag are ignored; only a completed tap closes the
        // panel.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Utility.SetActiveRecursively(this.gameObject, false);
        }
    }
}
