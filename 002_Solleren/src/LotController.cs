/*
 * Drives the lot draw screen. On start it fetches lot info, initializes the header, lot and result
 * views, and fades the screen in. A draw request passes through checks for card space, tickets and
 * cost, then a confirmation dialog and the server draw call. After that it invalidates the cached
 * card lists and opens the result view, passing it the user's points and tickets as they were
 * before the draw. A null lot type means selling cards without drawing. The same controller runs
 * the card holder expansion purchase used by the header and by the card-limit dialog.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.RPC;
using UnityEngine;
using static CommonDialogWindow;
using Lot = Solleren.TSS.Models.Lot;

public class LotController : EventDrivenBehavior
{
    [SerializeField]
    private LotHeaderView lotHeaderView;
    [SerializeField]
    private LotView lotView;
    [SerializeField]
    private LotResultView lotResultView;
    [SerializeField]
    private ExtendCardPrefab extendCardPrefab;
    
    public LotHeaderView LotHeaderView { get { return lotHeaderView; } }
    public LotResultView LotResultView { get { return lotResultView; } }
    public LotView LotView { get { return lotView; } }

    /// <summary>
    /// Stored in PlayerPrefs as 1 or 0. Reading it when no key exists first writes true, so it
    /// reads true until something sets it false.
    /// </summary>
    public bool IsFirstBoxLot
    {
        get
        {
            if (!PlayerPrefs.HasKey("IsFirstBoxLot"))
            {
                IsFirstBoxLot = true;
            }
            return PlayerPrefs.GetInt("IsFirstBoxLot") == 1;
        }
        set
        {
            PlayerPrefs.SetInt("IsFirstBoxLot", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }
    
    private void Start()
    {
        Initialize();
    }

    private void Initialize()
    {
        var lotModel = GameModel.Current.Lot;
        
        GameModel.Current.SceneChanger.AdjustScreen();
        
        // If the lot info request fails, the callback returns at once: the views stay
        // uninitialized and the screen is not faded in.
        lotModel.GetLotInfo().OnComplete(t => {
            if (t.Error != null) return;
            
            lotView.Initialize(this, t.Result.LotInfo);
            lotHeaderView.Initialize(this);
            lotResultView.Initialize(this);
            lotResultView.Close();
            lotHeaderView.UpdateView();
            lotView.OpenLotPackPage();
            lotHeaderView.UpdateView();
            lotResultView.ShowBoxEmptyNotification();
            
            GameModel.Current.SceneChanger.FadeIn();
        });
    }

    /// <summary>
    /// With no lot type, the sell ids go straight to SellCards, with no checks or dialog. Otherwise
    /// the acquirability check, which may show the card-limit dialog, runs only when no sell ids
    /// are given. A confirmation appears whenever tickets suffice or CP is needed. A draw that
    /// needs neither goes straight to the server.
    /// </summary>
    public void DrawLot(int? lotType, Lot.LotKind lotKind, List<int?> sellCardIds = null)
    {
        if (lotType == null)
        {
            SellCards(sellCardIds);
            return;
        }
        var aType = lotType.Value;
        var lotModel = GameModel.Current.Lot;
        var hasEnoughTicket = lotModel.HasEnoughTicket(aType, lotKind);
        var needCP = lotModel.GetNeedCP(aType, lotKind);
        
        // 入手可能なLOTかどうか
        if (sellCardIds == null && !lotModel.CheckDrawLot(aType, lotKind, ShowCardMaxDialog))
        {
            return;
        }
        
        //　チケットかCPチェック
        if (hasEnoughTicket || 0 < needCP)
        {
            var price = hasEnoughTicket
                ? string.Format(TermDefinition.Instance.N_Tickets, lotModel.GetNeedTicket(aType, lotKind))
                : string.Format(TermDefinition.Instance.N_CP, needCP);
            ShowConfirmDialog(
                price, lotModel.GetLotName(aType, lotKind),
                () => DrawLotInternal(aType, lotKind, sellCardIds)
            );
        }
        else
        {
            DrawLotInternal(aType, lotKind, sellCardIds);
        }
    }

    /// <summary>
    /// Stores the page opener on the result view before the draw starts, so it is set by the time
    /// any result opens.
    /// </summary>
    public void DrawBoxLot(int? lotType, Lot.LotKind lotKind, List<int?> sellCardIds, BoxLotView.PageOpener pageOpener)
    {
        LotResultView.PageOpener = pageOpener;
        DrawLot(lotType, lotKind, sellCardIds);
    }

    /// <summary>
    /// Returns silently when the ticket lot is unknown. If the held count is below the requirement,
    /// it shows a shortage message and stops; for example, NeedTicket 3 with 2 held shows the
    /// message. A null held count skips this check. If no card can be acquired, it shows the
    /// card-limit dialog. Otherwise it confirms and then draws.
    /// </summary>
    public void DrawLotTicket(int lotType, Lot.LotKind lotKind, string lotName)
    {
        var tli = GameModel.Current.Lot.GetTicketLotInfo(lotType);
        if (tli == null) return;

        var tickets = tli.Ticket;

        if (tickets != null && tli.NeedTicket > (int)tickets)//チケット不足の場合はチケット不足のメッセージを表示する。
        {
            GameModel.Current.ShowDialog(string.Format(TermDefinition.Instance.LackOfTicketMessage, lotName)
                                         , new ButtonStruct(TermDefinition.Instance.Close
                                                           , (string f) => { GameModel.Current.CloseDialog(); }
                                                           )
                                         , null);
            return;
        }

        var model = GameModel.Current.Lot;
        
        if (!model.IsCardAcquirable(lotKind, lotType))
        {
            ShowCardMaxDialog();
            return;
        }
        
        // Cloned before the draw and later passed to OpenTicketLotResult, so it carries the ticket
        // counts from before the draw.
        var beforeUserTickets = GameModel.Current.Lot.UserTickets.Clone();
        
        ShowConfirmDialog(
            string.Format(TermDefinition.Instance.N_Tickets, tli.NeedTicket), model.GetLotName(lotType, lotKind),
            () =>
                model.DrawLot(lotType, null).OnComplete(t =>
                {
                    if (t.Error != null) return;

                    // A successful draw changes owned cards, so all three cached card lists are
                    // invalidated before the result opens.
                    GameModel.Current.Card.Cards.Invalidate();
                    GameModel.Current.DuelCard.Cards.Invalidate();
                    GameModel.Current.ChainDuelCard.Cards.Invalidate();

                    lotResultView.OpenTicketLotResult(lotType, lotKind, lotName, t.Result.LotInfo, t.Result.Card, beforeUserTickets);
                }));
    }

    /// <summary>
    /// Sends the ids with a null lot type, so no lot is drawn. On success it closes the result view
    /// and calls ShowBoxEmptyNotification.
    /// </summary>
    public void SellCards(List<int?> sellCardIds)
    {
        GameModel.Current.Lot.DrawLot(null, sellCardIds).OnComplete(t => {
            if (t.Error == null)
            {
                LotResultView.Close();
                LotResultView.ShowBoxEmptyNotification();
            }
        });
    }

    /// <summary>
    /// A DrawableLimitCount that is neither null nor zero gives the free-once label. Otherwise a
    /// nonzero DrawingCardCount is shown with Cost.Kp, while zero shows 1 with PriceOfOneCard. For
    /// example, DrawingCardCount 10 with Kp 900 formats 10 and 900.
    /// </summary>
    public string GetLotLiteButtonText()
    {
        var liteLot = GameModel.Current.Lot.LotInfo.LiteLotInfo;
        
        if (liteLot.DrawableLimitCount != null && liteLot.DrawableLimitCount != 0)
        {
            return TermDefinition.Instance.LotFreeOnce;
        }
        
        var hasValue = liteLot.DrawingCardCount != 0;
        var drawableLimit = hasValue ? liteLot.DrawingCardCount : 1;
        var realizeCost = hasValue ? liteLot.Cost.Kp : liteLot.PriceOfOneCard;
        
        return string.Format(TermDefinition.Instance.LotLiteButtonText, drawableLimit, realizeCost);
    }

    /// <summary>
    /// The count falls back to 1 when DrawingCardCount is zero, and the cost is the per-card point
    /// price times the count. For example, 10 cards at 50 gives 500.
    /// </summary>
    public string GetPointCollaboLotButtonText()
    {
        var collaboLot = GameModel.Current.Lot.LotInfo.CollaboLotInfo;
        var pointCollaboLot = collaboLot.PointCollaboLot;
        var drawableLimit = pointCollaboLot.DrawingCardCount != 0 ? pointCollaboLot.DrawingCardCount : 1;
        var realizeCost = collaboLot.PointCollaboLotPrice * drawableLimit;
        
        return string.Format(TermDefinition.Instance.CollaboLotDrawPointLotButtonLabel, drawableLimit, realizeCost);
    }

    /// <summary>
    /// Adds an expand item to the dialog list only while the card holder limit is not reached. The
    /// dialog always offers buttons to change to the Union scene or to close.
    /// </summary>
    private void ShowCardMaxDialog()
    {
        List<IUIListObject> list = new List<IUIListObject>();
        // カードホルダー拡張
        if (GameModel.Current.Lot.IsCardHolderLimit() == false)
        {
            // The item's UIListItemContainer, not the prefab component, is what goes into the
            // dialog list.
            var card = (ExtendCardPrefab) Instantiate(extendCardPrefab);
            list.Add((IUIListObject) card.GetComponent<UIListItemContainer>());
            card.Initialize(this);
        }

        GameModel.Current.ShowDialog(
            string.Format(TermDefinition.Instance.CardHolderLimitDialogComment,
                          GameModel.Current.Lot.MaxCardHolderNum), list
          ,
            new ButtonStruct(TermDefinition.Instance.Union,
                delegate(string s)
                {
                    GameModel.Current.SceneChanger.Change("Union");
                })
          , new ButtonStruct(TermDefinition.Instance.Close
                            ,
                            delegate(string s)
                            {
                                GameModel.Current.CloseDialog();
                            }) , DialogSize.Middle);
    }


    /// <summary>
    /// The draw button closes the dialog before running the callback. The other button only closes
    /// it.
    /// </summary>
    private void ShowConfirmDialog(string price, string lotName, Action callback)
    {
        GameModel.Current.ShowDialog(string.Format(TermDefinition.Instance.LotConfirmMessage, price, lotName),
            new ButtonStruct(TermDefinition.Instance.Draw,
                delegate(string s)
                {
                    GameModel.Current.CloseDialog();
                    callback();
                })
          , new ButtonStruct(TermDefinition.Instance.NotDraw, delegate(string s)
                                               {
                                                   GameModel.Current.CloseDialog();
                                               }));
    }

    /// <summary>
    /// Points and tickets are copied before the request and handed to OpenResult as the state
    /// before the draw.
    /// </summary>
    private void DrawLotInternal(int lotType, Lot.LotKind lotKind, List<int?> sellCardIds)
    {
        var userPoint = GameModel.Current.User.UserPoint;
        var beforeUserPoint = new UserPoint(userPoint.Kp, userPoint.PurchaseCp, userPoint.FreeCp, userPoint.Kp, userPoint.CollaboPoint, userPoint.GoddessMedal);
        var beforeUserTicket = GameModel.Current.Lot.UserTickets.Clone();

        GameModel.Current.Lot.DrawLot(lotType, sellCardIds).OnComplete(t => {
                                    if (t.Error == null)
                                    {
                                        // For lite, gold and ream gold lots, the lot type is
                                        // replaced by the one in the returned lot info before the
                                        // result opens. Other kinds keep the requested type.
                                        switch (lotKind)
                                        {
                                            case Lot.LotKind.LotLite:
                                                lotType = t.Result.LotInfo.LiteLotInfo.LotType;
                                                break;
                                            case Lot.LotKind.GoldLot:
                                                lotType = t.Result.LotInfo.GoldLotInfo.LotType;
                                                break;
                                            case Lot.LotKind.ReamGoldLot:
                                                lotType = t.Result.LotInfo.ReamGoldLotInfo.LotType;
                                                break;
                                        }
                                        GameModel.Current.Card.Cards.Invalidate();
                                        GameModel.Current.DuelCard.Cards.Invalidate();
                                        GameModel.Current.ChainDuelCard.Cards.Invalidate();
                                        
                                        // Read only after a successful draw has returned, then
                                        // passed to the result view along with the tweet message.
                                        var isChanceGaugeChanged = GameModel.Current.Lot.IsChanceGaugeChanged();
                                        LotResultView.OpenResult(t.Result.Card, lotType, lotKind, beforeUserPoint, beforeUserTicket, isChanceGaugeChanged, GameModel.Current.Lot.LotTweetDialogMessage);
                                    }
                                });
    }

    /// <summary>
    /// First closes any open dialog, then does nothing if the expansion item is missing or not on
    /// sale. Otherwise it asks for confirmation at the item's price. On confirm, CP below the price
    /// shows the not-enough-CP popup. Otherwise the purchase runs, and on success a completion
    /// dialog appears and the header refreshes. The CP balance is read when the button is pushed,
    /// not when the dialog opens.
    /// </summary>
    public void PurchaseExpandCardHolder()
    {
        GameModel.Current.CloseDialog();

        var chargeItem = GameModel.Current.Master.GetChargeMaster(
            ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_USER_CARD);
        if (chargeItem != null && chargeItem.IsSold)
        {
            var confirmMessage = string.Format(TermDefinition.Instance.ConfirmPurchaseExpandCardHolder,
                chargeItem.Price);

            Action onButtonPush = () =>
            {
                if (GameModel.Current.User.UserPoint.Cp < chargeItem.Price)
                {
                    GameModel.Current.ShopNotEnoughCPPopup(chargeItem.Price);
                }
                else
                {
                    GameModel.Current.Lot.PurchaseUpMaxCardNum().OnComplete(t =>
                    {
                        if (t.Error == null)
                        {
                            var completeMessage = string.Format(TermDefinition.Instance.PurchaseChargeItemCompleted,
                                chargeItem.ChargeItemName, chargeItem.Price);

                            GameModel.Current.ShowDialog(completeMessage
                              , new ButtonStruct(TermDefinition.Instance.Ok,delegate(string s)
                                                                            {
                                                       GameModel.Current.CloseDialog();
                                                       // Dismissing the completion dialog also closes the
                                                       // result view.
                                                       lotResultView.Close();
                                                   })
                              , null);

                            lotHeaderView.UpdateView();
                        }
                    });
                }
            };

            GameModel.Current.ShowConfirmDialog(confirmMessage, onButtonPush);
        }
    }
}
