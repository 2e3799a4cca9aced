/*
 * Lets the player fill a limited number of deck slots by dragging cards from a DeckView list. The
 * slots are spread over pages of five CardSelectorPanel instances, and the prev and next buttons
 * flip between them. Begin must be called first: it builds the pages and the jagged deckStruct
 * slot grid, starts the DeckView with a tap callback, places the initial cards, and then sets
 * initialized so that Update may run. Each frame, Update asks DeckView whether a card was dropped.
 * A card moved out of a slot goes to ChangeCardFromDeck, and a card dragged from the list goes to
 * SetCardInDeck. Both update deckStruct through DeckView, mirror the slot object into the visible
 * panel and refresh the count text, while placed ids are read back with GetDeckSetCardIds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class CardSelectorDeckView : EventDrivenBehavior
{
    [SerializeField]
    private UIButton backButton;
    [SerializeField]
    private UIButton finishButton;
    [SerializeField]
    private UIButton sortButton;
    [SerializeField]
    private UIButton moveUnionButton;
    [SerializeField]
    private GameObject deckViewGameObject;
    [SerializeField]
    private GameObject selectedCardsArea;
    [SerializeField]
    private UIButton nextButton;
    [SerializeField]
    private UIButton prevButton;

    [SerializeField]
    private GameObject cardPanelPrefab;

    [SerializeField]
    private SpriteText titleDeck;
    [SerializeField]
    private SpriteText cardCount;
    [SerializeField]
    private GameObject navigationBalloon;

    public string TitleText
    {
        set { titleDeck.Text = value; }
        get { return titleDeck.Text; }
    }

    public string CardCountText { get; set; }

    public string BalloonText
    {
        set
        {
            // The label is looked up among the balloon's children on every get and set.
            SpriteText balloonLabel = navigationBalloon.GetComponentInChildren<SpriteText>();
            balloonLabel.Text = value;
        }
        get
        {
            SpriteText balloonLabel = navigationBalloon.GetComponentInChildren<SpriteText>();
            return balloonLabel.Text;
        }
    }

    public string UnSettableCardMessage { get; set; }

    private List<CardSelectorPanel> cardPanelComponents;
    /// <summary>
    /// Indexed as [page][slot]. Every page holds five entries even when the last page has fewer
    /// usable slots, and an entry whose gameObject is null is an empty slot.
    /// </summary>
    private DeckView.DeckStruct[][] deckStruct;
    private DeckView deckView;
    private Action backDelegate;
    private Action finishDelegate;
    /// <summary>
    /// Card limit counted across all pages. Slots whose global index (page * 5 + slot) reaches it
    /// are drawn unavailable and refuse drops.
    /// </summary>
    private int availableSlots;
    private CardDetailViewStatus viewStatus;
    private bool initialized;
    /// <summary>
    /// The page currently shown. Update, drops, the balloon and the prev and next button states act
    /// on this page only.
    /// </summary>
    private int _panelIndex;

    private List<CardCharacterMaster.CardTypeEnum> unSettableCardTypesInDeck = new List<CardCharacterMaster.CardTypeEnum>();
    public List<CardCharacterMaster.CardTypeEnum> UnSettableCardTypesInDeck { get { return unSettableCardTypesInDeck; } }

    private const int panelMaxItem = 5;

    private void Start()
    {
        // Next and prev use SetInputDelegate, which replaces their handler, while the other
        // buttons use AddInputDelegate and keep any handlers already attached.
        nextButton.SetInputDelegate(OnPressNext);
        prevButton.SetInputDelegate(OnPressPrev);
        sortButton.AddInputDelegate(OnPressSortButton);
        backButton.AddInputDelegate(OnPressReturn);
        finishButton.AddInputDelegate(OnFinishButton);

        sortButton.Text = TermDefinition.Instance.Sort;
        backButton.Text = TermDefinition.Instance.Back;
        finishButton.Text = TermDefinition.Instance.Done;

        if (moveUnionButton != null)
        {
            moveUnionButton.AddInputDelegate(OnMoveUnionButton);
            moveUnionButton.Text = string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Card + "\n" + TermDefinition.Instance.Union);
        }
    }

    private void Initialize()
    {
        // deckView is first assigned here, so Begin must run Initialize before using deckView.
        deckView = deckViewGameObject.GetComponent<DeckView>();

        cardPanelComponents = new List<CardSelectorPanel>();

        // Ceiling division: with availableSlots 12, (12 + 4) / 5 gives 3 pages and 15 slots, of
        // which slots 12 to 14 are unavailable. With availableSlots 0 no page is made and
        // cardPanelComponents[0] below throws, so at least one slot is required.
        int panelNum = (availableSlots + panelMaxItem - 1) / panelMaxItem;
        Vector3 p = new Vector3(selectedCardsArea.transform.position.x, selectedCardsArea.transform.position.y, selectedCardsArea.transform.position.z);
        int panelAvailableSlots = availableSlots;

        deckStruct = new DeckView.DeckStruct[panelNum][];

        for (int k = 0; k < panelNum; k++)
        {

            CardSelectorPanel item = CreateCardPanels();
            item.Create(k);
            cardPanelComponents.Add(item);
            deckStruct[k] = new DeckView.DeckStruct[panelMaxItem];

            for (int i = 0; i < panelMaxItem; ++i)
            {
                deckStruct[k][i] = new DeckView.DeckStruct();
                deckStruct[k][i].posIndex = i;
                // Centres the five slots on the area: slot 0 sits two spacings to the left, slot 2
                // on the area and slot 4 two spacings to the right. The first page's spacing is
                // used for every page.
                p.x = (i - 2) * cardPanelComponents[0].ItemSpacingX + selectedCardsArea.transform.position.x;
                deckStruct[k][i].targetPos = p;
                var maxItem = (k * panelMaxItem) + i < availableSlots;
                // Each slot starts with an empty placeholder object. The flag is true when the
                // global index is below availableSlots; for example, page 2 slot 2 is index 12,
                // which is unavailable when availableSlots is 12.
                cardPanelComponents[k].AddItem(new GameObject(), maxItem);
            }
            panelAvailableSlots -= panelMaxItem;
        }

        // Panels are created inactive, so only the first page shows at start; the others appear
        // through the transitions in OnPressNext and OnPressPrev.
        Utility.SetActiveRecursively(cardPanelComponents[0].gameObject, true);
        _panelIndex = 0;
        UpdatePanelButton();
    }

    // availableSlots デッキにセットできる上限枚数
    // initialCardIds デッキ初期表示
    // back バックボタン押下
    // finish 決定ボタン押下
    public void Begin(DeckView.DeckType deckType, CardModelBase cardModel, SortConfig sortConf, int availableSlots
            , List<int> initialCardIds, CardDetailViewStatus viewStatus, Action back, Action finish)
    {
        this.availableSlots = availableSlots;
        this.viewStatus = viewStatus;

        Initialize();

        backDelegate = back;
        finishDelegate = finish;
        deckView.SortConf = sortConf;
        deckView.BeginDeckView(deckType, cardModel, null, OnTapCardCallBack);
        // Runs after BeginDeckView because cards are placed through deckView.CreateDeckCard.
        InitializeDeckCard(initialCardIds);

        // Set last so that Update does nothing until deckStruct and the panels exist.
        initialized = true;
    }

    /// <summary>
    /// マトリックスがタップされた時に呼び出されます
    /// </summary>
    /// <param name="cardId"></param>
    private void OnTapCardCallBack(int cardId)
    {
        deckView.ShowCardDetailFromCardSelector(cardId, viewStatus);
    }

    private void Update()
    {
        if (!initialized)
        {
            return;
        }

        DeckView.DeckStruct[] currentCardPanelDeckStruct = deckStruct[_panelIndex];
        for (int i = 0; i < currentCardPanelDeckStruct.Length; i++)
        {
            DeckView.DeckStruct deck = currentCardPanelDeckStruct[i];
            if (deckView.isDrop(deck))
            {
                ChangeCardFromDeck(currentCardPanelDeckStruct, i);
            }
        }

        // The no-argument check covers a card dragged from the list rather than from a slot.
        if (deckView.isDrop() == true)
        {
            SetCardInDeck(deckView.GetCardListDragCard());
        }
    }

    private void InitializeDeckCard(List<int> cardIds)
    {
        if (cardIds != null)
        {
            int count = 0;
            for (int i = 0; i < cardPanelComponents.Count; i++)
            {
                DeckView.DeckStruct[] deckList = deckStruct[i];
                for (int j = 0; j < deckList.Length; j++)
                {
                    // Ids fill the slots in list order, page by page and left to right, and ids
                    // beyond the last slot are not placed. For 7 ids, page 0 takes the first five
                    // and page 1 takes slots 0 and 1.
                    if (count < cardIds.Count)
                    {
                        int? cardId = cardIds[count++];
                        Vector3 pos = deckList[j].targetPos;
                        deckView.CreateDeckCard(cardId.Value, deckList[j], pos);
                        cardPanelComponents[i].ChangeItem(j, deckList[j].gameObject);
                    }
                }
            }
        }
        UpdateDeckTexts();
    }

    private void UpdateDeckTexts()
    {
        var deckSetCardNum = this.GetDeckSetCardNum();
        // The balloon shows only while the current page holds no card, because IsDeckSet looks at
        // that page alone.
        Utility.SetActiveRecursively(navigationBalloon, !IsDeckSet());
        // CardCountText is used as a format string with the placed card total as argument 0 and
        // availableSlots as argument 1, so it must be set before Begin.
        cardCount.Text = string.Format(CardCountText, deckSetCardNum, availableSlots);
    }

    /// <summary>
    /// CardPanelPrefabを生成しselectorPanelに追加する
    /// </summary>
    private CardSelectorPanel CreateCardPanels()
    {
        GameObject obj = Instantiate(cardPanelPrefab) as GameObject;
        CardSelectorPanel cardPanels = obj.GetComponent<CardSelectorPanel>();
        obj.transform.parent = selectedCardsArea.transform;
        obj.transform.localPosition = new Vector3(0, 0, 0);
        Utility.SetActive(obj, false);
        return cardPanels;
    }

    private bool IsTransitioning()
    {
        return false;
    }

    private void OnPressNext(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && !IsTransitioning())
        {
            if (_panelIndex < cardPanelComponents.Count - 1)
            {
                // The current page slides out and the next one slides in before the index moves,
                // so both transitions use the old index.
                cardPanelComponents[_panelIndex].GetPanel().StartTransition(UIPanelManager.SHOW_MODE.SELECTIVE_OUT);
                if (_panelIndex + 1 < cardPanelComponents.Count)
                {
                    cardPanelComponents[_panelIndex + 1].GetPanel().StartTransition(UIPanelManager.SHOW_MODE.SELECTIVE_IN);
                }
                ++_panelIndex;
            }
            UpdatePanelButton();
        }
    }

    private void OnPressPrev(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && !IsTransitioning())
        {
            if (_panelIndex > 0)
            {
                cardPanelComponents[_panelIndex].GetPanel().StartTransition(UIPanelManager.SHOW_MODE.BACK_OUT);
                if (_panelIndex - 1 >= 0)
                {
                    cardPanelComponents[_panelIndex - 1].GetPanel().StartTransition(UIPanelManager.SHOW_MODE.BACK_IN);
                }
                --_panelIndex;
            }
            UpdatePanelButton();
        }
    }

    private void UpdatePanelButton()
    {
        // With 3 pages, next is disabled on page 2 and prev is disabled on page 0. Texts are
        // refreshed too, because the balloon depends on the page.
        nextButton.controlIsEnabled = (_panelIndex < cardPanelComponents.Count - 1);
        prevButton.controlIsEnabled = (_panelIndex > 0);
        UpdateDeckTexts();
    }

    private bool IsSlotAvailable(int index)
    {
        // Converts a slot on the current page to a global index: page 1 slot 3 is 8, which is
        // accepted only when availableSlots is at least 9.
        return _panelIndex * panelMaxItem + index < availableSlots;
    }

    public void SetCardInDeck(GameObject dragCardPrefab)
    {
        int index;
        DeckView.DeckStruct[] currentCardPanelDeckStruct = deckStruct[_panelIndex];
        int? cardId = dragCardPrefab.GetComponent<CardThumbnailView>().CardId;
        var cardGetMode = GameModel.Current.Card.Cards.GetCardAndMaster(cardId.Value);
        var cardMaster = cardGetMode.Master;
        bool isSetable = !UnSettableCardTypesInDeck.Any(t => (int)t == cardMaster.CardType);
        // isBehindDeck gives the slot of the current page that the card lies over. A drop outside
        // the slots or onto an unavailable slot places nothing.
        if (deckView.isBehindDeck(dragCardPrefab, currentCardPanelDeckStruct, out index) && IsSlotAvailable(index))
        {
            if (isSetable)
            {
                deckView.OverrideDeck(dragCardPrefab, currentCardPanelDeckStruct[index]);
                cardPanelComponents[_panelIndex].ChangeItem(index, currentCardPanelDeckStruct[index].gameObject);
            }
            else
            {
                // A refused card is simply dropped, unless a message is set, in which case an OK
                // dialog shows it.
                if (UnSettableCardMessage != null)
                {
                    GameModel.Current.ShowDialog(UnSettableCardMessage,
                        new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok,
                            delegate
                            {
                                GameModel.Current.CloseDialog();
                            }, null), null);
                }

            }
        }

        // DragEnd and the text refresh run whatever the outcome, so the drag state clears even
        // when the drop is rejected.
        deckView.DragEnd();
        UpdateDeckTexts();
    }

    private void ChangeCardFromDeck(DeckView.DeckStruct[] deckStructList, int index)
    {
        int update;
        DeckView.DeckStruct dragCard = deckStructList[index];
        // The source slot's panel item is emptied first. If the card lands in another slot it is
        // attached there below; otherwise it leaves the deck.
        cardPanelComponents[_panelIndex].ChangeItem(index, new GameObject());

        if (deckView.isBehindDeck(dragCard.gameObject, deckStructList, out update) && IsSlotAvailable(update))
        {
            deckView.ChangeDeck(deckStructList, index, update, dragCard.gameObject.transform.position);
            cardPanelComponents[_panelIndex].ChangeItem(update, deckStruct[_panelIndex][update].gameObject);
        }
        else
        {
            deckView.RemoveCard(dragCard);
        }

        deckView.DragEnd();
        UpdateDeckTexts();
    }

    private int GetCardId(GameObject card)
    {
        CardThumbnailView view = card.GetComponent<CardThumbnailView>();
        return (int)view.CardId;
    }

    public int GetDeckSetCardNum()
    {
        int setCard = 0;
        // Counts filled slots on every page, not only the visible one.
        foreach (DeckView.DeckStruct[] deckList in deckStruct)
        {
            foreach (DeckView.DeckStruct deck in deckList)
            {
                if (deck.gameObject != null)
                {
                    ++setCard;
                }
            }
        }
        return setCard;
    }

    public List<int> GetDeckSetCardIds()
    {
        var list = new List<int>();
        // Ids come out page by page with empty slots skipped, so gaps in the deck do not appear in
        // the list.
        foreach (DeckView.DeckStruct[] deckList in deckStruct)
        {
            foreach (DeckView.DeckStruct deck in deckList)
            {
                if (deck.gameObject != null)
                {
                    list.Add(GetCardId(deck.gameObject));
                }
            }
        }
        return list;
    }

    private bool IsDeckSet()
    {
        var deckStructList = deckStruct[_panelIndex];
        foreach (DeckView.DeckStruct deck in deckStructList)
        {
            if (deck.gameObject != null)
            {
                return true;
            }
        }
        return false;
    }

    private void OnPressReturn(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (backDelegate != null)
            {
                // Both callbacks come from Begin. A null callback makes the tap do nothing.
                backDelegate();
            }
        }
    }

    private void OnFinishButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (finishDelegate != null)
            {
                finishDelegate();
            }
        }
    }

    private void OnPressSortButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            deckView.CreateSortDialog(null);
        }
    }

    private void OnMoveUnionButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("Union", true, "AnimationScreen");
        }
    }
}
