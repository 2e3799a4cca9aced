/*
 * Holds the logged-in player's client-side state: profile, alliance post, quest and key-quest
 * progress, item points, charge status, new-info and one-line-message markers, and recommended
 * alliances. Setters on the quest properties, UserPoint and the two nested wrapper classes raise
 * callbacks or events so listeners can refresh. Async methods call Game.Api, write the result into
 * a property only when the response has no error, and start the task on the game model before
 * returning it. Outside war, an update registered every 30 seconds shows the castle-fall dialog
 * once its end time passes. Tutorial and quest completion share the _tutorialCompletedCallback
 * slot and the current-scene check before a dialog opens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

using Solleren.TSS.Constant;
using Solleren.TSS.Models.FacebookService;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.Procedures;
using Solleren.TSS.Protocol;
using Solleren.TSS.States;
using Solleren.TSS.Helper;
using Solleren.GenericErrorHandlers;
using Solleren.TSS.ViewModels;
using UnityEngine;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// The explicit IMockData implementation below lets a list of recommended alliances be set
    /// directly, without an API call.
    /// </summary>
    public class UserModel : ModelBase, IMockData<List<RecommendedAlliance>>
    {
        #region メンバ
        /// <summary>
        /// Backing field for IsTutorial, kept separate so the setter can compare the old value with
        /// the new one.
        /// </summary>
        private bool _isTutorial;
        #endregion
        #region プロパティ
        public string TssID {
            get;
            set;
        }
        public LoginBonus LoginBonus {
            get;
            set;
        }
        public int DeleteSkillCost {
            get;
            set;
        }
        public string BeginnerProtectedDate {
            get;
            set;
        }
        public List<double> ReduceTimeRequiredTrainElement {
            get;
            set;
        }
        /// <summary>
        /// プレイヤー情報。
        /// </summary>
        public SimpleUser SimpleUser {
            get;
            set;
        }
        public Alliance Alliance { get; set; }
        public AlliancePost AlliancePostType {
            get;
            set;
        }
        /// <summary>
        /// リーグデュエルを開催しているかどうか
        /// </summary>
        public bool IsHoldLeagueDuel {
            get;
            set;
        }
        /// <summary>
        /// チェーンデュエルを開催しているかどうか
        /// </summary>
        public bool IsHoldChainDuel {
            get;
            set;
        }
        /// <summary>
        /// 領土を削除する権利を持っているかどうか
        /// </summary>
        public bool HasRemoveTerritoryAuthorization {
            get;
            set;
        }
        #region チュートリアル
        public bool IsTutorial {
            get {
                return _isTutorial;
            }
            set {
                // Only the change from true to false locks dungeon dialogs. Setting true, or
                // setting false when it is already false, leaves Game.Dungeon untouched.
                if (_isTutorial && !value) {
                    // チュートリアルが完了したときに、
                    // ダンジョン側のメッセージ表示をロックする。
                    Game.Dungeon.IsDialogLocked = true;
                }
                _isTutorial = value;
            }
        }
        private bool isVillagesManageOpen;
        public bool IsVillagesManageOpen {
            get {
                return isVillagesManageOpen;
            }
            set {
                isVillagesManageOpen = value;
            }
        }
        public CampaignInfo CampaignInfo {
            get;
            set;
        }
        public int DispatchCancellationLimitTime {
            get;
            set;
        }

        //クエスト完了状態
        public string QuestState {
            get;
            set;
        }
        //クエスト
        private Quest _quest;
        public Action<Quest> QuestUpdated;
        /// <summary>
        /// A stored quest with QuestId 0 reads back as null. This is how SetQuestIsComplete retires
        /// a finished quest without dropping the object.
        /// </summary>
        public Quest Quest {
            get {
                // Nullでない、かつ、QuestIdが0のものは、無効なものとして扱う。
                return _quest == null || _quest.QuestId == 0 ? null : _quest;
            }
            set {
                // Every assignment raises QuestUpdated, even for the same quest or null. Listeners
                // get the filtered getter value, so a quest with QuestId 0 arrives as null.
                _quest = value;
                RaiseQuestUpdate();
            }
        }
        // 主に、ダイアログ表示等で「クエスト画面へ」の文字をタップして飛んだ時に完了状態を再設定する
        public void SetQuestIsComplete(bool _complete) {
            // Acts only on a real change of IsComplete, so repeated calls with the same flag raise
            // no events and show no second dialog.
            if (_quest != null && _quest.IsComplete != _complete) {
                _quest.IsComplete = _complete;
                //クエスト完了で吹き出しを更新する
                RaiseQuestUpdate();
                //クエスト完了でBadgeを更新する
                UpdateQuestCompleted();
                //クエスト完了状態になったらクエストをクリアする
                if (_complete) {
                    // The id is zeroed after the update event and the dialog check, because both
                    // read Quest and would see null once the id is 0. After this the Quest getter
                    // returns null.
                    _quest.QuestId = 0;
                }
            }
        }
        //重要クエスト
        public bool IsKeyQuestBalloonShowed { get; set; }
        public bool IsKeyQuestDialogShowed { get; set; }

        private Quest _keyQuest;
        public Action<Quest> KeyQuestUpdated;
        public Quest KeyQuest {
            get {
                return _keyQuest;
            }
            set {
                if(value != null) {
                    // The incoming quest counts as different when none was held or its QuestId
                    // differs. In that case the balloon and dialog flags reset and the tutorial
                    // callback goes back to the default dialog. A callback set through
                    // SetTutorialCompletedCallback therefore lasts only until the next different
                    // key quest.
                    if (_keyQuest == null || (_keyQuest != null && _keyQuest.QuestId != value.QuestId)) {
                        // 違うクエストのとき吹き出しがある状態を解除
                        IsKeyQuestBalloonShowed = false;
                        IsKeyQuestDialogShowed = false;
                        DefaultTutorialCompletedCallback();
                    }
                }
                // Null is stored as well, and KeyQuestUpdated fires on every assignment, including
                // a repeat of the same quest.
                _keyQuest = value;
                RaiseKeyQuestUpdate();
            }
        }
        // 主に、ダイアログ表示等で「クエスト画面へ」の文字をタップして飛んだ時に完了状態を再設定する
        public void SetKeyQuestIsComplete(bool _complete) {
            // Uses the same change-only guard as SetQuestIsComplete. The balloon flag is cleared
            // first so the balloon reflects the new completion state.
            if (_keyQuest != null && _keyQuest.IsComplete != _complete) {
                IsKeyQuestBalloonShowed = false;
                _keyQuest.IsComplete = _complete;
                //クエスト完了で吹き出しを更新する
                RaiseKeyQuestUpdate();
                //チュートリアル中の場合はダイアログを表示
                UpdateTutorialCompleted();
                //クエスト完了状態になったらクエストをクリアする
                if(_complete) {
                    // Unlike Quest, the KeyQuest getter does not hide QuestId 0. After completion
                    // KeyQuest still returns this object, with IsComplete true and id 0.
                    _keyQuest.QuestId = 0;
                }
            }
        }
        /// <summary>
        /// True only while the held key quest has the given id and is not complete. A completed key
        /// quest returns false for every id.
        /// </summary>
        public bool IsActiveKeyQuest(QuestID questID) {
            return _keyQuest != null && _keyQuest.QuestId == (int)questID && !_keyQuest.IsComplete;
        }
        /// <summary>
        /// チュートリアルの最後で表示されるダイアログ、
        /// 自国画面のメッセージ（インフォメーション、マップ放置時）
        /// からのイベント（ダイアログ、メッセージ）監視手法
        /// チュートリアルが完了していたらこの処理を実行、
        /// その後破棄されるので、チュートリアルが完了した状態でないと、
        /// この処理を再施することはできない。
        /// </summary>
        private Action _tutorialCompletedCallback;
        /// <summary>
        /// Replaces whatever callback UpdateTutorialCompleted would run. Passing null suppresses it
        /// until DefaultTutorialCompletedCallback runs or a different key quest is assigned.
        /// </summary>
        public void SetTutorialCompletedCallback(Action func) {
            _tutorialCompletedCallback = func;
        }
        public void DefaultTutorialCompletedCallback() {
            _tutorialCompletedCallback = ShowGotoQuestDialogFromTutorial;
        }
        /// <summary>
        /// Runs the callback only when the tutorial is active, the key quest is complete, and the
        /// loaded scene is not one that Constants.IsIgnoreForceChangeScenes flags.
        /// SetKeyQuestIsComplete calls it after setting IsComplete and before zeroing QuestId.
        /// </summary>
        public void UpdateTutorialCompleted() {
            if (Game.User.KeyQuest != null) {
                if (IsTutorial && KeyQuest.IsComplete && !Constants.IsIgnoreForceChangeScenes(Application.loadedLevelName) && _tutorialCompletedCallback != null) {
                    _tutorialCompletedCallback();
                }
            }
        }
        /// <summary>
        /// This dialog has a single button, which closes it and switches to the Quest scene.
        /// </summary>
        public void ShowGotoQuestDialogFromTutorial() {
            Game.ShowDialog(
                TermDefinition.Instance.ClearTutorialMessage,
                new CommonDialogWindow.ButtonStruct(string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Quest), f => {
                    Game.CloseDialog();
                    Game.SceneChanger.Change("Quest");
                })
            );
        }
        
        
        /// <summary>
        /// Two-button variant used outside the tutorial. Its Close button lets the player stay on
        /// the current scene.
        /// </summary>
        private void ShowGotoQuestDialogFromQuest() {
            Game.ShowDialog(
                    TermDefinition.Instance.ClearQuestMessage,
                    new CommonDialogWindow.ButtonStruct(string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Quest), f => {
                    Game.CloseDialog();
                    Game.SceneChanger.Change("Quest");
                }),
                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f=> {
                    Game.CloseDialog();
                }));
        }
        /// <summary>
        /// Mirrors UpdateTutorialCompleted for normal quests, but is suppressed during the tutorial
        /// and in flagged scenes. The Quest getter already filters QuestId 0, so the explicit id
        /// check repeats that rule.
        /// </summary>
        public void UpdateQuestCompleted() {
            if (Quest != null && !IsTutorial
                && Quest.QuestId != 0
              && Quest.IsComplete && !Constants.IsIgnoreForceChangeScenes(Application.loadedLevelName)) {
                ShowGotoQuestDialogFromQuest();
            }
        }
        #endregion
        
        //メッセージID（c=ClientRepresentative）
        private int? _messageIdc;
        /// <summary>
        /// Read-only view of the client-side message id. Only SetOneLineMessageId,
        /// UpdateOnlineMessageClient and ClearOnlineMessage change it.
        /// </summary>
        public int? MessageIdc {
            get {
                return _messageIdc;
            }
        }

        /// <summary>
        /// SetNewInfo replaces this object wholesale, while the Clear methods reset fields on the
        /// same instance in place.
        /// </summary>
        public NewInfoNotification NewInfo { get; private set; }
        public float TravelTimeRatioOfTroops {
            get;
            set;
        }
        public int UnionSkillCost {
            get;
            set;
        }
        public int UnionProbabilityCharge {
            get;
            set;
        }
        public double RequiredHpRatioForDeck {
            get;
            set;
        }
        public DateTime? CastleFallEndDate {
            get;
            private set;
        }
        public void SetCastleFallEndDate(string castleFallEndDateString) // 2014-05-20T10:15:30Z
        {
            if(!string.IsNullOrEmpty(castleFallEndDateString))
            {
                // DateTime.Parse throws on a malformed non-empty string. An empty or null string
                // clears the date, so Update skips the castle-fall dialog.
                CastleFallEndDate = DateTime.Parse(castleFallEndDateString);
            }
            else
            {
                CastleFallEndDate = null;
            }
        }

        #region 権限
        /// <summary>
        /// Only the Leader and SubLeader posts may bookmark. CanBaseCaptureControl applies the same
        /// rule.
        /// </summary>
        public bool CanAllianceBookmark() {
            return (AlliancePostType == AlliancePost.Leader ||
                    AlliancePostType == AlliancePost.SubLeader);

        }
        public bool CanBaseCaptureControl() {
            return (AlliancePostType == AlliancePost.Leader ||
                    AlliancePostType == AlliancePost.SubLeader);
        }
        #endregion
        public bool IsSoldCp {
            get;
            set;
        }
        /// <summary>
        /// チャージステータスリスト（特定の配列とかで返ってくるので注意）
        /// </summary>
        public List<ChargeStatus> ChargeStatus {
            get;
            set;
        }
        /// <summary>
        /// Returns the parsed ValidDate of the first status whose ChargeGroupId equals the enum's
        /// integer value. Returns null when the list is null or no group matches; later entries
        /// with the same group are ignored.
        /// </summary>
        public DateTime? GetChargeValidDate(ChargeItemMaster.ItemId chargeGroupId) {
            if (ChargeStatus != null) {
                foreach (ChargeStatus status in ChargeStatus) {
                    if (status.ChargeGroupId == (int)chargeGroupId) {
                        return DateTime.Parse (status.ValidDate);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 秘宝デッキ枠数のステータス
        /// </summary>
        public List<ChargeStatus> UpDeckCostStatus {
            get;
            set;
        }
        /// <summary>
        /// Each non-null entry adds the master's UpDeckCostNum. For example, two entries with
        /// UpDeckCostNum 3 give 6, while a null list or a list of nulls gives 0.
        /// </summary>
        public int GetUpDeckCost() {
            int count = 0;
            if (UpDeckCostStatus != null) {
                foreach (ChargeStatus status in UpDeckCostStatus) {
                    if (status != null) {
                        // 1個入ってくればもう買ってる。（重複はない。）
                        count += GameModel.Current.Master.SmallMasters.Data.UpDeckCostNum;
                    }
                }
            }
            return count;
        }

        private readonly BirthdateWrapper _birthdate = new BirthdateWrapper();
        public BirthdateWrapper Birthdate {
            get { return _birthdate; }
        }
         public Task SetBirthdate(DateTime birthdate) {
            // Only the four-digit year and the two-digit month are sent; a DateTime in month 3
            // becomes its year, a hyphen and 03. The local Birthdate keeps the full DateTime.
            string birthdateString = birthdate.ToString("yyyy-MM");
            Task<SetBirthdateResponse> t = GameModel.Current.Api.SetBirthdateAsync(birthdateString)
                .OnComplete((t2) => {
                    if (t2.Error == null) {
                        // Birthdate changes only on success, and that raises its Changed event. On
                        // error the previous value stays.
                        Birthdate.Data = birthdate;
                    }
                });
            // The task is started here, so callers receive a task that is already running.
            GameModel.Current.StartTask(t);
            return t;
        }
        #region 課金総額
        private readonly TotalPurchaseAmountWrapper _totalPurchaseAmount = new TotalPurchaseAmountWrapper();
        public TotalPurchaseAmountWrapper TotalPurchaseAmount {
            get { return _totalPurchaseAmount; }
        }
        #endregion
        #region 所持アイテム数
        private UserPoint _userPoint;
        public event Action<UserPoint> UserPointUpdated;
        public UserPoint UserPoint {
            get {
                return _userPoint;
            }
            set {
                // A null assignment is ignored and keeps the previous points. Every non-null
                // assignment notifies UserPointUpdated, even when the values are unchanged.
                if(value == null) {
                    return;
                }
                _userPoint = value;
                if(_userPoint != null) {
                    Action<UserPoint> func = UserPointUpdated;
                    if(func != null) {
                        func(_userPoint);
                    }
                }
            }
        }
        /// <summary>
        /// 所持アイテム数が指定されたアイテムを補える数かチェックする
        /// </summary>        
        public bool IsEnoughUserPoint(UserPoint target) {
            // Checks the four currencies one by one, and any single shortfall fails. For example,
            // target Sp 10 with 8 held returns false even if Cp, Kp and GoddessMedal are ample.
            // UserPoint must already be set.
            if(target.Sp > UserPoint.Sp ||
                target.Cp > UserPoint.Cp ||
                target.Kp > UserPoint.Kp||
                target.GoddessMedal > UserPoint.GoddessMedal) {
                return false;
            }
            return true;
        }
        #endregion
        /// <summary>
        /// 新着情報・オンラインメッセージの更新時刻
        /// </summary>
        public DateTime? NextUpdateNewInfoTime {
            get;
            set;
        }
        public DateTime? NextUpdateOnlineMessageTime {
            get;
            set;
        }
        #endregion

        #region コンストラクタ
        public UserModel(GameModel game)
            : base(game)
        {
            // Starts in the quest_received state with an empty NewInfo, so the Clear methods can
            // run before the first SetNewInfo.
            QuestState = "quest_received";
            NewInfo = new NewInfoNotification();
        }
        #endregion

        #region initialize
        protected override IEnumerable<IDisposable> RegisterIntervalUpdate(IUpdater updater) {
            // In war mode nothing is yielded, so the castle-fall check in Update never runs there.
            if (!((IGameModelInitializer)Game).IsWar()) {
                yield return updater.RegisterIntervalUpdate(30, Update);
            }
        }

        /// <summary>
        /// Runs every 30 seconds once registered, and returns early until the player is logged in.
        /// </summary>
        void Update () {
            if(!Game.LoginInfo.IsLogin) {
                // ログインしていない時は処理対象外
                return;
            }

            // 自城陥落処理
            if(CastleFallEndDate != null && CastleFallEndDate < Game.Now) {
                Game.ShowDialog(
                    TermDefinition.Instance.CastleFallEnd,
                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f => Game.CloseDialog())
                );

                // 陥落処理が終了したらデータクリア
                Game.Synchronize(1f);
                // Clearing the date after requesting Game.Synchronize(1f) stops the next 30-second
                // tick from showing the dialog again.
                CastleFallEndDate = null;
            }
        }
        #endregion

        #region 新着情報・オンラインメッセージ
        /// <summary>
        /// Replaces NewInfo and sets the earliest refetch time from ReloadTime seconds; a
        /// ReloadTime of 60 gives now plus one minute. NewInfoUpdated is raised only after that, so
        /// listeners already see the new time.
        /// </summary>
        public void SetNewInfo(NewInfoNotification info) {
            NewInfo = info;
            // 次の更新時刻（再取得可能時間）を設定する
            NextUpdateNewInfoTime = Game.Now.AddSeconds(info.ReloadTime);
            // 更新イベント発火
            _newInfoUpdated.RaiseEvent(NewInfo);
        }

        /// <summary>
        /// Resets the counters in place on the current NewInfo rather than replacing it, and nulls
        /// both next-update times. No NewInfoUpdated event is raised.
        /// </summary>
        public void ClearNewInfo() {
            NewInfo.EnemyExecutive = false;
            NewInfo.EnemyLeader = false;
            NewInfo.EnemyMe = false;
            NewInfo.Mail = 0;
            NewInfo.Report = 0;
            NewInfo.ReloadTime = 0;
            NewInfo.HasPictureBoxReward = null; // (既読時のみクライアントに保持)
            NewInfo.HasRemovedTerritoryByAlliancePost = false;
            NextUpdateNewInfoTime = null;
            NextUpdateOnlineMessageTime = null;
        }

        public void ClearMailInfo() {
            NewInfo.Mail = 0;
        }

        public void ClearReportInfo() {
            NewInfo.Report = 0;
        }

        public void ClearEnemy() {
            NewInfo.EnemyExecutive = false;
            NewInfo.EnemyMe = false;
            NewInfo.EnemyLeader = false;
        }
        
        private int? _messageIds = null;
        /// <summary>
        /// Keeps two ids: _messageIds is the latest from the server, _messageIdc the one the client
        /// has marked as seen. A null from the server keeps the previous server id, and the first
        /// non-null id seeds the client id so it is not reported as new. For example, with client 5
        /// and server 6, IsNewOnlineMessage is true until UpdateOnlineMessageClient copies 6
        /// across.
        /// </summary>
        public void SetOneLineMessageId(int? messageIdFromServer, int reloadTime) {
            //nullでない場合、_messageIdSに入れる
            if(messageIdFromServer != null)
                _messageIds = messageIdFromServer;
            //_messageIdcがnullの場合、_messageIdcに_messageIdsを代入する
            if(_messageIdc == null) {
                _messageIdc = _messageIds;
            }
            // 更新イベント発火
            _newOnlineMessageUpdated.RaiseEvent(IsNewOnlineMessage());
            // 次の更新時刻（再取得可能時間）を設定する
            NextUpdateOnlineMessageTime = Game.Now.AddSeconds(reloadTime);
        }

        /// <summary>
        /// _messageIds != _messageIdcだった場合trueを返す
        /// </summary>
        /// <returns></returns>
        public bool IsNewOnlineMessage() {
            // False whenever either id is unknown; otherwise true only when the two differ.
            return _messageIds == null || _messageIdc == null ? false : _messageIds != _messageIdc;
        }

        /// <summary>
        /// With both ids back to null, the next non-null id from SetOneLineMessageId seeds the
        /// client id again and reports no new message.
        /// </summary>
        public void ClearOnlineMessage() {
            _messageIds = null;
            _messageIdc = null;
        }

        /// <summary>
        /// _messageIdsがnullで返ってくる仕様になったため、Updaterから呼ばれるメソッドは新たに作る
        /// </summary>
        public void UpdateOnlineMessageClient() {
            // _messageIdsがnullならそのままで良い
            if (_messageIds != null) {
                // After copying the server id into the client id, IsNewOnlineMessage returns false
                // until a different server id arrives.
                _messageIdc = _messageIds;
            }
        }
        #endregion
        #region クエスト更新イベント
        /// <summary>
        /// Passes the Quest getter value, so a quest with QuestId 0 is sent as null.
        /// </summary>
        private void RaiseQuestUpdate() {
            Action<Quest> func = QuestUpdated;
            if(func != null) {
                func(Quest);
            }
        }
        /// <summary>
        /// Unlike RaiseQuestUpdate, passes KeyQuest unfiltered, including a completed one whose
        /// QuestId is 0.
        /// </summary>
        private void RaiseKeyQuestUpdate() {
            Action<Quest> func = KeyQuestUpdated;
            if(func != null) {
                func(KeyQuest);
            }
        }
        #endregion

        #region  イベント
        /// <summary>
        /// SetNewInfo raises the first source. SetOneLineMessageId raises the second with
        /// IsNewOnlineMessage() as its bool payload.
        /// </summary>
        readonly EventSource<NewInfoNotification> _newInfoUpdated = new EventSource<NewInfoNotification>();
        readonly EventSource<bool> _newOnlineMessageUpdated = new EventSource<bool>();

        public IEventSource<NewInfoNotification> NewInfoUpdated {
            get { return _newInfoUpdated; }
        }
        public IEventSource<bool> NewOnlineMessageUpdated {
            get { return _newOnlineMessageUpdated; }
        }
        #endregion

        #region 全体告知のテキスト
        private Task<Dictionary<string, List<string>>> _getQuestNaviTextTableTask;
        /// <summary>
        /// Caches the first task, so the text asset is loaded and parsed once. Every later call
        /// returns that same task, finished or not.
        /// </summary>
        public Task<Dictionary<string, List<string>>> getQuestNaviTextTableAsync() {
            if(_getQuestNaviTextTableTask == null) {
                _getQuestNaviTextTableTask = new Task<Dictionary<string, List<string>>>(LoadQuestNaviText);
                Game.StartTask(_getQuestNaviTextTableTask);
            }
            return _getQuestNaviTextTableTask;
        }

        /// <summary>
        /// Coroutine body of the cached task: it waits until the asset loader callback has filled
        /// the table, then hands the table to success.
        /// </summary>
        private IEnumerator LoadQuestNaviText(Action<Dictionary<string, List<string>>> success) {
            bool loaded = false;
            // These are 65534 and 65279, the two byte orders of the Unicode byte order mark.
            // Splitting on them as well as on newline keeps a mark out of the first key.
            int swappedBom = 255 * 256 + 254;
            int bom = 254 * 256 + 255;
            Dictionary<string, List<string>> questNaviTextTable = new Dictionary<string, List<string>>();
            Game.AssetLoader.GetQuestNavigateText(x  => {
                string[] lines = x.text.Split(new char[] { '\n', (char)swappedBom, (char)bom }, StringSplitOptions.None);
                foreach (string line in lines) {
                    // Each line is a key, a tab, then text. Lines without a tab are skipped and
                    // columns after the second are dropped. A repeated key appends to its list, so
                    // two lines with key A map A to both texts.
                    string[] keyAndText = line.Split(new char[] { '\t' });

                    if (keyAndText.Length < 2)
                        continue;

                    if (!questNaviTextTable.ContainsKey(keyAndText[0])) {
                        List<string> values = new List<string>();
                        questNaviTextTable.Add(keyAndText[0], values);
                    }

                    questNaviTextTable[keyAndText[0]].Add(keyAndText[1]);
                }
                loaded = true;
            });
            // Yields one frame at a time until the loader callback sets loaded. If the callback
            // never runs, the task never completes.
            while(true) {
                if(loaded)
                    break;
                yield return null;
            }
            success(questNaviTextTable);
        }

        #endregion
        #region 推薦同盟

        public bool IsNotCheckRecommendedAlliance { get; set; }

        public bool IsReopenRecommendedAllianceView { get; set; }
        
        public string RecommendedAllianceWarningText {
            get; set;
        }

        public List<RecommendedAlliance> RecommendedAllianceList {
            get; private set;
        }

        public Task GetRecommendedAllianceAsync() {
            GameModel game = Game;
            // On error the list and warning are cleared and IsNotCheckRecommendedAlliance is set,
            // the same state as an empty result. Only a non-empty list clears that flag.
            Task<GetRecommendedAllianceResponse> t = game.Api.GetRecommendedAllianceAsync().OnComplete((x)=> {
                if(x.Error != null) {
                    // 失敗した
                    RecommendedAllianceList = null;
                    RecommendedAllianceWarningText = null;
                    IsNotCheckRecommendedAlliance = true;
                    return;
                }

                RecommendedAllianceList = x.Result.RecommendedAlliance;
                RecommendedAllianceWarningText = x.Result.WarningText;
                if(RecommendedAllianceList != null && RecommendedAllianceList.Count > 0)
                {
                    IsNotCheckRecommendedAlliance = false;
                }
                else
                {
                    IsNotCheckRecommendedAlliance = true;
                }
            });
            game.StartTask(t);
            return t;
        }
        /// <summary>
        /// Sets the list directly and leaves the warning text and check flags untouched.
        /// </summary>
        void IMockData<List<RecommendedAlliance>>.SetData(List<RecommendedAlliance> list) {
            RecommendedAllianceList = list;
        }

        private Task RequestJoinAlliance(int allianceId, bool hotStart)
        {
            GameModel game = Game;
		// When hotStart is false the task is not passed to StartTask here, so the caller decides
		// when it starts.
		Task<RequestJoinAllianceResponse> t = game.Api.RequestJoinAllianceAsync(allianceId).OnComplete((x)=> {
                if(x.Error != null) {
                    // 失敗した
                    return;
                }
                // 要求が通った
                // ローカルの同盟リストの状態を変更する
                RecommendedAlliance alliance
                    = game.User.RecommendedAllianceList.FirstOrDefault(a => a.Alliance.AllianceId == allianceId);
                // Marking IsJoinRequested locally keeps RequestJoinAllianceAll from requesting
                // this alliance again.
                if(alliance != null)
                    alliance.IsJoinRequested = true;

                // Every successful request sets IsNotCheckRecommendedAlliance, whether or not the
                // alliance was found in the list.
                IsNotCheckRecommendedAlliance = true;
            });
            if(hotStart)
                game.StartTask(t);
            return t;
        }

        public Task RequestJoinAlliance(int allianceId)
        {
            return RequestJoinAlliance(allianceId, true);
        }

        /// <summary>
        /// Chains requests for all alliances not yet requested with ContinueWithTask and starts
        /// only the combined task. For example, pending a, b and c give the chain a, then b, then
        /// c. With none pending, Task.Empty() is started so callers still get a task.
        /// RecommendedAllianceList must be non-null.
        /// </summary>
        public Task RequestJoinAllianceAll()
        {
            Task t = null;
            // The Where query is lazy. Count and foreach each evaluate it, both before any request
            // completes.
            var u = RecommendedAllianceList.Where(x=>!x.IsJoinRequested);
            if(u.Count() > 0){
                foreach(RecommendedAlliance x in u)
                {
                    Task tx = GameModel.Current.User.RequestJoinAlliance(x.Alliance.AllianceId, false /* hotStart */);
                    if(t == null){
                        t = tx;
                        continue;
                    }
                    // Each continuation returns the request task already created for the next
                    // alliance, so the chain ends when the last request finishes.
                    t = t.ContinueWithTask( ()=>tx);
                }//for
            }//if0
            if (t == null)
                t = Task.Empty();
            GameModel.Current.StartTask(t);
            return t;
        }

        #endregion

        #region 占領領土数情報
        public OperatedTerritoryInfo territoryInfo { get; private set; }

        /// <summary>
        /// ユーザのドミニオン情報を取得する
        /// </summary>
        public Task<GetOperatedTerritoryInfoResponse> GetOperatedTerritoryInfo() {
            GameModel game = Game;

            // territoryInfo is replaced only on success; after an error the previous value stays.
            var t = game.Api.GetOperatedTerritoryInfoAsync().OnComplete(x =>
            {
                if (x.Error == null)
                {
                    territoryInfo = x.Result.OperatedTerritoryInfo;
                }
            });
            game.StartTask(t);
            return t;
        }
        #endregion

        /// <summary>
        /// Stores the total as a double and raises Changed only when the new value differs from the
        /// current one.
        /// </summary>
        public class TotalPurchaseAmountWrapper {
            public event Action Changed;
            private double _value;
            public double Data {
                get { return _value; }
                set {
                    // Comparing with the current value suppresses events for identical
                    // assignments; setting the same number twice raises Changed at most once.
                    if(Data == value) {
                        return;
                    }
                    _value = value;
                    OnChanged();
                }
            }
            private void OnChanged() {
                if(Changed != null) Changed();
            }

            /// <summary>
            /// An unparsable or null string sets 0 rather than keeping the old total. Both branches
            /// log the resulting value.
            /// </summary>
            public void SetFromString(string totalPurchaseAmountString) {
                double totalPurchaseAmount;
                if(double.TryParse(totalPurchaseAmountString, out totalPurchaseAmount)) {
                    Data = totalPurchaseAmount;
                    CustomDebug.Log("TotalPurchaseAmountWrapper.data = " + Data);
                }
                else {
                    Data = 0;
                    CustomDebug.Log("TotalPurchaseAmountWrapper.data = " + Data);
                }
            }
            public string GetFormatString() {
                return Data.ToString();
            }
        }

        /// <summary>
        /// Uses the same change-only pattern as TotalPurchaseAmountWrapper, with null meaning no
        /// birthdate is known.
        /// </summary>
        public class BirthdateWrapper {
            public event Action Changed;

            private DateTime? _value;

            public DateTime? Data {
                get { return _value; }
                set {
                    if(Data == value) {
                        return;
                    }
                    _value = value;
                    OnChanged();
                }
            }

            private void OnChanged() {
                if(Changed != null) Changed();
            }

            public void SetFromString(string birthdateString) {
                DateTime birthdate;
                // A string that DateTime.TryParse rejects clears the birthdate to null, which
                // raises Changed if a date was held.
                if(DateTime.TryParse(birthdateString, out birthdate)) {
                    Data = birthdate;
                }
                else {
                    Data = null;
                }
            }
        }
    }
}
