/*
 * Shows the player's cards as a paged grid and turns taps and drags on the thumbnails into
 * callbacks. BeginCardListView sets mode flags from the deck type and builds a CardListViewModel
 * over the card model. It subscribes to page changes and then draws the first page. Each page
 * change fills the panel for that page from the view model's current items and brings that panel
 * in. Thumbnails come from two pools, one for even pages and one for odd pages. Pointer input goes
 * through the shared CardInput: drags start the deck drag callback, and taps report the card id.
 * PageItems is the read-only window over the card list that one page shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.ViewModels;

public class CardListView : GameEventDrivenBehavior
{
    [SerializeField]
    UIPanelManager cardPanelManager;
    [SerializeField]
    GameObject cardThumbnailPrefab;
    [SerializeField]
    GameObject cardPanelPrefab;
    [SerializeField]
    UIButton panelNextButton;
    [SerializeField]
    UIButton panelPrevButton;
    [SerializeField]
    UIButton panelLastButton;
    [SerializeField]
    UIButton panelFirstButton;
    [SerializeField]
    SpriteText CardCountText;
    [SerializeField]
    SpriteText PageCountText;
    [SerializeField]
    GameObject navigationBalloon;
    /// <summary>
    /// Cards per page; it sets the view model's page size and bounds the tutorial scan.
    /// </summary>
    [SerializeField]
    int pageItem = 10;
    CardModelBase cardModel;

    /// <summary>
    /// Even pages use list A and odd pages use list B, so two adjacent pages never share thumbnail
    /// objects.
    /// </summary>
    List<CardThumbnailView> cardThumbnailListA = new List<CardThumbnailView>();
    List<CardThumbnailView> cardThumbnailListB = new List<CardThumbnailView>();
    CardInput cardInput;
    bool _cardlistEnable = false;
    List<CardPanel> _cardPanelComponent;
    /// <summary>
    /// Panels are created on access for any pages not yet backed by a panel, so growth in PageNum
    /// adds panels.
    /// </summary>
    private List<CardPanel> CardPanelComponent
    {
        get
        {
            if (_cardPanelComponent == null)
            {
                _cardPanelComponent = new List<CardPanel>();
            }
            // If PageNum is 3 and one panel exists, panels for pages 1 and 2 are created here,
            // each passed its page index.
            for (int i = _cardPanelComponent.Count; i < ViewModel.PageNum; i++) CreateCardPanels().Create(i);
            return _cardPanelComponent;
        }
    }

    /// <summary>
    /// Adds to _cardPanelComponent directly, so it depends on the getter having created that list
    /// first. New panels are placed under the panel manager and start inactive.
    /// </summary>
    CardPanel CreateCardPanels()
    {
        GameObject obj = Instantiate(cardPanelPrefab) as GameObject;
        var cardPanel = obj.GetComponent<CardPanel>();
        _cardPanelComponent.Add(cardPanel);
        obj.transform.parent = cardPanelManager.transform;
        obj.transform.localPosition = new Vector3(0, 0, -0.1f);
        cardPanelManager.AddChild(obj);
        Utility.SetActiveRecursively(obj, false);
        return cardPanel;
    }

    public delegate void CardDragStartDelegate(GameObject gameObject);
    CardDragStartDelegate deckCardDragStartFunc;
    System.Action<int> OnTapCard;

    bool _initialized = false;
    bool isFlick;

    void Update()
    {
        // Nothing is ready before BeginCardListView has run.
        if (!_initialized)
        {
            return;
        }

        UpdateFlick();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        cardPanelManager = null;
        cardThumbnailPrefab = null;
        cardPanelPrefab = null;
        panelNextButton = null;
        panelPrevButton = null;
        panelLastButton = null;
        panelFirstButton = null;
        CardCountText = null;
        PageCountText = null;
        navigationBalloon = null;
        cardModel = null;
        cardInput = null;
    }

    void Initialize()
    {
        _cardlistEnable = true;
        Utility.SetActiveRecursively(this.gameObject, true);

        // The balloon is given its text here but stays hidden until RefreshCardList finds that no
        // card remains.
        if (navigationBalloon != null)
        {
            SpriteText text = navigationBalloon.GetComponentInChildren<SpriteText>();
            if (text)
            {
                text.Text = TermDefinition.Instance.SortTargetNotFound;
            }
            Utility.SetActiveRecursively(navigationBalloon, false);
        }
    }

    bool _isUnion;
    bool _isDuel;
    bool _isChainDuel;
    bool _isTakeOver;
    bool _isWarCardSelector;
    bool _isWarDeck;

    /// <summary>
    /// Each flag is true for exactly one deck type, and the flags decide the view model options,
    /// the count text and the thumbnail options. Initialize, the button wiring and Dismiss all run
    /// before the view model exists.
    /// </summary>
    public void BeginCardListView(CardModelBase cardModel, DeckView.DeckType type, CardDragStartDelegate func, CardInput input, System.Action<int> onTapCard)
    {
        _isDuel = (type == DeckView.DeckType.DUEL);
        _isChainDuel = (type == DeckView.DeckType.CHAIN_DUEL);
        _isUnion = (type == DeckView.DeckType.UNION);
        _isTakeOver = (type == DeckView.DeckType.CARD_SELECTOR);
        _isWarCardSelector = (type == DeckView.DeckType.WAR_CARD_SELECTOR);
        _isWarDeck = (type == DeckView.DeckType.WARDECK);

        Initialize();
        this.cardModel = cardModel;
        cardInput = input;
        deckCardDragStartFunc = func;
        OnTapCard = onTapCard;

        InitializeButton();
        cardPanelManager.Dismiss();
        _initialized = true;

        ViewModel = new CardListViewModel(pageItem, cardModel);
        ViewModel.Source = cardModel.Cards;
        // The troop bonus is left out only for CARD_SELECTOR. Troop counts are hidden for duel,
        // chain duel and card selector. HP and morale are not reflected for duel, chain duel and
        // war card selector.
        ViewModel.SetIsIncludeTroopBonus(!_isTakeOver);
        ViewModel.SetIsShowTroopCount(!_isDuel && !_isChainDuel && !_isTakeOver);
        ViewModel.SetFlagsThatReflectsHPStatus(!_isDuel && !_isChainDuel && !_isWarCardSelector);
        ViewModel.SetFlagsThatReflectsMoraleStatus(!_isDuel && !_isChainDuel && !_isWarCardSelector);

        SetGame(GameModel.Current);
        ViewModel.PageIndexChanged += OnPageIndexUpdated;
        // The page-change subscription is registered for removal along with the component's other
        // disposables.
        AddDisposable(() =>
        {
            ViewModel.PageIndexChanged -= OnPageIndexUpdated;
        });

        // Draws the current page and sets the button states once, without waiting for a page
        // change.
        OnPageIndexUpdated();
    }

    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        model.Card.Cards.Updated += OnUpdatedCards;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        model.Card.Cards.Updated -= OnUpdatedCards;
    }

    private void OnUpdatedCards(EntitySet<Solleren.TSS.RPC.CardCharacter>.EntitySetUpdateType type, IEnumerable<Solleren.TSS.RPC.CardCharacter> cards)
    {
        // Every kind of update replaces the source with the full current card set.
        ViewModel.Source = cardModel.Cards;
    }

    public void UpdateCardListViewPanel()
    {
        ViewModel.Source = cardModel.Cards;
    }

    public CardListViewModel ViewModel { get; private set; }

    void UpdateData()
    {
        var pageItems = ViewModel.CurrentPageItems;
        // For example, pages 0 and 2 take list A, and pages 1 and 3 take list B.
        var thumbnailList = ViewModel.PageIndex % 2 == 0 ? cardThumbnailListA : cardThumbnailListB;
        // Reading the property first creates any missing panels, so the index is valid as long as
        // PageIndex is below PageNum.
        var panel = CardPanelComponent[ViewModel.PageIndex];

        UpdatePageData(pageItems, thumbnailList, panel);

        string cardCountTextStr = string.Empty;
        if (!_isTakeOver && !_isWarCardSelector)
        {
            string cardLabel = _isWarDeck ? TermDefinition.Instance.CardsSelected : TermDefinition.Instance.NumberOfCards;
            // Gives "<label>  12/50" for 12 cards out of a maximum of 50. The card selector and
            // war card selector modes leave this text empty.
            cardCountTextStr = string.Format("{0:s}  {1:d}/{2:d}", cardLabel, cardModel.Cards.Count(), cardModel.MaxCardNum);
        }

        CardCountText.Text = cardCountTextStr;
        // The index starts at zero, so the first of three pages shows "1/3".
        PageCountText.Text = TermDefinition.Instance.NumberOfPage + "  " + (ViewModel.PageIndex + 1) + "/" + ViewModel.PageNum;
    }

    private void UpdatePageData(PageItems pageItems, List<CardThumbnailView> thumbnailList, CardPanel panel)
    {
        // Thumbnails are reused by index; one is created only for an index the list does not
        // hold yet.
        panel.RemoveAll();

        for (int i = 0; i < pageItems.Count; i++)
        {
            var item = pageItems[i];
            CardThumbnailView component = null;
            if (i >= thumbnailList.Count)
            {
                component = CreateCardThumbnail();
                thumbnailList.Add(component);
            }
            else
            {
                component = thumbnailList[i];
            }

            // Each thumbnail is added to the panel before its data is set. Pooled thumbnails
            // beyond this page's count are left as they are.
            panel.AddItem(component.gameObject);

            // The third flag is always true, and the last two are false in duel and card selector
            // modes.
            component.SetData(item,
                _isUnion,
                true,
                !(_isDuel || _isTakeOver),
                !(_isDuel || _isTakeOver));
            component.isDeckSet = item.IsDeckSet;
        }
    }

    /// <summary>
    /// Returns the grid position of the first card on the current page that can be trained and is
    /// not already training, or null when there is none.
    /// </summary>
    public Vector3? GetTutorialTrainableCardPosition()
    {
        var pageItems = ViewModel.CurrentPageItems;

        for (var i = 0; i < pageItems.Count; i++)
        {
            var item = pageItems[i];
            var index = i;
            var cardId = item.Card.CardId;

            if (index < pageItem)
            {
                bool isTrainable = cardModel.TroopQueue.CanTrain(cardId);
                bool isTraining = cardModel.TroopQueue.CheckTraining(cardId);

                if (isTrainable && !isTraining)
                {
                    var basePos = GetSelectableCardPosition(index);
                    return basePos;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Each index moves 65 right of the origin (-166, 136, -11). Index 2 gives (-36, 136, -11), and
    /// a null index returns the origin unchanged.
    /// </summary>
    static Vector3 GetSelectableCardPosition(int? index)
    {
        var targetPos = new Vector3(-166,136,-11);
        var tmpPos = targetPos;

        if (index != null)
        {
            tmpPos.x += 65 * index.Value;
            if ((index.Value + 1) % 5 == 0)
            {
                tmpPos.x = targetPos.x;
                tmpPos.y -= 95;
            }
        }

        return tmpPos;
    }

    /// <summary>
    /// Only the input delegate is wired here; the thumbnail is placed when UpdatePageData adds it
    /// to a panel.
    /// </summary>
    public CardThumbnailView CreateCardThumbnail()
    {
        GameObject obj = Instantiate(cardThumbnailPrefab) as GameObject;
        var component = obj.GetComponent<CardThumbnailView>();
        var button = obj.GetComponentInChildren<UIButton>();
        button.SetInputDelegate(OnCardInput);
        return component;
    }

    void DisableCardThumbnailList()
    {
        foreach (var thumb in cardThumbnailListA)
        {
            Utility.SetActiveRecursively(thumb.gameObject, false);
        }
        foreach (var thumb in cardThumbnailListB)
        {
            Utility.SetActiveRecursively(thumb.gameObject, false);
        }
    }


    /// <summary>
    /// Empties every panel and hides both thumbnail pools before redrawing. With a card id, the
    /// base card is given to the view model. In BaseSkillId sort mode, the list keeps other cards
    /// that share one of the base card's skills; in other modes it keeps every card except the
    /// base. That list decides only whether the balloon is shown; the page itself is drawn from the
    /// view model by UpdateData.
    /// </summary>
    public void RefreshCardList(int? cardId)
    {
        RemoveAllCardList();
        DisableCardThumbnailList();

        IEnumerable<Solleren.TSS.RPC.CardCharacter> cardCharacterList = cardModel.Cards;

        if (cardId != null)
        {
            var baseCard = cardModel.Cards.GetById(cardId.Value);
            ViewModel.BaseCard = baseCard;
            bool isBaseSkillIdSort = ViewModel.OrderSetting.Type == SortOrderType.BaseSkillId;

            List<Solleren.TSS.RPC.CardCharacter> cardCharacterListBuf = new List<Solleren.TSS.RPC.CardCharacter>();
            if (isBaseSkillIdSort)
            {
                // 元になるカードと同じスキルを持ったカードのみ表示する
                foreach (var card in cardCharacterList)
                {
                    if (card.CardId == cardId.Value)
                    {
                        continue;
                    }
                    if (IsContainedBaseSkillId(cardId.Value, card))
                    {
                        cardCharacterListBuf.Add(card);
                    }
                }
            }
            else
            {
                // それ以外は選択中のカード以外を表示する
                foreach (var card in cardCharacterList)
                {
                    if (card.CardId != cardId.Value)
                    {
                        cardCharacterListBuf.Add(card);
                    }
                }
            }

            cardCharacterList = cardCharacterListBuf;
        }

        if (navigationBalloon != null)
        {
            // When the base card is the only card left after filtering, the count is 0 and the
            // balloon is shown.
            Utility.SetActiveRecursively(navigationBalloon, cardCharacterList.Count() == 0);
        }

        UpdateData();
    }


    /// <summary>
    /// Returns true on the first skill id the two cards share, and false when either skill list is
    /// empty.
    /// </summary>
    private bool IsContainedBaseSkillId(int baseCardId, Solleren.TSS.RPC.CardCharacter checkCard)
    {
        var baseCard = cardModel.Cards.GetById(baseCardId);

        foreach (var baseSkill in baseCard.Skill)
        {
            foreach (var checkSkill in checkCard.Skill)
            {
                if (checkSkill.SkillId == baseSkill.SkillId)
                {
                    return true;
                }
            }
        }

        return false;
    }


    /// <summary>
    /// A card can have a thumbnail in either pool, so both are checked. The view model is updated
    /// once for each thumbnail found, or directly when no thumbnail shows the card.
    /// </summary>
    public void LockCard(int cardId, bool isDeckSet)
    {
        Action<CardThumbnailView> setLock = (component) =>
        {
            if (component == null)
            {
                return;
            }
            component.isDeckSet = isDeckSet;
            ViewModel.SetIsDeckSet(cardId, isDeckSet);
        };

        var fromA = cardThumbnailListA.FirstOrDefault(x => x.CardId == cardId);
        var fromB = cardThumbnailListB.FirstOrDefault(x => x.CardId == cardId);
        if (fromA != null || fromB != null)
        {
            setLock(fromA);
            setLock(fromB);
        }
        else
        {
            // 画面外の情報を更新するとき
            ViewModel.SetIsDeckSet(cardId, isDeckSet);
        }
    }

    int GetCardId(GameObject card)
    {
        CardThumbnailView component = card.GetComponent<CardThumbnailView>();
        // Reading Value throws when the thumbnail holds no card id.
        return component.CardId.Value;
    }

    Solleren.TSS.RPC.CardCharacter GetCardCharacter(GameObject card)
    {
        int cardId = GetCardId(card);
        return cardModel.Cards.FirstOrDefault(c => c.CardId == cardId);
    }

    void OnCardInput(ref POINTER_INFO ptr)
    {
        if (isFlick)
        {
            return;
        }

        if (!_cardlistEnable)
        {
            return;
        }
        // The touched object is the button; its parent holds the CardThumbnailView, the same
        // lookup CardInput uses. START, RELEASE and NO_CHANGE cause no action here.
        CardInput.CARD_INPUT inputState = cardInput.OnCardInput(ref ptr);
        switch (inputState)
        {
            case CardInput.CARD_INPUT.DRAG:
                GameObject obj = ptr.targetObj.gameObject.transform.parent.gameObject;

                var component = obj.GetComponent<CardThumbnailView>();
                // Locked cards do not start a deck drag.
                if (!component.isLocked)
                {
                    deckCardDragStartFunc(obj);
                }

                break;
            case CardInput.CARD_INPUT.TAP:
                int cardId = GetCardId(ptr.targetObj.gameObject.transform.parent.gameObject);
                if (OnTapCard != null)
                {
                    OnTapCard(cardId);
                }
                break;
        }
    }

    void RemoveAllCardList()
    {
        // Going through the property may create missing panels before they are emptied.
        foreach (var panel in CardPanelComponent) panel.RemoveAll();
    }

    public void CardlistEnable(bool isEnable)
    {
        _cardlistEnable = isEnable;
    }

    #region page
    void InitializeButton()
    {
        panelNextButton.SetInputDelegate(OnPressNext);
        panelPrevButton.SetInputDelegate(OnPressPrev);
        panelLastButton.SetInputDelegate(OnPressLast);
        panelFirstButton.SetInputDelegate(OnPressFirst);
    }

    void UpdateButtonState()
    {
        // Next and Last share CanPageRight, while Prev and First share CanPageLeft.
        panelNextButton.controlIsEnabled = ViewModel.CanPageRight;
        panelPrevButton.controlIsEnabled = ViewModel.CanPageLeft;
        panelLastButton.controlIsEnabled = ViewModel.CanPageRight;
        panelFirstButton.controlIsEnabled = ViewModel.CanPageLeft;
    }

    void OnPressNext(ref POINTER_INFO ptr)
    {
        // Taps are ignored while any panel is still moving, so a page change cannot start during a
        // transition.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && !IsTransitioning())
        {
            ViewModel.PageRight();
        }
    }

    void OnPressPrev(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && !IsTransitioning())
        {
            ViewModel.PageLeft();
        }
    }

    void OnPressLast(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && !IsTransitioning())
        {
            ViewModel.PageEnd();
        }
    }

    void OnPressFirst(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && !IsTransitioning())
        {
            ViewModel.PageTop();
        }
    }

    void UpdateFlick()
    {
    }

    bool IsFlick(out bool isLeft)
    {
        isLeft = false;
        return false;
    }

    bool IsTransitioning()
    {
        // Reading the property here may create panels for pages not yet built.
        return CardPanelComponent.Any(x => x.GetPanel().IsTransitioning == true);
    }

    void OnPageIndexUpdated()
    {
        // The panel is filled before it is brought in, and the button states are updated for the
        // new page.
        UpdateData();
        cardPanelManager.BringIn(ViewModel.PageIndex);
        UpdateButtonState();
    }
    #endregion
}

namespace Solleren.TSS.ViewModels
{
    /// <summary>
    /// Stores the source list reference without copying it, and indexes it relative to _top.
    /// Callers keep i below Count.
    /// </summary>
    public class PageItems
    {
        private int _top;
        private IList<CardViewModel> _cards;
        private int _cardsPerPage;

        internal PageItems(IList<CardViewModel> cards, int top, int cardsPerPage)
        {
            _cards = cards;
            _top = top;
            _cardsPerPage = cardsPerPage;
        }

        public CardViewModel this[int i]
        {
            get
            {
                return _cards[_top + i];
            }
        }

        public int Count
        {
            get
            {
                // The remainder is clamped to between 0 and the page size. With 23 cards, a top of
                // 20 and 10 per page, Count is 3; a top of 30 gives -7, so Count is 0.
                var rest = _cards.Count - _top;
                if (rest < 0) return 0;
                if (rest > _cardsPerPage) return _cardsPerPage;

                return rest;
            }
        }
    }
}
