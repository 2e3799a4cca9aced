/*
 * Shows the card model's battle queue in a scrolling list and keeps a separate attack button's
 * count and caution markers up to date. Initialize subscribes to the queue's Updated event once,
 * creates the attack button, and calls UpdateBattleQueuePanel. That call refreshes the button and,
 * while this object is active, rebuilds the list. The selected filter (all, own, alliance, enemy)
 * is stored in PlayerPrefs and cycled by the switch button, and each filter is a lazy sequence
 * that joins ordered groups from BattleQueue. A coroutine builds the list two rows per frame, then
 * a once-per-second countdown refreshes each row's remaining time and drops rows whose update
 * returns false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Map = Solleren.TSS.Models.Map;

public class BattleQueueView : EventDrivenBehavior
    {
        /// <summary>
        /// PlayerPrefs key that holds the selected filter as an int, so the choice persists between
        /// openings of the panel.
        /// </summary>
        private const string KeyBattleQueueViewOrder = "keyBattleQueueViewOrder";

        [SerializeField]
        private CommonPanelBackground background;
        [SerializeField]
        private GameObject battleQueueList;
        [SerializeField]
        private GameObject battleQueueItemPrefab;
        [SerializeField]
        private GameObject sidePanelButtons;
        [SerializeField]
        private CommonUIButton moreButton;
        [SerializeField]
        private CommonUIButton switchQueueButton;
        [SerializeField]
        private SpriteText queueMessage;
        [SerializeField]
        private GameObject attackButtonPrefab;
        [SerializeField]
        private GameObject attackAlertButtonPrefab;

        private MapControllerBase mapController;
        /// <summary>
        /// Set once by CreateAttackButton and parented under sidePanelButtons; because it is
        /// non-null afterwards, a repeated Initialize does not create a second button.
        /// </summary>
        private GameObject attackButton;
        private GameObject attackAlertButton;
        /// <summary>
        /// The three caution sprites and the count label are children of the attack button
        /// instance, found by name. They stay null until CreateAttackButton runs, so
        /// UpdateAttackButton depends on Initialize having run first.
        /// </summary>
        private SimpleSprite leaderCaution;
        private SimpleSprite memberCaution;
        private SimpleSprite selfCaution;
        private SpriteText queueCount;
        private CardModelBase cardModel;
        private MapModelBase mapModel;
        /// <summary>
        /// Replaced by every UpdateBattleQueuePanel call. Initialize passes the field's own value
        /// back, so it keeps whatever was set earlier, which is null on first use.
        /// </summary>
        private Action closePanelAction;
        /// <summary>
        /// Makes sure OnBattleQueueUpdated is added to the queue's Updated event only once, however
        /// many times Initialize is called.
        /// </summary>
        private bool isInitialized;

        /// <summary>
        /// The declaration order is also the order in which the switch button cycles. Max is only
        /// the count used for the modulo wrap, and the switch button never produces it.
        /// </summary>
        public enum BattleQueueViewType
        {
            All,
            Own,
            Alliance,
            Enemy,
            Max
        }

        public UIScrollList ScrollList { get; private set; }

        /// <summary>
        /// Read from PlayerPrefs on every access and defaults to All when no value is stored. The
        /// setter writes the value and saves at once.
        /// </summary>
        public BattleQueueViewType CurrentBattleQueueType
        {
            get
            {
                if (PlayerPrefs.HasKey(KeyBattleQueueViewOrder)) {
                    int intValue = PlayerPrefs.GetInt(KeyBattleQueueViewOrder);
                    return (BattleQueueViewType)intValue;
                } else {
                    return BattleQueueViewType.All;
                }
            }

            private set
            {
                PlayerPrefs.SetInt(KeyBattleQueueViewOrder, (int)value);
                PlayerPrefs.Save();
            }
        }

        private Action registerEvent;

        public void Initialize(CardModelBase cardModel, MapControllerBase mapController, MapModelBase mapModel, Vector3 attackButtonPos, EZInputDelegate attackAction)
        {
            this.cardModel = cardModel;
            this.mapController = mapController;
            this.mapModel = mapModel;

            // Subscribes to queue updates and registers the matching unsubscribe with
            // AddDisposable, so the handler is tied to this behaviour's disposables.
            this.registerEvent = () =>
            {
                this.cardModel.BattleQueue.Updated += this.OnBattleQueueUpdated;
                this.AddDisposable<BattleQueue>(
                    this.cardModel.BattleQueue, x => x.Updated -= this.OnBattleQueueUpdated);
            };

            // Only the first Initialize subscribes. Later calls still reset texts and delegates
            // and refresh the panel.
            if (this.isInitialized == false && this.registerEvent != null) 
            {
                this.registerEvent();
                this.isInitialized = true;
            }

            // ScrollList has to be assigned before UpdateBattleQueuePanel below, because both the
            // build and the countdown use it.
            this.ScrollList = battleQueueList.GetComponent<UIScrollList>();

            this.background.CloseButton.SetInputDelegate(this.OnCloseButton);
            this.background.Title = TermDefinition.Instance.Header_DispatchInformation;
            this.queueMessage.Text = TermDefinition.Instance.BattleQueueEmptyMessage;
            this.moreButton.Text = TermDefinition.Instance.GotoUnitManager;
            this.moreButton.SetInputDelegate(this.OnGotoUnitManagerButton);
            // Left blank here; UpdateBattleQueue fills it with the label of the next filter.
            this.switchQueueButton.Text = string.Empty;
            this.switchQueueButton.SetInputDelegate(this.OnSwitchQueueButton);
            // The attack button has to exist before UpdateBattleQueuePanel, which writes to its
            // count label.
            this.CreateAttackButton(attackButtonPos, attackAction);
            this.UpdateBattleQueuePanel(this.closePanelAction);
        }

        private void OnDisable()
        {
            this.StopCoroutine("Countdown");
        }

        /// <summary>
        /// Ignores the update kind and the changed items, redraws from the whole queue, and keeps
        /// the stored close action.
        /// </summary>
        private void OnBattleQueueUpdated(QueueUpdateType type, IEnumerable<QueueBattle> items)
        {
            this.UpdateBattleQueuePanel(this.closePanelAction);
        }

        /// <summary>
        /// The attack button is refreshed even while the panel is hidden. The list is rebuilt only
        /// while this object is active, because Unity cannot start coroutines on an inactive
        /// object.
        /// </summary>
        public void UpdateBattleQueuePanel(Action closePanelAction)
        {
            this.closePanelAction = closePanelAction;

            this.UpdateAttackButton();

            if (Utility.IsActive(this.gameObject)) {
                this.UpdateBattleQueue();
            }
        }

        private void OnGotoUnitManagerButton(ref POINTER_INFO ptr)
        {
            // Opens the unit status page using the model's base query plus a mode that matches the
            // current filter. All adds no mode.
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
                var query = mapModel.GetBattleQueueUnitManagerQuery();
                switch (this.CurrentBattleQueueType)
                {
                    case BattleQueueViewType.Own:
                        query.Add("mode", "own");
                        break;
                    case BattleQueueViewType.Alliance:
                        query.Add("mode", "alliance");
                        break;
                    case BattleQueueViewType.Enemy:
                        query.Add("mode", "enemy");
                        break;
                }

                // War maps use the web view that has a close button; other map types use the plain
                // one.
                if (mapModel.GetMapType() == Map.MapTypes.WarMap) {
                    GameModel.Current.WebView.OpenWebViewWithCloseButton("/manage/unit_status.php", query, null);
                }
                else {
                    GameModel.Current.WebView.OpenWebView("/manage/unit_status.php", query, null);
                }
            }
        }

        private void OnSwitchQueueButton(ref POINTER_INFO ptr)
        {
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
                // Moves to the next filter and wraps around. For example, Enemy is 3, (3 + 1) % 4
                // = 0, so the next filter is All.
                var current = (int)this.CurrentBattleQueueType;
                var max = (int)BattleQueueViewType.Max;
                
                this.CurrentBattleQueueType = (BattleQueueViewType)((current + 1) % max);

                // Scrolls back to the top so the new list starts at its first row.
                this.ScrollList.ScrollListTo(0);
                this.UpdateBattleQueue();
            }
        }

        /// <summary>
        /// Chooses the title, the next filter's label for the switch button and the lazy item
        /// sequence for the current filter. Then it restarts the build coroutine.
        /// </summary>
        private void UpdateBattleQueue()
        {
            var title = string.Empty;
            var switchingTitle = string.Empty;
            IEnumerable<QueueBattle> queueItems = null;

            switch (this.CurrentBattleQueueType)
            {
                case BattleQueueViewType.All:
                    title = TermDefinition.Instance.AllQueue;
                    switchingTitle = TermDefinition.Instance.SelfQueue;
                    queueItems = this.GetAllBattleQueueItems(this.cardModel.BattleQueue);
                    break;
                case BattleQueueViewType.Own:
                    title = TermDefinition.Instance.SelfQueue;
                    // In strife wars the alliance filter is labelled as team instead of alliance.
                    switchingTitle = GameModel.Current.War.IsStrife ? TermDefinition.Instance.TeamQueue : TermDefinition.Instance.AllianceQueue;
                    queueItems = this.GetOwnBattleQueue(this.cardModel.BattleQueue);
                    break;
                case BattleQueueViewType.Alliance:
                    title = GameModel.Current.War.IsStrife ? TermDefinition.Instance.TeamQueue : TermDefinition.Instance.AllianceQueue;
                    switchingTitle = TermDefinition.Instance.EnemyQueue;
                    queueItems = this.GetAllianceBattleQueue(this.cardModel.BattleQueue);
                    break;
                case BattleQueueViewType.Enemy:
                    title = TermDefinition.Instance.EnemyQueue;
                    switchingTitle = TermDefinition.Instance.AllQueue;
                    queueItems = this.GetEnemyBattleQueue(this.cardModel.BattleQueue);
                    break;
            }

            // Count runs the lazy sequence once to build the title, for example the filter name
            // followed by " 3" and the Affair term for three items. BuildBattleQueue runs the
            // sequence again for the empty check and for the rows.
            title += " " + queueItems.Count() + TermDefinition.Instance.Affair;
            this.switchQueueButton.Text = string.Format(TermDefinition.Instance.SwitchQueueButtonText, switchingTitle);
            // The header becomes the dispatch-information heading followed by the filter title and
            // count in parentheses.
            this.background.Title = TermDefinition.Instance.Header_DispatchInformation + "(" + title + ")";

            // Stopping every coroutine on this behaviour cancels any build still running and the
            // active countdown. This keeps two builds from adding rows to the same list.
            this.StopAllCoroutines();
            this.StartCoroutine(this.BuildBattleQueue(queueItems));
        }

        /// <summary>
        /// Shows the empty message only when there are no items, clears the list and waits one
        /// frame. It then yields after every second row, so five rows arrive over three frames
        /// (1–2, 3–4, 5). The countdown starts after the last row is added.
        /// </summary>
        public IEnumerator BuildBattleQueue(IEnumerable<QueueBattle> queueItems)
        {
            var count = 0;
            var isBattleQueueEmpty = queueItems.Count() == 0;
            Utility.SetActiveRecursively(queueMessage.gameObject, isBattleQueueEmpty);

            this.ScrollList.ClearList(true);

            yield return null;

            foreach (var bqItem in queueItems) {
                UIListItemContainer item = null;
                // The row's unit number is the unit's index in the card model's unit list.
                var unitNo = cardModel.Units.GetIndex(bqItem.UnitId);
                item = this.CreateListItem();
                var panel = item.Data as BattleQueueListItem;
                panel.SetQueueItem(bqItem, unitNo);
                // Each row shows its remaining time as soon as it is added, without waiting for
                // the countdown, which starts only after all rows are in.
                panel.UpdateRemainingTime();
                this.ScrollList.AddItem(item);

                count++;
                if (count % 2 == 0) {
                    yield return null;
                }
            }

            // The new countdown starts after the last row, so it never ticks over a list that is
            // still being built.
            this.StopCoroutine("Countdown");
            this.StartCoroutine(this.Countdown());
        }

        /// <summary>
        /// Lazy concatenation in display order: the player's own six regular and war groups, then
        /// the alliance members' four attack and support groups, then all enemy requests, then
        /// dungeon sorties last.
        /// </summary>
        private IEnumerable<QueueBattle> GetAllBattleQueueItems(BattleQueue bq)
        {
            // 自分が出撃させている自軍の攻撃要請.
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.Mine, QueueOperationKind.Attack)) {
                yield return x;
            }
            // 自分が出撃させている自軍の援軍要請.
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.Mine, QueueOperationKind.ReInforcement)) {
                yield return x;
            }
            // 自分が派遣させている自軍の帰還要請.
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.Mine, QueueOperationKind.UnitReturn)) {
                yield return x;
            }
            // 自分が出撃させている戦争用deckの攻撃要請
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.Mine, QueueOperationKind.WarAttack)) {
                yield return x;
            }
            // 自分が出撃させている戦争用deckの支援要請
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.Mine, QueueOperationKind.WarReInforcement)) {
                yield return x;
            }
            // 自分が派遣させている戦争用deckの帰還要請
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.Mine, QueueOperationKind.WarUnitReturn)) {
                yield return x;
            }
            // 他人(同盟員)が出撃させている攻撃要請.
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.AllianceMember, QueueOperationKind.Attack)) {
                yield return x;
            }
            // 他人(同盟員)が出撃させている援軍要請.
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.AllianceMember, QueueOperationKind.ReInforcement)) {
                yield return x;
            }
            // 他人(同盟員)が出撃させている戦争用の攻撃要請.
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.AllianceMember, QueueOperationKind.WarAttack)) {
                yield return x;
            }
            // 他人(同盟員)が出撃させている戦争用の支援要請.
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.AllianceMember, QueueOperationKind.WarReInforcement)) {
                yield return x;
            }
            // 敵軍の出陣要請.
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.Enemy)) {
                yield return x;
            }
            // 自分が出撃させているダンジョンへの出陣要請.
            foreach (var x in bq.GetOrderedItems(QueueOperationKind.Dungeon)) {
                yield return x;
            }
        }

        /// <summary>
        /// The same six own groups as the all view, followed by the dungeon group.
        /// </summary>
        private IEnumerable<QueueBattle> GetOwnBattleQueue(BattleQueue bq)
        {
            // 自分が出撃させている自軍の攻撃要請.
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.Mine, QueueOperationKind.Attack)) {
                yield return x;
            }
            // 自分が出撃させている自軍の援軍要請.
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.Mine, QueueOperationKind.ReInforcement)) {
                yield return x;
            }
            // 自分が派遣させている自軍の帰還要請.
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.Mine, QueueOperationKind.UnitReturn)) {
                yield return x;
            }
            // 自分が出撃させている戦争用deckの攻撃要請
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.Mine, QueueOperationKind.WarAttack)) {
                yield return x;
            }
            // 自分が出撃させている戦争用deckの支援要請
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.Mine, QueueOperationKind.WarReInforcement)) {
                yield return x;
            }
            // 自分が派遣させている戦争用deckの帰還要請
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.Mine, QueueOperationKind.WarUnitReturn)) {
                yield return x;
            }
            // 自分が出撃させているダンジョンへの出陣要請.
            foreach (var x in bq.GetOrderedItems(QueueOperationKind.Dungeon)) {
                yield return x;
            }
        }

        /// <summary>
        /// Only attack and reinforcement kinds, regular and war, that alliance members dispatched;
        /// no return groups.
        /// </summary>
        private IEnumerable<QueueBattle> GetAllianceBattleQueue(BattleQueue bq)
        {
            // 他人(同盟員)が出撃させている攻撃要請.
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.AllianceMember, QueueOperationKind.Attack)) {
                yield return x;
            }
            // 他人(同盟員)が出撃させている援軍要請.
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.AllianceMember, QueueOperationKind.ReInforcement)) {
                yield return x;
            }
            // 他人(同盟員)が出撃させている戦争用の攻撃要請.
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.AllianceMember, QueueOperationKind.WarAttack)) {
                yield return x;
            }
            // 他人(同盟員)が出撃させている戦争用の支援要請.
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.AllianceMember, QueueOperationKind.WarReInforcement)) {
                yield return x;
            }
        }

        /// <summary>
        /// A single group with every enemy request in the queue's order.
        /// </summary>
        private IEnumerable<QueueBattle> GetEnemyBattleQueue(BattleQueue bq)
        {
            // 敵軍の出陣要請.
            foreach (var x in bq.GetOrderedItems(QueueDispatchState.Enemy)) {
                yield return x;
            }
        }

        /// <summary>
        /// Instantiates one row and gives it the models it needs. The row component is stored as
        /// the container's data, so BuildBattleQueue and the countdown can read it back through
        /// Data.
        /// </summary>
        private UIListItemContainer CreateListItem()
        {
            var listObject = Instantiate(battleQueueItemPrefab) as GameObject;
            var rowTroopPanel = listObject.GetComponent<BattleQueueListItem>();
            rowTroopPanel.SetMapController(cardModel, this.mapController, this.mapModel);

			var item = rowTroopPanel.gameObject.GetComponent<UIListItemContainer>();
            item.data = rowTroopPanel;

            return item;
        }

        /// <summary>
        /// The count label is clamped to 0–999, so 1500 queued items shows 999. Caution markers are
        /// refreshed only while the queue has items, so when it empties they keep their last state.
        /// </summary>
        private void UpdateAttackButton()
        {
            var queueItemCount = cardModel.BattleQueue.Count();
            this.queueCount.Text = Mathf.Clamp(queueItemCount, 0, 999).ToString();
            if (cardModel.BattleQueue.HasItem()) { 
                var newInfo = GameModel.Current.User.NewInfo; 
                this.SetNewAlert(newInfo.EnemyLeader, newInfo.EnemyExecutive, newInfo.EnemyMe);
            }
        }

        /// <summary>
        /// Runs its body only once. Later calls find attackButton already set and leave its
        /// position and input delegate unchanged.
        /// </summary>
        private void CreateAttackButton(Vector3 pos, EZInputDelegate attackButtonAction)
        {
            if (this.attackButton == null) {
                this.attackButton = Instantiate(attackButtonPrefab) as GameObject;
                this.attackButton.transform.parent = sidePanelButtons.transform;
                leaderCaution = attackButton.transform.FindChild("LeaderCaution").GetComponent<SimpleSprite>();
                memberCaution = attackButton.transform.FindChild("MemberCaution").GetComponent<SimpleSprite>();
                selfCaution = attackButton.transform.FindChild("SelfCaution").GetComponent<SimpleSprite>();
                queueCount = attackButton.transform.FindChild("Count").GetComponent<SpriteText>();
                attackAlertButton = Instantiate(attackAlertButtonPrefab) as GameObject;
                attackAlertButton.transform.parent = attackButton.transform;
                // The alert overlay sits just in front of the attack button at z -0.05 and starts
                // hidden at zero scale until SetNewAlert shows it.
                attackAlertButton.transform.localPosition = new Vector3(0f, 0f, -0.05f);
                attackAlertButton.transform.localScale = new Vector3(0f, 0f, 0f);

                // add SpriteRoot to UIButton.layers for layer sort. 
                attackButton.GetComponent<UIButton>().layers[0] = attackAlertButton.GetComponent<SpriteRoot>();
                attackAlertButton.GetComponent<UIButton>().Hide(true);

                this.attackButton.GetComponent<UIButton>().SetInputDelegate(attackButtonAction);
                this.attackButton.transform.localPosition = pos;

                leaderCaution.Hide(true);
                memberCaution.Hide(true);
                selfCaution.Hide(true);
            }
        }

        /// <summary>
        /// Each flag shows or hides its own marker, but markers change only while the attack button
        /// is active. The alert overlay is shown at full scale when any flag is set and hidden at
        /// zero scale when none is.
        /// </summary>
        public void SetNewAlert(bool leader, bool executive, bool me) 
        {
            if (this.attackButton != null && Utility.IsActive(this.attackButton)) {
                leaderCaution.Hide(!leader);
                memberCaution.Hide(!executive);
                selfCaution.Hide(!me);
            }
            if (this.attackAlertButton != null) {
                if (!leader && !executive && !me) {
                    attackAlertButton.GetComponent<UIButton>().Hide(true);
                    attackAlertButton.transform.localScale = new Vector3(0f, 0f, 0f);
                } else {
                    attackAlertButton.GetComponent<UIButton>().Hide(false);
                    attackAlertButton.transform.localScale = new Vector3(1f, 1f, 1f);
                }
            }
        }

        /// <summary>
        /// Returns a new endless enumerator on every call; it runs until it is stopped.
        /// </summary>
        private IEnumerator Countdown()
        {
            return this.RepeatBy1Second(this.UpdateItemPanelDisplayTime);
        }

        /// <summary>
        /// Runs the action at once and then again after every one-second wait, with no exit of its
        /// own.
        /// </summary>
        private IEnumerator RepeatBy1Second(Action action)
        {
            while (true) {
                action();
                yield return new WaitForSeconds(1f);
            }
        }

        /// <summary>
        /// Rows to drop are collected first and removed after the loop, so removals cannot shift
        /// the indexes being walked. A false result from UpdateRemainingTime marks a row for
        /// removal, and rows without a BattleQueueListItem are skipped.
        /// </summary>
        private void UpdateItemPanelDisplayTime()
        {
            var removeList = new List<IUIListObject>();
            for (var i = 0; i < this.ScrollList.Count; i++) {
                var item = this.ScrollList.GetItem(i);
                var panel = item.Data as BattleQueueListItem;

                if (panel == null) {
                    continue;
                }

                var status = panel.UpdateRemainingTime();
                if (status == false) {
                    removeList.Add(item);
                }
            }

            foreach (var item in removeList) {
                this.ScrollList.RemoveItem(item, true);
            }
        }

        /// <summary>
        /// Taps do nothing until a caller has passed a close action to UpdateBattleQueuePanel.
        /// </summary>
        private void OnCloseButton(ref POINTER_INFO ptr)
        {
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.closePanelAction != null) {
                this.closePanelAction();
            }
        }
    }
