/*
 * Builds and drives the scrolling draw-result screen. Initialize must set the controller before
 * Open, because the header, redraw items and every button handler use it. Open clears the list and
 * appends rows in a fixed order: header, optional chance gauge, optional warning, redraw balloon
 * and redraw controls, then one row per drawn card. When there are five or more cards, the
 * controls are repeated below the cards. The card rows and lot-lite redraw rows are kept in two
 * lists, which the redraw, sell-and-redraw and check-all handlers later read or update. Box lot
 * actions go through the page opener passed to Open and a box change view that is created on first
 * use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Lot;
using Solleren.TSS.RPC;
using UnityEngine;

public class DrawResultListView : MonoBehaviour {

    [SerializeField]
    private CommonUIScrollList list;

    [SerializeField]
    private GameObject headerPrefab;

    [SerializeField]
    private GameObject warningPrefab;

    [SerializeField]
    private GameObject lotLiteRedrawPrefab;

    [SerializeField]
    private GameObject cpLotRedrawPrefab;

    [SerializeField]
    private GameObject cardInfoPrefab;

    [SerializeField]
    private GameObject redrawBalloonPrefab;

    [SerializeField]
    private GameObject chanceGaugePrefab;
    
    [SerializeField]
    private GameObject boxLotRarityRemainingCardPrefab;

    [SerializeField]
    private GameObject boxLotRedrawListItemPrefab;

    [SerializeField]
    private GameObject boxLotChangeViewPrefab;

    // 今表示されているカード情報
    private List<DrawResultCardInfoListItem> cardListItem = new List<DrawResultCardInfoListItem>();

    // ライトからライトへの再抽選クラス
    private List<LotLiteRedrawListItem> lotLiteRedrawItem = new List<LotLiteRedrawListItem>();

    // 抽選基底クラス
    private LotController controller;

    // BOXページ画面遷移コンポーネント
    private BoxLotView.PageOpener pageOpener;

    // チャンスゲージ
    private ChanceLotResultGaugeView chanceGaugeView;

    // BOX交換ビュー
    private BoxLotChangeView boxLotChangeView;

    // 抽選所で引いた時のタイプ( BOXはこれ使用しない )
    int _lotType;

    // 抽選種別
    LotKind _lotKind;

    /// <summary>
    /// Must run before Open, since the header, the redraw rows and all handlers dereference the
    /// controller.
    /// </summary>
    public void Initialize(LotController controller)
    {
        this.controller = controller;
    }

    public void Open(List<DrawnLotCard> cards, int lotType, LotKind lotKind,
                     UserPoint beforeUserPoint, UserTickets beforeTickets, bool chanceGaugeChanged,
                     BoxLotView.PageOpener opener)
    {
        // Stored because the redraw and sell handlers need the lot type and kind long after this
        // call.
        _lotType = lotType;
        _lotKind = lotKind;
        pageOpener = opener;

        // Activating the whole hierarchy also re-enables the child box change view, so that view
        // is hidden again right after.
        Utility.SetActiveRecursively(gameObject, true);
        if (boxLotChangeView != null) {
            Utility.SetActiveSelf(boxLotChangeView.gameObject, false);
        }

        // Resets the list, the scroll position and both tracking lists, so that rows and
        // selections from a previous result do not carry over.
        list.ClearList(true);
        list.ScrollListTo(0.0f);
        cardListItem.Clear();
        lotLiteRedrawItem.Clear();

        // The header always comes first. It reads the post-draw model state, compared with the
        // before values passed in.
        DrawResultHeaderListItem headerListItem = Utility.InstantiateGetComponent<DrawResultHeaderListItem>(null, headerPrefab);
        headerListItem.Initialize(controller, lotKind, beforeUserPoint, beforeTickets);
        list.AddItem(headerListItem.gameObject);

        // チャンスゲージ
        if (chanceGaugeChanged) {
            chanceGaugeView = Utility.InstantiateGetComponent<ChanceLotResultGaugeView>(null, chanceGaugePrefab);
            chanceGaugeView.Initialize(GameModel.Current.Lot.BeforeChanceGaugePoint);
            list.AddItem(chanceGaugeView.gameObject);
        } else {
            chanceGaugeView = null;
        }

        string warningText = string.Empty;

        // GoldLot, LotLite, CollaboLot and CollaboPointLot get no warning. BoxLot also adds its
        // remaining-rarity row above the warning.
        switch ( lotKind )
        {
            case LotKind.ReamGoldLot:
            case LotKind.SpecialLot:
            case LotKind.ReamCollaboLot:
            {
                warningText = GetSendPresendBoxWarningText(cards);
                break;
            }
            case LotKind.BoxLot:
            {
                AddBoxLotRarityRemainingCardNumListItem();
                warningText = GetSendPresendBoxWarningText(cards);
                break;
            }
            case LotKind.ChanceLot:
            {
                // ChanceLot always shows its present-box message, whatever cards were drawn. The
                // other kinds warn only when some card went to the present box.
                warningText = "[#FF3C3C]"+TermDefinition.Instance.ChanceLotSendPresentBoxMessage;
                break;
            }
        }

        if ( ! string.IsNullOrEmpty( warningText ) )
        {
            DrawnWarningListItem warning = Utility.InstantiateGetComponent<DrawnWarningListItem>(null, warningPrefab);
            warning.SetText( warningText );
            list.AddItem( warning.gameObject );
        }

        // The balloon and redraw rows are placed above the cards here, and they may be repeated
        // below them at the end of Open.
        SetRedrawBalloonItem(lotType, lotKind);
        SetRedrawItem(lotType, lotKind);

        for (int i = 0; i < cards.Count; i++)
        {
            DrawResultCardInfoListItem cardInfo = Utility.InstantiateGetComponent<DrawResultCardInfoListItem>(null, cardInfoPrefab);
            cardInfo.SetCardData(cards[i]);
            list.AddItem(cardInfo.gameObject);
            cardListItem.Add(cardInfo);
        }

        // With five or more cards, the remaining-rarity row (BoxLot only), balloon and redraw rows
        // are added again after the cards. For example, three cards give one set of controls and
        // ten give two.
        if (cards.Count >= 5)
        {
            if (lotKind == LotKind.BoxLot) {
                AddBoxLotRarityRemainingCardNumListItem();
            }
            SetRedrawBalloonItem(lotType, lotKind);
            SetRedrawItem(lotType, lotKind);
        }
    }
    
    private void AddBoxLotRarityRemainingCardNumListItem() {
        // Reads the current box lot from the model, so the counts reflect the state after this
        // draw.
        BoxLot boxLot = GameModel.Current.Lot.LotInfo.BoxLotInfo.BoxLot;
        BoxLotDisplayRarityRemainingCardListItem remainingCardItem = Utility.InstantiateGetComponent<BoxLotDisplayRarityRemainingCardListItem>(null, boxLotRarityRemainingCardPrefab);
        remainingCardItem.SetParams(boxLot);
        list.AddItem(remainingCardItem.gameObject);
    }

    /// <summary>
    /// Returns an empty string when no card has IsPresentBox set, so Open then adds no warning row.
    /// With 3 such cards, the present-box term is formatted with 3.
    /// </summary>
    private string GetSendPresendBoxWarningText( List<DrawnLotCard> cards )
    {
        string warningText = string.Empty;
        // プレゼントボックスに送られたカードを探す
        var targetCards = cards.FindAll(x=>x.IsPresentBox);
        if (targetCards != null && targetCards.Count > 0) {
            warningText =  "[#FF3C3C]" + String.Format(TermDefinition.Instance.LotCardSendPresentBox, targetCards.Count);
        }
        return warningText;
    }

    // カード抽出後のチャンスゲージ増加演出を開始する
    public void StartChanceGaugeAnimation(int increase, int increaseLevel, Action completed) {
        // When no gauge row was built, completed is never invoked, so a caller waiting on it will
        // not continue.
        if (chanceGaugeView != null) {
            chanceGaugeView.StartIncreaseAnimation(increase, (ChanceLotResultGaugeView.IncreaseLevel) increaseLevel, completed);
        }
    }

    /// <summary>
    /// ChanceLot and any kind not listed here get no redraw row.
    /// </summary>
    private void SetRedrawItem(int lotType, LotKind lotKind)
    {
        switch( lotKind )
        {
            case LotKind.GoldLot:
            case LotKind.ReamGoldLot:
            case LotKind.SpecialLot:
            case LotKind.CollaboLot:
            case LotKind.ReamCollaboLot:
            {
                CpLotRedrawListItem cpLotRedraw = Utility.InstantiateGetComponent<CpLotRedrawListItem>(
                                                    null, cpLotRedrawPrefab);
                cpLotRedraw.Initialize(controller, lotType, lotKind);
                list.AddItem(cpLotRedraw.gameObject);
                break;
            }
            case LotKind.LotLite:
            {
                SetRedrawItemForPointLot(
                                            controller.GetLotLiteButtonText(), 
                                            true /* lotlite だけここはtrue */ );
                break;
            }
            case LotKind.CollaboPointLot:
            {
                SetRedrawItemForPointLot(
                    controller.GetPointCollaboLotButtonText(), 
                    false /* pointCollabo は CPとKP消費する */ );
                break;
            }
            case LotKind.BoxLot:
            {
                BoxLotRedrawListItem boxLotRedraw = Utility.InstantiateGetComponent<BoxLotRedrawListItem>(
                                                        null, boxLotRedrawListItemPrefab);
                // Closes the result screen before the empty-box notification is shown.
                Action EmptyAction = () => {
                    // 再抽選エリアから抽選済みのガチャ(カゴ)が空だと通知後に交換が走る。
                    // 交換しなければそのまま結果画面を閉じる
                    this.Close();
                    controller.LotResultView.ShowBoxEmptyNotification();
                };
                boxLotRedraw.Initialize(controller, pageOpener, OnChangeLotButton, EmptyAction);
                list.AddItem(boxLotRedraw.gameObject);
                break;
            }
        }
    }

    /// <summary>
    /// Each row is recorded so that OnCheckAllSellButton can keep the checkboxes of both copies in
    /// step.
    /// </summary>
    private void SetRedrawItemForPointLot(string buttonLabel, bool useOnlyButton){
        LotLiteRedrawListItem lotLiteRedraw = Utility.InstantiateGetComponent<LotLiteRedrawListItem>(
                                                null, lotLiteRedrawPrefab);
        lotLiteRedraw.Initialize(buttonLabel,
                                 useOnlyButton,
                                 OnRedrawButton,
                                 OnSellRedrawButton,
                                 OnCheckAllSellButton);
        list.AddItem(lotLiteRedraw.gameObject);
        lotLiteRedrawItem.Add(lotLiteRedraw);
    }
    
    /// <summary>
    /// Adds a redraw balloon only for Gold, ReamGold or Special lots that have a positive drawable
    /// limit. A null limit compares as false, so it adds nothing.
    /// </summary>
    private void SetRedrawBalloonItem(int lotType, LotKind lotKind)
    {
        LotModel lotModel = GameModel.Current.Lot;

        LotInfo lotInfo = lotModel.LotInfo;

        bool hasLimit = false;

        switch (lotKind)
        {
            case LotKind.GoldLot:
            {
                GoldLotInfo goldLotInfo = lotInfo.GoldLotInfo;
                hasLimit = goldLotInfo.DrawableLimitCount != null && 0 < goldLotInfo.DrawableLimitCount;
                break;
            }
            case LotKind.ReamGoldLot:
            {
                ReamGoldLotInfo reamLotInfo = lotInfo.ReamGoldLotInfo;
                hasLimit = reamLotInfo.DrawableLimitCount != null && 0 < reamLotInfo.DrawableLimitCount;
                break;
            }
            case LotKind.SpecialLot:
            {
                // A missing special lot info or a null SaleType also means no balloon.
                SpecialLotInfo specialLotInfo = lotModel.GetSpecialLotInfo(lotType);
                hasLimit = specialLotInfo != null && specialLotInfo.SaleType != null && 0 < specialLotInfo.DrawableLimitCount;
                break;
            }
        }

        if (hasLimit)
        {
            // The balloon is added to the list before Open is called on it.
            DrawAgainBalloonListItem drawAgainBalloon = Utility.InstantiateGetComponent<DrawAgainBalloonListItem>(null, redrawBalloonPrefab);
            list.AddItem(drawAgainBalloon.gameObject);
            drawAgainBalloon.Open(lotType, lotKind);
        }
    }

    /// <summary>
    /// Closing goes through the controller's result view rather than deactivating this object
    /// directly.
    /// </summary>
    public void Close()
    {
        controller.LotResultView.Close();
    }

    /// <summary>
    /// When any card is checked for sale, the user is asked to confirm, because this path draws
    /// without passing the checked cards.
    /// </summary>
    void OnRedrawButton()
    {
        List<DrawResultCardInfoListItem> sellList = cardListItem.FindAll(x => x.IsSell == true);
        if (sellList.Count == 0 )
        {
            // そのまま抽選
            controller.DrawLot(_lotType, _lotKind);
        }
        else
        {
            GameModel.Current.ShowDialog(
                TermDefinition.Instance.AlreadyCheckCard,
                null,
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, (s) =>
                {
                    controller.DrawLot(_lotType, _lotKind);
                    GameModel.Current.CloseDialog();
                }),
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, (s) =>
                {
                    GameModel.Current.CloseDialog();
                }),
                CommonDialogWindow.DialogSize.Auto,
                CommonDialogWindow.AlignmentType.Center,
                TermDefinition.Instance.ReturnTitleDialogTitle, null);
        }
    }

    /// <summary>
    /// When isSellOnlyCommon is true, all Common cards are chosen regardless of their checkboxes.
    /// Otherwise only the checked cards are chosen.
    /// </summary>
    void OnSellRedrawButton(bool isSellOnlyCommon)
    {
        List<DrawResultCardInfoListItem> sellList
            = isSellOnlyCommon ? cardListItem.FindAll(x => x.CardMasterData.Rarity == Rarity.Common)
                               : cardListItem.FindAll(x => x.IsSell == true);

        // An empty selection shows an explanatory dialog with only a Back button, and nothing is
        // sold or drawn.
        if (sellList.Count == 0)
        {
            string message = isSellOnlyCommon ? TermDefinition.Instance.NothingCommonCard
                                              : TermDefinition.Instance.WillSellCardsCheck;

            GameModel.Current.ShowDialog(
                message,
                null,
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Back, (s) =>
                {
                    GameModel.Current.CloseDialog();
                }),
                null,
                CommonDialogWindow.DialogSize.SmallWide,
                CommonDialogWindow.AlignmentType.Center,
                TermDefinition.Instance.ReturnTitleDialogTitle, null);
        }
        else
        {
            int priceSum;
            bool isSellUncommon;

            List<int?> sellCardIdList
                = getSellCardIdList(sellList, out priceSum, out isSellUncommon);

            // Only LotLite and CollaboPointLot open a confirmation. For any other kind, a
            // non-empty selection does nothing.
            switch(_lotKind)
            {
                case LotKind.LotLite:
                {
                    // Only the LotLite path warns about selling Uncommon cards. The collabo path
                    // passes an empty warning.
                    string warningUnCommonSell = isSellUncommon ? "[#FF3C3C]" + TermDefinition.Instance.WarningSellUnCommon : string.Empty;

                    LiteLotInfo info = GameModel.Current.Lot.LotInfo.LiteLotInfo;
                    int currentPoint = GameModel.Current.User.UserPoint.Kp;
                    string pointUnit = TermDefinition.Instance.KP;
                    int oneCardPrice = info.PriceOfOneCard;
                    int drawingCardCount = info.DrawingCardCount;
                    int needPoint = info.Cost.Kp;

                    ShowSellAndRedrawConfirmDialog(sellCardIdList,
                                                   warningUnCommonSell,
                                                   priceSum,
                                                   currentPoint,
                                                   pointUnit,
                                                   oneCardPrice,
                                                   drawingCardCount,
                                                   needPoint);
                    
                    break;
                }
                case LotKind.CollaboPointLot:
                {
                    CollaboLotInfo info = GameModel.Current.Lot.LotInfo.CollaboLotInfo;
                    // A missing collabo point or collabo cost counts as 0.
                    int currentPoint = GameModel.Current.User.UserPoint.CollaboPoint.HasValue
                                       ? GameModel.Current.User.UserPoint.CollaboPoint.Value
                                       : 0;
                    string pointUnit = TermDefinition.Instance.CollaboPoint;
                    int oneCardPrice = info.PointCollaboLotPrice;

                    int drawingCardCount = info.PointCollaboLot.DrawingCardCount;
                    int needPoint = info.PointCollaboLot.Cost.CollaboPoint.HasValue
                                        ? info.PointCollaboLot.Cost.CollaboPoint.Value
                                        : 0;

                    ShowSellAndRedrawConfirmDialog(sellCardIdList,
                                                   string.Empty,
                                                   priceSum,
                                                   currentPoint,
                                                   pointUnit,
                                                   oneCardPrice,
                                                   drawingCardCount,
                                                   needPoint);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Builds the sell-and-redraw confirmation. The nextNeedPoint argument is replaced by a cost
    /// recomputed from the capped draw count, except when points are too low to draw.
    /// </summary>
    private void ShowSellAndRedrawConfirmDialog(List<int?> sellCardIdList,
                                                string warningUnCommonSell,
                                                int priceSum,
                                                int currentPoint,
                                                string pointUnit,
                                                int priceOfOneCard,
                                                int drawingCardCount,
                                                int nextNeedPoint)
    {
        string message = string.Empty;
        string futureHolding = string.Empty;
        string futurePoint = string.Empty;

        string drawButtonText = TermDefinition.Instance.SellAndDraw;
        int? nextLotType = _lotType;

        // point足りなければ売却ボタン
        if (currentPoint <= priceOfOneCard)
        {
            message = string.Format(TermDefinition.Instance.RunningOutPointMessage,  pointUnit, sellCardIdList.Count, priceSum);
            drawButtonText = TermDefinition.Instance.Sell;
            nextLotType = null;
        }
        else
        {
            // Example: a usual draw of 10 plus 3 sold gives 13. With 500 points at 40 each, 12
            // draws are affordable. The minimum of 13, 10 and 12 is 10, so the cost is 400.
            int maxDrawCount = 10;
            // 抽選可能なのでもう一回引くので次回必要コストを計算する
            // 最大で引ける回数は 売却で空いたスペース + いつも10回 と 今持ってるポイント / １回引くのに必要なポイント
            int nextDrawableCount = drawingCardCount + sellCardIdList.Count;
            int maxDrawableCount = currentPoint / priceOfOneCard;
            int lastLotLiteAllNeedPoint
                = new List<int>() { nextDrawableCount, maxDrawCount, maxDrawableCount }.Min() * priceOfOneCard;

            nextNeedPoint = lastLotLiteAllNeedPoint;

            message = string.Format(TermDefinition.Instance.SellAndDrawCardConfirm,
                                     sellCardIdList.Count, priceSum, nextNeedPoint, pointUnit,
                                     new List<int>() { nextDrawableCount, maxDrawCount, maxDrawableCount }.Min());

            // The point change line appears only on the draw path. In the example above it shows
            // 500 going to 100.
            futurePoint = "\n[#24162A]" + currentPoint + pointUnit + TermDefinition.Instance.RightArrow +
                "[#FF3C3C]" + (currentPoint - nextNeedPoint) + pointUnit;
        }

        // The sale total is shown as added to SP, for example 200 SP going to 250 SP for a
        // priceSum of 50.
        futureHolding = "[#24162A]" + GameModel.Current.User.UserPoint.Sp + TermDefinition.Instance.SP + TermDefinition.Instance.RightArrow
            + "[#FF3C3C]" + (GameModel.Current.User.UserPoint.Sp + priceSum) + TermDefinition.Instance.SP;

        GameModel.Current.ShowDialog(
            message + "\n" + warningUnCommonSell + "\n\n\n" + futureHolding + futurePoint,
            null,
            new CommonDialogWindow.ButtonStruct(drawButtonText, (s) =>
            {
                // The sold card ids are sent together with the draw request, and nextLotType is
                // null in the sell-only case.
                controller.DrawLot(nextLotType, _lotKind, sellCardIdList);
                GameModel.Current.CloseDialog();
            }),
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Cancel, (s) =>
            {
                GameModel.Current.CloseDialog();
            }),
            CommonDialogWindow.DialogSize.Auto,
            CommonDialogWindow.AlignmentType.Center,
            TermDefinition.Instance.ReturnTitleDialogTitle, null);
    }


    /// <summary> CheckBoxによる選択</summary>
    /// <param name="isCheckAll">全選択するとき true</param>
    private void OnCheckAllSellButton(bool isCheckAll)
    {
        //----- L > L -----
        {
            // 記録しているリストのチェック状態を一括で設定
            foreach (LotLiteRedrawListItem item in lotLiteRedrawItem)
            {
                // Keeps the checkbox on every recorded redraw row in step, including the copy
                // below the cards.
                item.SetCheckButtonState(isCheckAll);
            }
        }

        //----- リストのカード情報に対して全操作 -----
        {
            // 表示されているカードの売却状態をまとめて設定
            cardListItem.ForEach(x => x.IsSell = isCheckAll);
        }
    }

    /// <summary>
    /// Opens the box change view when changes remain. Otherwise it shows the limit dialog titled
    /// with the box change term.
    /// </summary>
    void OnChangeLotButton()
    {
        // ダイアログ表示
        var title = TermDefinition.Instance.BoxLotChangeDialog;
        var info = GameModel.Current.Lot.LotInfo.BoxLotInfo;

        // ダイアログ表示
        if (info.BoxChangeCount > 0)
        {
            // BOX変更ビューにページを遷移
            if (boxLotChangeView == null) {
                // Created once, as a child of this object. Later calls reuse it, and Open hides it
                // again.
                boxLotChangeView = Utility.InstantiateGetComponent<BoxLotChangeView>(gameObject, boxLotChangeViewPrefab);
            }
            boxLotChangeView.Open();
            // The callback opens the changing-box page through the page opener and then closes the
            // result screen.
            boxLotChangeView.SetParams(info, () => {
                // BOX変更ビューを開く
                pageOpener.OpenChangingBox();
                // 結果画面を閉じる
                this.Close();
            });
        }
        else
        {
            // 変更回数がない時
            GameModel.Current.ShowDialog(
                TermDefinition.Instance.BoxLotUseLimitOverComment,
                null,
                new CommonDialogWindow.ButtonStruct( TermDefinition.Instance.Close, (s) =>
                {
                    GameModel.Current.CloseDialog();
                }),
                null,
                CommonDialogWindow.DialogSize.Auto,
                CommonDialogWindow.AlignmentType.Center,
                title, null);
        }
    }

    /// <summary> 売却します用のデータ作成 </summary>
    /// <param name="items">売却カードが入ったリスト</param>
    /// <param name="priceSum">売却合計金額 out</param>
    /// <param name="isSellUncommon">アンコモン売却するとき true の out</param>
    /// <returns>売却カードIDが入ったリスト</returns>
    List<int?> getSellCardIdList(List<DrawResultCardInfoListItem> items, out int priceSum, out bool isSellUncommon)
    {
        // Example: two Common cards priced 10 and one Uncommon priced 30 give priceSum 50,
        // isSellUncommon true and three ids.
        priceSum = 0;
        isSellUncommon = false;
        List<int?> resultList = new List<int?>();

        foreach (DrawResultCardInfoListItem item in items)
        {
            // Rows without card master data add nothing to the total or the id list.
            if (item.CardMasterData == null) continue;

            // The Uncommon flag is set before the price lookup, so it stays true even if that card
            // is later skipped for lacking a rarity master.
            if (item.CardMasterData.Rarity == Rarity.Uncommon)
            {
                isSellUncommon = true;
            }

            CardRarityMaster cardMaster
                = GameModel.Current.Master.SmallMasters.Data.CardRarityMaster.Find(x => x.Rarity == item.CardMasterData.Rarity);

            // A card whose rarity has no price entry is left out of both the total and the
            // returned ids.
            if (cardMaster == null) continue;

            priceSum += cardMaster.Price;

            resultList.Add(item.DrawnLotCardData.DrawnCardId);
        }

        return resultList;
    }
}
