/*
 * Client-side state of the player's duel entry, filled from server responses: the registered deck,
 * cost and entry flags, grade and points, league duel team data and chain duel decks. GetDuel
 * replaces this state and queues duel reports. The view pulls them with DequeueReport, which
 * records each id as viewed, and SendReadReportId later sends those ids through AcquireReward and
 * resets both collections. Register and dissolve calls update the main card list's duel flags on
 * success and wrap each request in a Begin/EndIndicator pair. Deck, LeagueDuel and ChainDuel start
 * out null, so many members rely on GetDuel having succeeded.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.CommonExtensions;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;

namespace Solleren.TSS.Models
{
	public class DuelModel : ModelBase
	{
		/// <summary>
		/// NoFormation is 0 and Formation is 1, and the aliases share those values, so
		/// IsRunFormation treats any value above 0 as running.
		/// </summary>
		public enum FormationType
		{
			NoFormation,
			Formation,
			// Names used by the deck views for the same two states.
			OFF = NoFormation,
			ON = Formation,
			DEFAULT = NoFormation,
			RUN = Formation
		}

		public enum FormationPositionType
		{
			AdvancedGuard = 0,
			MiddleGuard,
			RearGuard
		}

		public enum LIMTEDTIME_DUEL_STATE
		{
			Close,
			InSeason,
			Result
		}

		/// <summary>
		/// Ids of reports already shown. It is null when none have been shown since the last send
		/// and is created lazily.
		/// </summary>
		private List<int> viewedReports = null;
		public event Action GetDuelResponded;

		/// <summary>
		/// Reports waiting to be shown, in the order GetDuel sorted them, with duplicate DuelIds
		/// dropped on enqueue.
		/// </summary>
		private System.Collections.Generic.Queue<DuelReport> duelReportQueue = new System.Collections.Generic.Queue<DuelReport>();

		private DateTime _permitDissolveTime;
		private DateTime _limitDissolveTime;
		

		public DuelModel(GameModel game)
			: base(game)
		{
			// Deck is still null here, so this only resets viewedReports.
			Clear();
		}

		public DuelDeck Deck
		{
			get;
			private set;
		}

		public int MaxCost
		{
			get;
			private set;
		}

		public bool CanEntry
		{
			get;
			private set;
		}
		public int? RewardGrade
		{
			get;
			private set;
		}

		public string GoddessMessage
		{
			get;
			set;
		}

		public bool IsTutorial
		{
			get;
			private set;
		}

		public int Point
		{
			get;
			private set;
		}

		public int Grade
		{
			get;
			private set;
		}

		public bool LeagueDuelVisible
		{
			get;
			private set;
		}

		public int? LimitedtimeDuelStatus
		{
			get;
			set;
		}

		public int TeamCombatPower {
			get {
				if (LeagueDuel == null)
					return 0;
				// Sums the CombatPower of every team member, and returns 0 when there is no league
				// duel data.
				return LeagueDuel.TeamMembers.Sum(x => x.CombatPower);
			}
		}

		public LeagueDuel LeagueDuel
		{
			get;
			private set;
		}

		public List<LeagueDuelMatchInfo> LeagueDuelMatchInfos
		{
			get;
			set;
		}

		public string OpponentTeamName
		{
			get;
			private set;
		}

		public int FinishedMatchCount
		{
			get;
			private set;
		}

		public bool EnableOrderChange()
		{
			return true;
		}

		public bool IsLeagueDuelFinished () {
			return this.LeagueDuel != null && this.LeagueDuel.LeagueReward != null;
		}

		public ChainDuel ChainDuel
		{
			get;
			private set;
		}

		public int CombatPower
		{
			get { 
				// Sums GetCombatPower(true) over the filled deck slots, looking each id up in the
				// duel card list.
				return GetTotalDuelCards().Sum(x => GameModel.Current.DuelCard.Cards.GetById(x).GetCombatPower(true)); 
			}
		}
		public List<CardRarityCollaboPointBonus> CardRarityCollaboPointBonusList
		{
			get;
			private set;
		}

		public bool IsRunFormation(int formation)
		{
			return formation > (int)DuelModel.FormationType.NoFormation;
		}
			
		public void Clear()
		{
			this.viewedReports = null;
			this.ClearDuelCards();
		}

		public void ClearDuelCards()
		{
			if (this.Deck != null)
			{
				// Slots are set to null in place, so the deck keeps its length and any holder of
				// the same DuelDeck sees the empty slots.
				for (int i = 0; i < this.Deck.CardId.Count; i++)
				{
					this.Deck.CardId[i] = null;
				}
			}
		}

		public List<int> GetTotalDuelCards()
		{
			List<int> list = new List<int>();

			// Empty slots are skipped, so a deck of [5, null, 7] yields [5, 7]. Deck must be set.
			foreach(int? cardId in this.Deck.CardId)
			{
				if(cardId.HasValue)
					list.Add(cardId.Value);
			}

			return list;
		}

		public bool IsRegistered()
		{
			return this.Deck != null && !this.Deck.IsEmpty();
		}

		private void EnqueueReport (DuelReport duelReport) {
			// Only the pending queue is checked, so a report that was already dequeued can be
			// queued again by a later GetDuel.
			if (!this.duelReportQueue.Any (x => x.DuelId == duelReport.DuelId)) {
				this.duelReportQueue.Enqueue (duelReport);
			}
		}

		private bool IsLastReport ()
		{
			return this.duelReportQueue.Count == 0;
		}

		public DuelReport DequeueReport()
		{
			DuelReport duelReport = null;
			if (this.duelReportQueue.Count > 0)
			{
				duelReport = this.duelReportQueue.Dequeue();
			}

			if (duelReport != null) {
				// This is evaluated after the dequeue, so it is true when this was the final
				// pending report.
				duelReport.IsLastReport = IsLastReport ();
				if (this.viewedReports == null)
				{
					this.viewedReports = new List<int>();
				}
				this.viewedReports.Add(duelReport.DuelId);
			}

			return duelReport;
		}

		public void ClearAllReportQueue () {
			if (this.viewedReports == null)
			{
				this.viewedReports = new List<int>();
			}
			// Marks every pending report as viewed without showing it, so the next
			// SendReadReportId sends those ids too.
			this.viewedReports.AddRange (this.duelReportQueue.Select (rep => rep.DuelId).ToList ());
			this.duelReportQueue.Clear ();
		}

		public void SendReadReportId()
		{
			if (this.viewedReports != null)
			{
				// The callback does not check t.Error, so the viewed ids and the queue are reset
				// whenever the request finishes.
				AcquireReward(this.viewedReports)
					.OnComplete((t) => {
						this.viewedReports = null;
						this.duelReportQueue.Clear ();
					});
					
			}
		}

		public bool IsChangeDuelCard(int?[] cardIds)
		{
			return !Constants.ListEquals (this.Deck.CardId, cardIds);
		}		

		public Task<GetDuelResponse> GetDuel()
		{
			var task = Game.Api.GetDuelAsync()
									.OnComplete(t =>
									{
									if (t.Error == null)
									{
										if (t.Result.DuelReport != null) {
											// Reports without a league report sort first, and each
											// group is ordered by ascending DuelId. For example,
											// ids 9 (league), 7 and 4 become 4, 7, 9.
											t.Result.DuelReport.Sort ((a, b) => {
												if ((a.LeagueDuelReport == null && b.LeagueDuelReport == null) || (a.LeagueDuelReport != null && b.LeagueDuelReport != null)) {
													return a.DuelId < b.DuelId ? -1 : 1;
												} else if (a.LeagueDuelReport == null) {
													return -1;
												} else if (b.LeagueDuelReport == null) {
													return 1;
												}
												return 0;
											});
											
											foreach (var report in t.Result.DuelReport)
										{
											this.EnqueueReport(report);
										}
										}
										
										// The old deck's slots are nulled before the reference is
										// swapped for the response's deck.
										this.ClearDuelCards();
										this.Deck = t.Result.DuelDeck;
										this.MaxCost = t.Result.MaxCost;
										this.CanEntry = t.Result.CanEntry;
										// A player with no recorded wins or losses counts as in
										// the tutorial.
										this.IsTutorial = (t.Result.RecordWin == 0 && t.Result.RecordLose == 0);
										
										this.GoddessMessage = string.Empty;
										this.RewardGrade = t.Result.RewardGrade;
										// DateTime.Parse throws on a string it cannot read, which
										// stops the rest of this callback.
										this._permitDissolveTime = DateTime.Parse(t.Result.PermitDissolveTime);
										this._limitDissolveTime = DateTime.Parse(t.Result.LimitDissolveTime);
										this.LeagueDuel = t.Result.LeagueDuel;
										this.LeagueDuelVisible = t.Result.LeagueDuelVisible;
										this.Grade = t.Result.Grade;
										this.Point = t.Result.Point;
										this.CardRarityCollaboPointBonusList = t.Result.CardRarityCollaboPointBonusList;

										this.Deck.SetPrevFormation();
										this.ChainDuel = t.Result.ChainDuel;
										
										// Subscribers are notified before the chain duel reports
										// below are queued, so at that point the queue holds only
										// the regular reports.
										if ( GetDuelResponded != null ) GetDuelResponded();

										if (t.Result.ChainDuel != null) {
											foreach (var item in t.Result.ChainDuel.ChainDuelReport) {
												// Each chain duel result is wrapped as a DuelReport
												// with most fields empty and the source item kept in
												// chainDuelReport. These are queued after the sorted
												// regular reports.
												var dr = new DuelReport (item.DuelId, item.Date, item.IsVictory, item.Title, null, null, item.RatingFrom, item.RatingTo, item.PresentMessage, null, null, string.Empty, string.Empty, null);
												dr.chainDuelReport = item;
												GameModel.Current.Duel.EnqueueReport (dr);
											}
										}
									}
							});
			Game.StartTask(task);
			return task;
		}

		public void UpdateDuel(Action<GetDuelResponse> onSuccess)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			this.GetDuel().OnComplete( r => {
					if (r.Error == null) {
						// A duel card list older than the main card list is invalidated so that it
						// reloads. onSuccess runs only without an error, while EndIndicator runs
						// in every case to balance BeginIndicator.
						if (GameModel.Current.DuelCard.Cards.UpdateTime < GameModel.Current.Card.Cards.UpdateTime) {
							GameModel.Current.DuelCard.Cards.Invalidate ();
						}
						if(GameModel.Current.ChainDuelCard.Cards.UpdateTime < GameModel.Current.Card.Cards.UpdateTime){
							GameModel.Current.ChainDuelCard.Cards.Invalidate();
						}
						onSuccess(r.Result);
					}
					GameModel.Current.IndicatorController.EndIndicator();
			});
		}
		public bool IsDissolveDuel()
		{
			var now = GameModel.Current.Now;
			// Both bounds are exclusive. With a permit time of 10:00 and a limit of 12:00, 11:00
			// gives true, while exactly 10:00 or 12:00 gives false.
			return now < _limitDissolveTime && now > _permitDissolveTime;
		}
			
		private Task<AcquireRewardResponse> AcquireReward(List<int> duelIds)
		{
			var task = Game.Api.AcquireRewardAsync(duelIds);
			Game.StartTask(task);
			return task;
		}

		public Task<RegisterDuelResponse> RegisterDuel(int?[] cardIds)
		{
			// The new deck keeps the current FormationId, and only the card slots come from the
			// caller.
			var deck = new DuelDeck( new List<int?>(cardIds), this.Deck.FormationId);

			var task = Game.Api.RegisterDuelAsync(deck)
									.OnComplete(t =>
									{
									if (t.Error == null)
									{
										// The old deck's cards lose their duel flag before the new
										// deck's cards get it, so a card present in both decks
										// ends up flagged.
										Game.Card.Cards.SetDuelRegister(Deck.CardId, false);
										Deck = deck;
										Game.Card.Cards.SetDuelRegister(Deck.CardId, true);

										List<CardCharacter> cards = t.Result.Card;
										if (cards != null)
										{
											foreach (var card in cards)
											{
												// Cards returned by the server replace their entries
												// in the duel card list.
												Game.DuelCard.Cards.Replace(card);
											}
										}
									}
									GameModel.Current.IndicatorController.EndIndicator();
								});
			// BeginIndicator runs before StartTask so that it precedes the EndIndicator in the
			// completion callback.
			GameModel.Current.IndicatorController.BeginIndicator();
			Game.StartTask(task);
			return task;
		}

		public Task<DissolveDuelResponse> DissolveDuel()
		{
			var task = Game.Api.DissolveDuelAsync()
				.OnComplete(t =>
				{
				if (t.Error == null)
				{
					Game.Card.Cards.SetDuelRegister(Deck.CardId, false);
					// The slots are nulled but Deck itself stays, keeping its FormationId for the
					// next RegisterDuel.
					ClearDuelCards();
				}
				GameModel.Current.IndicatorController.EndIndicator();
			});
			GameModel.Current.IndicatorController.BeginIndicator();
			Game.StartTask(task);
			
			return task;
		}


		public bool IsLeader()
		{
			// Returns false when the current user is not in the team. LeagueDuel must not be null.
			TeamMember member = this.LeagueDuel.TeamMembers.Find (m => {
				return m.UserId == GameModel.Current.User.SimpleUser.UserId;
			});
			return member != null && member.IsLeader;
		}

		public Task<GetLeagueDuelMemberOrderInfoResponse> GetLeagueDuelMemberOrderInfo()
		{
			var task = Game.Api.GetLeagueDuelMemberOrderInfoAsync().OnComplete(t => {
				if(t.Error == null) {
					LeagueDuelMatchInfos = t.Result.LeagueDuelMatchInfo;
					OpponentTeamName = t.Result.OpponentTeamName;
					FinishedMatchCount = t.Result.FinishedMatchCount;
				}
			});
			Game.StartTask(task);
			return task;
		}
			
		public Task<RegisterLeagueDuelMemberInfoResponse> RegisterLeagueDuelMemberInfo()
		{
			var t = Game.Api.RegisterLeagueDuelMemberInfoAsync(GetLeagueMemberIds());
			Game.StartTask(t);
			return t;
		}

		private List<int> GetLeagueMemberIds()
		{
			List<int> userIds = new List<int>();

			// User ids follow the current order of LeagueDuelMatchInfos, which is publicly
			// settable, so that list's order is the order that gets registered. The list must be
			// filled first, for example by GetLeagueDuelMemberOrderInfo.
			for (int i = 0; i < LeagueDuelMatchInfos.Count; i++)
			{
				userIds.Add(LeagueDuelMatchInfos[i].Member.UserId);
			}
			
			return userIds;
		}

		public Task<RegisterChainDuelResponse> RegisterChainDuel(List<DuelDeck> decks)
		{
			var task = Game.Api.RegisterChainDuelAsync(decks)
				.OnComplete(t => {
					if(t.Error == null){
						// This follows the same order as RegisterDuel: every old chain deck is
						// unflagged, then the new decks are flagged, then the deck list is
						// swapped. ChainDuel must be set.
						for(int i  = 0 ; i < ChainDuel.Decks.Count ; ++i){
							Game.Card.Cards.SetChainDuelRegister(ChainDuel.Decks[i].CardId,false);
						}
						for(int i  = 0 ; i < decks.Count ; ++i){
							Game.Card.Cards.SetChainDuelRegister(decks[i].CardId,true);
						}
						ChainDuel.Decks = decks;

						List<CardCharacter> cards = t.Result.Card;
						if(cards != null){
							foreach(var card in cards){
								Game.ChainDuelCard.Cards.Replace(card);
							}
						}
						
					}
					GameModel.Current.IndicatorController.EndIndicator();
				});
			GameModel.Current.IndicatorController.BeginIndicator();
			GameModel.Current.StartTask(task);

			return task;

		}

		public Task<DissolveChainDuelResponse> DissolveChainDuel()
		{
			var task = Game.Api.DissolveChainDuelAsync()
				.OnComplete(t =>{
					// Only the register flags are cleared here, and ChainDuel.Decks keeps its
					// contents.
					if(t.Error == null && ChainDuel != null && ChainDuel.Decks != null){
						for(int i  = 0 ; i < ChainDuel.Decks.Count ; ++i){
							Game.Card.Cards.SetChainDuelRegister(ChainDuel.Decks[i].CardId, false);
						}
					}
					GameModel.Current.IndicatorController.EndIndicator();
					});
			GameModel.Current.IndicatorController.BeginIndicator();
			Game.StartTask(task);

			return task;
		}

		public bool IsCollaboBonusEnabled
		{
			get
			{
				return GameModel.Current.Collabo.IsCollaboBonusEnabled(this.CardRarityCollaboPointBonusList);
			}
		}

		public int GetCollaboBonusPercent(int?[] cardIds)
		{ 
			return GameModel.Current.Collabo.GetCollboBonusPercent(cardIds, this.CardRarityCollaboPointBonusList);
		}

		public bool IsRegisteredChainDuel()
		{
			// Only the first chain deck is checked for being empty.
			return this.ChainDuel != null && !this.ChainDuel.Decks[0].IsEmpty ();
		}
	}
}
