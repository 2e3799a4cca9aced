/*
 * List row that prints how many cards of each rarity remain in a box lot. SetParams copies the
 * four counts from the given BoxLot and formats each through the CardCount term, next to a fixed
 * remaining-cards label. The row shows a snapshot until SetParams is called again.
 */
using Solleren.TSS.RPC;
using UnityEngine;

public class BoxLotDisplayRarityRemainingCardListItem : MonoBehaviour {

    [SerializeField]
    private SpriteText remainingCardNumText;
    [SerializeField]
    private SpriteText rareCardNumText;
    [SerializeField]
    private SpriteText superRareCardNumText;
    [SerializeField]
    private SpriteText ultraRareCardNumText;
    [SerializeField]
    private SpriteText geruRareCardNumText;

    public void SetParams(BoxLot boxLot) {
        int rareCardCount = boxLot.RareCardCount;
        int superRareCardCount = boxLot.SuperRareCardCount;
        int ultraRareCardCount = boxLot.UltraRareCardCount;
        int geruRareCardCount = boxLot.GeruRareCardCount;
        this.remainingCardNumText.Text = TermDefinition.Instance.BoxLotResultRemainingText;
        this.rareCardNumText.Text = string.Format(TermDefinition.Instance.CardCount, rareCardCount);
        this.superRareCardNumText.Text = string.Format(TermDefinition.Instance.CardCount, superRareCardCount);
        this.ultraRareCardNumText.Text = string.Format(TermDefinition.Instance.CardCount, ultraRareCardCount);
        this.geruRareCardNumText.Text = string.Format(TermDefinition.Instance.CardCount, geruRareCardCount);
    }
}
