/*
 * Holds client-side dungeon state and drives its server calls. GetDungeonAsync refreshes the
 * dungeon list and hunting counts, appends unseen reports to ReportQueue and syncs dungeon entries
 * in the card model's BattleQueue. Queued reports are then consumed one at a time or all at once,
 * and the server is told the last read id. Dispatch, time reduction and report marking each start
 * a Game.Api task with Game.StartTask and apply results in OnComplete only when the task has no
 * error. CanDispatchToDungeon throttles a repeated check with a countdown, and the reduce-time
 * helpers turn master settings into durations and display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Tasks;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// ダンジョン関連のモデルクラスです。
    /// </summary>
    public class DungeonModel : ModelBase
    {
        /// <summary>
        /// Reload value for the countdown. After a reset to 20, a true result from
        /// CanDispatchToDungeon needs 21 unblocked calls.
        /// </summary>
        private const int _dungeonNotificationMaxCount = 20;

        /// <summary>
        /// Id of the last report marked as read. GetDungeonAsync uses it as the starting point when
        /// no reports are queued.
        /// </summary>
        private int _readId;
        /// <summary>
        /// Starts at 0, so the first unblocked CanDispatchToDungeon call returns true at once.
        /// </summary>
        private int _dungeonNotificationDelayCount;
        /// <summary>
        /// ダンジョン通知画面表示中かどうかのフラグ
        /// </summary>
        public bool IsOnDungeonDispatchView;

        /// <summary>
        /// ダンジョン依頼ダイアログで選択したダンジョンを一時記憶しておく
        /// </summary>
        public Dungeon CurrentDungeon;

        public DungeonModel(GameModel game)
            : base(game)
        {
        }

        // 派遣完了時に呼ばれるdelegate
        public event Action<int, int> DispatchCompleted;

        /// <summary>
        /// 討伐遡り中画面表示かどうかのフラグ
        /// </summary>
        public bool IsSortieView
        {
            get;
            set;
        }

        /// <summary>
        /// 討伐隊情報のキャッシュ。討伐出撃で使用
        /// </summary>
        public HuntDetail SortieHuntDetail
        {
            get;
            set;
        }

        public Dungeon SortieDungeon
        {
            get;
            set;
        }

        /// <summary>
        /// ダンジョン依頼ダイアログを操作中かどうか。
        /// </summary>
        public bool IsDialogLocked
        {
            get;
            set;
        }

        /// <summary>
        /// ダンジョンの結果を既読にするためのReadIdを返す
        /// </summary>
        /// <returns>ダンジョンの結果を既読にするためのReadId</returns>
        public int ReadId
        {
            get
            {
                return _readId;
            }
            set
            {
                _readId = value;
            }
        }

        /// <summary>
        /// Readonly, so Clear and ClearDungeonReports empty this same queue rather than replacing
        /// it.
        /// </summary>
        private readonly System.Collections.Generic.Queue<DungeonReport> _reportQueue = new System.Collections.Generic.Queue<DungeonReport>();

        /// <summary>
        /// 保持しているダンジョンの一覧を返します。
        /// </summary>
        private List<Dungeon> _dungeonList = new List<Dungeon>();

        public List<Dungeon> DungeonList
        {
            get { return _dungeonList; }
            private set { _dungeonList = value; }
        }

        public System.Collections.Generic.Queue<DungeonReport> ReportQueue
        {
            get
            {
                return _reportQueue;
            }
        }

        /// <summary>
        /// 帰還返りしている隊がそのダンジョンに何割派遣できるかを表す情報
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// 現在帰還返りしている隊数
        /// </summary>
        public int HuntingUnitNum { get; private set; }

        /// <summary>
        /// 帰還返りさせられる隊数
        /// </summary>
        public int HuntingUnitMaxNum { get; private set; }

        public Task<GetDungeonResponse> GetDungeonAsync()
        {
            var task = Game.Api.GetDungeonAsync()
                .OnComplete(t =>
                {
                    if (t.Error == null)
                    {
                        DungeonList = t.Result.Dungeon;
                        Message = t.Result.Message;
                        HuntingUnitNum = t.Result.HuntingUnitNum;
                        HuntingUnitMaxNum = t.Result.HuntingUnitMaxNum;

                        var reportList = t.Result.Results;
                        // Id of the newest report already known: the last queued report, or ReadId
                        // when the queue is empty.
                        var queueLastId = ReportQueue.Any() ? ReportQueue.Last().DungeonReportId : ReadId;

                        // When that id is absent, the index is -1 and the whole server list is
                        // enqueued. Otherwise only the entries after it are added. With results
                        // [11, 12, 13, 14] and last known id 12, the index is 1 and reports 13 and
                        // 14 are enqueued.
                        var contentCountIndex = reportList.FindIndex(e => e.DungeonReportId == queueLastId);

                        for (var j = contentCountIndex < 0
                                    ? 0
                                    : contentCountIndex + 1;
                            j < reportList.Count();
                            j++)
                        {
                            ReportQueue.Enqueue(reportList[j]);
                        }


                        // Server dungeon queues replace the matching BattleQueue entries. A null
                        // list means no dungeon queues remain, so every local dungeon-kind entry
                        // is removed.
                        if (t.Result.DungeonQueues != null)
                        {
                            GameModel.Current.Card.BattleQueue.ReplaceRange(t.Result.DungeonQueues);
                        }
                        else
                        {
                            var removeQueueList = GameModel.Current.Card.BattleQueue.GetOrderedItems(QueueOperationKind.Dungeon);
                            if (removeQueueList != null)
                            {
                                foreach (var queue in removeQueueList)
                                {
                                    GameModel.Current.Card.BattleQueue.Remove(queue.QueueId);
                                }
                            }
                        }
                    }
                });

            // Started here so the refresh runs even if the caller ignores the returned task.
            // Returning it lets callers wait for the OnComplete updates.
            Game.StartTask(task);

            return task;
        }

        /// <summary>
        /// Each dequeue advances ReadId locally. The server is notified only when the queue becomes
        /// empty, and then only with the last id.
        /// </summary>
        public void DequeueDungeonReport()
        {
            if (ReportQueue.Any())
            {
                var report = ReportQueue.Dequeue();
                ReadId = report.DungeonReportId;
                if (!ReportQueue.Any())
                {
                    // Notifies the server only after the last queued report has been dequeued.
                    SeeDungeonReport(ReadId);
                }
            }
        }

        /// <summary>
        /// Jumps ReadId to the newest queued report, notifies the server once and empties the
        /// queue. It does nothing when the queue is empty.
        /// </summary>
        public void ClearDungeonReports()
        {
            if (ReportQueue.Any())
            {
                var report = ReportQueue.LastOrDefault();
                ReadId = report.DungeonReportId;
                SeeDungeonReport(ReadId);

                ReportQueue.Clear();
            }
        }

        /// <summary>
        /// 引数で渡したダンジョンレポートを既読にします。
        /// </summary>
        /// <param name="reportId">DungeonReport With ID</param>
        /// <returns>Task</returns>
        public Task SeeDungeonReport(int reportId)
        {
            // Started immediately, so callers that drop the returned task, as both
            // report-consuming methods do, still send the request.
            var task = Game.Api.SeeDungeonReportAsync(reportId);
            Game.StartTask(task);

            return task;
        }

        /// <summary>
        /// ダンジョンIDを指定してバトルキューを返す
        /// </summary>
        /// <param name="dungeonId">ダンジョンID</param>
        /// <returns>バトルキュー</returns>
        public QueueBattle GetQueueByDungeonId(int dungeonId)
        {
            // Returns the first BattleQueue entry for that dungeon, or null.
            return Card.BattleQueue.FirstOrDefault(x => x.DungeonId == dungeonId && x.DungeonId.HasValue);
        }

        /// <summary> 時短実行 </summary>
        public Task<ReduceTimeDungeonHuntResponse> RequestReduceTimeHunt()
        {
            // On success, stores the returned user points and replaces the matching dungeon queue
            // entries. On error it changes nothing.
            var task = Game.Api.ReduceTimeDungeonHuntAsync().OnComplete(t =>
              {
                  if (t.Error == null)
                  {
                      Game.User.UserPoint = t.Result.UserPoint;
                      if (t.Result.DungeonQueues != null)
                      {
                          Card.BattleQueue.ReplaceRange(t.Result.DungeonQueues);
                      }
                  }
              });
            Game.StartTask(task);
            return task;
        }

        /// <summary> ダンジョンキューがあるかどうか </summary>
        public bool AnyDungeonQueue()
        {
            // Identifies dungeon entries by a non-empty DungeonName, whereas HasAnyDungeonQueue
            // uses DungeonId, so the two can differ for an entry that has one but not the other.
            return Card.BattleQueue.Any(x => !string.IsNullOrEmpty(x.DungeonName));
        }

        /// <summary> クリア </summary>
        public void Clear()
        {
            // Resets the selection, the view flag, the list and the queued reports. ReadId, the
            // hunting counts and the sortie properties keep their values.
            CurrentDungeon = null;
            IsOnDungeonDispatchView = false;
            DungeonList = new List<Dungeon>();
            _reportQueue.Clear();
        }

        /// <summary> ダンジョンキュー更新 </summary>
        /// <param name="dungeonQueues">ダンジョンキュー</param>
        public void DungeonQueueUpdate(List<QueueBattle> dungeonQueues)
        {
            // Copies only ReserveDate onto BattleQueue entries that already exist. Unknown queue
            // ids are ignored and nothing is added.
            foreach (var dungeonQueue in dungeonQueues)
            {
                var queue = Card.BattleQueue.GetById(dungeonQueue.QueueId);
                if (queue != null)
                {
                    queue.ReserveDate = dungeonQueue.ReserveDate;
                }
            }
        }

        /// <summary>
        /// 時短可能かどうか
        /// </summary>
        public bool HasAnyDungeonQueue
        {
            get { return Card.BattleQueue.Any(x => x.DungeonId.HasValue); }
        }

        /// <summary>
        /// 時短してかかる時間を返す
        /// </summary>
        public int GetReducedTime(int currentTime)
        {
            // Uses the master's self-use reduction amount and unit.
            return GetReducedTime(currentTime, ReduceTimeMaster.ReduceTimeForOneself,
                (ReduceUnit)ReduceTimeMaster.ReduceUnitForOneself);
        }

        /// <summary>
        /// Uses integer arithmetic. With Percent and 30, 600 gives 600*70/100 = 420 and 125 gives
        /// 87. With Second and 900, 600 is clamped to 0. Any other unit leaves the time unchanged.
        /// </summary>
        public int GetReducedTime(int currentTime, int reduceTime, ReduceUnit unit)
        {
            switch (unit)
            {
                case ReduceUnit.Percent:
                    return currentTime * (100 - reduceTime) / 100;
                case ReduceUnit.Second:
                    return Math.Max(0, currentTime - reduceTime);
                default:
                    return currentTime;
            }
        }

        public string GetReduceTimeStringForOneself()
        {
            return GetReduceTimeString(ReduceTimeMaster.ReduceTimeForOneself, (ReduceUnit)ReduceTimeMaster.ReduceUnitForOneself);
        }

        public string GetReduceTimeStringForAllianceMember()
        {
            return GetReduceTimeString(ReduceTimeMaster.ReduceTimeForAllianceMember,
                (ReduceUnit)ReduceTimeMaster.ReduceUnitForAllianceMember);
        }

        /// <summary>
        /// Builds the display text for a reduction amount. Percent uses the Percentage term trimmed
        /// of surrounding spaces. Any unit other than Percent or Second falls back to the plain
        /// number.
        /// </summary>
        public string GetReduceTimeString(int time, ReduceUnit unit)
        {
            switch (unit)
            {
                case ReduceUnit.Percent:
                    return string.Format(TermDefinition.Instance.Percentage, time).Trim();
                case ReduceUnit.Second:
                    // Splits seconds into minutes and seconds and omits a zero part. 90 gives the
                    // minute text for 1 followed by the second text for 30, 120 gives only the
                    // minute text, and 0 gives an empty string.
                    var minute = time / 60;
                    var second = time % 60;
                    var result = string.Empty;
                    if (minute != 0)
                    {
                        result = result + string.Format(TermDefinition.Instance.Minutes, minute);
                    }
                    if (second != 0)
                    {
                        result = result + string.Format(TermDefinition.Instance.Seconds, second);
                    }
                    return result;
                default:
                    return time.ToString();
            }
        }

        /// <summary>
        /// Read from GameModel.Current on every access, so master updates apply without caching.
        /// </summary>
        private ReduceTimeDungeonHuntMaster ReduceTimeMaster
        {
            get
            {
                return GameModel.Current.Master.SmallMasters.Data.ReduceTimeDungeonHuntMaster;
            }
        }

        /// <summary>
        /// The master's integer units are cast to this enum, so 0 means Percent, 1 means Second,
        /// and any other value takes the default branches.
        /// </summary>
        public enum ReduceUnit
        {
            Percent,
            Second
        }

        /// <summary>
        /// Shortcut to the game's card model, whose BattleQueue holds the dungeon queue entries.
        /// </summary>
        private CardModel Card
        {
            get
            {
                return Game.Card;
            }
        }

        /// <summary>
        /// ダンジョン狩猟の通知を遅延させるカウントを初期化する
        /// </summary>
        public void DungeonClearDelay()
        {
            // Setting the count to 0 makes the next unblocked CanDispatchToDungeon call return
            // true.
            _dungeonNotificationDelayCount = 0;
        }

        /// <summary>
        /// ダンジョンに隊を派遣できる状態かチェックする
        /// </summary>
        public bool CanDispatchToDungeon()
        {
            // ダイアログが開いているか、キューがあったらそれを返却して毎回チェックする。
            if (IsDialogLocked || Game.User.IsTutorial || AnyDungeonQueue() || GameModel.Current.LoginInfo.IsHistoryMode)
            {
                // A blocked state reloads the full countdown, so after the block clears, 21
                // unblocked calls pass before the check returns true.
                _dungeonNotificationDelayCount = _dungeonNotificationMaxCount;
                return false;
            }

            // Decrements first and then tests, so a count of 0 turns into -1 and passes. The count
            // is then reloaded for the next round.
            if (--_dungeonNotificationDelayCount < 0)
            {
                _dungeonNotificationDelayCount = _dungeonNotificationMaxCount;
                return true;
            }

            return false;
        }

        /// <summary>
        /// ダンジョンに討伐隊を出撃させます。(ダンジョン非表示状態の場合)
        /// </summary>
        public void DispatchForDungeon(Unit unit, int dungeonId, HuntDetail huntDetail)
        {
            // The indicator is ended in OnComplete whether or not the request failed, so it stays
            // visible until the request finishes.
            GameModel.Current.IndicatorController.BeginIndicator();
            var t = Game.Api.HuntDungeonAsync(dungeonId, unit.UnitId, huntDetail.HuntTimeId)
                .OnComplete(task =>
                {
                    if (task.Error == null)
                    {
                        // IsDialogLocked is cleared only when the dispatch succeeds.
                        IsDialogLocked = false;
                        Card.BattleQueue.Add(task.Result.DungeonQueue);
                        // Changed in place, so the unit set raises no Updated event for this move.
                        unit.MoveType = (int)UnitSet.MoveType.Dungeon;
                        Dungeon dungeon = DungeonList.FirstOrDefault(d => d.DungeonId == dungeonId);
                        // A null HuntRateForAdding counts as 0 before the hunt detail's additional
                        // rate is added.
                        if (dungeon != null)
                            dungeon.HuntRateForAdding = (dungeon.HuntRateForAdding ?? 0d) + huntDetail.AdditionalHuntRate;
                        // Counted locally so listeners see the new total before the next
                        // GetDungeonAsync refresh overwrites it.
                        HuntingUnitNum += 1;

                        // Copying the event to a local makes the null check and the call use the
                        // same delegate.
                        var handler = DispatchCompleted;
                        if (handler != null)
                        {
                            handler(HuntingUnitNum, HuntingUnitMaxNum);
                        }
                    }
                    GameModel.Current.IndicatorController.EndIndicator();
                });
            Game.StartTask(t);
        }
    }
}
