/*
 * Runs the medal shop screen. Start builds the three sort options, restores the saved sort type
 * from PlayerPrefs, creates five page buttons and asks the medal prize model for its list; the
 * model's callback draws the first page and fades the screen in. DisplaySortData is the single
 * redraw path, and paging, sorting and the end of an exchange all call it with the current sort
 * type and a page number. Rows come from a pool of instantiated prefabs keyed by row index; the
 * pool only grows and is destroyed with the screen. Each row reports exchange and card taps back
 * to ConfirmDialog and ShowCardInfo, and a confirmed exchange goes through AcceptExchange to the
 * server.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds the page button and row pools, the current page and the current sort setting, all of which
/// each redraw reads.
/// </summary>
public class MedalShopController : MonoBehaviour
{
    /// <summary>
    /// 縦方向のページ数.
    /// </summary>
    private const int pageMaxCount = 5;

    /// <summary>
    /// ページボタンの表示X位置.
    /// </summary>
    [SerializeField]
    private float pageButtonOffsetX = 45.0f;

    /// <summary>
    /// ページボタンのサイズ.
    /// </summary>
    [SerializeField]
    private int pageButtonSize = 32;

    /// <summary>
    /// ページングボタンと数値の対応.
    /// </summary>
    private Dictionary<int, GameObject> pageButtonDictionary = new Dictionary<int, GameObject>();

    /// <summary>
    /// MedalShopに一度に表示される数.
    /// </summary>
    [SerializeField]
    private int listCount = 5;

    /// <summary>
    /// ページごとにインスタンシエイトしたプレハブを格納する辞書.
    /// </summary>
    private Dictionary<int, GameObject> pagePrizeItem = new Dictionary<int, GameObject>();

    /// <summary>
    /// Backボタン.
    /// </summary>
    [SerializeField]
    private CommonUIButton exitButton;

    /// <summary>
    /// 交換履歴ボタン.
    /// </summary>
    [SerializeField]
    private CommonUIButton historyButton;

    /// <summary>
    /// 所持人魚メダル枚数の表示.
    /// </summary>
    [SerializeField]
    private SpriteText userMedalValue;

    /// <summary>
    /// ページングボタンのインスタンシエイト先.
    /// </summary>
    [SerializeField]
    private GameObject pageButtonRoot;

    /// <summary>
    /// ページングボタンのプレハブ.
    /// </summary>
    [SerializeField]
    private GameObject pageButtonPrefab;

    /// <summary>
    /// メダル景品がない場合に表示するラベル.
    /// </summary>
    [SerializeField]
    private SpriteText noMedalPrizeLabel;

    /// <summary>
    /// 現在選択されているページ番号.
    /// </summary>
    private int currentPage;

    // ●並び順
    /// <summary>
    /// 並び順変更ボタン.
    /// </summary>
    [SerializeField]
    private UIButton sortButton;

    /// <summary>
    /// 並び順変更ダイアログ.
    /// </summary>
    [SerializeField]
    private UIBistateInteractivePanel sortDialogPanel;

    /// <summary>
    /// 現在のソート順の表示.
    /// </summary>
    [SerializeField]
    private SpriteText sortButtonOrder;

    /// <summary>
    /// 現在選択されているソート順序の情報.
    /// </summary>
    private OrderSetting currentOrder;

    /// <summary>
    /// ソート順序の情報一覧.
    /// </summary>
    private List<OrderSetting> orderSettingList;

    /// <summary>
    /// 並び順 指定を保存する際のキー値.
    /// </summary>
    private const string MedalSortOrderStr = "MedalShopOrderType";

    // ●リスト
    /// <summary>
    /// ふきだし.
    /// </summary>
    [SerializeField]
    private SpriteText balloonText;

    /// <summary>
    /// リスト ベース.
    /// </summary>
    [SerializeField]
    private GameObject prizeListItemPrefab;

    /// <summary>
    /// リスト 実体.
    /// </summary>
    [SerializeField]
    private CommonUIScrollList prizelList;

    /// <summary>
    /// カード情報表示パネル.
    /// </summary>
    [SerializeField]
    private CardInfo cardInfo;

    void Start()
    {
        //画面サイズ補正
        GameModel.Current.SceneChanger.AdjustScreen();

        // Only these three sort settings are offered. ExecSort treats the string it receives from
        // the sort dialog as a position in this list, while Type is the value that is saved and
        // later matched on restore.
        this.orderSettingList = new List<OrderSetting>()
        {
            new OrderSetting() { Type = (int)MedalPrizeModel.MedalPrizeSortOrder.Cost, Name = TermDefinition.Instance.SortOrderPriceAscending, Descending = false },
            new OrderSetting() { Type = (int)MedalPrizeModel.MedalPrizeSortOrder.Cost_Desc, Name = TermDefinition.Instance.SortOrderPriceDescending, Descending = false },
            new OrderSetting() { Type = (int)MedalPrizeModel.MedalPrizeSortOrder.NewPrize, Name = TermDefinition.Instance.SortOrderNewPrize, Descending = false }
        };

        // The held medal count is formatted into the label here. AcceptExchange formats the same
        // label again after a successful exchange.
        userMedalValue.Text = string.Format(TermDefinition.Instance.GoddessMedalCount, GameModel.Current.User.UserPoint.GoddessMedal);

        exitButton.Text = string.Concat(Constants.ButtonNormalFontColor, TermDefinition.Instance.Back);
        exitButton.SetInputDelegate(OnPressBack);

        historyButton.Text = string.Concat(Constants.ButtonNormalFontColor, TermDefinition.Instance.MedalPrizeHistory);
        historyButton.SetInputDelegate(OnPressHistory);

        // ソート
        this.sortButton.Text = TermDefinition.Instance.Sort;
        this.sortButton.SetInputDelegate(OnPressSortButton);

        // 初期のソート順
        int sortType = (int)MedalPrizeModel.MedalPrizeSortOrder.NewPrizeDesc;
        // A saved value overrides the default. It is the OrderSetting.Type stored by ExecSort, not
        // a list position.
        if (PlayerPrefs.HasKey(MedalSortOrderStr))
        {
            sortType = PlayerPrefs.GetInt(MedalSortOrderStr);
        }
        // Matching is by Type. When no entry has the stored or default type, SingleOrDefault gives
        // null and the next step falls back to the first entry, price ascending.
        currentOrder = (from t in orderSettingList where t.Type == sortType select t).SingleOrDefault();
        if(currentOrder == null)
        {
            currentOrder = orderSettingList[0];
        }
        // The bracketed colour tag in front of the name sets the text colour; ExecSort writes the
        // same prefix when the order changes.
        sortButtonOrder.Text = "[#24162A]" + currentOrder.Name;

        this.balloonText.Text = "[#24162A]" + TermDefinition.Instance.GoddessMedalMessage;

        this.noMedalPrizeLabel.Text = TermDefinition.Instance.NoMedalPrize;
        // The empty-list message starts hidden. DisplaySortData shows it whenever the fetched page
        // has no prizes.
        this.noMedalPrizeLabel.Hide(true);

        // ページングボタン
        for (int i = 0; i < pageMaxCount; ++i)
        {
            // Page buttons are created once for pageMaxCount pages, so at most five pages can be
            // reached. DisplaySortData hides the buttons past the real page count.
            GameObject go = Instantiate(this.pageButtonPrefab) as GameObject;
            go.transform.parent = this.pageButtonRoot.transform;
            Vector3 pos = go.transform.localPosition;
            // Buttons sit in a row pageButtonOffsetX apart with z fixed at -5. For example, with
            // an offset of 45 the third button (i = 2) is placed at x = 90.
            pos = new Vector3(this.pageButtonOffsetX * i, 0.0f, -5.0f);
            go.transform.localPosition = pos;
            this.pageButtonDictionary.Add(i, go);

            CommonUIRadioBtn radioButton = go.GetComponent<CommonUIRadioBtn>();
            radioButton.SetSize(this.pageButtonSize, this.pageButtonSize);
            // data carries the zero-based page index that OnPressSwitchPage reads back, while the
            // label is one-based, so button 0 reads 1.
            radioButton.data = i;
            radioButton.Text = (i + 1).ToString();
            radioButton.SetInputDelegate(this.OnPressSwitchPage);
        }

        // メダル交換景品リストの取得
        GameModel.Current.MedalPrize.GetMedalPrizeList(this.MedalPrizeListLoaded);

        // カード情報表示非表示
        Utility.SetActiveRecursively(cardInfo.gameObject, false);
    }
    
    /// <summary>
    /// 画面描画終了後の処理.
    /// </summary>
    public void OnDestroy()
    {
        // リストに表示される項目を削除.
        foreach (KeyValuePair<int, GameObject> pair in pagePrizeItem)
        {
            // Every pooled row was created by Instantiate in DisplaySortData and belongs to this
            // controller, so each one is destroyed here along with the screen.
            GameObject go = pair.Value;
            GameObject.Destroy(go);
            go = null;
        }
    }

    /// <summary>.
    /// メダル交換景品リストの取得コールバック.
    /// </summary>
    /// <param name="medalPrizeItem">メダル交換景品リスト.</param>
    void MedalPrizeListLoaded(List<MedalPrizeItem> medalPrizeItem)
    {
        // Draws page 0 with the current sort, scrolled to the top, before FadeIn, so the list is
        // already filled when the screen appears.
        DisplaySortData((MedalPrizeModel.MedalPrizeSortOrder)this.currentOrder.Type, 0, true);

        //画面表示
        GameModel.Current.SceneChanger.FadeIn();
    }

    /// <summary>
    /// ソートして、表示する（メダルリスト）.
    /// </summary>
    /// <param name="sortOrder">ソート順.</param>
    /// <param name="pageIndex">表示ページ番号.</param>
    /// <param name="scrollToTop">スクロールの位置指定.</param>
    void DisplaySortData(MedalPrizeModel.MedalPrizeSortOrder sortOrder, int pageIndex, bool scrollToTop)
    {
        // 現在のスクロール位置を保持.
        float scrollPos = this.prizelList.ScrollPosition;

        // 表示を変更した時、リストをクリア.
        this.prizelList.ClearList(false);

        // 総ページ数.
        int max = 0;
        // Negative page numbers are clamped to 0. The model fills max with the total page count
        // for the chosen sort and page size.
        pageIndex = Math.Max(pageIndex, 0);

        // メダル景品を、指定数/ページだけ取得.
        List<MedalPrizeItem> medalPrize = GameModel.Current.MedalPrize.GetMedalPrizeSorted(sortOrder, pageIndex, this.listCount, out max);
        // A request for a page past the end that comes back empty is replaced by the last page and
        // fetched again; for example, with max = 3 and pageIndex = 4 the second fetch asks for
        // page 2. Page 0 is never retried, so an empty shop stays on page 0 and shows the empty
        // message.
        if (medalPrize.Count == 0 && pageIndex > max - 1 && pageIndex != 0)
        {
            pageIndex = max - 1;
            medalPrize = GameModel.Current.MedalPrize.GetMedalPrizeSorted(sortOrder, pageIndex, this.listCount, out max);
        }

        this.noMedalPrizeLabel.Hide(medalPrize.Count != 0);// 表示中のページに、景品がない場合はメッセージを表示.

        // 景品の行数が、指定数/ページ以上で、pagePrizeItemにインスタンシエイトされたプレハブの行数より大きい場合、
        // pagePrizeItemを増やす.
        if (medalPrize.Count > this.pagePrizeItem.Count)
        {
            // The row pool grows to the largest page size seen so far and never shrinks. New rows
            // are keyed by their index, so row i of every page reuses the same object; for
            // example, a pool of 3 and a page of 5 adds keys 3 and 4.
            for (int i = this.pagePrizeItem.Count; i < medalPrize.Count; i++)
            {
                GameObject pagePrizeItem = Instantiate(this.prizeListItemPrefab) as GameObject;
                this.pagePrizeItem.Add(i, pagePrizeItem);
            }
        }

        // count is the row's index into the pool. Only rows 0 to medalPrize.Count - 1 are filled
        // and added to the list, so a shorter page adds only its own rows.
        int count = 0;

        // 景品1行ごとのデータ
        foreach (MedalPrizeItem item in medalPrize)
        {
            GameObject go = null;
            if (this.pagePrizeItem.TryGetValue(count, out go))
            {
                PrizeListItem prizeListItem = (PrizeListItem)go.transform.GetComponent(typeof(PrizeListItem));
                // Each reused row receives the new item and both callbacks, and SetData also
                // starts that row's image load.
                prizeListItem.SetData(item, ConfirmDialog, ShowCardInfo);

                this.prizelList.AddItem(go.GetComponent<UIListItemContainer>());
            }
            count++;
        }
        // Page and sort changes pass true and start at the top. The refresh after an exchange
        // passes false and returns to the position saved before the list was cleared.
        if (scrollToTop)
        {
            scrollPos = 0.0f;
        }
        this.prizelList.ScrollListTo(scrollPos);

        // ページングボタンの数
        foreach (GameObject go in pageButtonDictionary.Values)
        {
            CommonUIRadioBtn radioButton = go.GetComponent<CommonUIRadioBtn>();
            // Every button is first set to state 1 and is shown only when its page index is below
            // max. For example, max = 2 shows the buttons labelled 1 and 2 and hides 3 to 5.
            radioButton.SetState(1);
            if ((int)radioButton.data >= max)
            {
                radioButton.Hide(true);
            }
            else
            {
                radioButton.Hide(false);
            }
        }

        GameObject ob = null;
        // Only the shown page's button is set to state 0. If pageIndex has no button among the
        // five, no button gets that state.
        if (this.pageButtonDictionary.TryGetValue(pageIndex, out ob))
        {
            CommonUIRadioBtn radioButton = ob.GetComponent<CommonUIRadioBtn>();
            radioButton.SetState(0);

            if (this.currentPage != pageIndex)
            {
                if (this.pageButtonDictionary.TryGetValue(this.currentPage, out ob))
                {
                    CommonUIRadioBtn currentButton = ob.GetComponent<CommonUIRadioBtn>();
                    currentButton.SetState(1);
                }
            }
        }
    }

    /// <summary>
    /// 景品交換ダイアログの表示.
    /// </summary>
    /// <param name="medalPrizeItem">交換する景品.</param>
    void ConfirmDialog(MedalPrizeItem medalPrizeItem)
    {
        // メッセージ.
        string exchangeButtonText = TermDefinition.Instance.MedalPrizeExchange;

        // 交換に必要な枚数 <= 右上に表示する所持枚数 の場合
        if (GameModel.Current.User.UserPoint.GoddessMedal >= medalPrizeItem.PrizeCost)
        {
            // Exchange is offered only when the held count covers the cost, and equality counts as
            // enough.
            string closeButtonText = TermDefinition.Instance.Back;
            // The message receives the prize name, its cost, the medals held and the medals left
            // afterwards; for example, a cost of 30 with 100 held gives 70.
            string msgText = string.Format(
                TermDefinition.Instance.ConfirmMedalExchangeMessage,
                medalPrizeItem.PrizeName, medalPrizeItem.PrizeCost, GameModel.Current.User.UserPoint.GoddessMedal, GameModel.Current.User.UserPoint.GoddessMedal - medalPrizeItem.PrizeCost
                );

            //ダイアログ表示のエントリ.
            GameModel.Current.ShowDialog(
                msgText,
                new CommonDialogWindow.ButtonStruct(exchangeButtonText, (f) =>
                {
                    // 交換ボタンのコールバック.

                    AcceptExchange(medalPrizeItem);
                    // The confirm dialog is closed right after the request starts.
                    // AcceptExchange's completion callback closes dialogs again when the server
                    // answers.
                    GameModel.Current.CloseDialog();
                }),
                new CommonDialogWindow.ButtonStruct(closeButtonText, (f) => { GameModel.Current.CloseDialog(); })
            );
        }
        else
        {
            // 交換に必要な枚数 > 右上に表示する所持枚数 の場合

            string closeButtonText = TermDefinition.Instance.Close;
            // With too few medals only a close button is shown, and the message states the held
            // count.
            string msgText = string.Format(TermDefinition.Instance.ShortageMedalExchangeMessage, GameModel.Current.User.UserPoint.GoddessMedal);

            GameModel.Current.ShowDialog(
                msgText,
                new CommonDialogWindow.ButtonStruct(closeButtonText, (f) => { GameModel.Current.CloseDialog(); }),
                null
            );
        }
    }

    /// <summary>
    /// メダルを消費して、景品を交換する.
    /// </summary>
    /// <param name="medalPrizeItem"></param>
    void AcceptExchange(MedalPrizeItem medalPrizeItem)
    {
        // インジケータ表示.
        GameModel.Current.IndicatorController.BeginIndicator();

        // 景品取得要求.
        GameModel.Current.MedalPrize.ExchangeMedalPrize(medalPrizeItem.PrizeId)
            .OnComplete((Task<ExchangeMedalPrizeResponse> t) =>
        {
            // The indicator is ended and the open dialog is closed whatever the result, so a
            // failed exchange returns to the list without any message from this method.
            GameModel.Current.IndicatorController.EndIndicator();
            GameModel.Current.CloseDialog();

            if (t.Error == null)
            {
                // 交換成功.
                // 所持人魚メダル枚数を更新.
                userMedalValue.Text = string.Format(TermDefinition.Instance.GoddessMedalCount, GameModel.Current.User.UserPoint.GoddessMedal);

                // Only a successful exchange shows this summary, which offers a jump to the
                // PresentBox scene or a plain close.
                string errorStr = string.Format(TermDefinition.Instance.MedalExchangeSummary, medalPrizeItem.PrizeName);
                GameModel.Current.ShowDialog(errorStr,
                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.DisplayPrize, (f) => { GameModel.Current.SceneChanger.Change("PresentBox"); GameModel.Current.CloseDialog();}),
                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (f) => { GameModel.Current.CloseDialog(); })
                );
            }

            // The list is redrawn after success and failure alike, keeping the current page and
            // scroll position, so the rows are rebuilt from the model's current data.
            DisplaySortData((MedalPrizeModel.MedalPrizeSortOrder)currentOrder.Type, currentPage, false);
        });
    }

    /// <summary>
    /// カード情報を表示する.
    /// </summary>
    ///<param name="cardNumber"> カードNo. </param>
    private void ShowCardInfo(int cardNumber)
    {
        // カード情報表示を表示.
        Utility.SetActiveRecursively(cardInfo.gameObject, true);
        // The card panel, deactivated in Start, is activated before its data is set.
        cardInfo.SetData(cardNumber);
    }

    /// <summary>
    /// Backボタン.
    /// </summary>
    /// <param name="ptr"></param>
    void OnPressBack(ref POINTER_INFO ptr)
    {
        // Only a tap acts. Other pointer events reaching this delegate are ignored, and the other
        // button handlers below follow the same rule.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Back();
        }
    }

    /// <summary>
    /// 交換履歴ボタンを押下した時の処理.
    /// </summary>
    /// <param name="ptr"></param>
    void OnPressHistory(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("MedalShopHistory");
        }
    }

    /// <summary>
    /// 並び順変更ダイアログを表示する.
    /// </summary>
    /// <param name="ptr"></param>
    void OnPressSortButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The dialog receives the options and the current order. Its confirm button hands its
            // selection string to ExecSort, and both the confirm path and the cancel path
            // deactivate the panel afterwards.
            SortDialogWindow sortDialog = this.sortDialogPanel.GetComponent<SortDialogWindow>();
            sortDialog.SetDialogData(
                TermDefinition.Instance.SortOrderDialogText,
                this.orderSettingList,
                this.currentOrder,
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.SortOrderAscButtonText, (f) => 
                    {
                        this.ExecSort(f);
                        Utility.SetActiveRecursively(this.sortDialogPanel.gameObject, false);
                    }), 
                () => 
                {
                    Utility.SetActiveRecursively(this.sortDialogPanel.gameObject, false);
                });
        }
    }

    /// <summary>
    /// メダル景品一覧のページ移動.
    /// </summary>
    /// <param name="ptr"></param>
    void OnPressSwitchPage(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The tapped button's data is the page index assigned in Start. currentPage is updated
            // before the redraw so that later exchange refreshes return to this page.
            this.currentPage = (int)ptr.targetObj.Data;
            DisplaySortData((MedalPrizeModel.MedalPrizeSortOrder)currentOrder.Type, this.currentPage, true);
        }
    }

    /// <summary>
    /// ソート順を変更して表示し、保存する.
    /// </summary>
    /// <param name="orderStr">ソート順序.</param>
    private void ExecSort(string orderStr)
    {
        int num = 0;
        // A string that does not parse leaves num at 0, which selects the first option.
        Int32.TryParse(orderStr, out num);
        this.currentOrder = orderSettingList.ElementAt(num);

        // ソート順序を保存する.
        PlayerPrefs.SetInt(MedalSortOrderStr, this.currentOrder.Type);
        // Save writes the stored Type out immediately, so Start restores it the next time the shop
        // opens.
        PlayerPrefs.Save();
        this.sortButtonOrder.Text = "[#24162A]" + this.currentOrder.Name;
        // A new sort order always starts again at page 0, scrolled to the top.
        this.DisplaySortData((MedalPrizeModel.MedalPrizeSortOrder)this.currentOrder.Type, 0, true);
    }
}
