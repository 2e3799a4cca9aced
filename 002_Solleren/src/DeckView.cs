/*
 * Runs a deck-editing screen made of a scrolling card list and a set of deck slots, each slot held
 * in a DeckStruct whose card can be created, swapped, dragged or removed. BeginDeckView must run
 * first: it stores the models and deck type and wires up the CardListView, CardDragView and
 * CardInput that later calls use. A card placed in a slot is locked in the list and unlocked when
 * it is destroyed or replaced, which keeps the list and the slots in step. Slot buttons send input
 * to OnCardInput, which starts drags or reports taps. The sort order is kept in PlayerPrefs and
 * applied to the list.
 */
using Solleren.TSS.Models;
using Solleren.TSS.Models.Card;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using Solleren.TSS.Constant;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DeckView : MonoBehaviour
{
	/// <summary>
	/// Screen modes that decide which stats card thumbnails show and how drags behave. Numbering
	/// starts at 1, so no member has the value 0.
	/// </summary>
	public enum DeckType
	{
        DECK = 1,
        UNION,
        DUEL,
        CARD_SELECTOR,
        WAR_CARD_SELECTOR,
        WARDECK,
        CHAIN_DUEL,
	}

	/// <summary>
	/// Holds the card in one deck slot. It extends the drag move data with the slot's button, a
	/// position index and whether that slot's card is being dragged.
	/// </summary>
	public class DeckStruct : CardDragView.CardMoveStruct
	{
		/// <summary>
		/// Its data field points back to this DeckStruct, so OnCardInput can find the slot from the
		/// pressed button.
		/// </summary>
		public UIButton button;
		public int posIndex;
		public bool isDrag;
	}

	/// <summary>
	/// Movement, in input units, that CardInput needs before a press counts as a drag instead of a
	/// tap.
	/// </summary>
	[SerializeField]
	private int dragThreshold = 6;

	[SerializeField]
	private GameObject cardPrefab;

	[SerializeField]
	private GameObject cardListViewGameObject;

	[SerializeField]
	private UIBistateInteractivePanel sortDialogPanel;

	[SerializeField]
	private SpriteText sortButtonOrder;

	private GameObject dragCardPrefab;

	private int dragCardId;

	private CardInput cardInput;

	private CardDetailPopupView detailPopUpView;

	private GameObject cardDetailPanel;

	private CardDragView cardDragView;

	private CardListView listView;

	private CardModelBase cardModel;

	private MapModelBase mapModel;

	/// <summary>
	/// Drag state for a card pulled out of the list, as opposed to a card pulled from a deck slot.
	/// Only one list drag can run at a time.
	/// </summary>
	private DeckStruct deckStructCardList = new DeckStruct();

	/// <summary>
	/// Called once the sort dialog closes. It is set by CreateSortDialog.
	/// </summary>
	private Action _closeFunc;

	/// <summary>
	/// Starts with an empty delegate, so it can be raised without a null check even when nothing
	/// has subscribed.
	/// </summary>
	public event Action OnCardChanged = delegate { };

	public SortConfig SortConf { get; set; }

	public CardListView CardList
	{
		get
		{
			return this.listView;
		}
	}

	public DeckView.DeckType TypeOfDeck { get; private set; }

	private Action<int> OnTapCard;

	/// <summary>
	/// The models and type are stored before the list is started, because the list and
	/// CreateDeckCard read them. The saved sort order is placed on the view model before the first
	/// RefreshCardList, so the first page is already sorted.
	/// </summary>
	public void BeginDeckView(DeckView.DeckType type, CardModelBase cardModel, MapModelBase map, Action<int> onTapCard)
	{
		OnTapCard = onTapCard;
		TypeOfDeck = type;
		this.cardModel = cardModel;
		this.mapModel = map;

		cardInput = CardInput.Instance(this.dragThreshold);
		cardDragView = base.GetComponent<CardDragView>();

		listView = cardListViewGameObject.GetComponent<CardListView>();
		listView.BeginCardListView(cardModel, TypeOfDeck, CardListDragStart, cardInput, OnTapCard);

		OrderSetting setting = GetSortOrder();
		sortButtonOrder.Text = GetSortText(setting);
		listView.ViewModel.OrderSetting = setting;

        listView.RefreshCardList(null);
    }

	/// <summary>
	/// 指定したベクトルに最も近いデッキ位置を返す
	/// </summary>
    private int NearDeckPosition(Vector3 vec, Vector3[] deckPosList)
	{
		// Distance is Manhattan distance in x and y only, and z is ignored. Iteration 0 seeds the
		// minimum, and a later slot replaces it only when strictly closer, so ties go to the lower
		// index. Example: for vec (10,0) and slots (0,0) and (20,5), the distances are 10 and 15,
		// so the result is 0.
		int res = 0;
		float far = 0.0f;

		for (int i = 0; i < deckPosList.Length; i++)
		{
			float xPlace = System.Math.Abs(deckPosList[i].x - vec.x);
			float yPlace = System.Math.Abs(deckPosList[i].y - vec.y);

			if (i == 0 || xPlace + yPlace < far)
			{
				far = xPlace + yPlace;
				res = i;
			}
		}

		return res;
	}

	/// <summary>
	/// 指定したベクトルがデッキ位置よりも内側（非ドラッグアンドドロップの範囲内）にいるかどうか
	/// </summary>
	private bool IsInsideDeckPosition(Vector3 src, Vector3 tgt, bool isWideCollision)
	{
		// A slot is hit when the point is inside a box around the slot centre: 50 units in y and
		// 50 in x, or 90 in x when isWideCollision is set. The bounds are strict. Example: dx 60
		// and dy 10 is a hit only with wide collision.
		float xPlace = System.Math.Abs(tgt.x - src.x);
		float yPlace = System.Math.Abs(tgt.y - src.y);

		// ドラッグアンドドロップでないカードの大きさに比例している
		if (xPlace < (isWideCollision ? 90 : 50) && yPlace < 50)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Hit-tests against each slot's targetPos using the narrow collision box.
	/// </summary>
	public bool isBehindDeck(GameObject gameObject, DeckStruct[] deckStructList, out int index)
	{
		Vector3[] deckPosList = new Vector3[deckStructList.Length];
		for (int i = 0; i < deckStructList.Length; i++)
		{
			deckPosList[i] = deckStructList[i].targetPos;
		}

		return isBehindDeck(gameObject, deckPosList, out index, false);
	}

	/// <summary>
	/// deckPosList must be non-empty, because the nearest index is used to read it. index is set to
	/// the nearest slot even when the result is false, and it is 0 when gameObject is null.
	/// </summary>
	public bool isBehindDeck(GameObject gameObject, Vector3[] deckPosList, out int index, bool isWideCollision)
	{
		index = 0;

		if (gameObject == null)
		{
			return false;
		}

		Vector3 src = gameObject.transform.position;
		index = NearDeckPosition(src, deckPosList);
		Vector3 tgt = deckPosList[index];

		return IsInsideDeckPosition(src, tgt, isWideCollision);
	}

	// デッキ主導でカード表示を更新するとき使う。押下処理も上書き処理でしか使わない。
	public void OverrideDeck(GameObject gameObject, DeckStruct deck)
	{
		OverrideDeck(gameObject, deck, false);
	}

	public void OverrideDeck(GameObject gameObject, DeckStruct deck, bool isPageInit)
	{
		// Any card already in the slot is removed first. This ends any active drag and unlocks
		// that card in the list before the new card takes its place.
		if (deck.gameObject)
		{
			RemoveCard(deck);
		}

		// The new slot card uses the list thumbnail's card id and starts at the thumbnail's
		// current screen position.
		CardThumbnailView cardThubnail = gameObject.GetComponent<CardThumbnailView>();
		Vector3 tmpPos = gameObject.transform.position;

		CreateDeckCard(cardThubnail.CardId.Value, deck, tmpPos);

		if (isPageInit)
		{
			listView.ViewModel.PageReset();
		}
	}

	/// <summary>
	/// Moves the card from slot srcIndex into slot dstIndex and destroys whatever card dstIndex
	/// held. The source slot's gameObject is then null, but its button reference stays. When both
	/// indices are the same, the card is only re-anchored at pos.
	/// </summary>
	public void ChangeDeck(DeckStruct[] deckStructList, int srcIndex, int dstIndex, Vector3 pos)
	{
		DeckStruct targetDeck = deckStructList[dstIndex];
		if (srcIndex != dstIndex)
		{
			if (targetDeck.gameObject)
			{
				DestroyCard(targetDeck.gameObject);
			}

			targetDeck.gameObject = deckStructList[srcIndex].gameObject;
			targetDeck.button = deckStructList[srcIndex].button;
			deckStructList[srcIndex].gameObject = null;
		}

		ChangeDeckEx(targetDeck.gameObject, targetDeck, pos);
	}

	public void ChangeDeckEx(GameObject gameObject, DeckStruct deck, Vector3 pos)
	{
		// The card's child named "Button" is rewired to this view's input handler, so a card moved
		// between slots reports its new slot.
		UIButton button = gameObject.transform.FindChild("Button").GetComponent<UIButton>();
		button.SetInputDelegate(OnCardInput);
		deck.gameObject = gameObject;
		deck.button = button;
		button.Hide(false);

		SetDeckStruct(deck, pos);

		// Locks the card in the list so it cannot be added to the deck a second time.
		listView.LockCard(GetCardId(deck.gameObject), true);

		OnCardChanged();
	}

    /// <summary>
    /// 他の画面からカードダイアログを表示する
    /// </summary>
    public void ShowCardDetailFromUnion(int cardId, IEnumerable<int> materialCardList, Action onSellCallBack)
    {
        // The card counts as a union material when its id appears in materialCardList.
        bool isMaterial = false;
        foreach (var id in materialCardList)
        {
            if (id == cardId)
            {
                isMaterial = true;
                break;
            }
        }

        CardDetailViewStatus viewStatus = new CardDetailViewStatus(CardDetailType.Deck);
        viewStatus.IsUnionMaterial = isMaterial;
        ShowCardDetail(cardId, null, isMaterial, onSellCallBack, null, viewStatus);
    }

    public void ShowCardDetailFromDeck(int cardId, List<int?> editingCardList, Action onSellCallBack, Action onCloseCallBack, CardDetailViewStatus viewStatus)
    {
        ShowCardDetail(cardId, editingCardList, false, onSellCallBack, onCloseCallBack, viewStatus);
    }

	public void ShowCardDetailFromCardSelector(int cardId, CardDetailViewStatus viewStatus)
	{
		ShowCardDetail(cardId, null, true, null, null, viewStatus);
	}

    private void ShowCardDetail(int cardId, List<int?> editingCardList, bool isMaterial, Action onSellCallBack, Action onCloseCallBack, CardDetailViewStatus viewStatus)
    {
        CardMasterPair cmp = cardModel.Cards.GetCardAndMaster(cardId);

        // The detail panel is loaded from Resources and created only once, then reused for each
        // later card.
        if (cardDetailPanel == null)
        {
            var detailPanel = Resources.Load("Card/Prefabs/CardDetailPanel");
            cardDetailPanel = Instantiate(detailPanel, new Vector3(0.0f, 0.0f, -51.0f), Quaternion.identity) as GameObject;
            detailPopUpView = cardDetailPanel.GetComponent<CardDetailPopupView>();
            cardDetailPanel.name = "CardDetailPanel";
            TutorialGuideController.Join(detailPopUpView);
        }
        
        // The close callback first restores the list and input through OnDetailCloseCallBack, then
        // calls the caller's onCloseCallBack if one was given.
        detailPopUpView.PopupFromCardList(
            cmp,
            this.cardModel,
            this.mapModel,
            editingCardList,
            () =>
            {
                OnDetailCloseCallBack();
                if (onCloseCallBack != null) onCloseCallBack();
            },
            onSellCallBack,
            viewStatus);

        // The card list and the InputProxy object stay disabled while the popup is open.
        // OnDetailCloseCallBack turns them back on.
        listView.CardlistEnable(false);
		Utility.SetActiveRecursively(InputProxy.GetInstance().gameObject, false);
    }

    private void OnDetailCloseCallBack()
    {
        detailPopUpView.ClosePopup();
        listView.CardlistEnable(true);
		Utility.SetActiveRecursively(InputProxy.GetInstance().gameObject, true);
    }

	public void UpdatePosition(CardDragView.CardMoveStruct deck)
	{
		// The move only advances while delta is below 1. SetDeckStruct and CardListDragStart reset
		// delta to 0 to start a new move.
		if (deck != null && deck.gameObject != null && deck.delta < 1.0f)
		{
			cardDragView.UpdateCardMove(deck);
		}
	}

	public bool isDrop()
	{
		return isDrop(deckStructCardList);
	}

	/// <summary>
	/// Returns true once, when this slot was dragging and the drag view has stopped. Clearing
	/// isDrag makes later calls return false until a new drag starts.
	/// </summary>
	public bool isDrop(DeckStruct deck)
	{
		bool isRes = false;

		if (deck != null && deck.gameObject != null )
		{
            if (deck.isDrag && !cardDragView.isDrag)
            {
                deck.isDrag = false;
                isRes = true;
                cardInput.Clear();
            }
		}

		return isRes;
	}

    public void RemoveCard(DeckStruct deck)
    {
        // Any drag in progress is ended before the card is destroyed, so no drag copy is left
        // behind.
        cardDragView.CardDragDestroy();
        cardDragView.CardDragEnd();
        DestroyCard(deck.gameObject);
        deck.gameObject = null;
		OnCardChanged();
    }

	public void DestroyCard(GameObject card)
	{
		if (card != null)
		{
			// The card id is read and unlocked in the list before the card is destroyed.
			listView.LockCard(GetCardId(card), false);
			Destroy(card);
		}
	}

	/// <summary>
	/// Storing the slot in button.data is what lets OnCardInput map a pressed button back to its
	/// DeckStruct.
	/// </summary>
	private void SetDeckStruct(DeckStruct deck, Vector3 pos)
	{
		deck.delta = 0.0f;
		deck.startPos = pos;
		deck.button.data = deck;
		OnCardChanged();
	}

    /// <summary>
    /// デッキ初回生成時用
    /// ChangeDeckからセッターソースをカットしたもの
    /// </summary>
    public void CreateDeckCard(int cardId, DeckStruct deck, Vector3 startPos)
    {
        GameObject card = Instantiate(cardPrefab) as GameObject;
        CardThumbnailView thumbnail = card.GetComponent<CardThumbnailView>();
        CardMasterPair cmp = cardModel.Cards.GetCardAndMaster(cardId);

        // Each deck type picks which stats the thumbnail shows. Example: DUEL shows bonus status,
        // but not troop count, HP or morale. CARD_SELECTOR shows none of these.
        bool isDeck = TypeOfDeck == DeckType.DECK;
        bool isChainDuel = TypeOfDeck == DeckType.CHAIN_DUEL;
        bool isWarDeck = TypeOfDeck == DeckType.WARDECK;
        bool isDuel = TypeOfDeck == DeckType.DUEL;
        bool isUnion = TypeOfDeck == DeckType.UNION;
        bool isWarCardSelector = TypeOfDeck == DeckType.WAR_CARD_SELECTOR;
        bool isSelector = TypeOfDeck == DeckType.CARD_SELECTOR;

        CardViewModel viewModel = new CardViewModel(this.cardModel)
        {
            Card = cmp.Card,
            IsDeckSet = false,
            IsIncludeBonusStatus = isDeck || isDuel || isWarDeck || isUnion || isWarCardSelector || isChainDuel,
            IsShowTroopCount = isDeck || isWarDeck || isUnion || isWarCardSelector,
            ReflectsHPStatus = isDeck || isWarDeck || isUnion,
            ReflectsMoraleStatus = isDeck || isWarDeck || isUnion,
        };

        // The thumbnail shows no level, attack or guard, and its HP follows ReflectsHPStatus above.
        thumbnail.SetData(viewModel);

        card.tag = "Card";
        var button = card.transform.FindChild("Button").GetComponent<UIButton>();
        button.SetInputDelegate(OnCardInput);

        deck.gameObject = card;
        deck.button = button;

        SetDeckStruct(deck, startPos);
        card.transform.position = startPos;

        listView.LockCard(GetCardId(deck.gameObject), true);
    }

	public void CardListDragStart(GameObject card)
	{
		// Runs only when no list drag is active, so a second drag cannot start while one is in
		// progress.
		if (deckStructCardList.gameObject == null)
		{
            bool isDuel = TypeOfDeck == DeckType.DUEL;
            bool isUnion = TypeOfDeck == DeckType.UNION;
            bool isWarCardSelector = TypeOfDeck == DeckType.WAR_CARD_SELECTOR;
            bool isSelector = TypeOfDeck == DeckType.CARD_SELECTOR;

			// The last two arguments are false for DUEL, CARD_SELECTOR and WAR_CARD_SELECTOR, and
			// true for the other types.
			GameObject tmpCard = cardDragView.CardDragStart(card, true, isUnion, !(isDuel || isSelector || isWarCardSelector), !(isDuel || isSelector || isWarCardSelector));
			if (tmpCard)
			{
				deckStructCardList.delta = 0.0f;
				deckStructCardList.gameObject = tmpCard;
				deckStructCardList.startPos = card.transform.position;

				int cardId = GetCardId(card);
				dragCardId = cardId;
				deckStructCardList.isDrag = true;

				// The list stays disabled until DragEnd turns it back on.
				listView.CardlistEnable(false);
			}
		}
	}

	public GameObject GetCardListDragCard()
	{
		return deckStructCardList.gameObject;
	}

	/// <summary>
	/// Resets the list-drag state set by CardListDragStart, removes the drag copy and turns the
	/// list back on.
	/// </summary>
	public void DragEnd()
	{
		deckStructCardList.gameObject = null;
		deckStructCardList.isDrag = false;
		cardDragView.CardDragDestroy();
		cardInput.Clear();
		listView.CardlistEnable(true);
	}

	public void SetMasterCard(GameObject card)
	{
		int cardId = GetCardId(card);
		// The old base card is unlocked before the list is refreshed around the new base card,
		// which is then locked.
		if (listView.ViewModel.BaseCard != null)
		{
			listView.LockCard(listView.ViewModel.BaseCard.CardId, false);
		}
		listView.RefreshCardList(cardId);
		listView.LockCard(cardId, true);

		OrderSetting ordering = GetSortOrder();
		// The page goes back to the start only for this one sort type.
		if( ordering.Type == 13 )
		{
			listView.ViewModel.PageReset();
		}
	}

	public void SetMaterialCard(GameObject card)
	{
		listView.LockCard(GetCardId(card), true);
	}

	public void RemoveMaterialCard(GameObject card)
	{
		listView.LockCard(GetCardId(card), false);
	}

	public void RemoveMasterCard(GameObject card)
	{
		// The base card is cleared before the refresh, so the list is rebuilt without it. ExecSort
		// also updates the sort button text.
		listView.ViewModel.BaseCard = null;
		ExecSort(GetSortOrder());
        listView.RefreshCardList(null);
		listView.LockCard(GetCardId(card), false);
	}

	public void UpdateCardList()
	{
        listView.RefreshCardList(listView.ViewModel.BaseCardId);
	}

	public void CreateSortDialog(Action closeFunc)
	{
		_closeFunc = closeFunc;
		CreateSortPanel(SortConf.OrderList);
		sortDialogPanel.Reveal();
	}

	private void CreateSortPanel(IEnumerable<OrderSetting> list)
	{
		OrderSetting sortOrder = GetSortOrder();
		sortDialogPanel.GetComponent<SortDialogWindow>().SetDialogData(TermDefinition.Instance.SortOrderDialogText, list, sortOrder,
			new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.SortOrderAscButtonText, (string f) => DecodeExecSort(f, list))
			, CloseSortDialog);
	}

	private void CloseSortDialog()
	{
		sortDialogPanel.Hide();
		if( _closeFunc != null )
		{
			_closeFunc();
		}
	}

	/// <summary>
	/// orderStr is read as an index into list. If it cannot be parsed, sortType stays 0 and the
	/// first entry is used. The chosen setting is saved, the list goes back to its first page, and
	/// the dialog closes.
	/// </summary>
	private void DecodeExecSort(string orderStr, IEnumerable<OrderSetting> list)
	{
		int sortType = 0;
		if (int.TryParse(orderStr, out sortType))
		{
			ExecSort(list.ElementAt(0));
		}
		OrderSetting setting = list.ElementAt(sortType);
		SetSortOrder(setting);
		listView.ViewModel.PageReset();
		CloseSortDialog();
	}

	private void ExecSort(OrderSetting order)
	{
		UpdateCardList();
		sortButtonOrder.Text = GetSortText(order);
	}

    private string GetSortText(OrderSetting order)
    {
        CardOrder.FillSettingName(order);
        // The name gets the same "[#24162A]" prefix that other titles in these screens use.
        return "[#24162A]" + order.Name;
    }

	public OrderSetting GetSortOrder()
	{
		// Uses two PlayerPrefs keys built from ProfKey, such as "XType" and "XDesc" for a ProfKey
		// of "X".
		string profKey = SortConf.ProfKey;
		string keyType = profKey + "Type";
		string keyDesc = profKey + "Desc";
		OrderSetting[] defs = SortConf.OrderList;

		// Falls back to the first entry of OrderList when either key is missing, or when the saved
		// type and direction pair is not in the list. Example: a saved Type 5 with Desc 1 is kept
		// only if OrderList has Type 5 with Descending true.
		if (!PlayerPrefs.HasKey(keyType) || !PlayerPrefs.HasKey(keyDesc))
		{
			return defs[0];
		}

		int type = PlayerPrefs.GetInt(keyType);
		bool desc = PlayerPrefs.GetInt(keyDesc) == 0 ? false : true;

		OrderSetting setting = new OrderSetting { Type = type, Descending = desc };

		if (!defs.Any(x => x.Type == setting.Type && x.Descending == setting.Descending))
			return defs[0];

		return setting;
	}

	private void SetSortOrder(OrderSetting setting)
	{
		string profKey = SortConf.ProfKey;
		string keyType = profKey + "Type";
		string keyDesc = profKey + "Desc";
		// The direction is stored as 1 or 0, matching how GetSortOrder reads it back.
		PlayerPrefs.SetInt(keyType, setting.Type);
		PlayerPrefs.SetInt(keyDesc, setting.Descending ? 1 : 0);

		listView.ViewModel.OrderSetting = setting;
        // The list is refreshed with the current base card, so setting a sort order keeps the
        // selected master card.
        listView.RefreshCardList(listView.ViewModel.BaseCardId);
		sortButtonOrder.Text = GetSortText(setting);
	}

	private void OnCardInput(ref POINTER_INFO ptr)
	{
		if (ptr.targetObj == null)
		{
			return;
		}
		// The button's Data is the DeckStruct stored there by SetDeckStruct.
		DeckStruct deck = (DeckStruct)((UIButton)ptr.targetObj).Data;
        bool isDuel = TypeOfDeck == DeckType.DUEL;
        bool isUnion = TypeOfDeck == DeckType.UNION;
        bool isWarCardSelector = TypeOfDeck == DeckType.WAR_CARD_SELECTOR;
        bool isSelector = TypeOfDeck == DeckType.CARD_SELECTOR;

		// Input is ignored while this slot's card or any other card is being dragged.
		if (!deck.isDrag)
		{
			if (!cardDragView.isDrag)
			{
				CardInput.CARD_INPUT type = cardInput.OnCardInput(ref ptr);
				switch (type)
				{
					case CardInput.CARD_INPUT.DRAG:
                    {
                        // The thumbnail is the button's parent. Locked thumbnails cannot be
                        // dragged out of a slot.
                        var subObj = ptr.targetObj.gameObject.transform.parent.gameObject;
                        var thumbnail = subObj.GetComponent<CardThumbnailView>();
                        if (!thumbnail.isLocked)
                        {
                            GameObject tmpCard = cardDragView.CardDragStart(deck.gameObject, false, isUnion, !(isDuel || isSelector || isWarCardSelector), !(isDuel || isSelector || isWarCardSelector));
                            if (tmpCard)
                            {
                                dragCardId = thumbnail.CardId.Value;
                                deck.isDrag = true;
                                listView.CardlistEnable(false);
                            }
                        }
						break;
                    }
					case CardInput.CARD_INPUT.TAP:
                    {
                        var subObj = ptr.targetObj.gameObject.transform.parent.gameObject;
                        int cardId = GetCardId(subObj);
                        OnTapCard(cardId);
						break;
                    }
				}
			}
		}
	}

    public void UpdateDeckView()
    {
        listView.UpdateCardListViewPanel();
    }

	/// <summary>
	/// The cast of the nullable CardId to int throws when the thumbnail has no id.
	/// </summary>
	public int GetCardId(GameObject card)
	{
		CardThumbnailView thumbnail = card.GetComponent<CardThumbnailView>();
		return ((int)thumbnail.CardId);
	}
}
