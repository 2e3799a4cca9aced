/*
 * Shows filtered picture-book cards in a slide scroll list, two cards per row. Initialize stores
 * the card-info callback and prepares the list. Each SetParams call clears the list, updates the
 * "registered/filtered" counter and sorts the filtered cards. It then starts a coroutine that adds
 * one row per frame. Cards missing from the registered numbers are shown as not existing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;

public class PictureBoxCardList : MonoBehaviour {

    [SerializeField]
    private CommonUISlideScrollList slideScrollList;

    [SerializeField]
    private SpriteText cardNum;

    [SerializeField]
    private SpriteText cardNumLabel;

    [SerializeField]
    private GameObject multiCardListItemPrefab;

    [SerializeField]
    private GameObject information;

    [SerializeField]
    private SpriteText informationText;

    private Action<int> openCardInfo;

    public void Initialize(Action<int> openCardInfo){
        this.openCardInfo = openCardInfo;
        cardNumLabel.Text = TermDefinition.Instance.PictureBoxFilteredCardNumberLabel;
        information.SetActiveSelf(false);
        slideScrollList.Initialize();
    }

    public void SetParams(List<int> cardNumbers, List<CardCharacterMaster> filteredCards){
        // Stops any MakeList still running from an earlier call, so its rows can't be added after
        // the list is cleared.
        StopAllCoroutines();
        slideScrollList.ClearList(true);
        // For example, 12 registered among 40 filtered cards shows "12/40".
        cardNum.Text = string.Format("{0}/{1}", cardNumbers.Count, filteredCards.Count);
        if(filteredCards.Count == 0){
            information.SetActiveSelf(true);
            informationText.Text = TermDefinition.Instance.PictureBoxNoResultOfFiltering;
            return;
        }else{
            information.SetActiveSelf(false);
        }

        // desc = -1 flips a key to descending: cards with HasBeenArousal set come first, then
        // higher Rarity, ascending IsMaterial and Element, then higher Cost and CardNumber.
        // List.Sort reorders the caller's list in place.
        int desc = -1;
        filteredCards.Sort((a,b) => Utility.MultiKeyCompareTo(new List<int>(){
            desc * a.HasBeenArousal.CompareTo(b.HasBeenArousal),
            desc * a.Rarity.CompareTo(b.Rarity),
            a.IsMaterial.CompareTo(b.IsMaterial),
            a.Element.CompareTo(b.Element),
            desc * a.Cost.CompareTo(b.Cost),
            desc * a.CardNumber.CompareTo(b.CardNumber)
        }));
        StartCoroutine(MakeList(filteredCards, cardNumbers));
    }

    /// <summary>
    /// Pairs consecutive cards into rows. For 5 cards the rows are (0,1), (2,3), and (4, bottom
    /// hidden). Yielding after each row spreads the instantiation over frames.
    /// </summary>
    IEnumerator MakeList(List<CardCharacterMaster> filtedCardMasterList, List<int> hasCardNumberList){
        int cardNumber = 0;
        int i = 0;
        while(i < filtedCardMasterList.Count){
            // The row is created without a parent and joins the list through AddItem below.
            var item = Utility.InstantiateGetComponent<NormalItemView>(null, multiCardListItemPrefab);
            Utility.SetActiveRecursively(item.gameObject, true);
            item.Initialize(openCardInfo, true);
            cardNumber = filtedCardMasterList[i].CardNumber;
            this.SetLineupCard(hasCardNumberList, item.LineupCardTop, cardNumber);
            ++i;
            if(i < filtedCardMasterList.Count){
                cardNumber = filtedCardMasterList[i].CardNumber;
                this.SetLineupCard(hasCardNumberList, item.LineupCardBottom, cardNumber);
                ++i;
            }else{
                item.LineupCardBottom.gameObject.SetActiveSelf(false);
            }
            slideScrollList.AddItem(item.gameObject);
            yield return null;
        }
    }

    private void SetLineupCard(List<int> hasCardNumbersList, LineupCard card, int cardNumber){
        // Registered cards get their full parameters. Any other card is only flagged as not
        // existing.
        if(hasCardNumbersList.Any(number => number == cardNumber)){
            card.SetParams(cardNumber);
        }else{
            card.IsExist = false;
        }
    }

    public void Open(){
    }

    public void Close(){
    }
}
