/*
 * Holds the client-side state of the strife mode: the user's rank info, the current match, a
 * StrifeStates value and the phase times. GetStrifeInfo fills all of this from the server,
 * deriving the state either from the current match's WarState or from the match the user entered.
 * The time properties store the server strings and parse each into a private DateTime?. The Is*
 * checks and the remaining-time methods compare those parsed times against GameModel.Current.Now.
 * The model also caches the deck-building cards and the saved deck card IDs behind dirty flags, so
 * repeated calls avoid refetching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.TSS.Map;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// 闘сデータ
	/// </summary>
	public class StrifeModel : ModelBase, IWarModel
	{
		/// <summary>
		/// 特殊ログイン時の闘сダイアログの表示状態
		/// </summary>
		/// <value>How the state.</value>
		public StrifeStates StrifeState = StrifeStates.BeforeEntry;
		/// <summary>
		/// エラーメッセージ
		/// </summary>
		/// <value>error message</value>
		public string ErrorMessage = string.Empty;

		/// <summary>
		/// Rank encodes grade and stars together. For example, Rank 23 gives grade 23 / 10 = 2
		/// (Gold) and stars 23 % 10 + 1 = 4.
		/// </summary>
		const int ranksOfGrade = 10; // 1階級の段階数

		/// <summary>
		/// 階級
		/// </summary>
		public enum Grade {
			Bronze,
			Silver,
			Gold,
			Platinum
		}

		/// <summary>
		/// 闘сの状態 
		/// </summary>
		public enum StrifeStates
		{
			/// <summary>
			/// GetStrifeInfo casts the server's WarState integer straight to this enum. The values
			/// therefore count from -1 up to 5 in this order and must match the server's numbering.
			/// </summary>
			BeforeEntry = -1,
			InEntry = 0,
			StrifePreparation,
			StrifeBeforeTheStart,
			InStrife,
			AfterStrife,
			RewardReceived
		}
		
		public StrifeUserInfo StrifeUserInfo { get; set; }

		public WarInfo StrifeInfo { get; set; }

		public CurrentWarMatchInfo CurrentWarMatchInfo { get; set; }

		public List<WarMatch> WarMatches { get; set; }

		public RewardItem TeamRankReward { get; set; }

		public RewardItem PersonalScoreReward { get; set; }

		public WarResult WarResult { get; set; }

		public WarMatch EntryWarMatch { get; set; }

		public RankingEntry MyRank { get; private set; }

		public event Action OnStrifeFinished;

		private string warMatchingTime;
		/// <summary>
		/// 闘с_マッチング開始時間取得
		/// </summary>
		/// <value>fight matching start time</value>
		public string WarMatchingTime
		{
			get {
				return warMatchingTime;
			}
			set {
				// Setting the string also re-parses the DateTime? used by the timers; a null
				// string clears it.
				warMatchingTime = value;
				matchingTime = 
					ParseDateTime(warMatchingTime);
			}
		}

		private string warStartTime = string.Empty;
		/// <summary>
		/// 闘с_配置開始時間取得
		/// </summary>
		/// <value>闘с_配置開始時間</value>
		public string WarStartTime
		{
			get {
				return warStartTime;
			}
			set {
				warStartTime = value;
				startTime = 
					ParseDateTime(warStartTime);
			}
		}

		private string warPreparationTime;
		/// <summary>
		/// 闘с_闘с通過可終了時間取得
		/// </summary>
		/// <value>fight war preparation end time</value>
		public string WarPreparationEndTime
		{
			get {
				return warPreparationTime;
			}
			set {
				warPreparationTime = value;
				preparationTime = 
					ParseDateTime(warPreparationTime);
			}
		}

		private string warEndTime = string.Empty;
		/// <summary>
		/// 闘с_終了時間取得
		/// </summary>
		/// <value>The war end time.</value>
		public string WarEndTime
		{
			get {
				return warEndTime;
			}
			set {
				warEndTime = value;
				endTime = 
					ParseDateTime(warEndTime);
			}
		}

		/// <summary>
		/// 階級の星の数を取得
		/// </summary>
		/// <value>Number of ranks of grade.</value>
		public int RanksOfGrade { 
			get {
				return ranksOfGrade;
			}
			
		}

		/// <summary>
		/// 一括集計してプレゼント送信可能か
		/// </summary>
		public bool CanPushStrifeResult
		{
			get {
				// Reads the state from GameModel.Current.Strife, not from this instance's field.
				return GameModel.Current.Strife.StrifeState == StrifeStates.RewardReceived;
			}
		}

		/// <summary>
		/// 通常の闘с進行状態かどうか
		/// </summary>
		/// <value><c>true</c> if this instance is strife synchronize state; otherwise, <c>false</c>.</value>
		public bool IsStrifeSynchronizeState
		{
			get {
				// True for every state after entry; false for BeforeEntry and InEntry.
				switch(StrifeState) {
				case StrifeStates.StrifePreparation:
				case StrifeStates.StrifeBeforeTheStart:
				case StrifeStates.InStrife:
				case StrifeStates.AfterStrife:
				case StrifeStates.RewardReceived:
					return true;
				default:
					return false;
				}
			}
		}


		int? strifeId = null;
		/// <summary>
		/// 闘сID
		/// </summary>
		/// <value>The strife identifier.</value>
		public int? StrifeId {
			get {
				return this.strifeId;
			}
			set {
				strifeId = value;
			}
		}

		/// <summary>
		/// Dirty flag for deckBuildingCards. It is set whenever the global card set reports an
		/// update, and cleared after a successful refetch.
		/// </summary>
		private bool cardsUpdated;

		/// <summary>
		/// Set after GetWarCardIds loads successfully, and reset on failure or by
		/// ClearWarCardIdList.
		/// </summary>
		private bool IsCardIdsLoaded = false;
		public WarCardModel Card { get; private set; }

		private WarCardModel deckBuildingCards;

		public StrifeModel(GameModel game) : base(game)
		{
			this.Card = new WarCardModel(game);
		}

		public Solleren.IteratorTasks.Task<GetStrifeInfoResponse> GetStrifeInfo()
		{
			var t = Game.Api.GetStrifeInfoAsync();
			// On error, none of the fields change.
			t.OnComplete((Task<GetStrifeInfoResponse> t2) => {
				if (t2.Error == null) {

					StrifeUserInfo = t2.Result.StrifeUser;
					StrifeInfo = t2.Result.StrifeInfo;
					CurrentWarMatchInfo = t2.Result.CurrentWarMatch;
					WarMatches = t2.Result.WarMatches;
					TeamRankReward = t2.Result.TeamRankReward;
					PersonalScoreReward = t2.Result.PersonalScoreReward;
					WarResult = t2.Result.WarResult;
					ErrorMessage = t2.Result.ErrorMessage;
					// Dereferences StrifeInfo, so the response is expected to always carry it.
					Card.MaxCardNum = t2.Result.StrifeInfo.MaxSetCardNum;
					GameModel.Current.Master.StrifeTileVersion = t2.Result.StrifeInfo.WarTileVersion;

					// When a match is in progress, the state and all four times come from it, and
					// its team list is copied into War.AllianceWarList. Fields the team type lacks
					// are passed as null.
					if (CurrentWarMatchInfo != null) {
						StrifeId = CurrentWarMatchInfo.StrifeId;
						StrifeState = (StrifeStates)CurrentWarMatchInfo.WarState;
						WarMatchingTime = CurrentWarMatchInfo.WarMatchingTime;
						WarStartTime = CurrentWarMatchInfo.WarStartTime;
						WarEndTime = CurrentWarMatchInfo.WarEndTime;
						WarPreparationEndTime = CurrentWarMatchInfo.WarPreparationEndTime;
						MyRank = CurrentWarMatchInfo.MyRank;

						List<AllianceWarInfo> tempTeamStrifeList = CurrentWarMatchInfo.TeamStrifeList.Select(
							(StrifeTeamInfo team) => new AllianceWarInfo(
								team.TeamId,
								team.TeamName,
								team.TeamRate,
								null,
								team.TeamScore,
								team.MemberNum,
								null
							)
						).ToList();
						GameModel.Current.War.AllianceWarList = tempTeamStrifeList;
					}
					else {
						// With no current match, the first match flagged IsEntry decides the
						// state. The user counts as InEntry only if such a match exists and the
						// server sent no error message.
						EntryWarMatch = WarMatches.Find((WarMatch m) => m.IsEntry);
						StrifeState = EntryWarMatch != null &&  string.IsNullOrEmpty(ErrorMessage) ? StrifeStates.InEntry : StrifeStates.BeforeEntry;
						// A null time string clears the matching time; the start time is cleared
						// the same way on the next line. The end and preparation times keep their
						// earlier values in this branch.
						WarMatchingTime = EntryWarMatch != null ? EntryWarMatch.MatchingTime : null;
						WarStartTime = EntryWarMatch != null ? EntryWarMatch.StartTime : null;
					}
				}
			});

			Game.StartTask(t);
			return t;
		}

		/// <summary>
		/// 闘с参加
		/// </summary>
		public Solleren.IteratorTasks.Task<RegisterStrifeResponse> RegisterStrife(int warMatchId)
		{
			var t = Game.Api.RegisterStrifeAsync(warMatchId);
			t.OnComplete((Task<RegisterStrifeResponse> t2) => {
				if (t2.Error == null) {
					// Only the matching time is refreshed here; the other times keep their earlier
					// values until the next GetStrifeInfo.
					StrifeState = StrifeStates.InEntry;
					EntryWarMatch = t2.Result.WarMatch;
					WarMatchingTime = EntryWarMatch.MatchingTime;
				}
				});

			Game.StartTask(t);
			return t;
		}

		/// <summary>
		/// 闘с不参加
		/// </summary>
		public Solleren.IteratorTasks.Task<DissolveStrifeResponse> DissolveStrife()
		{
			var t = Game.Api.DissolveStrifeAsync();
			t.OnComplete((Task<DissolveStrifeResponse> t2) => {
				if (t2.Error == null) {
					// Leaving entry clears the entered match but keeps the parsed times;
					// IsMatchingTime still returns false because the state is no longer InEntry.
					StrifeState = StrifeStates.BeforeEntry;
					EntryWarMatch = null;
				}
			});

			Game.StartTask(t);
			return t;
		}

		/// <summary>
		/// Null means not yet set. Every Is* check then returns false, and the remaining-time
		/// getters return TimeSpan.Zero.
		/// </summary>
		private DateTime? matchingTime = null;
		private DateTime? startTime = null;
		private DateTime? endTime = null;
		private DateTime? preparationTime = null;

		/// <summary>
		/// 闘́BMatchingマッチング中か
		/// </summary>
		public bool IsMatchingTime()
		{
			// The limit is inclusive (<=), unlike the strict < used in IsStrifeStartWait and
			// IsUnderStrife.
			return (
				StrifeState == StrifeStates.InEntry && 
				matchingTime != null && 
				GameModel.Current.Now <= matchingTime
				);
		}

		/// <summary>
		/// マッチング中表示用のマッチング終了時刻までの時間
		/// </summary>
		/// <returns>マッチング終了時刻までの時間</returns>
		public TimeSpan GetMatchingRemainingTime()
		{
			if (IsMatchingTime()) {
				// For example, a matching time of 20:00 with Now at 19:45 gives 15 minutes; once
				// past 20:00, the result is zero.
				return matchingTime.Value - GameModel.Current.Now;
			}
			return TimeSpan.Zero;
		}

		public TimeSpan GetPreparationRemainingTime()
		{
			if (IsStrifeStartWait()) {
				return preparationTime.Value - GameModel.Current.Now;
			}
			return TimeSpan.Zero;
		}

		/// <summary>
		/// 配置開始時刻までの時間
		/// </summary>
		/// <returns>配置開始時刻までの時間</returns>
		public TimeSpan GetStrifeStartRemainingTime()
		{
			if (IsStrifeStartWait()) {
				return startTime.Value - GameModel.Current.Now;
			}
			return TimeSpan.Zero;
		}

		/// <summary>
		/// 闘с中表示用の闘с終了時刻までの時間
		/// </summary>
		/// <returns>終了時刻までの時間</returns>
		public TimeSpan GetInStrifeRemainingTime()
		{
			if (IsUnderStrife()) {
				return endTime.Value - GameModel.Current.Now;
			}
			return TimeSpan.Zero;
		}

		/// <summary>
		/// 配置決めの開始まで待ち
		/// </summary>
		public bool IsStrifeStartWait()
		{
			return (
				(StrifeState == StrifeStates.StrifePreparation || StrifeState == StrifeStates.StrifeBeforeTheStart) 
			     && startTime != null 
			     &&  GameModel.Current.Now < startTime
			);
		}

		/// <summary>
		/// 闘с中か
		/// </summary>
		public bool IsUnderStrife()
		{
			return  (
				StrifeState == StrifeStates.InStrife &&
				endTime != null &&
				GameModel.Current.Now < endTime
				);
		}

		public void StrifeFinish()
		{
			// Fires only when the state is still InStrife but the end time has passed or was never
			// set. The state is not changed here, so each call under those conditions fires the
			// event again.
			if (this.OnStrifeFinished == null || StrifeState != StrifeStates.InStrife || IsUnderStrife()) {
				return;
			}
			this.OnStrifeFinished();
		}


		private DateTime? ParseDateTime(string str)
		{
			// DateTime.Parse uses the current culture and throws FormatException on unparsable
			// text.
			return (str != null) ? DateTime.Parse(str) : (DateTime?)null;
		}

		/// <summary>
		/// 現在の階級を取得
		/// </summary>
		/// <returns>The current grade.</returns>
		public Grade GetCurrentGrade() {
			// The quotient is cast to Grade unchecked; ranks 0–9 are Bronze, 10–19 Silver, and so
			// on.
			int g = StrifeUserInfo.Rank / ranksOfGrade;
			return (Grade)g;
		}

		/// <summary>
		/// 現在の星の数を取得
		/// </summary>
		/// <returns>The current stars.</returns>
		public int GetCurrentStars()
		{
			return StrifeUserInfo.Rank % ranksOfGrade + 1;
		}

		/// <summary>
		/// 階級の文字列を取得
		/// </summary>
		/// <returns>The grade text.</returns>
		/// <param name="grade">Grade.</param>
		public static string GetGradeText(Grade grade)
		{
			switch (grade) {
			case Grade.Bronze:
				return TermDefinition.Instance.StrifeGradeName1;
			case Grade.Silver:
				return TermDefinition.Instance.StrifeGradeName2;
			case Grade.Gold:
				return TermDefinition.Instance.StrifeGradeName3;
			case Grade.Platinum:
				return TermDefinition.Instance.StrifeGradeName4;
			default:
				return String.Empty;
			}
		}

		/// <summary>
		/// 次の階級に必要な勝利数
		/// </summary>
		/// <returns>The win count to next rank.</returns>
		public int? GetWinCountToNextRank(){
			// The master list is indexed by rank. For example, at Rank 3 with list[4] = 20 and
			// WinCount 17, the result is 3. It returns null when Rank + 1 is past the end of the
			// list.
			int nextrank = StrifeUserInfo.Rank + 1;
			List<int> rankWinCountList = GameModel.Current.Master.SmallMasters.Data.StrifeRankWinCount;

			if (nextrank < rankWinCountList.Count) {
				return rankWinCountList[nextrank] - StrifeUserInfo.WinCount;
			}
			return null;
		}

		/// <summary>
		/// 階級が上がったか
		/// </summary>
		/// <returns>The win count to next rank.</returns>
		public bool CheckToRankUp(){
			List<int> rankWinCountList = GameModel.Current.Master.SmallMasters.Data.StrifeRankWinCount;
			// A rank-up is reported when the last result was a win and WinCount exactly equals the
			// threshold of the current rank, which means the threshold was reached by that win.
			int border = rankWinCountList[StrifeUserInfo.Rank];

			if (WarResult != null) {
				return WarResult.VictoryState == (int)StrifeValues.VictoryState.TYPE_WIN
					&& StrifeUserInfo.WinCount == border;
			}
			return false; 
		}

		/// <summary>
		/// 闘с戦局地図の情報取得
		/// </summary>
		/// <returns>The strife match information.</returns>
		public Solleren.IteratorTasks.Task<GetCurrentStrifeMatchInfoResponse> GetCurrentStrifeMatchInfo()
		{
			// No completion handler is attached; callers read the response from the returned task.
			var t = GameModel.Current.Api.GetCurrentStrifeMatchInfoAsync();
			GameModel.Current.StartTask(t);
			return t;
		}

		/// <summary>
		/// 闘с直前の編成で使うカード一覧取得
		/// </summary>
		/// <returns>The cards to build deck.</returns>
		public void GetCardsToBuildDeck(Action<WarCardModel> callback)
		{
			// The first call creates the model and subscribes once to the global card updates. It
			// also marks the cards dirty, so the first call always fetches.
			if (deckBuildingCards == null) {
				deckBuildingCards = new WarCardModel(Game);
				this.Game.Card.Cards.Updated += (EntitySet<CardCharacter>.EntitySetUpdateType type, IEnumerable<CardCharacter> list) => {
					cardsUpdated = true;
				};
				cardsUpdated = true;
			}
			if (!cardsUpdated) {
				callback(deckBuildingCards);
				return;
			}
			
			// 配置決め編成画面情報取得
			Solleren.IteratorTasks.Task<GetCardsForStrifeDeckBuildingResponse> t =
				GameModel.Current.Api.GetCardsForStrifeDeckBuildingAsync();

			t.OnComplete((Solleren.IteratorTasks.Task<GetCardsForStrifeDeckBuildingResponse> t2) =>
			             {
				// On error, the callback is skipped and cardsUpdated stays true, so the next call
				// retries the fetch.
				if (t2.Error == null) {

					List<CardCharacter> cards = t2.Result.Cards;
					deckBuildingCards.Cards.Init(cards);

					cardsUpdated = false;
					callback(deckBuildingCards);
				}
			});

			Game.StartTask(t);
		}

		public void ClearWarCardIdList()
		{
			IsCardIdsLoaded = false;
		}

		/// <summary>
		/// 配置決め編成済みのカード一覧を取得
		/// </summary>
		public void GetWarCardIds(Action<List<int>> callback)
		{
			if (IsCardIdsLoaded) {
				callback(Card.SelectedCardIds);
				return;
			}
			GameModel.Current.IndicatorController.BeginIndicator();
			var t = Game.Api.GetStrifeCardsAsync();
			t.OnComplete((Solleren.IteratorTasks.Task<GetStrifeCardsResponse> t2) => {
				GameModel.Current.IndicatorController.EndIndicator();
				if (t2.Error == null) {
					// Nullable IDs are unwrapped and filtered to those still present in the user's
					// card set. An empty response gives a fresh empty list.
					this.Card.SelectedCardIds = t2.Result.CardIds.Count != 0 ?
						t2.Result.CardIds.ConvertAll<int>((int? x) => { return x.Value; }).FindAll(
							(int x) => { return GameModel.Current.Card.Cards.GetById(x) != null;}
						) :
						new List<int>();
					
					IsCardIdsLoaded = true;
					callback(this.Card.SelectedCardIds);
				}
				else {
					// Unlike GetSkillStock-style helpers, failure here still calls back, with
					// null, and leaves the cache unloaded.
					IsCardIdsLoaded = false;
					callback(null);
				}
			});
			Game.StartTask(t);
		}

		/// <summary>
		/// 配置決めデッキを保存
		/// </summary>
		/// <returns>The war cards.</returns>
		/// <param name="cardIds">Card identifiers.</param>
		public Solleren.IteratorTasks.Task<SetStrifeCardsResponse> SetWarCards(List<int> cardIds)
		{
			// The API takes nullable IDs. SelectedCardIds is set to the caller's own list only
			// after the save succeeds.
			List<int?> cardIdsTemp = cardIds.ConvertAll<int?>(
				(int x) => { return x; }
			);
			GameModel.Current.IndicatorController.BeginIndicator();
			var t = Game.Api.SetStrifeCardsAsync(cardIdsTemp);
			t.OnComplete((Solleren.IteratorTasks.Task<SetStrifeCardsResponse> t2) => {
				GameModel.Current.IndicatorController.EndIndicator();
				if (t2.Error == null) {
					this.Card.SelectedCardIds = cardIds;
				}
			});

			Game.StartTask(t);
			return t;
		}

		/// <summary>
		/// 闘с参加
		/// </summary>
		/// <param name="cardIds">Card identifiers.</param>
		public void EntryWarCards(List<int> cardIds)
		{
			// The returned task is discarded, so callers of this method cannot observe completion
			// or errors.
			this.SetWarCards(cardIds);
		}
	}
}
