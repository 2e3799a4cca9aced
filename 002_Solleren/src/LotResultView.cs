/*
 * Shows the outcome of a lottery draw and chains the follow-up dialogs. OpenResult hands draws to
 * the result list view, and OpenTicketLotResult fills the single-card ticket view; both then call
 * OpenTweetDialog. When the chance gauge changed, OpenResult stores a deferred gauge animation in
 * chanceGaugeEffect. That animation plays when the tweet dialog is dismissed, after a tweet's
 * result dialog is closed, or at once if no drawn card can be tweeted. When the animation
 * completes and the chance lot holds a drawn card, a dialog offers to open that card through
 * OpenResult again, without a gauge change.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Lot;

public class LotResultView : MonoBehaviour
{
    /// <summary>
    /// Raised only through ShowBoxEmptyNotification, and with no handler nothing happens.
    /// </summary>
    public event System.Action BoxEmptyNotification;

    [SerializeField]
    private DrawResultListView resltListView;

    [SerializeField]
    private TicketLotResultView ticketLotResultView;

    [SerializeField]
    private DisplayCardNamePrefab tweetCardNamePrefab;

    /// <summary>
    /// OpenResult passes this on unchanged to the list view, so it should be set before a result
    /// opens.
    /// </summary>
    private BoxLotView.PageOpener pageOpener;

    /// <summary>
    /// The pending gauge animation. It is null when there is nothing to play and is cleared when
    /// the animation completes.
    /// </summary>
    private System.Action chanceGaugeEffect;

    public BoxLotView.PageOpener PageOpener
    {
        set { this.pageOpener = value; }
    }

    public void Initialize(LotController lotController)
    {
        this.resltListView.Initialize(lotController);
        this.ticketLotResultView.Initialize(lotController);
    }

    public void OpenResult(List<DrawnLotCard> cards, int lotType, LotKind lotKind, UserPoint beforeUserPoint, UserTickets beforeTickets, bool chanceGaugeChanged, string lotTweetDialogMessage)
    {
        LotModel lotModel = GameModel.Current.Lot;
        Utility.SetActiveSelf(this.gameObject, true);
        this.resltListView.Open(cards, lotType, lotKind, beforeUserPoint, beforeTickets, chanceGaugeChanged, this.pageOpener);

        if (chanceGaugeChanged)
        {
            // The closure reads this object's gauge values when it runs, which happens after the
            // dialogs rather than now.
            var chanceLotInfo = lotModel.LotInfo.ChanceLotInfo;

            this.chanceGaugeEffect = () =>
            {
                int diff = 0;

                // The gauge wraps at 100, so a value that is not higher than before counts as
                // having passed 100. For example, going from 80 to 20 gives 20 + 100 - 80 = 40,
                // and going from 30 to 50 gives 20.
                if (chanceLotInfo.ChanceGauge > lotModel.BeforeChanceGaugePoint)
                {
                    diff = chanceLotInfo.ChanceGauge - lotModel.BeforeChanceGaugePoint;
                }
                else
                {
                    diff = chanceLotInfo.ChanceGauge + 100 - lotModel.BeforeChanceGaugePoint;
                }

                // Without an UpLevel the animation is skipped, and chanceGaugeEffect is not
                // cleared.
                if(chanceLotInfo.UpLevel.HasValue)
                {
                    int upLevel = chanceLotInfo.UpLevel.Value;
                    resltListView.StartChanceGaugeAnimation(diff, upLevel, ChanceGaugeAnimationComplete);
                }
            };
        }
        else
        {
            this.chanceGaugeEffect = null;
        }

        // Called last, so chanceGaugeEffect is already set or cleared when the dialog decides
        // whether to play it.
        OpenTweetDialog(lotType, cards, lotTweetDialogMessage); 
    }

    private void ChanceGaugeAnimationComplete()
    {       
        // Cleared first so that later dialog closes do not start the animation again.
        this.chanceGaugeEffect = null;

        var info = GameModel.Current.Lot.LotInfo.ChanceLotInfo;

        // A drawn chance card triggers the max-gauge dialog. Its button shows that card as a
        // ChanceLot result using the current points and tickets.
        if (info.DrawnCard != null)
        {
            GameModel.Current.ShowDialog(
                TermDefinition.Instance.ChanceLotMaxMessage,
                null,
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.DrawChanceLot, s => 
                {
                    GameModel.Current.CloseDialog();
                    OpenResult(new List<DrawnLotCard>() {info.DrawnCard}
                        , GameModel.Current.Lot.LotInfo.ChanceLotInfo.LotType
                        , LotKind.ChanceLot
                        , GameModel.Current.User.UserPoint
                        , GameModel.Current.Lot.UserTickets
                        , false // ChanceGaugeChangedをfalseでOpenResultすると、OpenChanceGaugeResultMessageが呼ばれないので、MaxをStartChanceGaugeAnimationに再度渡すことがなくなる
                        , GameModel.Current.Lot.LotTweetDialogMessageForChanceLot);
                })
                , null
                , CommonDialogWindow.DialogSize.Middle
                , CommonDialogWindow.AlignmentType.Center
                , TermDefinition.Instance.MaxChanceLot
                , null);
        }
    }

    public void OpenTicketLotResult(int lotType, LotKind lotKind, string lotName, LotInfo info, List<DrawnLotCard> drawnCard, UserTickets beforeUserTickets)
    {
        Utility.SetActiveSelf(this.gameObject, true);
        this.ticketLotResultView.Open();

        TicketLotInfo ticketLotInfo = null;
        Constants.TicketType ticketType = Constants.TicketType.Gold;
        int beforeTicketNum = 0, newTicketNum = 0;

        // Lot types 500, 600, 700 and 800 pick their TicketLotInfo entry, their ticket kind, and
        // the ticket count before the draw and now. Any other type keeps the initial values.
        switch (lotType) 
        {
            case 500:
                // SingleOrDefault gives null when no entry has this type and throws when several
                // do.
                ticketLotInfo = info.TicketLotInfo.SingleOrDefault(e => e.LotType == 500);
                ticketType = Constants.TicketType.Knight;
                beforeTicketNum = beforeUserTickets.Knight;
                newTicketNum = GameModel.Current.Lot.UserTickets.Knight;
                break;
            case 600:
                ticketLotInfo = info.TicketLotInfo.SingleOrDefault(e => e.LotType == 600);
                ticketType = Constants.TicketType.Hero;
                beforeTicketNum = beforeUserTickets.Hero;
                newTicketNum = GameModel.Current.Lot.UserTickets.Hero;
                break;
            case 700:
                ticketLotInfo = info.TicketLotInfo.SingleOrDefault(e => e.LotType == 700);
                ticketType = Constants.TicketType.Champion;
                beforeTicketNum = beforeUserTickets.Champion;
                newTicketNum = GameModel.Current.Lot.UserTickets.Champion;
                break;
            case 800:
                ticketLotInfo = info.TicketLotInfo.SingleOrDefault(e => e.LotType == 800);
                ticketType = Constants.TicketType.Goddess;
                beforeTicketNum = beforeUserTickets.Goddess;
                newTicketNum = GameModel.Current.Lot.UserTickets.Goddess;
                break;
        }

        // Only the first drawn card is shown, because this view presents a single card.
        this.ticketLotResultView.SetParams(
            lotType,
            lotKind,
            lotName,
            ticketLotInfo.NeedTicket,
            drawnCard[0],
            ticketType,
            beforeTicketNum,
            newTicketNum);

        OpenTweetDialog(lotType, drawnCard, GameModel.Current.Lot.LotTweetDialogMessage);
    }

    private void OpenTweetDialog(int lotType, List<DrawnLotCard> drawnCards, string LotTweetDialogMessage)
    {
        // Only tweetable cards are offered. With none, any pending gauge animation plays at once.
        var canTweetCards = drawnCards.FindAll(c => c.CanTweet);

        if (0 < canTweetCards.Count)
        {
            // Ordered by card number, highest first. For example, cards 12, 40 and 7 become 40, 12
            // and 7.
            canTweetCards.Sort((a, b) => (b.CardNumber - a.CardNumber));

            var uiList = new List<IUIListObject>();

            foreach (var drawnCard in canTweetCards)
            {
                // One name label is instantiated per card, and its list item container goes into
                // the dialog.
                var cardNameLabel = (DisplayCardNamePrefab)Instantiate(tweetCardNamePrefab);
                cardNameLabel.SetData(drawnCard.CardNumber);
                uiList.Add(cardNameLabel.GetComponent<UIListItemContainer>());
            }

            GameModel.Current.ShowDialog(
                LotTweetDialogMessage,
                uiList,
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Tweet, s =>
                {
                    Tweet(lotType, canTweetCards);
                })
                , null
                , CommonDialogWindow.DialogSize.Wide
                , CommonDialogWindow.AlignmentType.Center
                , TermDefinition.Instance.RareCardGet
                , () =>
                {
                    // Runs when the dialog is dismissed and plays the pending gauge animation, if
                    // there is one.
                    if (this.chanceGaugeEffect != null)
                    {
                        this.chanceGaugeEffect();
                    }
                });
        }
        else if (this.chanceGaugeEffect != null)
        {
            this.chanceGaugeEffect();
        }
    }

    private void Tweet(int lotType, List<DrawnLotCard> drawnCards)
    {
        // The tweet dialog closes before the request is sent.
        GameModel.Current.CloseDialog();
        List<TweetLotCard> values = new List<TweetLotCard>();

        foreach (DrawnLotCard card in drawnCards)
        {
            TweetLotCard tweetLotCard = new TweetLotCard(
                card.DrawnCardId,
                card.CardNumber,
                card.RewardId
                );

            values.Add(tweetLotCard);
        }

        GameModel.Current.Lot.TweetLotResult(lotType, values)
            .OnComplete(t =>
            {
                // On error no dialog opens, so the gauge animation does not start from this path.
                if (t.Error == null)
                {
                    GameModel.Current.ShowDialog(
                        t.Result.ResultMessage,
                        null,
                        new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (string d) =>
                        {
                            GameModel.Current.CloseDialog();
                            // Closing the tweet result continues with the pending gauge animation.
                            if (this.chanceGaugeEffect != null)
                            {
                                this.chanceGaugeEffect();
                            }
                        }),
                        null,
                        CommonDialogWindow.DialogSize.Auto,
                        CommonDialogWindow.AlignmentType.Center,
                        TermDefinition.Instance.TweetDialogTitle,
                        null);
                }
            });
    }

    public void ShowBoxEmptyNotification()
    {
        if(this.BoxEmptyNotification != null)
        {
            this.BoxEmptyNotification();
        }
    }

    public void Close()
    {
        // Deactivates this view together with its children, including the ticket result view.
        Utility.SetActiveRecursively(this.gameObject, false);
    }
}
