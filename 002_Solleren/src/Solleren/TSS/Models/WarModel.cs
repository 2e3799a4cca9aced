/*
 * Holds the client-side state of the current war or strife (a strife being the 角笛争い mode) and
 * keeps it in step with the server. GetWarInfo fills the schedule, rewards and limits.
 * HasNewMessage polls for sync flags, tactics, report counts and chat, and SetGetWarMapInfo
 * applies the result. GetMemberInfo refreshes the rankings when UpdateMemberInfo finds them stale.
 * Many members (Card, MapModel, WarGroupId, TrainTroopCountMax, the tactics master) switch between
 * war and strife data through IsStrife, which also depends on the current scene name. Every API
 * call here is started through Game.StartTask, and its results are applied only when the task
 * finishes without error.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Solleren.TSS.Models
{
	public class WarModel : ModelBase, IWarModel
	{
		public enum WarStates
		{
			/// <summary>
			/// 結果待ち
			/// </summary>
			BeforeMatch,
			/// <summary>
			/// 戦争準備期間
			/// </summary>
			WarPreparation,
			/// <summary>
			/// 戦闘開始間近
			/// </summary>
			WarBeforeTheStart,
			/// <summary>
			/// 戦争中
			/// </summary>
			InWar,
			/// <summary>
			/// 全陣地確保してから帰宅時間の間
			/// </summary>
			AfterWar,
			/// <summary>
			/// 報酬受取済
			/// </summary>
			RewardReceived,
		}

		/// <summary>
		/// Raw date strings from GetWarInfo; only WarStartTime and WarEndTime are also parsed,
		/// through their setters, into startTime and endTime, which the time checks below use.
		/// </summary>
		public string WarMatchingTime = string.Empty;
		public string WarMatchingCondition = string.Empty;
		public string WarPreparationEndTime = string.Empty;
		public string warStartTime = string.Empty;
		public string warEndTime = string.Empty;
		private DateTime? startTime = null;
		private DateTime? endTime = null;
		public WarStates WarState;
		public List<AllianceWarInfo> AllianceWarList;
        public RewardItem AllianceRankReward;
        public RewardItem PersonalScoreReward;
        public WarResult WarResult;

		/// <summary>
		/// 戦争開始日時
		/// </summary>
		public string WarStartTime
		{
			// Writing the value through the setter keeps startTime in step; an empty or null
			// string leaves startTime null, so IsWarStartWait returns false.
			get { return warStartTime; }
			set {
				warStartTime = value;
				startTime = ParseDateTime(warStartTime); 
			}
		}

		/// <summary>
		/// 戦争終了日時
		/// </summary>
		public string WarEndTime
		{
			get { return warEndTime; }
			set {
				warEndTime = value;
				endTime = ParseDateTime(warEndTime);
			}
		}

		/// <summary>
		/// 角笛争いのID。角笛争いじゃ無い場合はnull
		/// </summary>
		public int? StrifeId
		{
			// Always null in this class, whatever the mode.
			get { return null; }
		}

        /// <summary>
        /// 戦争マップ、角笛争いマップのどちらかを返す
        /// </summary>
        public WarMapModel MapModel
        {
            get { return IsStrife ? GameModel.Current.StrifeMap : GameModel.Current.WarMap; }
        }

        private bool isStrife = false;
		/// <summary>
		/// 現在の戦争が角笛争いかどうか
		/// 戦争系シーンだけ角笛争いなら角笛争いを返す
		/// </summary>
		public bool IsStrife
		{
			// Outside the listed war scenes this is false even after it has been set to true, so a
			// flag left on does not affect other scenes.
			get
			{
				var currentSceneName = GameModel.Current.GetCurrentSceneName();
				if (currentSceneName.Equals("StrifeInformation") ||
					currentSceneName.Equals("WarMap") ||
					currentSceneName.Equals("WarCardSelector") ||
					currentSceneName.Equals("WarDeck") ||
					currentSceneName.Equals("WarInformation") ||
					currentSceneName.Equals("WarRecord")
				)
				{
					return isStrife;
				}

				return false;
			}
			set { isStrife = value; }
		}

		/// <summary>
		/// 戦争グループID(通常戦争は所属連合Id、角笛争いは所属チームのチームId)
		/// </summary>
		public int WarGroupId
		{
			get
			{
				// Uses the team marked IsOwn in the current strife match; without match info, or
				// when no team is own, it falls back to the user's alliance id.
				if (IsStrife && GameModel.Current.Strife.CurrentWarMatchInfo != null)
				{
					foreach (var team in GameModel.Current.Strife.CurrentWarMatchInfo.TeamStrifeList)
					{
						if (team.IsOwn)
						{
							return team.TeamId;
						}
					}
				}
				return GameModel.Current.User.Alliance.AllianceId;
			}
		}

		/// <summary>
		/// ランキング情報が初期化されてるかどうか
		/// </summary>
		public bool IsRankingInitialized { get; private set; }
		/// <summary>
		/// 合計ランキング
		/// </summary>
		public WarRanking PointRanking { get; private set; }
		/// <summary>
		/// 守備ランキング
		/// </summary>
		public WarRanking DefenceRanking { get; private set; }
		/// <summary>
		/// 攻撃ランキング
		/// </summary>
		public WarRanking AttackRanking { get; private set; }
		/// <summary>
		/// 次回の更新日時
		/// </summary>
		public DateTime? NextUpdateDate { get; private set; }
		/// <summary>
		/// この戦争の自分の個人詳細
		/// </summary>
		public RankingEntry MyRank { get; private set; }

		private WarCardModel _warCard;
		/// <summary>
		/// 派兵カード情報
		/// IsStrifeがTrueならStrifeModelのカードを返す
		/// </summary>
		public WarCardModel Card
		{
			get
			{
				return IsStrife ? GameModel.Current.Strife.Card : _warCard;
			}
			private set { _warCard = value; }
		}

		/// <summary>
		/// 確保している村の数
		/// </summary>
		public int MaxVillageNum { get; set; }

		/// <summary>
		/// 前回戦法使用日時
		/// </summary>
		public string LatestUseTacticsTime { get; private set; }

		/// <summary>
		/// 前回使用戦法ID
		/// </summary>
		public int? LatestUseTacticsId { get; private set; }

		/// <summary>
		/// 前回の戦法エフェクトを表示したかどうか
		/// </summary>
		public bool LastTacticsEffectShown { get; set; }

		private int? trainTroopCountMax;
		public int TrainTroopCountMax
		{
			get
			{
				// A value set explicitly wins over the master setting; until then the strife or
				// war master value is used, depending on the mode.
				if (trainTroopCountMax.HasValue) return trainTroopCountMax.Value;

				return IsStrife ? Game.Master.SmallMasters.Data.StrifeSettingMaster.TrainTroopCountMax : Game.Master.SmallMasters.Data.WarTrainTroopCountMax;
			}
			set { trainTroopCountMax = value; }
		}

		/// <summary>
		/// 出動キャンセルが不可能になるまでの制限時間(秒)
		/// </summary>
		public int DispatchCancellationLimitTime { get; set; }

		/// <summary>
		/// 戦争メンバーの表示をする場合はTrue. しない場合はFalse. 鯖メンテのときはnullになり、中の人操作が必要になります.(連合マスタの設定値)
		/// </summary>
		public bool? IsShowWarMembers { get; private set; }

		/// <summary>
		/// 正式決定前のチャンネルチャットの更新間隔(秒)
		/// </summary>
		public int ChatPollingInterval = 15;
		/// <summary>
		/// チャンネルチャットの最終表示を決めるのに使用するID
		/// </summary>
		public int? latestChatId;

		public List<WarChatMessage> ChatMessages = new List<WarChatMessage>();
		private int reportNum = 0;

		/// <summary>
		/// 戦争報告書の数
		/// </summary>
		public int ReportNum
		{
			get { return reportNum; }
			set
			{
				// The event fires only on a real change, so polling the same count again triggers
				// no listener.
				if (reportNum != value)
				{
					reportNum = value;
					if (OnUpdatedReport != null) OnUpdatedReport(reportNum);
				}
			}
		}

		public event Action<int> OnUpdatedReport;
		public event Action OnWarFinished;
		public event Action OnMemberInfoUpdated;
		public event Action<int, bool> OnTacticsUsed;

		/// <summary>
		/// 戦闘の同期を許可する状態かどうか
		/// </summary>
		public bool IsWarSynchronizeState
		{
			get
			{
				// True once fighting has begun and in the later states; false before the match and
				// during preparation.
				switch (WarState)
				{
					case WarStates.InWar:
					case WarStates.AfterWar:
					case WarStates.RewardReceived:
						return true;

					default:
						return false;
				}
			}
		}

		/// <summary>
		/// 自連合の数
		/// </summary>
		public int? AllyNum
		{
			get; private set;
		}

		/// <summary>
		/// 敵連合の数
		/// </summary>
		public int? OpponentNum
		{
			get; private set;
		}

		private bool cardsUpdated = false;

		public WarModel(GameModel game) : base(game)
		{
			// Assigned through the private setter, so this fills _warCard; in strife scenes the
			// getter still returns the strife card.
			this.Card = new WarCardModel(game);
		}

		public Task<GetWarInfoResponse> GetWarInfo()
		{
			// The result is applied inside OnComplete, so fields change only after the request
			// succeeds; a failed call leaves the earlier state as it was.
			var task = Game.Api.GetWarInfoAsync().OnComplete(t =>
			{
				if (t.Error == null)
				{
					WarState = (WarStates)t.Result.WarState;
					AllianceWarList = t.Result.AllianceWarList;
					WarMatchingTime = t.Result.WarMatchingTime;
					WarMatchingCondition = t.Result.WarMatchingCondition;
					// The setter re-parses startTime; WarEndTime below does the same for endTime.
					WarStartTime = t.Result.WarStartTime;
					WarPreparationEndTime = t.Result.WarPreparationEndTime;
					WarEndTime = t.Result.WarEndTime;
					AllianceRankReward = t.Result.AllianceRankReward;
					PersonalScoreReward = t.Result.PersonalScoreReward;
					// Card resolves through IsStrife, so in a strife scene this writes to the
					// strife model's card.
					Card.MaxCardNum = t.Result.MaxSetCardNum;
					MaxVillageNum = t.Result.MaxVillageNum;
					DispatchCancellationLimitTime = t.Result.DispatchCancellationLimitTime;
					WarResult = t.Result.WarResult;
					NextUpdateDate = ParseDateTime(t.Result.NextRankingUpdateDate);
					MyRank = t.Result.MyRank;
					IsShowWarMembers = t.Result.IsShowWarMembers;
					GameModel.Current.Master.WarMapVersion = t.Result.WarTileVersion;
				}
			});

			Game.StartTask(task);
			return task;
		}

		/// <summary>
		/// 他で新着の報告書があるかどうか、チャットがあるかどうか、戦法効果を表示する必要があるかどうか
		/// </summary>
		public void HasNewMessage(Action<bool> callback)
		{
			// 見ていない陣地戦予約行報がある場合、またはバトルキューに該当検知時刻以降のキューが存在する場合、trueを送信する
			var hasQueue = MapModel.TerritoryQueue.Any();
			// The local queue flags and the last map sync time, as "yyyy-MM-dd HH:mm:ss" or null,
			// tell the server what the client already holds.
			var hasBattleQueue = Card.BattleQueue.Any();
			var mapUpdateTime = MapModel.LastMapSyncTime.HasValue ? MapModel.LastMapSyncTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : null;
			// 角笛争いの場合は角笛争いのAPIを呼ぶ
			if (GameModel.Current.War.IsStrife)
			{
				var task = Game.Api.GetStrifeMapInfoAsync(latestChatId, LatestUseTacticsTime, hasQueue, hasBattleQueue, mapUpdateTime).OnComplete(t =>
				{
					if (t.Error == null)
					{
						SetGetWarMapInfo(t.Result.SynchronizeFlg, t.Result.MapSynchronizeFlg, t.Result.LatestUseTacticsId, t.Result.LatestUseTacticsTime,
										t.Result.StrifeReport, t.Result.ChatMessages, t.Result.ServerLatestChatId, callback);
					}
					else
					{
						// On an API error the callback receives false and no state changes.
						callback(false);
					}
				});
				Game.StartTask(task);
			}
			else
			{
				var task = Game.Api.GetWarMapInfoAsync(latestChatId, LatestUseTacticsTime, hasQueue, hasBattleQueue, mapUpdateTime).OnComplete(t =>
				{
					if (t.Error == null)
					{
						SetGetWarMapInfo(t.Result.SynchronizeFlg, t.Result.MapSynchronizeFlg, t.Result.LatestUseTacticsId, t.Result.LatestUseTacticsTime,
										t.Result.WarReport, t.Result.ChatMessages, t.Result.ServerLatestChatId, callback);
					}
					else
					{
						callback(false);
					}
				});

				Game.StartTask(task);
			}
		}

		private void SetGetWarMapInfo(bool synchronizeFlg, bool mapSynchronizeFlg, int? latestUseTacticsId, string latestUseTacticsTime, int reportCount,
										List<WarChatMessage> message, int? serverLatestChatId, Action<bool> callback)
		{
			// Sync requests start before the report count and chat are applied, and the callback
			// is invoked last.
			if (synchronizeFlg) //戦争進行同期フラグがtrueの場合、自分の村情報以外を再取得する。
			{
				Game.WarSynchronize();
			}
			if (mapSynchronizeFlg)
			{
				// 地図同期フラグがtrueの場合、村情報を再取得する。
				MapModel.GetMap(false);
			}

			if (latestUseTacticsId.HasValue)
			{
				// hideIndicator is false here, so listeners to OnTacticsUsed get the regular
				// indicator behaviour on polled tactics.
				Game.War.SetLatestTactics(latestUseTacticsId.Value, latestUseTacticsTime, false);
			}

			ReportNum = reportCount;

			//チャット情報があるかどうか
			if (message == null || message.Count == 0)
			{
				latestChatId = serverLatestChatId;
				ChatMessages = new List<WarChatMessage>();
				callback(true);
			}
			else if (!latestChatId.HasValue || (serverLatestChatId.HasValue && serverLatestChatId.Value > latestChatId.Value))
			{
				latestChatId = serverLatestChatId;
				ChatMessages = message;
				callback(true);
			}
			else
			{
				callback(false);
			}
		}

		/// <summary>
		/// チャットを初期化する
		/// </summary>
		public void ClearChatMessage()
		{
			// After this, latestChatId is null, so the next poll with messages always replaces the
			// list.
			ChatMessages.Clear();
			latestChatId = null;
		}

		/// <summary>
		/// メンバー情報を更新する
		/// </summary>
		public void UpdateMemberInfo()
		{
			// ランキング情報が初期化されていない || ランキング情報の次回更新時刻が設定済み && 次回更新時刻が現在時刻を過ぎている
			if (!IsRankingInitialized || (NextUpdateDate.HasValue && NextUpdateDate.Value <= GameModel.Current.Now))
			{
				GetMemberInfo();
			}
		}

		/// <summary>
		/// 次にランキングを更新する時刻を取得する
		/// </summary>
		public int GetNextUpdateMemberInfo()
		{
			// The cast truncates toward zero and goes negative once the time has passed; for
			// example, next 12:00:30 with now 12:00:00 gives 30, and 10 is returned when there is
			// no date.
			return NextUpdateDate.HasValue ? (int)(NextUpdateDate.Value - GameModel.Current.Now).TotalSeconds : 10;
		}

		private void GetMemberInfo()
		{
			// 角笛争いの場合は角笛争い用のAPIを呼ぶ
			if (GameModel.Current.War.IsStrife)
			{
				var task = Game.Api.GetStrifeMemberInfoAsync().OnComplete(t =>
				{
					if (t.Error == null)
					{
						UpdateRanking(t.Result.PointRanking, t.Result.AttackRanking, t.Result.DefenceRanking);
						AllyNum = t.Result.AllyNum;
						OpponentNum = t.Result.OpponentNum;
						// An empty date string from the server clears NextUpdateDate, which turns
						// off the time-based refresh in UpdateMemberInfo.
						NextUpdateDate = !string.IsNullOrEmpty(t.Result.NextUpdateDate) ? DateTime.Parse(t.Result.NextUpdateDate) : default(DateTime?);
						if (OnMemberInfoUpdated != null)
						{
							OnMemberInfoUpdated();
						}
					}
				});
				Game.StartTask(task);
			}
			else
			{
				var task = Game.Api.GetWarMemberInfoAsync().OnComplete(t =>
				{
					if (t.Error == null)
					{
						UpdateRanking(t.Result.PointRanking, t.Result.AttackRanking, t.Result.DefenceRanking);
						AllyNum = t.Result.AllyNum;
						OpponentNum = t.Result.OpponentNum;
						NextUpdateDate = !string.IsNullOrEmpty(t.Result.NextUpdateDate) ? DateTime.Parse(t.Result.NextUpdateDate) : default(DateTime?);
						if (OnMemberInfoUpdated != null)
						{
							OnMemberInfoUpdated();
						}
					}
				});
				Game.StartTask(task);
			}
		}

		private void UpdateRanking(WarRanking pointRanking, WarRanking attackRanking, WarRanking defenceRanking)
		{
			// Marks the rankings loaded, so UpdateMemberInfo then waits for NextUpdateDate instead
			// of fetching on every call.
			IsRankingInitialized = true;
			PointRanking = pointRanking;
            DefenceRanking = defenceRanking; // 攻守逆でした
            AttackRanking = attackRanking;
		}



		/// <summary>
		/// 戦争の終了までの残り時間を得る
		/// </summary>
		public TimeSpan GetRemainTime()
		{
			// IsUnderWar has already checked endTime.HasValue, so reading .Value here cannot fail.
			if (IsUnderWar())
			{
				return endTime.Value - GameModel.Current.Now;
			}
			else
			{
				return TimeSpan.Zero;
			}
		}

		/// <summary>
		/// 戦争開始待ちかどうか
		/// </summary>
		public bool IsWarStartWait()
		{
			// Needs both a preparation state and a parsed start time still in the future; once the
			// start time passes, this turns false even if the state has not yet been updated.
			return (WarState == WarStates.WarPreparation || WarState == WarStates.WarBeforeTheStart) && startTime.HasValue && GameModel.Current.Now < startTime.Value;
		}

		/// <summary>
		/// 戦争中かどうか
		/// </summary>
		public bool IsUnderWar()
		{
			return (WarState == WarStates.InWar && endTime.HasValue && GameModel.Current.Now < endTime.Value);
		}

		public void WarFinish()
		{
			// 戦争中の状態で戦争終了時間を過ぎたときは戦争終了
			if (OnWarFinished != null && WarState == WarStates.InWar && !IsUnderWar())
			{
				OnWarFinished();
			}
		}

		public void SetLatestTactics(int tacticsId, string time, bool hideIndicator)
		{
			// The shown flag resets only when the time string changes, so the same tactic reported
			// again with the same time does not replay its effect.
			if (LatestUseTacticsTime != time)
			{
				LastTacticsEffectShown = false;
			}
			LatestUseTacticsId = tacticsId;
			LatestUseTacticsTime = time;
			if (OnTacticsUsed != null)
			{
				OnTacticsUsed(tacticsId, hideIndicator);
			}
		}


		private DateTime? ParseDateTime(string str)
		{
			// Null or empty gives null; any other text goes to DateTime.Parse, which throws
			// FormatException on text it cannot read.
			return string.IsNullOrEmpty(str) ? null : (DateTime?)DateTime.Parse(str);
		}

		public WarTacticsMaster GetWarTacticsMaster(int tacticsId)
		{
			return IsStrife ? GameModel.Current.Master.GetStrifeTacticsMaster(tacticsId) : GameModel.Current.Master.GetWarTacticsMaster(tacticsId);
		}

		private WarCardModel deckBuildingCards = null;
		/// <summary>
		/// セット可能なカードリストを取る
		/// </summary>
		/// <param name="callback">Callback.</param>
		public void GetCardsToBuildDeck(Action<WarCardModel> callback)
		{
			// On the first call the cache is created and one handler is subscribed for the shared
			// card list; that handler marks the cache dirty on any later card update.
			if (deckBuildingCards == null)
			{
				deckBuildingCards = new WarCardModel(Game);
				Game.Card.Cards.Updated += (type, list) =>
				{
					cardsUpdated = true;
				};
				cardsUpdated = true;
			}
			// A clean cache is returned at once without a request.
			if (!cardsUpdated)
			{
				callback(deckBuildingCards);
				return;
			}

			var task = GameModel.Current.Api.GetCardsForWarDeckBuildingAsync();
			task.OnComplete(t =>
			{
				if (t.Error == null)
				{
					var serverResult = t.Result.Cards;
					deckBuildingCards.Cards.Init(serverResult);
					// The dirty flag clears only on success; on error the callback is not invoked
					// and the next call fetches again.
					cardsUpdated = false;
					callback(deckBuildingCards);
				}
			});
			Game.StartTask(task);
		}

		/// <summary>
		/// セット済みカードをロードしていないことにする
		/// </summary>
		public void ClearWarCardIdList()
		{
			IsCardIdsLoaded = false;
		}

		public void GetWarCardIds(Action<List<int>> callback)
		{
			// Serves the cached selection until ClearWarCardIdList resets the flag.
			if (IsCardIdsLoaded)
			{
				callback(Card.SelectedCardIds);
				return;
			}

			// Each BeginIndicator is matched by the EndIndicator at the start of the completion
			// handler, on both success and error.
			GameModel.Current.IndicatorController.BeginIndicator();
			var task = Game.Api.GetWarCardsAsync().OnComplete(t =>
			{
				GameModel.Current.IndicatorController.EndIndicator();
				if (t.Error == null)
				{
					if (t.Result.CardIds.Count > 0)
					{
						// Ids are unwrapped from int? and kept only if the user's card list still
						// holds them, so cards no longer owned drop out.
						Card.SelectedCardIds = t.Result.CardIds.ConvertAll(x => x.Value).FindAll(x => GameModel.Current.Card.Cards.GetById(x) != null);
					}
					else
					{
						Card.SelectedCardIds = new List<int>();
					}
					IsCardIdsLoaded = true;
					callback(Card.SelectedCardIds);
				}
				else
				{
					IsCardIdsLoaded = false;
					// On error the callback receives null instead of a list, and the next call
					// retries.
					callback(null);
				}
			});
			Game.StartTask(task);
		}

		private bool IsCardIdsLoaded = false;

		public Task<SetWarCardsResponse> SetWarCards(List<int> cardIds)
		{
			// The API takes nullable ints, so the list is converted first.
			var idList = cardIds.ConvertAll<int?>(x => x);
			GameModel.Current.IndicatorController.BeginIndicator();
			var task = Game.Api.SetWarCardsAsync(idList).OnComplete(t =>
			{
				GameModel.Current.IndicatorController.EndIndicator();
				if (t.Error == null)
				{
					// Stores the caller's list instance; IsCardIdsLoaded is left unchanged.
					Card.SelectedCardIds = cardIds;
				}
			});
			Game.StartTask(task);
			return task;
		}

		public void EntryWarCards(List<int> cardIds)
		{
			// Starts the same request but discards the returned task.
			SetWarCards(cardIds);
		}

		public enum WarResultStates
		{
			Lose = 0,
			Win = 1,
			Draw = 2,
		}
	}
}
