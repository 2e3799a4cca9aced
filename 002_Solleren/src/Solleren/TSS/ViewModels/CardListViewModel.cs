/*
 * Keeps a list of card characters sorted by a chosen order and split into fixed-size pages for
 * display. Setting Source wraps each card in a CardViewModel, sorts the wrappers with the
 * CardOrder built from OrderSetting and BaseCard, and raises ItemsUpdated. Changing the order or
 * the base card re-sorts the same wrappers and raises OrderChanged. Page moves keep PageIndex
 * within 0 to PageNum - 1 and raise PageIndexChanged. The constructor runs the source update once
 * while Source is still null, so the list starts empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

namespace Solleren.TSS.ViewModels
{
    public class CardListViewModel
    {
        public event Action OrderChanged;
        public event Action ItemsUpdated;
        public event Action PageIndexChanged;

        private IList<CardViewModel> _ordered;
        private int _count;
        private readonly int _cardsPerPage;
        private CardModelBase cardModel;

        public CardListViewModel(int cardsPerPage, CardModelBase cardModel)
        {
            _cardsPerPage = cardsPerPage;
            this.cardModel = cardModel;
            // The default is written to _setting directly, so the first-page reset and re-sort in
            // the OrderSetting setter do not run here.
            _setting = new OrderSetting { Type = 1 };
            CardOrder.FillSettingName(OrderSetting);
            OnSourceUpdated();
        }

        private int IndexOfPageTop { get { return _cardsPerPage * PageIndex; } }

        /// <summary>
        /// Integer division rounds the page count up: 25 cards at 10 per page gives 24 / 10 + 1 =
        /// 3. With 0 cards, -1 / 10 truncates to 0, so there is still 1 page.
        /// </summary>
        public int PageNum { get { return (_count - 1) / _cardsPerPage + 1; } }

        private void OnOrderChanged()
        {
            // Until a non-null Source has been set there is nothing to sort, and OrderChanged is
            // not raised.
            if (_original == null)
            {
                return;
            }

            var order = Order;
            // Sorting always starts from _original in source order and reuses the same wrapper
            // objects, so flags already set on them survive a re-sort.
            _ordered = order.Sort(_original).ToList();

            var handler = OrderChanged;
            if (handler != null)
            {
                handler();
            }
        }

        private List<CardViewModel> _original;
        private CardCharacter _baseCard;

        // idの一致するカードのチェックフラグ設定
        public void SetIsDeckSet(int id, bool isDeckSet)
        {
            // This needs a non-null Source to have been set first, because _original stays null
            // until then. It is the same object as in _ordered, so the change shows in the current
            // page.
            var first = _original.FirstOrDefault(x => x.Card.CardId == id);
            if (first != null)
            {
                first.IsDeckSet = isDeckSet;
            }
        }

        public void SetIsShowTroopCount(bool isShowTroopCount)
        {
            // These flag setters change only the current wrappers. After a new Source, wrappers
            // start again with the CardViewModel defaults, because only IsDeckSet is carried over.
            foreach (var item in _ordered)
            {
                item.IsShowTroopCount = isShowTroopCount;
            }
        }

        public void SetIsIncludeTroopBonus(bool isIncludeTroopBonus)
        {
            foreach (var item in _ordered)
            {
                item.IsIncludeBonusStatus = isIncludeTroopBonus;
            }
        }

        public void SetFlagsThatReflectsHPStatus(bool reflectsHPStatus)
        {
            foreach (var item in _ordered)
            {
                item.ReflectsHPStatus = reflectsHPStatus;
            }
        }

        public void SetFlagsThatReflectsMoraleStatus(bool reflectsMoraleStatus)
        {
            foreach (var item in _ordered)
            {
                item.ReflectsMoraleStatus = reflectsMoraleStatus;
            }
        }

        private List<CardViewModel> ToViewModel(
            IEnumerable<CardCharacter> list,
            IEnumerable<CardViewModel> oldList)
        {
            // とりあえず通常モデルを入れて
            var cardViewModels = list.Select(x => new CardViewModel(cardModel) { Card = x }).ToList();
            if (oldList != null)
            {
                // 選択中のデッキ情報を欠損しないように引き継いで上げる感じ。
                foreach (var cardViewModel in cardViewModels)
                {
                    var id = cardViewModel.Card.CardId;
                    // Matching is by CardId, so a card keeps its deck check across a refresh if
                    // its id is still present.
                    var oldViewModel = oldList.FirstOrDefault(x => x.Card.CardId == id);
                    if (oldViewModel != null)
                    {
                        cardViewModel.IsDeckSet = oldViewModel.IsDeckSet;
                    }
                }
            }
            return cardViewModels;
        }

        public CardCharacter BaseCard
        {
            get { return _baseCard; }
            set
            {
                _baseCard = value;
                // The base card is passed into CardOrder.Get, so a new base card can change the
                // sort.
                OnOrderChanged();
            }
        }

        public int? BaseCardId
        {
            get { return BaseCard == null ? (int?)null : BaseCard.CardId; }
        }

        private OrderSetting _setting;

        private bool wasFirstPageReset;
        public OrderSetting OrderSetting
        {
            get
            {
                return _setting;
            }
            set
            {
                // Only the first assignment goes back to page 0. Later assignments keep the
                // current PageIndex.
                if (!wasFirstPageReset)
                {
                    wasFirstPageReset = true;
                    PageIndex = 0;
                }
                _setting = value;
                OnOrderChanged();
            }
        }

        public CardOrder Order
        {
            get
            {
                // CardModel is set on the CardOrder type itself, so it is shared state. It is
                // assigned each time just before Get.
                CardOrder.CardModel = this.cardModel;
                // The order type is stored as an int and cast to CardOrderType here.
                return CardOrder.Get((CardOrderType)OrderSetting.Type, BaseCard, OrderSetting.Descending);
            }
        }

        private void RaiseItemsUpdated()
        {
            var handler = ItemsUpdated;
            if (handler != null) handler();
        }

        private IEnumerable<CardCharacter> _source;

        public IEnumerable<CardCharacter> Source
        {
            get { return _source; }
            set
            {
                _source = value;
                OnSourceUpdated();
            }
        }

        private void OnSourceUpdated()
        {
            if (Source == null)
            {
                // A null Source empties only _ordered. _original and _count keep their old values.
                _ordered = new List<CardViewModel>();
                RaiseItemsUpdated();
                return;
            }
            // Count() enumerates Source, and ToViewModel enumerates it a second time.
            _count = Source.Count();
            _original = ToViewModel(Source, _original);
            var order = Order;
            _ordered = order.Sort(_original).ToList();
            RaiseItemsUpdated();
        }

        private void RaisePageIndexChanged()
        {
            var handler = PageIndexChanged;
            if (handler != null) handler();
        }

        private int _pageIndex;

        public int PageIndex
        {
            get { return _pageIndex; }
            private set
            {
                _pageIndex = value;
                RaisePageIndexChanged();
            }
        }

        /// <summary>
        /// The page starts at PageIndex * _cardsPerPage. For example, page 2 at 10 per page starts
        /// at item 20.
        /// </summary>
        public PageItems CurrentPageItems { get { return new PageItems(_ordered, PageIndex * _cardsPerPage, _cardsPerPage); } }

        public void PageReset() { PageIndex = 0; }

        public bool CanPageLeft { get { return PageIndex > 0; } }

        public void PageLeft()
        {
            if (!CanPageLeft) { return; }
            PageIndex--;
        }

        public void PageTop()
        {
            // On page 0 this does nothing and raises no event.
            if (!CanPageLeft) { return; }
            PageIndex = 0;
        }

        public bool CanPageRight { get { return PageIndex < PageNum - 1; } }

        public void PageRight()
        {
            if (!CanPageRight) { return; }
            PageIndex++;
        }

        public void PageEnd()
        {
            if (!CanPageRight) { return; }
            // For example, with 3 pages this moves to index 2.
            PageIndex = PageNum - 1;
        }

        public bool IsBaseCard(int cardId)
        {
            var id = BaseCardId;
            // With no base card the id is null, so the result is false.
            return id == cardId && id != null;
        }
    }
}
