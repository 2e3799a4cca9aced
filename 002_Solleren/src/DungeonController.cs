/*
 * Drives the dungeon screen. Once the charge-item and small masters have loaded, it fetches
 * dungeon data, lays out one item view per dungeon and polls for hunt reports, showing them one at
 * a time. A reduce-time purchase flow checks CP and remaining queue times, shows a confirmation
 * with per-dungeon before and after times, sends the request, and then builds a result from a
 * snapshot taken before the request. Battle-queue and dispatch events from the game model trigger
 * reloads, button-state updates and tutorial refreshes. The dungeon-entry tutorial is positioned
 * from the first item view, and its completion dialog waits until the report flag clears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Components;
using Solleren.TSS.Constant;
using Solleren.TSS.Cp;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;

public class DungeonController : GameEventDrivenBehavior {

    /// <summary>
    /// Resources paths of the panels that ShowTroopPanel and ShowHuntPanel create on first use and
    /// parent under the dungeon view.
    /// </summary>
    private const string UnitPanelPath = "Dungeon/Prefabs/DungeonUnitSelectionPanel";
    private const string HuntTimePanelPath = "Dungeon/Prefabs/HuntTimeSelectionPanel";

    //画面の上の方にある「果樹園でイチジクやナッツを収穫しよう」枠
    [SerializeField]
    private DungeonView dungeonView;

    //「果樹園」「頂上の神殿」「地下神殿」
    [SerializeField]
    private GameObject dungeonItemPrefab;

    /// <summary>
    /// Button for the reduce-time charge item. It stays hidden unless that item exists and is sold,
    /// and it is enabled only while a dungeon queue exists.
    /// </summary>
    [SerializeField]
    private CommonUIButton reduceTimeButton;

    /// <summary>
    /// One view per dungeon, indexed like the server list. BuildDungeonItem reuses them while the
    /// count is unchanged, and Init positions them by index.
    /// </summary>
    private readonly List<DungeonItemView> items = new List<DungeonItemView>();
    /// <summary>
    /// True while a report panel is up. CheckReports shows nothing new until OnDialogNext or
    /// OnDialogClose resets it.
    /// </summary>
    private bool showReport = false;
    /// <summary>
    /// Created on first show and destroyed in OnDisable, so after that the next show builds a fresh
    /// instance.
    /// </summary>
    private GameObject huntTimePanel = null;
    private GameObject unitPanel = null;

    private DungeonModel DungeonModel{ get; set; }

    /// <summary>
    /// Set once charge items load. While it is null the button stays hidden and never receives
    /// OnReduceTimeButton as its delegate.
    /// </summary>
    private ChargeItemMaster _reduceTimeChargeItemMaster;
    /// <summary>
    /// Read from the small masters on every access. Its ReduceLimitTime and ReduceWarningTime are
    /// passed as the seconds argument of TimeSpan.
    /// </summary>
    private ReduceTimeDungeonHuntMaster ReduceTimeMaster{
        get{ return GameModel.Current.Master.SmallMasters.Data.ReduceTimeDungeonHuntMaster; }
    }

    /// <summary>
    /// Report panels instantiated on first need and reused for later reports of the same kind.
    /// </summary>
    private GameObject goalReportObj;
    private GameObject normalReportObj;

    /// <summary>
    /// Panel of the report currently shown. The next and close handlers dismiss it.
    /// </summary>
    private UIPanel reportDialog = null;

    /// <summary>
    /// Raised by UpdateTutorial with a tutorial and the position to highlight.
    /// CheckTutorialDungeonEntry waits until something subscribes before the first raise.
    /// </summary>
    public event Action<Tutorial, Vector3> DungeonEntryTutorialChanged = null; // チュートリアル表示・消去通知
    /// <summary>
    /// Position of the first dungeon item, stored once by CheckTutorialDungeonEntry and reused by
    /// every later UpdateTutorial call. Until then it is the zero vector.
    /// </summary>
    private Vector3 ButtonPos; // ボタンの位置
    /// <summary>
    /// Lets the tutorial setup body run once per controller, even though Init runs again on every
    /// reload.
    /// </summary>
    private bool isCreated = false; // チュートリアル表示済みフラグ
    /// <summary>
    /// Cleared when a report is dismissed. _UpdateDungeonTutorialCompleted holds the go-to-quest
    /// dialog until this is false.
    /// </summary>
    private bool _isShowReportPanel = false;

    /// <summary>
    /// Must attach exactly the handlers that UnsubscribeModel detaches, or events would keep
    /// reaching this controller.
    /// </summary>
    protected override void SubscribeModel(GameModel.ChildModels model) {
        model.Card.BattleQueue.Updated += OnBattleQueueUpdated;
        model.Dungeon.DispatchCompleted += OnDispatchCompleted;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model) {
        model.Card.BattleQueue.Updated -= OnBattleQueueUpdated;
        model.Dungeon.DispatchCompleted -= OnDispatchCompleted;
    }


    /// <summary>
    /// Loads in a fixed chain. Charge items come first because InitializeMasterData needs them,
    /// then small masters for ReduceTimeMaster and the quest check, then dungeon data. Report
    /// polling and the fade-in start only if the dungeon load has no error.
    /// </summary>
    private void Start() {
        SetGame(GameModel.Current);

        var model = GameModel.Current;
        var master = model.Master;
        DungeonModel = GameModel.Current.Dungeon;

        GameModel.Current.SceneChanger.AdjustScreen();

        master.AwaitChargeItems().OnComplete(t1 => {
            _reduceTimeChargeItemMaster =
                GameModel.Current.Master.GetChargeMaster(
                    Solleren.TSS.RPC.ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_REDUCE_TIME_OF_DUNGEON);

            InitializeMasterData();

            master.AwaitSmallMasters().OnComplete(t2 => {
                // BE依存？で初回進入時、チュートリアル→レポートが出てしまう。
                // ダンジョンへ初回進入時はレポート出さないように対応
                if(GameModel.Current.User.IsActiveKeyQuest(QuestID.DungeonEntry)) {
                    _isShowReportPanel = true;
                    // Routes quest completion to UpdateDungeonTutorialCompleted, which holds its
                    // dialog until the report flag set above clears.
                    GameModel.Current.User.SetTutorialCompletedCallback(UpdateDungeonTutorialCompleted);
                }

                LoadData().OnComplete(ta => {
                    if (ta.Error != null) {
                        return;
                    }
                    StartCoroutine(CheckReports());
                    GameModel.Current.SceneChanger.FadeIn();
                });
            });
        });
    }

    /// <summary>
    /// Releases the serialized and cached references after the base teardown.
    /// </summary>
    protected override void OnDestroy() {
        base.OnDestroy();
        dungeonView = null;
        dungeonItemPrefab = null;
        reduceTimeButton = null;
        showReport = false;
        items.Clear();
        huntTimePanel = null;
        unitPanel = null;
        _reduceTimeChargeItemMaster = null;
    }

    /// <summary>
    /// Shows the button only when the charge item exists and is on sale. In that case it gets the
    /// item name as its label and the tap handler, and it is enabled only if some dungeon queue is
    /// running. OnBattleQueueUpdated repeats the enable check on later queue changes.
    /// </summary>
    private void InitializeMasterData() {
        if (_reduceTimeChargeItemMaster == null) {
            reduceTimeButton.Hide(true);
            return;
        }

        if (!_reduceTimeChargeItemMaster.IsSold) {
            reduceTimeButton.Hide(true);
            return;
        }

        reduceTimeButton.Hide(false);
        reduceTimeButton.Text = _reduceTimeChargeItemMaster.ChargeItemName;
        reduceTimeButton.SetInputDelegate(OnReduceTimeButton);

        if (DungeonModel.AnyDungeonQueue()) {
            reduceTimeButton.controlIsEnabled = true;
        } else {
            reduceTimeButton.controlIsEnabled = false;
        }
    }

    #region Button Delegate

    /// <summary>
    /// The gates run in order: taps only, then the CP balance, then remaining times. The
    /// confirmation opens only if all of them pass.
    /// </summary>
    private void OnReduceTimeButton(ref POINTER_INFO ptr) {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) {
            return;
        }

        //CP不足してたら失敗
        if (GameModel.Current.User.UserPoint.Cp < _reduceTimeChargeItemMaster.Price) {
            GameModel.Current.ShopNotEnoughCPPopup(_reduceTimeChargeItemMaster.Price);
            return;
        }

        //全カードの探検残り時間が制限時間以下だったら拒否
        if (!CheckCanUseReduceTime()) {
            // ReduceLimitTime is in seconds and the message uses only the Minutes component. For
            // example, 600 seconds shows 10.
            var timeSpan = new TimeSpan(0, 0, 0, ReduceTimeMaster.ReduceLimitTime);
            GameModel.Current.ShowDialog(
                string.Format(
                    TermDefinition.Instance.InsufficientRemainingTimeReduceDungeonTimeNotUse,
                    timeSpan.Minutes),
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Close,
                    f =>{
                        GameModel.Current.CloseDialog();
                    }),
                null
            );
            return;
        }

        ShowReduceTimeConfirmDialog();
    }

    /// <summary>
    /// Builds the confirmation from the price and reduction amounts, a per-dungeon preview, an
    /// optional coloured warning, and the CP balance before and after payment. Accepting snapshots
    /// each dungeon's remaining time before the request, so the result can be measured against the
    /// server's updated queues.
    /// </summary>
    private void ShowReduceTimeConfirmDialog() {
        // 決定・キャンセル
        string questConfirmMessage = string.Format(
            TermDefinition.Instance.ReduceDungeonTimeConfirmMessage,
            _reduceTimeChargeItemMaster.Price,
            DungeonModel.GetReduceTimeStringForOneself(),
            DungeonModel.GetReduceTimeStringForAllianceMember()
        );

        //通常探検、連合探検の説明
        string reduceTestMessage = TermDefinition.Instance.HuntingDungeon + "\n" + GetReduceTimeQueueMessage();

        //現在のくにゅう
        string currentCp = GameModel.Current.User.UserPoint.Cp + TermDefinition.Instance.RightArrow + (GameModel.Current.User.UserPoint.Cp - _reduceTimeChargeItemMaster.Price);

        //探検終了まで警告時間以下のカードしかないときの警告
        string warningMessage = CheckWarning() ?
            "[#FF3C3C]" + string.Format(TermDefinition.Instance.ReduceDungeonTimeWarningMessage, new TimeSpan(0,0,0,ReduceTimeMaster.ReduceWarningTime ).Minutes) + "\n\n" :
            "\n";

        //購入確認メッセージ
        string message = questConfirmMessage + "\n\n" + reduceTestMessage + "\n" + warningMessage + "[#24162A]" + TermDefinition.Instance.CurrentCP + " " + currentCp;

        //ダイアログ
        GameModel.Current.ShowDialog(
            message,
            new CommonDialogWindow.ButtonStruct(
                TermDefinition.Instance.Accept,
                f =>{
                    GameModel.Current.CloseDialog();
                    GameModel.Current.IndicatorController.BeginIndicator();


                    //現在の探検の残り時間を取得
                    var copyRemainingTime = new Dictionary<int, TimeSpan>();
                    foreach (var queue in GameModel.Current.Card.BattleQueue) {
                        if (queue.DungeonId.HasValue) {
                            if (!copyRemainingTime.ContainsKey(queue.DungeonId.Value)) {
                                copyRemainingTime.Add(queue.DungeonId.Value, queue.GetRemainingTime(GameModel.Current.Now));
                            }
                        }
                    }

                    // On error the indicator still ends, but no result dialog appears.
                    DungeonModel.RequestReduceTimeHunt().OnComplete(t => {
                        GameModel.Current.IndicatorController.EndIndicator();
                        if (t.Error != null) {
                            return;
                        }

                        // 結果
                        string reduceSucceedMassage = " [#FF3C3C]" + TermDefinition.Instance.ReduceDungeonTimeSuccessMessage + " ";

                        //通常探検、連合探検の説明
                        string message1 = "[#24162A]" + TermDefinition.Instance.HuntingDungeon + "\n" + GetReduceTimeQueueResultMessage(copyRemainingTime, t.Result.DungeonQueues);

                        //現在のくにゅう
                        string msg2 = "[#24162A]" + TermDefinition.Instance.CurrentCP + " " + (GameModel.Current.User.UserPoint.Cp  + _reduceTimeChargeItemMaster.Price) + TermDefinition.Instance.RightArrow + GameModel.Current.User.UserPoint.Cp;

                        //結果メッセージ
                        string resultMessage = reduceSucceedMassage + "\n\n" + message1 + "\n\n" + msg2;

                        GameModel.Current.ShowDialog(
                            resultMessage,
                            new CommonDialogWindow.ButtonStruct(
                                TermDefinition.Instance.Close,
                                ff =>{
                                    GameModel.Current.CloseDialog();
                                }),
                            null,
                            CommonDialogWindow.DialogSize.Wide
                        );
                    });
                }),
            new CommonDialogWindow.ButtonStruct(
                TermDefinition.Instance.Decline,
                f =>{
                    GameModel.Current.CloseDialog();
                }),
            CommonDialogWindow.DialogSize.Wide,
            CommonDialogWindow.AlignmentType.Center
        );
    }

    /// <summary>
    /// Adds one line per dungeon that has a running queue, in DungeonList order. Remaining time is
    /// truncated to whole seconds and the reduction comes from DungeonModel.GetReducedTime. For
    /// example, 3600 seconds left with a reduction of 1800 gives afterTime 1800.
    /// </summary>
    private string GetReduceTimeQueueMessage() {
        string result = string.Empty;
        foreach (var dungeon in DungeonModel.DungeonList) {
            var queue = DungeonModel.GetQueueByDungeonId(dungeon.DungeonId);
            if (queue == null) {
                continue;
            }

            int beforeTime = (int)queue.GetRemainingTime(GameModel.Current.Now).TotalSeconds;
            int reduceTime = DungeonModel.GetReducedTime(beforeTime);
            int afterTime = beforeTime - reduceTime;
            result += GetQueueStateMessage(
                dungeon.DungeonName, dungeon.DungeonLevel,
                TimeSpan.FromSeconds(beforeTime).GetTimeSpanString(),
                TimeSpan.FromSeconds(reduceTime).GetTimeSpanString(),
                afterTime
            );
        }
        return result;
    }

    /// <summary>
    /// Matches each dungeon to the response queue with the same id. The reduced seconds are the
    /// snapshot minus the new remaining time: 3600 before and 1800 now gives 1800.
    /// </summary>
    private string GetReduceTimeQueueResultMessage(Dictionary<int, TimeSpan> copyRemainingTime, List<QueueBattle> queues) {
        string result = string.Empty;
        foreach (var dungeon in DungeonModel.DungeonList) {
            var queue = queues.Find(x => x.DungeonId == dungeon.DungeonId && x.DungeonId != null);
            if (queue == null) {
                continue;
            }
            var beforeTime = TimeSpan.Zero;
            // TryGetValue leaves beforeTime at zero for a missing id, so the check below skips
            // both missing entries and zero snapshots.
            copyRemainingTime.TryGetValue(dungeon.DungeonId, out beforeTime);
            if (beforeTime == TimeSpan.Zero) {
                continue;
            }

            var remainingTime = queue.GetRemainingTime(GameModel.Current.Now);
            var reducedTime = (int)(beforeTime - remainingTime).TotalSeconds;
            result += GetQueueStateMessage(
                dungeon.DungeonName, dungeon.DungeonLevel,
                beforeTime.GetTimeSpanString(),
                remainingTime.GetTimeSpanString(),
                reducedTime
            );
        }
        return result;
    }

    /// <summary>
    /// A value of 30 seconds or less uses the ineffective template with only name and level. Above
    /// that, the full template gets the before time, the arrow, the after string and the value with
    /// a leading minus, so 1800 seconds shows as minus 30 minutes in TimeSpan form.
    /// </summary>
    private string GetQueueStateMessage(string dungeonName, int dungeonLevel,string beforeRemainingTime, string afterRemainingTime, int reduceTimeSecond) {
        string message = string.Empty;
        if (reduceTimeSecond > 30) {
            message = string.Format(TermDefinition.Instance.ReduceDungeonTimeQueueState + "\n",
                dungeonName,
                dungeonLevel,
                beforeRemainingTime,
                TermDefinition.Instance.RightArrow,
                afterRemainingTime,
                "-" + TimeSpan.FromSeconds(reduceTimeSecond).GetTimeSpanString()
            );
        } else {
            message = string.Format(TermDefinition.Instance.ReduceDungeonTimeIneffectiveQueueState + "\n",
                dungeonName,
                dungeonLevel
            );
        }
        return message;
    }

    #endregion

    // 探検終了まで警告時間以下のカードしか無かったら警告メッセージを表示
    private bool CheckWarning(){
        // Returns false as soon as any running queue has more than ReduceWarningTime left.
        foreach (var dungeon in DungeonModel.DungeonList) {
            var queue = DungeonModel.GetQueueByDungeonId(dungeon.DungeonId);
            if (queue == null) {
                continue;
            }
            var remainingTime = queue.GetRemainingTime(GameModel.Current.Now);
            var limitTime = new TimeSpan(0, 0, 0, ReduceTimeMaster.ReduceWarningTime );
            if (remainingTime > limitTime) {
                return false;
            }
        }
        // Reached when every running queue is within the warning time, and also when no queue is
        // running at all.
        return true;
    }

    //探検終了まで制限時間を超えるカードが無かったら短縮使用不可能。
    private bool CheckCanUseReduceTime(){
        foreach (var dungeon in DungeonModel.DungeonList) {
            var queue = DungeonModel.GetQueueByDungeonId(dungeon.DungeonId);
            if (queue == null) {
                continue;
            }
            var remainingTime = queue.GetRemainingTime(GameModel.Current.Now);
            var limitTime = new TimeSpan(0, 0, 0, ReduceTimeMaster.ReduceLimitTime  );
            // A queue exactly at the limit counts as not reducible. For example, with a limit of
            // 600 seconds, 600 seconds left is skipped.
            if (remainingTime <= limitTime) {
                continue;
            }
            return true;
        }
        // Also returned when no dungeon has a running queue.
        return false;
    }

    #region レポート処理

    /// <summary>
    /// Polls every 0.2 seconds for as long as the coroutine runs. The queue is peeked, not
    /// dequeued, so the same report stays at the front until OnDialogNext or OnDialogClose removes
    /// it. Nothing is shown while a hunt-time panel instance can be found by its clone name.
    /// </summary>
    private IEnumerator CheckReports() {
        while (true) {
            yield return new WaitForSeconds(0.2f);
            //レポートが一個でもあり、かつ、まだ表示したことが無ければ表示
            if(!showReport && DungeonModel.ReportQueue.Any() && GameObject.Find("HuntTimeSelectionPanel(Clone)") == null) {
                // Set before the panel opens, so later polls skip until a dialog handler resets
                // it.
                showReport = true;
                var report = DungeonModel.ReportQueue.Peek();
                if (report.IsGoal) {
                    if (!goalReportObj) {
                        var prefab = Resources.Load("Dungeon/Prefabs/GoalReportPanel");
                        goalReportObj = Instantiate(prefab) as GameObject;
                    }
                    reportDialog = goalReportObj.GetComponent<UIPanel>();
                } else {
                    if (!normalReportObj) {
                        var prefab = Resources.Load("Dungeon/Prefabs/NormalReportPanel");
                        normalReportObj = Instantiate(prefab) as GameObject;
                    }
                    reportDialog = normalReportObj.GetComponent<UIPanel>();
                }
                reportDialog.BringIn();
                var dialog = reportDialog.GetComponent<DungeonReportView>();
                // Handlers are removed before being added on every show, so a reused panel
                // keeps a single onNext and onClose subscriber.
                SetReportViewButtonDelegate(dialog);
                dialog.Show(report);
            }
        }
    }

    private void SetReportViewButtonDelegate(DungeonReportView reportView) {
        reportView.onNext -= OnDialogNext;
        reportView.onClose -= OnDialogClose;
        reportView.onNext += OnDialogNext;
        reportView.onClose += OnDialogClose;
    }

    #endregion

    /// <summary>
    /// Reloads dungeon data at most once per update, when any removed item has kind 307. The
    /// button's enabled state is then refreshed for every update.
    /// </summary>
    private void OnBattleQueueUpdated(QueueUpdateType type, IEnumerable<QueueBattle> items) {
        foreach (var item in items) {
            // ダンジョン探索
            if (item.OperationKindId == 307 &&
                    type == QueueUpdateType.Remove) {
                LoadData();
                break;
            }
        }

        if (DungeonModel.AnyDungeonQueue()) {
            reduceTimeButton.controlIsEnabled = true;
        } else {
            reduceTimeButton.controlIsEnabled = false;
        }
    }

    /// <summary>
    /// Shows the indicator for the request and ends it whether or not an error occurred. On success
    /// the old item views are destroyed first. A non-empty Results list delays the rebuild by 0.25
    /// seconds, and stopping that coroutine by name before starting it again leaves only the latest
    /// reload pending.
    /// </summary>
    private Task<GetDungeonResponse> LoadData() {
        GameModel.Current.IndicatorController.BeginIndicator();
        var task = DungeonModel.GetDungeonAsync().OnComplete(t => {
            if (t.Error == null) {
                DestroyView();

                var response = t.Result;

                if (response.Results.Any()) {
                    StopCoroutine("CreateViewAsync");
                    StartCoroutine("CreateViewAsync", response);
                } else {
                    CreateView(response);
                }
            }

            GameModel.Current.IndicatorController.EndIndicator();
        });
        return task;
    }

    /// <summary>
    /// Started and stopped by this string name in LoadData, so the name must match those calls.
    /// </summary>
    private IEnumerator CreateViewAsync(GetDungeonResponse res) {
        yield return new WaitForSeconds(0.25f);
        CreateView(res);
    }

    /// <summary>
    /// After the layout, reopens the hunt and troop panels for the remembered sortie dungeon if the
    /// response still contains it. It then clears IsSortieView so this happens once.
    /// </summary>
    private void CreateView(GetDungeonResponse res) {
        Init(res.Dungeon, res.Message, res.HuntingUnitNum, res.HuntingUnitMaxNum);

        var dungeonModel = DungeonModel;
        if (dungeonModel.IsSortieView && res.Dungeon.Any(e => e.DungeonId == dungeonModel.SortieDungeon.DungeonId)) {
            ShowHuntPanel(dungeonModel.SortieDungeon);
            ShowTroopPanel(dungeonModel.SortieDungeon, dungeonModel.SortieHuntDetail);

            dungeonModel.IsSortieView = false;
        }
    }

    private void DestroyView() {
        // SafeDelete removes each item's game object before the list is emptied, so the views and
        // the list stay in step.
        for (int i = 0; i < items.Count; ++i) {
            Utility.SafeDelete(items[i].gameObject);
        }
        items.Clear();
    }

    /// <summary>
    /// Rebuilds the views only when the dungeon count changed and otherwise reuses them. Each view
    /// then receives its dungeon and the total count.
    /// </summary>
    private void BuildDungeonItem(List<Dungeon> list) {
        if (list.Count != items.Count) {
            DestroyView();
            for (int i = 0; i < list.Count; ++i) {
                var item = Utility.InstantiateGetComponent<DungeonItemView>(dungeonView.gameObject, dungeonItemPrefab);
                items.Add(item);
            }
        }

        for (int i = 0; i < list.Count; ++i) {
            items[i].SetData(list[i], list.Count);
        }
    }

    /// <summary>
    /// Lays out one, two or three items symmetrically around x = 0. With two, x is 111 and -111.
    /// With three, x is 158, 0 and -158. Any other count leaves the positions untouched.
    /// </summary>
    private void Init(List<Dungeon> list, string message, int unitNum, int unitMax) {
        BuildDungeonItem(list);

        float baseZ = -1.0f;
        float baseY = 15.5f;
        float buttonDistance = 111f;
        float oneButtonDistanceFromCenter = 158f;
        switch (list.Count) {
        case 1:
            items[0].transform.position = new Vector3(0, baseY, baseZ);
            break;

        case 2:
            items[0].transform.position = new Vector3(buttonDistance, baseY, baseZ);
            items[1].transform.position = new Vector3(-buttonDistance, baseY, baseZ);
            break;

        case 3:
            for (int i = 0; i < list.Count; ++i) {
                items[i].transform.position = new Vector3(oneButtonDistanceFromCenter - (oneButtonDistanceFromCenter * i), baseY, baseZ);
            }
            break;

        default:
            break;
        }

        // チュートリアル座標調査
        if (list.Count > 0) {
            StopCoroutine("CheckTutorialDungeonEntry");
            // The tutorial points at the first item's position, read after the layout above moves
            // it.
            StartCoroutine(CheckTutorialDungeonEntry(items[0].transform.position));
        }

        // When every hunting unit is in use, all item buttons are disabled. Otherwise this method
        // does not touch them.
        if (unitNum == unitMax) {
            for (int i = 0; i < list.Count; ++i) {
                items[i].SetButtonEnable(false);
            }
        }

        // Runs last, after layout and the tutorial setup, with the message and unit counts from
        // the response.
        dungeonView.SetData(message, unitNum, unitMax);
    }

    /// <summary>
    /// Refreshes the unit counter with the new counts and dismisses the hunt-time panel if it
    /// exists. It then updates the tutorial, which switches to the hunting balloon once a queue is
    /// running.
    /// </summary>
    private void OnDispatchCompleted(int huntingUnitNum, int huntingUnitMaxNum) {
        if (dungeonView != null) {
            dungeonView.SetHuntUnitNum(huntingUnitNum, huntingUnitMaxNum);
        }
        if (huntTimePanel != null) {
            var panel = huntTimePanel.GetComponent<UIPanel>();
            if (panel) {
                panel.Dismiss();
            }
        }

        //探索チュートリアルのハイライト制御　探索開始したら消す
        UpdateTutorial();
    }

    private void OnBack(ref POINTER_INFO ptr) {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            GameModel.Current.SceneChanger.Back();
        }
    }

    #region Other Panels

    /// <summary>
    /// Creates the unit panel once under the dungeon view at z -365, five units beyond the hunt
    /// panel's -360, and joins it to the tutorial guide. Every call reopens it and reloads its
    /// data. If a hunt panel exists, its UpdateTutorial is passed as the multiple-tab callback;
    /// otherwise null is passed.
    /// </summary>
    public void ShowTroopPanel(Dungeon dungeon, HuntDetail hunt) {
        if (!unitPanel) {
            var prefab = Resources.Load(UnitPanelPath);
            unitPanel = Instantiate(prefab) as GameObject;
            unitPanel.transform.parent = dungeonView.transform;
            unitPanel.transform.position = new Vector3(0, 0, -365);
            TutorialGuideController.Join(unitPanel.GetComponent<DungeonUnitSelectionView>());
        }
        var view = unitPanel.GetComponent<DungeonUnitSelectionView>();
        var popup = unitPanel.GetComponent<UIBistateInteractivePanel>();
        popup.BringIn();
        Action onMultipleTab = huntTimePanel ? (Action)huntTimePanel.GetComponent<HuntTimeSelectionView>().UpdateTutorial : null;
        view.SetData(dungeon, hunt, onMultipleTab);
        view.Reload();
    }

    /// <summary>
    /// Creates the hunt-time panel once and joins it to the tutorial guide. Each call brings it in
    /// and sets its dungeon. CheckReports pauses while this panel can be found.
    /// </summary>
    public void ShowHuntPanel(Dungeon dungeon) {
        if (!huntTimePanel) {
            var prefab = Resources.Load(HuntTimePanelPath);
            huntTimePanel = Instantiate(prefab) as GameObject;
            huntTimePanel.transform.parent = dungeonView.transform;
            huntTimePanel.transform.position = new Vector3(0, 0, -360);
            TutorialGuideController.Join(huntTimePanel.GetComponent<HuntTimeSelectionView>());
        }
        var view = huntTimePanel.GetComponent<HuntTimeSelectionView>();
        var panel = huntTimePanel.GetComponent<UIPanel>();
        panel.BringIn();
        view.SetData(dungeon);
    }

    #endregion

    /// <summary>
    /// Destroys both lazily created panels. Unity's destroyed-object check then makes the fields
    /// test false, so the Show methods recreate them.
    /// </summary>
    private void OnDisable() {
        if (unitPanel) {
            Destroy(unitPanel);
        }
        if (huntTimePanel) {
            Destroy(huntTimePanel);
        }
    }

    /// <summary>
    /// Removes only the front report so CheckReports can show the next one on a later poll.
    /// OnDialogClose instead clears every pending report. Both handlers clear the flags that block
    /// report polling and the tutorial completion dialog.
    /// </summary>
    private void OnDialogNext() {
        var model = DungeonModel;
        model.DequeueDungeonReport();
        reportDialog.Dismiss();
        showReport = false;
        _isShowReportPanel = false;
    }

    private void OnDialogClose() {
        var model = DungeonModel;
        model.ClearDungeonReports();
        reportDialog.Dismiss();
        showReport = false;
        _isShowReportPanel = false;
    }

    // チュートリアル作成用
    private IEnumerator CheckTutorialDungeonEntry(Vector3 pos) {
        // 作成済み、またはチュートリアル中じゃない場合は作らない
        if (isCreated || !GameModel.Current.User.IsActiveKeyQuest(QuestID.DungeonEntry)) {
            yield break;
        }

        isCreated = true; // フラグ

        // Skips one frame before checking for subscribers.
        yield return null;

        // 親呼出待ち
        while (DungeonEntryTutorialChanged == null) {
            yield return null;
        }

        ButtonPos = pos; // ボタンの座標設定

        UpdateTutorial();
    }

    /// <summary>
    /// While a dungeon queue exists, only the hunting balloon is raised, at the default balloon
    /// position. Otherwise the search highlight is raised 44 below the button with z reduced by
    /// 0.1, then the search balloon. For example, a single item at (0, 15.5, -1) is highlighted at
    /// (0, -28.5, -1.1). Each tutorial is raised only when GetCurrentQuestTutorial returns one.
    /// </summary>
    public void UpdateTutorial() {
        if (GameModel.Current.User.IsActiveKeyQuest(QuestID.DungeonEntry)) // チュートリアルじゃないときは無駄なので処理飛ばす
        {
            Vector3 pos = ButtonPos;
            if (IsHunting())     {
                Tutorial tra = TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DungeonHuntingBalloon);
                if (tra != null) {
                    // 探検中の場合　吹き出しだけ表示
                    DungeonEntryTutorialChanged(tra, TutorialViewModel.DefaultBalloonPosision(pos.z));
                }
            }
            else {
                Tutorial tra = TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DungeonSearch);
                pos.y -= 44; pos.z -= 0.1f;
                if (tra != null) {
                    // ボタンを指差しする枠を出す
                    DungeonEntryTutorialChanged(tra, pos);
                }
                tra = TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DungeonSearchBalloon);
                if (tra != null) {
                    // 未探検の場合　指ささず、吹き出しだけ出る
                    DungeonEntryTutorialChanged(tra, TutorialViewModel.DefaultBalloonPosision(pos.z));
                }
            }
        }
    }

    /// <summary>
    /// Set as the tutorial-completed callback in Start. It acts only while the user is still in the
    /// tutorial and the key quest is complete; otherwise it does nothing.
    /// </summary>
    private void UpdateDungeonTutorialCompleted() {
        if (GameModel.Current.User.IsTutorial) {
            if (GameModel.Current.User.KeyQuest.IsComplete) {
                StartCoroutine(_UpdateDungeonTutorialCompleted());
            }
        }
    }

    /// <summary>
    /// Waits frame by frame until a report has been dismissed with next or close. It then shows the
    /// go-to-quest dialog and restores the default completion callback.
    /// </summary>
    private IEnumerator _UpdateDungeonTutorialCompleted() {
        while (_isShowReportPanel) {
            yield return null;
        }

        GameModel.Current.User.ShowGotoQuestDialogFromTutorial();
        GameModel.Current.User.DefaultTutorialCompletedCallback();
    }

    private bool IsHunting() {
        return DungeonModel.HasAnyDungeonQueue;
    }
}
