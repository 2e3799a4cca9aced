/*
 * Drives one row of a battle-queue list. It looks the queue up by QueueId in the card model's
 * BattleQueue, writes colored action text, coordinates and a unit label, tints the background by
 * dispatch state, and shows cancel and return-now buttons when the queue allows them.
 * SetMapController must run before SetQueueItem, because every lookup goes through cardModel and
 * the cancel check reads mapModel. UpdateRemainingTime re-fetches the queue on each call. Button
 * taps open confirmation dialogs whose accept actions call the card model with the stored QueueId,
 * and coordinate taps either move the current map's camera or switch to the Map scene.
 */
using System;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

/// <summary>基本部隊クエリーマネージャー (複数のクエリー表示で使用します)</summary>
public class BattleQueueListItem : MonoBehaviour
{

    /// <summary>出撃色</summary>
    private const string offenseColorTag = "[#66C7FF]";
    /// <summary>歓迎色（自分のアライアンスが差し向けてきた部隊)</summary>
    private const string defenseColorTag = "[#FFAAAA]";
    /// <summary>相援色（他のアライアンスが援軍として差し向けてきている)</summary>
    private const string aidColorTag = "[#CCFFCC]";
    /// <summary>帰城色</summary>
    private const string returnTag = "[#FFDEB4]";
    /// <summary>ダンジョン色</summary>
    private const string dungeonTag = "[#66C7FF]";

    /// <summary>アクションテキスト</summary>
    [SerializeField]
    private SpriteText actionText;
    /// <summary>残り時間テキスト</summary>
    [SerializeField]
    private SpriteText timeText;

    /// <summary>開始座標表示ボタン</summary>
    [SerializeField]
    private UIButton fromButton;
    /// <summary>目的地座標表示ボタン</summary>
    [SerializeField]
    private UIButton toButton;

    /// <summary>部隊表示ボタン</summary>
    [SerializeField]
    private SpriteText unitText;
    /// <summary>矢印</summary>
    [SerializeField]
    private SimpleSprite arrow;
    /// <summary>キャンセルボタン</summary>
    [SerializeField]
    private UIButton cancelButton;
    /// <summary>すぐ着けるボタン</summary>
    [SerializeField]
    private UIButton returnTroopsNowButtonPrefab;
    /// <summary>背景画像</summary>
    [SerializeField]
    private UISlicedSprite background;
    /// <summary>右矢印座標</summary>
    private readonly Rect rightArrowUVs = new Rect(0f, 0f, 0.36f, 0.8125f);
    /// <summary>自キュー色</summary>
    private readonly Color mineQueueColor = new Color(0.156f, 0.349f, 0.623f);
    /// <summary>アライアンス部隊キュー色</summary>
    private readonly Color allianceMemberQueueColor = new Color(0.0f, 0.43f, 0.274f);
    /// <summary>敵キュー色</summary>
    private readonly Color enemyQueueColor = new Color(0.662f, 0.082f, 0.082f);

    /// <summary>マップ上のコントローラー</summary>
    private MapControllerBase mapController;
    /// <summary>マップ</summary>
    private MapModelBase mapModel;
    /// <summary>すぐ着けるボタン</summary>
    private UIButton returnTroopsNowButton;
    /// <summary>保存したデフォルトテキストの場所</summary>
    private Vector3 defaultActionTextLoc;
    /// <summary>カードモデル</summary>
    private CardModelBase cardModel;
    /// <summary>
    /// QueueId is this row's only link to its queue data; each handler re-fetches the queue by it,
    /// so a queue that has left BattleQueue makes those handlers return early or disable their
    /// buttons.
    /// </summary>
    public int QueueId { get; set; }

    /// <summary>
    /// コントローラーを設定する
    /// </summary>
    /// <param name='mapController'>
    /// Map controller.
    /// </param>
    public void SetMapController(CardModelBase cardModel, MapControllerBase mapController, MapModelBase mapModel)
    {
        // Only stores references and draws nothing; without this call, SetCancelButton and
        // SetReturnTroopsNowButton return early because cardModel is null.
        this.cardModel = cardModel;
        this.mapController = mapController;
        this.mapModel = mapModel;
    }

    /// <summary>
    /// キューの残り時間を更新する
    /// </summary>
    /// <returns>false:キュー時間0。</returns>
    public bool UpdateRemainingTime()
    {
        // A missing queue is treated as finished: the fallback "00:00:00" is shown and also makes
        // the method return false.
        QueueBattle queue = cardModel.BattleQueue.GetById(QueueId);
        string timeString = queue != null ? queue.GetRemainingTimeString(GameModel.Current.Now) : "00:00:00";
        timeText.Text = string.Format("{0} {1}", TermDefinition.Instance.RemainingTime, timeString);
        // The check compares formatted text, not a TimeSpan, so a queue whose string reads
        // "00:00:01" still returns true.
        if (timeString == "00:00:00")
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Queueを設定する
    /// </summary>
    /// <param name='unitNo'>
    /// アイテムNo
    /// </param>
    public void SetQueueItem(QueueBattle queue, int unitNo)
    {
        // QueueId is set first because SetCancelButton looks the queue up again by this id rather
        // than using the passed object.
        QueueId = queue.QueueId;

        // unitNo only reaches the unit label, and only for the player's own queues.
        SetQueueDetails(queue, unitNo);
        ChangeColor(queue.QueueDispatchState);
        SetCancelButton();
    }

    /// <summary>
    /// 派兵キューのDispatchStateによって表示キューの色を変える
    /// </summary>
    /// <param name='dispatchState'>
    /// Dispatch state.
    /// </param>
    public void ChangeColor(QueueDispatchState dispatchState)
    {
        // Any state other than these three leaves the background color as it was.
        switch (dispatchState)
        {
            case QueueDispatchState.Mine:
                this.background.SetColor(this.mineQueueColor);
                break;
            case QueueDispatchState.AllianceMember:
                this.background.SetColor(this.allianceMemberQueueColor);
                break;
            case QueueDispatchState.Enemy:
                this.background.SetColor(this.enemyQueueColor);
                break;
        }
    }

    /// <summary>
    /// OnEnable
    /// </summary>
    private void OnEnable()
    {
        // Re-evaluates both buttons on every enable because OnDisable hides them and the queue may
        // have changed meanwhile.
        SetCancelButton();
        SetReturnTroopsNowButton();
    }

    /// <summary>
    /// OnDisable
    /// </summary>
    private void OnDisable()
    {
        // returnTroopsNowButton exists only after ShowReturnTroopsNowButton has instantiated it,
        // so the null check is needed here.
        if (cancelButton != null)
        {
            Utility.SetActiveRecursively(cancelButton.gameObject, false);
        }
        if (returnTroopsNowButton != null)
        {
            Utility.SetActiveRecursively(returnTroopsNowButton.gameObject, false);
        }
    }

    /// <summary>
    /// キャンセルボタン表示位置を設定する
    /// </summary>
    private void SetCancelButton()
    {
        // Before SetMapController there is no model to query, so the button is left untouched.
        if (cardModel == null) { return; }
        var isCancelable = false;
        var queueData = cardModel.BattleQueue.GetById(QueueId);
        if (queueData == null)
        {
            // With no queue data the button is disabled, but its active state is left as it was
            // because this return skips the SetActiveRecursively call below.
            cancelButton.controlIsEnabled = false;
            return;
        }
        else
        {
            // A positive ReloadTime blocks cancelling whatever IsCancelable says, and a null or
            // zero ReloadTime defers to IsCancelable. For example, ReloadTime 5 gives false, and
            // ReloadTime 0 with IsCancelable true gives true.
            isCancelable = queueData.ReloadTime.HasValue && queueData.ReloadTime.Value > 0 ? false : queueData.IsCancelable();
            if (isCancelable)
            {
                // The delegate is attached only when cancelling is allowed; the tap handler reads
                // QueueId from the field, not from this data.
                cancelButton.data = queueData.QueueId;
                cancelButton.SetInputDelegate(OnClickedCancelButton);
            }
        }
        // Hides the whole button hierarchy when the queue cannot be cancelled.
        Utility.SetActiveRecursively(cancelButton.gameObject, isCancelable);
    }

    /// <summary>
    /// すぐ着けるボタン表示位置を設定する。
    /// </summary>
    private void SetReturnTroopsNowButton()
    {
        if (cardModel == null || cardModel.BattleQueue == null) { return; }
        QueueBattle queue = cardModel.BattleQueue.GetById(QueueId);

        if (queue != null && returnTroopsNowButton != null)
        {
            // Only toggles an already created button; creating and destroying it happens in
            // ShowReturnTroopsNowButton.
            Utility.SetActiveRecursively(returnTroopsNowButton.gameObject, queue.CanReturnNow());
        }
    }

    /// <summary>
    /// キャンセルボタンを押したら呼ばれる関数
    /// </summary>
    /// <param name="ptr">Ptr.</param>
    private void OnClickedCancelButton(ref POINTER_INFO ptr)
    {
        // Other pointer events, such as presses and drags, are ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            var queue = cardModel.BattleQueue.GetById(QueueId);
            if (queue == null) { return; }

            //残り時間
            var sec = queue.GetRemainingTime(GameModel.Current.Now).TotalSeconds;

            //キャンセル期限（Prefs.jsonより）
            var limit = mapModel.DispatchCancellationLimitTime;

            // アウトラのダンジョンキャンセル制限時間専用メッセージのため別途で計算する。
            int limitDungeonCancelTime = limit / 60;
            // Cancelling is offered only while more than limit seconds remain. For example, with
            // limit 300, 400 seconds left opens the confirmation, and 300 or fewer shows the
            // refusal message.
            if (sec > limit)
            {
                var msg = string.Empty;
                if (!string.IsNullOrEmpty(queue.DungeonName))
                {
                    msg = queue.DungeonName + TermDefinition.Instance.WantToCancelHunt + "\n";
                }
                else
                {
                    msg = TermDefinition.Instance.CancelBattleOrNot + "\n";
                }
                msg = msg + TermDefinition.Instance.RemainingTime + " " + queue.GetRemainingTimeString(GameModel.Current.Now);
                // Accept cancels by this.QueueId as read at accept time, and decline runs an empty
                // action; ShowDialog closes the dialog in both cases.
                ShowDialog(msg, (x) => cardModel.CancelQueueBattle(this.QueueId), (x) => { });
            }
            else
            {
                var msg = string.Empty;
                if (queue.OperationKindId == (int)QueueOperationKind.Dungeon)
                {
                    // Dungeon and general refusals show the limit in whole minutes by integer
                    // division (90 gives 1), while the two war kinds below pass the raw limit
                    // value.
                    msg = string.Format(TermDefinition.Instance.CannotCancelHuntOnTimeLimit, limitDungeonCancelTime);
                }
                else if (queue.OperationKindId == (int)QueueOperationKind.RozJoinAttack) // 襲撃の場合
                {
                    msg = string.Format(TermDefinition.Instance.WarCannotCancelDispatchOnTimeLimit, limit);
                }
                else if (queue.OperationKindId == (int)QueueOperationKind.RozAttackerSelfDispatch) // 攻込
                {
                    msg = string.Format(TermDefinition.Instance.WarCannotCancelDispatchOnTimeLimit, limit);
                }
                else
                {
                    msg = string.Format(TermDefinition.Instance.CannotCancelDispatchOnTimeLimit, limitDungeonCancelTime);
                }
                // A refusal needs no choice, so a single OK button only closes the dialog.
                GameModel.Current.ShowDialog(msg, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok, x => GameModel.Current.CloseDialog()));
            }
        }
    }

    /// <summary>
    /// Gather中かつチャージが有効なときだけすぐ着けるボタンを表示する
    /// </summary>
    private void ShowReturnTroopsNowButton(bool isUnitReturn)
    {
        // Vector3.zero doubles as "not yet saved", so the original action text position is
        // captured on the first call, before any shift below moves it.
        if (defaultActionTextLoc == Vector3.zero)
        {
            defaultActionTextLoc = new Vector3(actionText.transform.localPosition.x, actionText.transform.localPosition.y, actionText.transform.localPosition.z);
        }

        // The visibility decision waits for charge items to load and runs in OnComplete, so the
        // layout can change after this method has returned.
        GameModel.Current.Master.AwaitChargeItems().OnComplete(t =>
        {
            var chargeMaster = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_IMMEDIATE_RETURN);
            // The button shows only when the queue can return now and the immediate-return charge
            // item exists and is sold; on the WarMap scene it is always suppressed.
            var isSold = isUnitReturn && chargeMaster != null && chargeMaster.IsSold;
            //【不具合対応3395】 WarMap上では、チャージアイテムを非表示する
            if (Application.loadedLevelName == "WarMap")
            {
                isSold = false;
            }

            if (isSold)
            {
                // The button is instantiated once as a child of this row and reused on later
                // calls.
                if (!returnTroopsNowButton)
                {
                    returnTroopsNowButton = Instantiate(this.returnTroopsNowButtonPrefab) as UIButton;
                    returnTroopsNowButton.transform.parent = transform;
                    returnTroopsNowButton.transform.localPosition = new Vector3(-100f, 17f, -0.2f);
                    returnTroopsNowButton.SetSize(57f, 32f);
                    returnTroopsNowButton.Text = TermDefinition.Instance.ReturnTroopsNow;
                    returnTroopsNowButton.GetComponent<UIButton>().SetInputDelegate(OnClickedReturnTroopsNowButton);
                }
                // Moves the action text aside to make room for the button.
                actionText.transform.localPosition = new Vector3(-74f, 17f, this.actionText.transform.localPosition.z);
            }
            else
            {
                // Restores the saved position. Clearing the field after Destroy lets the later
                // checks in this class and in OnDisable see that the button is gone.
                actionText.transform.localPosition = defaultActionTextLoc;
                if (returnTroopsNowButton)
                {
                    Destroy(returnTroopsNowButton.gameObject);
                    returnTroopsNowButton = null;
                }
            }
        });
    }

    /// <summary>
    /// すぐ着けるボタンを押したら呼ばれる
    /// </summary>
    /// <param name="ptr">Ptr.</param>
    private void OnClickedReturnTroopsNowButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Sold state and price are read again at tap time, so they reflect the master data
            // when tapped, not when the row was built.
            GameModel.Current.Master.AwaitChargeItems().OnComplete(t =>
            {
                var chargeMaster = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_IMMEDIATE_RETURN);
                if (chargeMaster.IsSold)
                {
                    // Equal CP is enough. With price 10 and 10 CP the confirmation opens; with 9
                    // CP the shop shortage popup opens instead.
                    if (GameModel.Current.User.UserPoint.Cp >= chargeMaster.Price)
                    {
                        var msg = string.Format(TermDefinition.Instance.ReturnTroopsNowConfirmation, chargeMaster.Price, GameModel.Current.User.UserPoint.Cp);
                        // Accept requests the immediate return by QueueId; decline does nothing
                        // beyond closing.
                        ShowDialog(msg, (x) => cardModel.ReturnTroopsNow(this.QueueId), (x) => { });
                    }
                    else
                    {
                        GameModel.Current.ShopNotEnoughCPPopup(chargeMaster.Price);
                    }
                }
            });
        }
    }

    /// <summary>
    /// ダイアログを表示
    /// </summary>
    /// <param name="message">Message.</param>
    /// <param name="onOk">On ok.</param>
    /// <param name="onCancel">On cancel.</param>
    private void ShowDialog(string message, Action<string> onOk, Action<string> onCancel)
    {
        // Each button closes the dialog before running its action, so an action that opens a new
        // dialog is not closed by this call.
        Action<string, Action<string>> close = (s, action) =>
        {
            GameModel.Current.CloseDialog();
            // The string that the dialog button supplies is passed through unchanged to onOk or
            // onCancel.
            action(s);
        };

        GameModel.Current.ShowDialog(
            message,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, s => close(s, onOk)),
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, s => close(s, onCancel))
            );
    }

    /// <summary>
    /// Queueの表示処理
    /// </summary>
    /// <param name="unitNo">Unit no.</param>
    private void SetQueueDetails(QueueBattle queue, int unitNo)
    {
        // Any kind not listed leaves actionText and the arrow as they were. Under Attack, a
        // dispatch state outside the three listed leaves the text unchanged but still sets the
        // arrow.
        switch ((QueueOperationKind)queue.OperationKindId)
        {
            case QueueOperationKind.Attack: // 出撃
            case QueueOperationKind.WarAttack: // 出陣
                switch (queue.QueueDispatchState)
                {
                    case QueueDispatchState.Mine: // 自キュー
                    case QueueDispatchState.AllianceMember: // 友軍
                        actionText.Text = offenseColorTag + TermDefinition.Instance.Attack;
                        break;
                    case QueueDispatchState.Enemy: // 敵キュー
                        actionText.Text = defenseColorTag + TermDefinition.Instance.EnemyRaid;
                        break;
                }
                arrow.SetUVs(this.rightArrowUVs);
                break;
            case QueueOperationKind.ReInforcement: // 支援
            case QueueOperationKind.WarReInforcement: // 援軍
                actionText.Text = aidColorTag + TermDefinition.Instance.Reinforce;
                arrow.SetUVs(this.rightArrowUVs);
                break;
            case QueueOperationKind.UnitReturn: // 帰城
            case QueueOperationKind.WarUnitReturn: // 帰陣
                actionText.Text = returnTag + TermDefinition.Instance.Return;
                arrow.SetUVs(this.rightArrowUVs);
                break;
            case QueueOperationKind.Dungeon:
                actionText.Text = offenseColorTag + TermDefinition.Instance.Hunt;
                arrow.SetUVs(this.rightArrowUVs);
                break;
        }

        // The suffix is appended after the switch, so it follows whichever verb was set; it uses
        // the team wording while the war is a strife.
        if (queue.QueueDispatchState == QueueDispatchState.AllianceMember)
        {
            actionText.Text += GameModel.Current.War.IsStrife ? TermDefinition.Instance.TeamMember : TermDefinition.Instance.AllianceMember;
        }

        // CanReturnNow is only the first condition; the sold-item and scene checks inside decide
        // final visibility.
        ShowReturnTroopsNowButton(queue.CanReturnNow());

        fromButton.Text = "(" + queue.FromX + "," + queue.FromY + ")";
        // Each coordinate button carries its own Point in data, so one tap handler serves both
        // buttons.
        fromButton.data = new Point(queue.FromX, queue.FromY);
        fromButton.SetInputDelegate(OnMoveTargetTile);

        // Dungeon queues show the dungeon name as disabled text instead of coordinates; a dungeon
        // queue with an empty name leaves toButton's text and state as they were.
        if (queue.OperationKindId != (int)QueueOperationKind.Dungeon)
        {
            toButton.Text = "(" + queue.TargetX + "," + queue.TargetY + ")";
            toButton.data = new Point(queue.TargetX, queue.TargetY);
            toButton.SetInputDelegate(OnMoveTargetTile);
            toButton.controlIsEnabled = true;
        }
        else if (!string.IsNullOrEmpty(queue.DungeonName))
        {
            toButton.Text = queue.DungeonName;
            toButton.controlIsEnabled = false;
        }

        // 敵キューは部隊番号を表示しない
        unitText.Text = queue.QueueDispatchState == QueueDispatchState.Mine ? TermDefinition.Instance.Unit + unitNo : string.Empty;
    }

    /// <summary>
    /// 座標を選択するとマップを移動する
    /// </summary>
    /// <param name="ptr">Ptr.</param>
    private void OnMoveTargetTile(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The cast relies on data holding the Point set in SetQueueDetails.
            Point tile = (Point)ptr.targetObj.gameObject.GetComponent<UIButton>().data;

            if (mapController != null)
            {
                mapController.MapModel.CurrentTilePoint = tile;

                // The camera is given a point offset by +2 and +1 from the chosen tile, so tile
                // (10, 20) becomes (12, 21), while the blink frame below marks the tile itself.
                Point fixedPointForBlink = new Point(tile.X + 2, tile.Y + 1);
                mapController.SetCameraPosition(fixedPointForBlink);

                //座標を示す黄色い枠
                MapWholeView mapView = GameObject.Find("MapWholeView").GetComponent<MapWholeView>();
                mapView.SetBlinkFrame(tile);
            }
            else
            {
                // Without a map controller, the tile is stored on the world map model before the
                // Map scene is loaded, so it survives the scene change.
                GameModel.Current.WorldMap.CurrentTilePoint = tile;
                GameModel.Current.SceneChanger.Change("Map");
            }
        }
    }

}
