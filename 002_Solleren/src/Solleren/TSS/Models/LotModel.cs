/*
 * Holds the client's copy of lot (gacha) state and the user's ticket counts, decides whether a lot
 * kind and type can be drawn, and wraps the lot-related API calls. Each API wrapper begins the
 * busy indicator and attaches a completion handler. On success, that handler merges the server's
 * LotInfo into the local copy through UpdateLotInfo. The wrapper then starts the task and returns
 * it so callers can chain on it. UpdateLotInfo overwrites the sections present in a response,
 * refreshes UserTickets and raises LotInfoUpdated. CheckDrawLot combines the cost getters, the
 * ticket and point checks and IsCardAcquirable into one yes/no answer, showing the matching dialog
 * when it refuses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Lot;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// ガチャ
    /// </summary>
    public partial class LotModel : ModelBase
    {
        //ボックスのカードリスト
        private List<BoxCandidate> boxCandidates = null;

        //ロットデータ更新
        public event Action<LotInfo> LotInfoUpdated = delegate { };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LotModel(GameModel game) : base(game)
        {
            LotInfo = new LotInfo();
            UserTickets = new UserTickets();
        }

        /// <summary>
        /// ロット情報
        /// </summary>
        public LotInfo LotInfo { get; private set; }

        /// <summary>
        /// ユーザーチケット情報
        /// </summary>
        public UserTickets UserTickets { get; private set; }

        /// <summary>
        /// ツイート時のロット獲得枚数が記載されたテキスト
        /// </summary>
        public string LotTweetDialogMessage { get; private set; }

        /// <summary>
        /// お宝ロットイベント獲得時ツイート枚数が記載されたテキスト
        /// </summary>
        public string LotTweetDialogMessageForChanceLot { get; private set; }

        /// <summary>
        /// 現状最大保持カード数
        /// </summary>
        public int MaxCardHolderNum
        {
            get
            {
                // Read from the card model on each access rather than stored here.
                return GameModel.Current.Card.MaxCardNum;
            }
        }

        /// <summary>
        /// チャンスゲージ変更前ポイント
        /// </summary>
        public int BeforeChanceGaugePoint { get; private set; }

        /// <summary>
        /// カード保持上限かどうか.
        /// </summary>
        /// <returns></returns>
        public bool IsCardPossessionLimit()
        {
            // True once the owned card count from the last lot response reaches the capacity; for
            // example, capacity 200 with 200 owned cards gives true, and 199 owned gives false.
            return GameModel.Current.Card.MaxCardNum <= LotInfo.HasCardCount;
        }

        /// <summary>
        /// 救援枠拡張不可かどうか.
        /// </summary>
        /// <returns></returns>
        public bool IsCardHolderLimit()
        {
            // Reward-granted slots are subtracted before comparing with the master limit, so only
            // the purchased part of the capacity counts; for example, capacity 200 with 20 reward
            // slots leaves 180, and a CardExtendMax of 180 then reports the limit as reached.
            bool isLimit = (GameModel.Current.Master.SmallMasters.Data.CardExtendMax <= GameModel.Current.Card.MaxCardNum - GameModel.Current.Card.RewardExtendCardNum);
            return isLimit;
        }

        /// <summary>
        /// ロットの名前を取得する
        /// </summary>
        public string GetLotName(int lotType, Solleren.TSS.Models.Lot.LotKind lotKind)
        {
            // Only TicketLot looks at lotType; every other kind has one fixed name. An unlisted
            // kind, or a TicketLot whose type is none of the four ticket types, falls through to
            // an empty string.
            switch (lotKind)
            {
                case Solleren.TSS.Models.Lot.LotKind.LotLite:
                    return TermDefinition.Instance.LotLite;
                case Solleren.TSS.Models.Lot.LotKind.GoldLot:
                    return TermDefinition.Instance.LotGold;
                case Solleren.TSS.Models.Lot.LotKind.ReamGoldLot:
                    return TermDefinition.Instance.ReamLotGold;
                case Solleren.TSS.Models.Lot.LotKind.SpecialLot:
                    return TermDefinition.Instance.SpecialLot;
                case Solleren.TSS.Models.Lot.LotKind.BoxLot:
                    return TermDefinition.Instance.Title_BoxLot;
                case Solleren.TSS.Models.Lot.LotKind.CollaboLot:
                    return TermDefinition.Instance.CollaboLot;
                case Solleren.TSS.Models.Lot.LotKind.ReamCollaboLot:
                    return TermDefinition.Instance.ReamCollaboLot;
                case Solleren.TSS.Models.Lot.LotKind.CollaboPointLot:
                    return TermDefinition.Instance.CollaboPointLot;
                case Solleren.TSS.Models.Lot.LotKind.TicketLot:
                    switch (lotType)
                    {
                        case (int)TicketLotType.KnightLot:
                            return TermDefinition.Instance.TicketLot_Knight;
                        case (int)TicketLotType.HeroLot:
                            return TermDefinition.Instance.TicketLot_Hero;
                        case (int)TicketLotType.ChampionLot:
                            return TermDefinition.Instance.TicketLot_Champion;
                        case (int)TicketLotType.GoddessLot:
                            return TermDefinition.Instance.TicketLot_Goddess;
                    }
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// 必要なチケット枚数を取得する
        /// </summary>
        public int GetNeedTicket(int lotType, Solleren.TSS.Models.Lot.LotKind lotKind)
        {
            // Only the gold kinds and TicketLot are priced in tickets; every other kind returns 0,
            // which HasEnoughTicket treats as not payable with tickets.
            switch (lotKind)
            {
                case Solleren.TSS.Models.Lot.LotKind.GoldLot:
                    return LotInfo.GoldLotInfo.NeedTicket;
                case Solleren.TSS.Models.Lot.LotKind.ReamGoldLot:
                    return LotInfo.ReamGoldLotInfo.NeedTicket;
                case Solleren.TSS.Models.Lot.LotKind.TicketLot:
                    // Returns the NeedTicket of the matching ticket lot, so lotType must be one of
                    // the ticket lot types held in LotInfo.TicketLotInfo.
                    return GetTicketLotInfo(lotType).NeedTicket;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 必要なcp数を取得
        /// </summary>
        /// <returns>必要cp数</returns>
        /// <param name="lotType">Lot type.</param>
        /// <param name="lotKind">Lot kind.</param>
        public int GetNeedCP(int lotType, Solleren.TSS.Models.Lot.LotKind lotKind)
        {

            // Returns the CP price for the kinds that can be bought with CP; LotLite, TicketLot
            // and CollaboPointLot fall to the default and report 0. SpecialLot and BoxLot choose
            // the price by lotType, so lotType must match a known special lot or one of the box's
            // types.
            switch (lotKind)
            {
                case Solleren.TSS.Models.Lot.LotKind.GoldLot:
                    return LotInfo.GoldLotInfo.Cost.Cp;
                case Solleren.TSS.Models.Lot.LotKind.ReamGoldLot:
                    return LotInfo.ReamGoldLotInfo.Cost.Cp;
                case Solleren.TSS.Models.Lot.LotKind.SpecialLot:
                    return GetSpecialLotInfo(lotType).Cost.Cp;
                case Solleren.TSS.Models.Lot.LotKind.BoxLot:
                    return LotInfo.BoxLotInfo.BoxLot.CostByLotType(lotType).Cp;
                case Solleren.TSS.Models.Lot.LotKind.CollaboLot:
                    return  LotInfo.CollaboLotInfo.CollaboLot.Cost.Cp;
                case Solleren.TSS.Models.Lot.LotKind.ReamCollaboLot:
                    return  LotInfo.CollaboLotInfo.ReamCollaboLot.Cost.Cp;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// ロットのチケットが十分かどうか
        /// </summary>
        public bool HasEnoughTicket(int lotType, Solleren.TSS.Models.Lot.LotKind lotKind)
        {
            // A zero requirement is reported as not enough rather than trivially enough. Example:
            // GoldLot needing 1 ticket with 3 held gives true, while SpecialLot needs 0 and gives
            // false whatever is held.
            var needTicket = GetNeedTicket(lotType, lotKind);
            return needTicket != 0 && needTicket <= UserTickets.GetTicketNum(lotType, lotKind);
        }

        /// <summary>
        /// 各ガチャ引ける場合　TRUE：引けなければ　FALSE
        /// </summary>
        public bool CheckDrawLot(int lotType, Solleren.TSS.Models.Lot.LotKind lotKind, System.Action showCardMaxDialog)
        {
            var hasEnoughTicket = HasEnoughTicket(lotType, lotKind);
            var needCp = GetNeedCP(lotType, lotKind);
            switch (lotKind)
            {
                case Solleren.TSS.Models.Lot.LotKind.GoldLot:
                case Solleren.TSS.Models.Lot.LotKind.ReamGoldLot:
                case Solleren.TSS.Models.Lot.LotKind.SpecialLot:
                case Solleren.TSS.Models.Lot.LotKind.BoxLot:
                case Solleren.TSS.Models.Lot.LotKind.CollaboLot:
                case Solleren.TSS.Models.Lot.LotKind.ReamCollaboLot:
                    // Tickets take precedence: CP is only checked when tickets fall short.
                    // Example: with 50 CP needed, no tickets and 30 CP held, the shop popup is
                    // shown and false returned; with enough tickets the CP balance is not looked
                    // at.
                    if (!hasEnoughTicket && GameModel.Current.User.UserPoint.Cp < needCp)
                    {
                        GameModel.Current.ShopNotEnoughCPPopup(needCp);
                        return false;
                    }
                    break;
                case Solleren.TSS.Models.Lot.LotKind.LotLite:
                    // HasEnoughKP and HasEnoughCollaboPoint return true when cards are at the
                    // limit, so in that case the draw is refused further down by IsCardAcquirable
                    // with the card-max dialog rather than a scarcity message.
                    if (!HasEnoughKP(lotKind))
                    {
                        GameModel.Current.ShowOkDialog(TermDefinition.Instance.KPScarceMessage);
                        return false;
                    }
                    break;
                case Solleren.TSS.Models.Lot.LotKind.CollaboPointLot:
                    if (!HasEnoughCollaboPoint(lotKind))
                    {
                        GameModel.Current.ShowOkDialog(TermDefinition.Instance.CollaboPointScarceMessage);
                        return false;
                    }
                    break;
                // TicketLot has no payment check here and relies only on the capacity check below.
                default:
                    break;
            }
            // Runs after the payment checks, so a short balance is reported first; the capacity
            // dialog callback is optional and may be null.
            if (!IsCardAcquirable(lotKind, lotType))
            {
                if (showCardMaxDialog != null)
                {
                    showCardMaxDialog();
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// カード引けるかどうか.
        /// </summary>
        /// <returns></returns>
        public bool IsCardAcquirable(Solleren.TSS.Models.Lot.LotKind lotKind, int lotType)
        {
            // LotLite, GoldLot, TicketLot and the two collabo single kinds need a free card slot,
            // while ReamGoldLot, ReamCollaboLot and SpecialLot are allowed regardless of capacity.
            switch (lotKind)
            {
                case Solleren.TSS.Models.Lot.LotKind.LotLite:
                case Solleren.TSS.Models.Lot.LotKind.GoldLot:
                case Solleren.TSS.Models.Lot.LotKind.TicketLot:
                    return !IsCardPossessionLimit();
                case Solleren.TSS.Models.Lot.LotKind.ReamGoldLot:
                case Solleren.TSS.Models.Lot.LotKind.SpecialLot:
                    return true;
                case Solleren.TSS.Models.Lot.LotKind.BoxLot:
                    // For BoxLot the answer depends on which of the box's two types is requested;
                    // a missing box, or a type matching neither, falls through to false.
                    var boxLot = LotInfo.BoxLotInfo.BoxLot;
                    if (boxLot != null)
                    {
                        if (lotType == boxLot.LotType)
                        {
                            return !IsCardPossessionLimit();
                        }
                        else if (lotType == boxLot.ReamLotType)
                        {
                            return true;
                        }
                    }
                    break;
                case Solleren.TSS.Models.Lot.LotKind.CollaboLot:
                case Solleren.TSS.Models.Lot.LotKind.CollaboPointLot:
                    return !IsCardPossessionLimit();
                case Solleren.TSS.Models.Lot.LotKind.ReamCollaboLot:
                    return true;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// ガチャを引くのに必要なKPが足りているかどうか.
        /// </summary>
        /// <returns></returns>
        /// <param name="lotKind">Lot kind.</param>
        public bool HasEnoughKP(Solleren.TSS.Models.Lot.LotKind lotKind)
        {
            // Only LotLite is priced in KP here; the other listed kinds report enough, and
            // unlisted kinds such as the collabo kinds return false.
            switch (lotKind)
            {
                case Solleren.TSS.Models.Lot.LotKind.GoldLot:
                case Solleren.TSS.Models.Lot.LotKind.ReamGoldLot:
                case Solleren.TSS.Models.Lot.LotKind.TicketLot:
                case Solleren.TSS.Models.Lot.LotKind.SpecialLot:
                case Solleren.TSS.Models.Lot.LotKind.BoxLot:
                    return true;
                case Solleren.TSS.Models.Lot.LotKind.LotLite:
                    var liteLot = this.LotInfo.LiteLotInfo;
                    // At the card limit the KP comparison is skipped and true returned, leaving
                    // IsCardAcquirable to refuse the draw.
                    if (!this.IsCardPossessionLimit())
                    {
                        return liteLot.Cost.Kp <= GameModel.Current.User.UserPoint.Kp;
                    }
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// スペシャルロットのデータを取得する
        /// </summary>
        public SpecialLotInfo GetSpecialLotInfo(int lotType)
        {
            // List.Find returns null when no special lot has this lotType.
            return LotInfo.SpecialLotInfo.Find(l => l.LotType == lotType);
        }

        /// <summary>
        /// チケットロットの情報取得.
        /// </summary>
        /// <returns>The ticket lot info.</returns>
        /// <param name="lotType">Lot type.</param>
        public TicketLotInfo GetTicketLotInfo(TicketLotType lotType)
        {
            // Casts the enum to its integer value and delegates to the int overload.
            return GetTicketLotInfo((int)lotType);
        }

        /// <summary>
        /// チケットロットの情報取得.
        /// </summary>
        /// <returns>The ticket lot info.</returns>
        /// <param name="lotType">Lot type.</param>
        public TicketLotInfo GetTicketLotInfo(int lotType)
        {
            return LotInfo.TicketLotInfo.Find(l => l.LotType == lotType);
        }

        /// <summary>
        /// APIから情報取得
        /// </summary>
        public Task<GetLotInfoResponse> GetLotInfo()
        {
            GameModel.Current.IndicatorController.BeginIndicator();
            var task = Game.Api.GetLotInfoAsync().OnComplete(t =>
            {
                if (t.Error == null)
                {
                    // The chance-lot section is cleared before merging, so UpdateLotInfo finds no
                    // previous gauge and sets BeforeChanceGaugePoint to 0 on this full refresh.
                    LotInfo.ChanceLotInfo = null;
                    UpdateLotInfo(t.Result.LotInfo);
                    GameModel.Current.IndicatorController.EndIndicator();
                }
            });
            // The handler is attached before the task is started, and the same task is returned so
            // callers can add their own continuations.
            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// ロット結果のツイート
        /// </summary>
        public Task<TweetLotResultResponse> TweetLotResult(int lotType, List<TweetLotCard> cards)
        {
            GameModel.Current.IndicatorController.BeginIndicator();
            // ツイート状況を変更して新たなロット情報を取得する
            var task = Game.Api.TweetLotResultAsync(lotType, cards).OnComplete(t =>
            {
                if (t.Error == null)
                {
                    // The response's point balances replace the user's copy before the lot data is
                    // merged.
                    Game.User.UserPoint = t.Result.UserPoint;
                    UpdateLotInfo(t.Result.LotInfo);
                    GameModel.Current.IndicatorController.EndIndicator();
                }
            });
            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// 保持上限を上げる
        /// </summary>
        public Task<PurchaseUpMaxCardNumResponse> PurchaseUpMaxCardNum()
        {
            GameModel.Current.IndicatorController.BeginIndicator();
            var task = Game.Api.PurchaseUpMaxCardNumAsync().OnComplete(t =>
            {
                if (t.Error == null)
                {
                    // A capacity purchase refreshes the whole login user info, passing the task's
                    // start and end times, and then merges the returned lot data.
                    Game.SetLoginUserInfo(t.Result.LoginUserInfo, t.StartTime, t.EndTime);
                    UpdateLotInfo(t.Result.LotInfo);
                    GameModel.Current.IndicatorController.EndIndicator();
                }
            });
            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// ロット実行
        /// </summary>
        public Task<DrawLotResponse> DrawLot(int? type, List<int?> sellCardIds)
        {
            GameModel.Current.IndicatorController.BeginIndicator();
            var task = Game.Api.DrawLotAsync(type, sellCardIds).OnComplete(t =>
            {
                if (t.Error == null)
                {
                    Game.User.UserPoint = t.Result.UserPoint;
                    UpdateLotInfo(t.Result.LotInfo);
                    // Null or empty tweet texts are stored as string.Empty, so after a successful
                    // draw these properties never hold null.
                    LotTweetDialogMessage = string.IsNullOrEmpty(t.Result.TweetMessage) ? string.Empty : t.Result.TweetMessage;
                    LotTweetDialogMessageForChanceLot = string.IsNullOrEmpty(t.Result.TweetMessageForChanceLot) ? string.Empty : t.Result.TweetMessageForChanceLot;
                    GameModel.Current.IndicatorController.EndIndicator();
                }
            });
            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// ボックスガチャ候補リスト取得.
        /// </summary>
        public void GetBoxCandidates(System.Action<List<BoxCandidate>> callback)
        {
            // Candidates are cached after the first successful fetch and reused until ChangeBoxLot
            // clears the cache; on a cache hit the callback runs at once with no request.
            if (boxCandidates != null)
            {
                callback(boxCandidates);
            }
            else
            {
                var task = Game.Api.GetBoxLotCandidatesAsync().OnComplete(t =>
                {
                    // The indicator is ended whether or not the request failed, but the callback
                    // runs and the cache is filled only on success.
                    GameModel.Current.IndicatorController.EndIndicator();
                    if (t.Error == null)
                    {
                        boxCandidates = t.Result.BoxCandidates;
                        callback(boxCandidates);
                    }
                });
                // Begun after the handler is attached and before the task starts.
                GameModel.Current.IndicatorController.BeginIndicator();
                Game.StartTask(task);
            }
        }

        /// <summary>
        /// ボックスガチャのレアリティを変更の通信.
        /// </summary>
        public Task<DecideBoxLotResponse> ChangeBoxLot()
        {
            // Sends the current BoxChangeCount. On success the candidate cache is dropped because
            // the box has changed, and the box section is replaced directly rather than through
            // UpdateLotInfo, so LotInfoUpdated is not raised here.
            var task = Game.Api.DecideBoxLotAsync(this.LotInfo.BoxLotInfo.BoxChangeCount).OnComplete(t =>
            {
                if (t.Error == null)
                {
                    boxCandidates = null;
                    this.LotInfo.BoxLotInfo = t.Result.BoxLotInfo;
                }
            });
            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// ロットデータを更新
        /// </summary>
        private void UpdateLotInfo(LotInfo info)
        {
            // The owned-card count is always overwritten; every other section is replaced only
            // when the response includes it, so a partial response keeps the older sections.
            LotInfo.HasCardCount = info.HasCardCount;
            if (info.LiteLotInfo != null)
            {
                LotInfo.LiteLotInfo = info.LiteLotInfo;
            }
            if (info.GoldLotInfo != null)
            {
                LotInfo.GoldLotInfo = info.GoldLotInfo;
                // Ticket counts are mirrored into UserTickets from the section just stored,
                // keeping both copies in step.
                UserTickets.Gold = LotInfo.GoldLotInfo.Ticket.Value;
            }
            if (info.ReamGoldLotInfo != null)
            {
                LotInfo.ReamGoldLotInfo = info.ReamGoldLotInfo;
                UserTickets.ReamGold = LotInfo.ReamGoldLotInfo.Ticket.Value;
            }
            if (info.TicketLotInfo != null && info.TicketLotInfo.Count > 0)
            {
                TicketLotInfo temp = null;
                // The list is stored first so GetTicketLotInfo searches the new entries. All four
                // ticket types must be present because each lookup result is dereferenced, and
                // SingleOrDefault also requires each type to appear at most once.
                LotInfo.TicketLotInfo = info.TicketLotInfo;
                UserTickets.Goddess = GetTicketLotInfo(TicketLotType.GoddessLot).Ticket.Value;
                UserTickets.Champion = GetTicketLotInfo(TicketLotType.ChampionLot).Ticket.Value;
                temp = info.TicketLotInfo.SingleOrDefault(e => e.LotType == (int)TicketLotType.HeroLot);
                UserTickets.Hero = temp.Ticket.Value;
                temp = info.TicketLotInfo.SingleOrDefault(e => e.LotType == (int)TicketLotType.KnightLot);
                UserTickets.Knight = temp.Ticket.Value;
            }
            // An empty special list is treated like a missing one and keeps the previous list.
            if (info.SpecialLotInfo != null && info.SpecialLotInfo.Count > 0)
            {
                LotInfo.SpecialLotInfo = info.SpecialLotInfo;
            }
            if (info.ChanceLotInfo != null)
            {
                // The old gauge is captured before replacement so it can be compared with the new
                // one; for example, a stored gauge of 40 followed by a response with 60 leaves
                // BeforeChanceGaugePoint at 40, while no stored chance info gives 0.
                BeforeChanceGaugePoint = LotInfo.ChanceLotInfo != null ? LotInfo.ChanceLotInfo.ChanceGauge : 0;
                LotInfo.ChanceLotInfo = info.ChanceLotInfo;
            }
            if (info.BoxLotInfo != null)
            {
                LotInfo.BoxLotInfo = info.BoxLotInfo;
            }
            if (info.CollaboLotInfo != null)
            {
                LotInfo.CollaboLotInfo = info.CollaboLotInfo;
            }
            // Listeners receive the model's own LotInfo object, read through
            // GameModel.Current.Lot, not the response object.
            LotInfoUpdated(GameModel.Current.Lot.LotInfo);
            LotInfo.ImageUrl1 = info.ImageUrl1;
            LotInfo.ImageUrl2 = info.ImageUrl2;
        }

        /// <summary>
        /// チャンスゲージが変更されているかを判定して返す
        /// チャンスゲージが存在しない場合（お宝ロットを引けないレベルの場合を含めて）はfalseを返す
        /// </summary>
        public bool IsChanceGaugeChanged()
        {
            // Only a non-null UpLevel in the stored chance info counts as a change.
            return this.LotInfo.ChanceLotInfo != null && LotInfo.ChanceLotInfo.UpLevel != null;
        }

        /// <summary>
        /// 原石が十分かどうか.
        /// </summary>
        /// <returns><c>true</c>, if enough collabo point was hased, <c>false</c> otherwise.</returns>
        /// <param name="lotKind">Lot kind.</param>
        public bool HasEnoughCollaboPoint(Solleren.TSS.Models.Lot.LotKind lotKind)
        {
            switch (lotKind)
            {
                case Solleren.TSS.Models.Lot.LotKind.CollaboPointLot:
                    var collaboLot = this.LotInfo.CollaboLotInfo;
                    // At the card limit the point check is skipped, and CheckDrawLot then refuses
                    // through IsCardAcquirable.
                    if (this.IsCardPossessionLimit())
                    {
                        return true;
                    }
                    else
                    {
                        var haveCollaboPoint = GameModel.Current.User.UserPoint.CollaboPoint;
						// A missing balance counts as not enough; for example, a price of 100 with
						// 120 held gives true, and no balance gives false.
						return haveCollaboPoint.HasValue && collaboLot.PointCollaboLotPrice <= haveCollaboPoint.Value;
                    }
                default:
                    // Kinds other than CollaboPointLot are not priced in collabo points and always
                    // pass.
                    return true;
            }
        }
    }
}
