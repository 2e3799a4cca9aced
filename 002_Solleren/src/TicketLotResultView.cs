/*
 * Single-card result panel for a ticket lottery. Initialize sets the fixed labels and wires the
 * draw and close taps, so it must run before the buttons are used. SetParams stores the lot type,
 * kind and name, fills in the ticket usage, holder count, title and redraw label, then shows the
 * card's image, name, rarity and ability. The draw button asks the LotController to draw again
 * with the stored lot values, and the close button hides the panel.
 */
using UnityEngine;

using Solleren.Extensions;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Lot;

public class TicketLotResultView : MonoBehaviour
{
    [SerializeField]
    private CardDetailIllust cardImage;
    [SerializeField]
    private SpriteText cardName;
    [SerializeField]
    private SimpleSprite rarityIcon;

    [SerializeField]
    private SpriteText abilityHeader;
    [SerializeField]
    private SpriteText abilityEffect;
    [SerializeField]
    private SimpleSprite abilityRank;

    [SerializeField]
    private SpriteText cardGetMessage;

    [SerializeField]
    private SpriteText useCost;
    [SerializeField]
    private SpriteText cardInfoTitle;
    [SerializeField]
    private LotTicketSpriteView ticketIcon;
    [SerializeField]
    private SpriteText cardHolder;
    [SerializeField]
    private CommonUIButton drawButton;
    [SerializeField]
    private CommonUIButton closeButton;
    [SerializeField]
    private SimpleSprite newIcon;
    [SerializeField]
    private SpriteText newIconText;

    private LotController controller;

    /// <summary>
    /// Stored by SetParams and reused by the draw button for the next draw.
    /// </summary>
    private int lotType;
    private LotKind lotKind = LotKind.TicketLot;
    private string lotName = string.Empty;

    public void Initialize(LotController controller)
    {
        this.controller = controller;
        this.cardGetMessage.Text = TermDefinition.Instance.LotGetCardMessage;
        this.closeButton.Text = TermDefinition.Instance.Close;
        this.newIconText.Text = TermDefinition.Instance.New;
        this.drawButton.SetInputDelegate(OnDrawButton);
        this.closeButton.SetInputDelegate(OnCloseButton);
    }

    public void Open()
    {
        Utility.SetActiveRecursively(this.gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    public void SetParams(int lotType, LotKind lotKind, string lotName, int needTicket, DrawnLotCard card, Constants.TicketType ticketType, int beforeTicketNum, int newTicketNum)
    {       
        this.lotType = lotType;
        this.lotName = lotName;
        this.lotKind = lotKind;
        var count = GameModel.Current.Lot.LotInfo.HasCardCount;
        var max = GameModel.Current.Lot.MaxCardHolderNum;
        // The holder count gets a color markup prefix once it reaches the maximum. For example, 99
        // of 100 stays plain and 100 of 100 is tagged.
        var countText = count < max ? count.ToString() : "[#FF3C3C]" + count;
        this.useCost.Text = string.Format(TermDefinition.Instance.TicketConsumedText, beforeTicketNum, newTicketNum);
            this.cardHolder.Text = string.Format(TermDefinition.Instance.NowCardHolderText, countText, max);
        this.cardInfoTitle.Text = string.Format(TermDefinition.Instance.TicketLotResult, lotName);
        // The redraw label shows one draw and its ticket cost.
        this.drawButton.Text = string.Format(TermDefinition.Instance.TicketRedraw, 1, needTicket);
        ticketIcon.Type = ticketType;
        // Places the ticket icon just left of the usage text.
        SetIconPosition(useCost, ticketIcon.GetComponent<SimpleSprite>());
        // A null IsNew hides the new icon.
        Utility.SetActiveRecursively(this.newIcon.gameObject, card.IsNew ?? false);
        SetCardParams(card);
    }

    private void SetCardParams(DrawnLotCard card)
    {
        CardCharacterMaster cardMaster = GameModel.Current.Master.GetCardMaster(card.CardNumber);
        // A missing skill level falls back to 1.
        int skillLevel = cardMaster.SkillLevel ?? 1;
        this.cardImage.SetData(card.CardNumber, skillLevel, CardDetailIllust.IllustType.Detail);
        this.cardName.Text = cardMaster.CharacterName;

        // The rarity's index selects the icon UVs from the constant table.
        Rect rarityUV = Constants.RarityIconUVs[cardMaster.Rarity.Index()];
        this.rarityIcon.SetUVs(rarityUV);

        SetAbilityData(card.AbilityId);

        SetIconPosition(cardName, rarityIcon);
    }

    private void SetIconPosition(SpriteText text, SimpleSprite sprite)
    {
        Vector3 iconPos = sprite.transform.position;
        // Moves the icon's centre left by half the text width plus half the icon width, so its
        // right edge meets the left edge of centred text. For example, a 100-wide text and a
        // 20-wide icon shift it 60 to the left.
        float offset = text.GetWidth(text.Text) * 0.5f + sprite.width * 0.5f;
        iconPos.x = text.gameObject.transform.position.x - offset;
        sprite.transform.position = iconPos;
    }

    private void SetAbilityData(int abilityID)
    {
        var ability = GameModel.Current.Master.GetAbilityMaster(abilityID);
        this.abilityHeader.Text = TermDefinition.Instance.Ability + ":";

        // With no ability found, the rank icon and effect text keep their earlier contents.
        if (ability != null)
        {
            // Ranks share icons in pairs: ranks 1 and 2 use index 0, ranks 3 and 4 use index 1,
            // and so on.
            int rankUvIndex = (ability.AbilityRank - 1) / 2;
            this.abilityRank.SetUVs(Constants.AbilityRankIconUVs[rankUvIndex]);
            this.abilityEffect.Text = ability.AbilityName;
        }
    }

    private void OnDrawButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Draws again with the values from the last SetParams call.
            this.controller.DrawLotTicket(this.lotType, this.lotKind, this.lotName);
        }
    }
    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.Close();
        }
    }
}
