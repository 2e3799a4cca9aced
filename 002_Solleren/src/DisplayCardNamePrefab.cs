/*
 * Looks up a card by number in the master data, then shows its character name after a fixed
 * bracketed prefix and the icon for its rarity.
 */
using Solleren.Extensions;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class DisplayCardNamePrefab : MonoBehaviour
{
    [SerializeField] 
    private SimpleSprite rarityRank;
    [SerializeField] 
    private SpriteText cardName;

    public void SetData(int cardNumber)
    {
        var card = GameModel.Current.Master.GetCardMaster(cardNumber);
        cardName.Text = "[#24162A]" + card.CharacterName;
        rarityRank.SetUVs(Constants.RarityIconUVs[card.Rarity.Index()]);
    }
}
