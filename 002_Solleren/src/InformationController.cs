/*
 * Drives the side alert buttons and guide dialogs shown over a scene, based on the game model's
 * notification state. SubscribeModel wires user and battle-queue events to SetNewInfo,
 * SetNewKeyQuest and the dungeon guide. It also calls the two user handlers with their current
 * values at once, and UnsubscribeModel undoes the same wiring. Mail, report and key-quest buttons
 * are created lazily from prefabs and registered in displayedAlertsList. FixButtonsLocation
 * repositions them whenever one is shown or hidden. Guide dialogs for dungeon, war and strife are
 * checked at Start and again on resume, and visibility flags skip the resume refresh while a
 * dialog is still up.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Models = Solleren.TSS.Models;
using UnityEngine;
using Constants = Solleren.TSS.Constant.Constants;
using Solleren.TSS.RPC;

public class NewInfoController : Solleren.TSS.Infrastructure.GameEventDrivenBehavior
{
    [SerializeField] private GameObject mailButtonPrefab;
    private readonly static Vector3 mailButtonPos = Constants.SideButtonPosition.MailButtonPos;
    [SerializeField] private GameObject reportButtonPrefab;
    private readonly static Vector3 reportButtonPos = Constants.SideButtonPosition.ReportButtonPos;
    [SerializeField] private GameObject baseCaptureButtonPrefab;
    [SerializeField] private BaseCaptureView baseCaptureView;
    private readonly static Vector3 baseCaptureButtonPos = Constants.SideButtonPosition.BaseCaptureButtonPos;
    [SerializeField] private GameObject questButtonPrefab;
    [SerializeField] private BattleQueueView battleQueueView;
    private readonly static Vector3 keyQuestButtonPos = Constants.SideButtonPosition.KeyQuestButtonPos;
    [SerializeField] private GameObject scrollListTextContainerPrefab;
    private UserModel user;
    private GameObject mailButton = null;
    private GameObject reportButton = null;
    private GameObject baseCaptureButton = null;
    private GameObject keyQuestButton = null;
    private KeyQuestPanel keyQuestPanel;
    private KeyQuestFinishedPanel keyQuestFinishedPanel;

    /// <summary>
    /// Layout registry for the side buttons. Mail, report and key-quest buttons are added on first
    /// creation. The base-capture button is never added, so FixButtonsLocation leaves it at its
    /// fixed position.
    /// </summary>
    private List<ButtonDetails> displayedAlertsList = new List<ButtonDetails>();
    /// <summary>
    /// Each flag is set when the dungeon, war-map or strife guide dialog opens and is cleared by
    /// either of that dialog's buttons. OnApplicationPause reads them so it does not refresh a
    /// dialog that is still showing. The war-deck dialog has no such flag.
    /// </summary>
    private bool _isDungeonGuideVisible;
    private bool _isWarMapGuideVisible;
    private bool _isStrifeMapGuideVisible;

    /// <summary>
    /// The footer is looked up by object name on every access, so this is null when no instantiated
    /// footer is in the scene. IsChatOpen then treats chat as closed.
    /// </summary>
    private Footer Footer
    {
        get
        {
            var footer = GameObject.Find("Footer(Clone)");
            if (footer == null) return null;
            return footer.GetComponent<Footer>();
        }
    }

    /// <summary>
    /// Each user handler is called once right after subscribing, so the buttons reflect state
    /// already on the model and not just later changes.
    /// </summary>
    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        var user = model.User;

        user.NewInfoUpdated.Subscribe(SetNewInfo);
        this.SetNewInfo( user.NewInfo );

        user.KeyQuestUpdated += SetNewKeyQuest;
        this.SetNewKeyQuest( user.KeyQuest );

        model.Card.BattleQueue.Updated += BattleQueue_Updated;
    }

    /// <summary>
    /// Any battle-queue change rechecks whether the dungeon guide should open. The change type and
    /// the battle list are not used.
    /// </summary>
    private void BattleQueue_Updated(Models.QueueUpdateType arg1, IEnumerable<QueueBattle> arg2)
    {
        UpdateDungeonGuideDialog();
    }

    /// <summary>
    /// Must mirror SubscribeModel: every handler added there is removed here.
    /// </summary>
    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        var user = model.User;

        user.NewInfoUpdated.Clear();

        user.KeyQuestUpdated -= SetNewKeyQuest;

        model.Card.BattleQueue.Updated -= BattleQueue_Updated;
    }

    void Start()
    {
        // baseCaptureView is optional, and it is initialized with null only when assigned.
        if (baseCaptureView != null)
        {
            baseCaptureView.Initialize(null);
        }

        UpdateDungeonGuideDialog();
        UpdateOpenStrifeMapDialog();
        UpdateOpenWarDeckDialog();
        UpdateOpenWarMapDialog();
        // SetNewInfo, NotificationDialog and OnMailButton read this field, so it is assigned
        // before SetGame. The guide dialogs above read GameModel.Current directly.
        this.user = GameModel.Current.User;

        this.SetGame(GameModel.Current);
    }

    void OnApplicationPause(bool pause)
    {
        // Runs only on resume (pause is false). Each guide is refreshed only if its dialog is not
        // already up and its model exists, so returning to the app does not stack a duplicate over
        // a dialog the player left open.
        if (!pause)
        {
            if (!_isDungeonGuideVisible
				&& Models.GameModel.Current.Dungeon != null)
            {
                // The dungeon and war-map branches each make their clear call before
                // re-evaluating. The strife branch instead fetches fresh match info inside
                // UpdateOpenStrifeMapDialog.
                Models.GameModel.Current.Dungeon.DungeonClearDelay();
                UpdateDungeonGuideDialog();
            }

            if ((!_isStrifeMapGuideVisible
				&& Models.GameModel.Current.Strife != null))
            {
                UpdateOpenStrifeMapDialog();
            }

            if ((!_isWarMapGuideVisible
				&& Models.GameModel.Current.War != null))
            {
				Models.GameModel.Current.LoginInfo.ClearWarMapNotification();
				UpdateOpenWarMapDialog();
            }
        }
    }

    /// <summary>
    /// Applies one notification snapshot. The counts go to the mail, report and base-capture
    /// buttons, and the three enemy flags go to battleQueueView when it is assigned.
    /// </summary>
    void SetNewInfo(NewInfoNotification newInfo)
    {
        this.SetNewMail(newInfo.Mail, newInfo.Presents);
        this.SetNewReport(newInfo.Report);
        this.UpdateBaseCaputreButton(newInfo.BaseCapture);

        // Territory removal by alliance post is surfaced only in the city or world map. The
        // indicator is ended before the error check, so a failed request does not leave it
        // running. On failure nothing is shown; on success the dialogs open and the game
        // synchronizes.
        if (GameModel.Current.IsCurrentSceneCityOrWorldMap() && newInfo.HasRemovedTerritoryByAlliancePost)
        {
            GameModel.Current.IndicatorController.BeginIndicator();
            user.GetOperatedTerritoryInfo().OnComplete(t =>
            {
                GameModel.Current.IndicatorController.EndIndicator();
                if (t.Error != null)
                {
                    return;
                }
                this.ShowThreadNotification(t.Result.OperatedTerritoryInfo);
                GameModel.Current.Synchronize(1f);
            });
        }
        if (battleQueueView != null)
        {
            battleQueueView.SetNewAlert(newInfo.EnemyLeader, newInfo.EnemyExecutive, newInfo.EnemyMe);
        }
    }

    /// <summary>
    /// Shows up to three dialogs in a fixed order: removing, then removed, then canceled
    /// territories. Each lambda is passed as the next step of the one before it, so they are
    /// declared in reverse order. The next dialog opens only after Close is pressed on the current
    /// one, and empty lists are skipped straight through.
    /// </summary>
    public void ShowThreadNotification(OperatedTerritoryInfo territoryInfo)
    {        
		Action ShowTerritoryCanceledThreadNotification = () =>
		{
			string titleText = TermDefinition.Instance.AlliancePostNotificationCanceledTerritory;
			NotificationDialog(titleText, territoryInfo.CanceledTerritory, null);
		};

		Action ShowTerritoryRemovedThreadNotification = () =>
		{
			string titleText = TermDefinition.Instance.AlliancePostNotificationRemovedTerritory;
			NotificationDialog(titleText, territoryInfo.RemovedTerritory, ShowTerritoryCanceledThreadNotification);
		};

		Action ShowTerritoryRemovingThreadNotification = () =>
		{
			string titleText = TermDefinition.Instance.AlliancePostNotificationRemovingTerritory;
			NotificationDialog(titleText, territoryInfo.RemovingTerritory, ShowTerritoryRemovedThreadNotification);
		};

        ShowTerritoryRemovingThreadNotification();
    }

    /// <summary>
    /// Shows one dialog listing territory names in red; when the list is empty it runs
    /// nextNotification at once. territorys must not be null. If the list prefab is unassigned, the
    /// method returns without running nextNotification, which ends the chain.
    /// </summary>
    private void NotificationDialog(string titleText, List<Territory> territorys, Action nextNotification)
    {
        if (territorys.Count > 0)
        {
            if (scrollListTextContainerPrefab == null)
            {
                return;
            }

            var listItem = Utility.InstantiateGetComponent<UIListItemContainer>(this.gameObject, this.scrollListTextContainerPrefab);
            string names = string.Empty;
            // Each name is preceded by a newline, so the names "A" and "B" give a newline, A, a
            // newline, B, and the text starts on a blank line.
            foreach (var territory in territorys)
            {
                names = names + "\n" + territory.Name;
            }
            listItem.Text = names;
			listItem.TextObj.Color = Constants.RedFontColor;
	        GameModel.Current.ShowDialog(
	            titleText,
	            new List<IUIListObject> { listItem },
	            new CommonDialogWindow.ButtonStruct(string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.MailScene), t =>
                {
                    // Going to mail clears mail info, closes the dialog and the web view, and then
                    // changes scene. It never runs nextNotification, so any remaining dialogs in
                    // the chain are dropped.
                    user.ClearMailInfo();
			        GameModel.Current.CloseDialog();
                    GameModel.Current.WebViewController.Close();
                    GameModel.Current.SceneChanger.Change("Mail");
                }),
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, t =>
                {
            		GameModel.Current.CloseDialog();
                    // Only Close advances the chain to the next dialog.
                    if (nextNotification != null)
                    {
                        nextNotification();
                    }
                }),
                CommonDialogWindow.DialogSize.MiddleWide);
        }
        else if (nextNotification != null)
        {
            nextNotification();
        }
    }

    private void DisplayAlertsListInsert(ButtonDetails buttonDetails)
    {
        displayedAlertsList.Add(buttonDetails);
    }

    /// <summary>
    /// HideButton and ShowButton both ignore buttons that are not in displayedAlertsList. For a
    /// registered button they update Visible, re-lay out the buttons, and then change activation.
    /// </summary>
    private void HideButton(GameObject button)
    {
        if (button == null)
        {
            return;
        }

        var target = (from obtn in displayedAlertsList where obtn.Button.Equals(button) select obtn).FirstOrDefault();

        if (target != null)
        {
            target.Visible = false;
            // The layout runs before SetActiveRecursively, so while it runs the target button
            // still has its previous active state.
            FixButtonsLocation();
            Utility.SetActiveRecursively(target.Button, false);
        }
    }

    private void ShowButton(GameObject button)
    {
        if (button == null)
        {
            return;
        }

        var target = (from obtn in displayedAlertsList where obtn.Button.Equals(button) select obtn).FirstOrDefault();
        if (target != null)
        {
            target.Visible = true;
            FixButtonsLocation();
            Utility.SetActiveRecursively(target.Button, true);
        }
    }

    /// <summary>
    /// Walks registered buttons by SortOrder. Each active button keeps its own x and z but takes
    /// the y of the slot freed just above it. oldLocation holds that pending slot, and zero means
    /// none is pending, in which case the button's own location is used. An inactive button makes
    /// its own location the pending slot, replacing any earlier one. Example with mail (1), report
    /// (2), key quest (4): if mail is inactive and report is active, report moves to mail's y and
    /// key quest keeps its own y. If mail and report are both inactive, key quest takes report's y.
    /// </summary>
    private void FixButtonsLocation()
    {
        float initialPoint = 2F;

        // Nothing moves unless at least one registered button is marked Visible.
        if (displayedAlertsList.Where(btn => btn.Visible).Count() > 0)
        {
            var oldLocation = Vector3.zero;
            var list = displayedAlertsList.OrderBy(t => t.SortOrder).ToList();
            foreach (var btn in list)
            {
                if (oldLocation == Vector3.zero)
                    oldLocation = btn.PreferredLocation;

                if (Utility.IsActive(btn.Button))
                {
                    btn.Button.transform.localPosition = new Vector3(btn.PreferredLocation.x, oldLocation.y, btn.PreferredLocation.z);
                    initialPoint = initialPoint - btn.Height;
                    oldLocation = Vector3.zero;
                }
                else
                    oldLocation = btn.PreferredLocation;
            }
        }
    }

    /// <summary>
    /// Works only in the City scene. The panel is loaded from Resources and instantiated once under
    /// this object at z -30, and later calls reuse it. Unity's bool test treats a destroyed panel
    /// as missing, so one is rebuilt.
    /// </summary>
    private void ShowKeyQuestPanel()
    {
        if (Application.loadedLevelName != "City")
        {
            return;
        }
        if (!keyQuestPanel)
        {
            var obj = Resources.Load("Tutorial/Prefabs/KeyQuestPanel");
            keyQuestPanel = Utility.InstantiateGetComponent<KeyQuestPanel>(this.gameObject, obj as GameObject);
            keyQuestPanel.transform.localPosition = new Vector3(0, 0, -30);
        }

        // 再び開く場合に前回データをキャッシュに残さない為Updateも行う
        keyQuestPanel.Open();
        keyQuestPanel.UpdateKeyQuestPanel();
    }

    /// <summary>
    /// Closes the progress panel first so both panels are not open together. It then builds the
    /// finished panel lazily in the same way, and opens it only if the user has a key quest.
    /// </summary>
    private void ShowKeyQuestFinishedPanel()
    {
        if (Application.loadedLevelName != "City")
        {
            return;
        }

        if (keyQuestPanel != null)
        {
            keyQuestPanel.Close();
        }

        if (!keyQuestFinishedPanel)
        {
            var obj = Resources.Load("Tutorial/Prefabs/KeyQuestFinishedPanel");
            keyQuestFinishedPanel = Utility.InstantiateGetComponent<KeyQuestFinishedPanel>(this.gameObject, obj as GameObject);
            keyQuestFinishedPanel.transform.localPosition = new Vector3(0, 0, -30);
        }
        if (Models.GameModel.Current.User.KeyQuest != null)
        {
            // 再び開く場合に前回データをキャッシュに残さない為Updateも行う
            keyQuestFinishedPanel.Open();
            keyQuestFinishedPanel.UpdateKeyQuestFinishedPanel();
        }
    }

    /// <summary>
    /// All four guide methods return early when questButtonPrefab is unassigned or chat is open.
    /// Scenes without that prefab therefore never show guide dialogs.
    /// </summary>
    private void UpdateDungeonGuideDialog()
    {
        if (questButtonPrefab == null)
        {
            return;
        }
        if (IsChatOpen())
        {
            return;
        }

        var dungeon = Models.GameModel.Current.Dungeon;
        // 新ダンジョンの通知開始を調べる
        if (dungeon.CanDispatchToDungeon())
        {
            // The flag stays true until one of this dialog's buttons is pressed.
            _isDungeonGuideVisible = true;

            Models.GameModel.Current.ShowDialog(
                        TermDefinition.Instance.GuideAcceptDungeon,
                        new CommonDialogWindow.ButtonStruct(string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Title_Dungeon), t =>
                        {
                            Models.GameModel.Current.SceneChanger.Change("Dungeon");
                            GameModel.Current.CloseDialog();
                            _isDungeonGuideVisible = false;
                        }),
                        new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, t =>
                        {
                            GameModel.Current.CloseDialog();
                            _isDungeonGuideVisible = false;
                        }));
        }
    }

    private void UpdateOpenWarDeckDialog()
    {
        if (questButtonPrefab == null)
        {
            return;
        }
        if (IsChatOpen())
        {
            return;
        }

        // This dialog sets no visibility flag and is not rechecked on resume; it is evaluated only
        // at Start.
        if (Models.GameModel.Current.LoginInfo.CanOpenWarDeckNotification())
        {
            Models.GameModel.Current.ShowDialog(
                        TermDefinition.Instance.GuideAcceptAfterWarMatching,
                        new CommonDialogWindow.ButtonStruct(string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Title_War), t =>
                        {
                            Models.GameModel.Current.SceneChanger.Change("WarInformation");
                            GameModel.Current.CloseDialog();
                        }),
                        new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, t =>
                        {
                            GameModel.Current.CloseDialog();
                        }));
        }
    }

    private void UpdateOpenWarMapDialog()
    {
        if (questButtonPrefab == null)
        {
            return;
        }

        if (IsChatOpen())
        {
            return;
        }

        if (Models.GameModel.Current.LoginInfo.CanOpenWarMapNotification())
        {
            _isWarMapGuideVisible = true;

            Models.GameModel.Current.ShowDialog(
                    TermDefinition.Instance.GuideAcceptAfterWarStart,
                    new CommonDialogWindow.ButtonStruct(string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Title_War), t =>
                    {
                        Models.GameModel.Current.SceneChanger.Change("WarInformation");
                        GameModel.Current.CloseDialog();
                        _isWarMapGuideVisible = false;
                    }),
                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, t =>
                    {
                        GameModel.Current.CloseDialog();
                        _isWarMapGuideVisible = false;
                    }));
        }
    }

    private void UpdateOpenStrifeMapDialog()
    {
        if (questButtonPrefab == null)
        {
            return;
        }
        if (IsChatOpen())
        {
            return;
        }

        // The match info arrives asynchronously. The dialog appears only when that info is
        // non-null and WarState equals PlayState.BATTLE. The flag is set inside the callback, so
        // it stays false while the request is pending.
        GetCurrentStrifeMatchInfo(result =>
        {
            var currentMatchInfo = result.StrifeMatchInfo;
            if (currentMatchInfo == null)
            {
                return;
            }

            if (currentMatchInfo.WarState != (int)PlayState.BATTLE)
            {
                return;
            }

            _isStrifeMapGuideVisible = true;

            Models.GameModel.Current.ShowDialog(
                        TermDefinition.Instance.GuideAcceptAfterStrifeStart,
                        new CommonDialogWindow.ButtonStruct(string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Title_Strife), t =>
                        {
                            Models.GameModel.Current.SceneChanger.Change("StrifeInformation");
                            GameModel.Current.CloseDialog();
                            _isStrifeMapGuideVisible = false;

                        }),
                        new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, t =>
                        {
                            GameModel.Current.CloseDialog();
                            _isStrifeMapGuideVisible = false;
                        }));
        });
    }

    /// <summary>
    /// Calls onSuccess only when the request completes without error. On failure, callers get no
    /// callback at all.
    /// </summary>
    private void GetCurrentStrifeMatchInfo(Action<GetCurrentStrifeMatchInfoResponse> onSuccess)
    {
        Models.GameModel.Current.Strife.GetCurrentStrifeMatchInfo().OnComplete(t =>
        {
            if (t.Error == null)
            {
                onSuccess(t.Result);
            }
        });
    }

    private bool IsChatOpen()
    {
        return Footer != null && Footer.IsChatOpen;
    }

    /// <summary>
    /// Creates the mail button on first call and registers it with height 55 and sort order 1, so
    /// it heads the layout. It is shown on every call, even when mailNum is 0. The present icon is
    /// hidden when presentNum is 0 or less, and the prefab must contain a child named PresentIcon.
    /// </summary>
    void SetNewMail(int mailNum, int presentNum)
    {
        if (mailButtonPrefab == null)
        {
            return;
        }

        if (!mailButton)
        {
            mailButton = Instantiate(mailButtonPrefab) as GameObject;
            mailButton.transform.parent = this.transform;
            mailButton.transform.localPosition = mailButtonPos;
            mailButton.GetComponent<UIButton>().SetInputDelegate(OnMailButton);
            DisplayAlertsListInsert(new ButtonDetails(mailButton, mailButtonPos, 55, 1));
        }
        ShowButton(mailButton);
        var sprite = mailButton.GetComponentInChildren<SpriteText>();
        sprite.Text = mailNum.ToString();
        var presentIcon = mailButton.transform.FindChild("PresentIcon").GetComponent<SimpleSprite>();
        presentIcon.Hide(presentNum <= 0);
    }

    /// <summary>
    /// Follows the same pattern as SetNewMail, with sort order 2 so it sits below mail. The count
    /// is written as text with no zero check.
    /// </summary>
    void SetNewReport(int num)
    {
        if (reportButtonPrefab == null)
        {
            return;
        }

        if (!reportButton)
        {
            reportButton = Instantiate(reportButtonPrefab) as GameObject;
            reportButton.transform.parent = this.transform;
            reportButton.transform.localPosition = reportButtonPos;
            reportButton.GetComponent<UIButton>().SetInputDelegate(OnReportButton);
            DisplayAlertsListInsert(new ButtonDetails(reportButton, reportButtonPos, 57, 2));
        }
        ShowButton(reportButton);
        var sprite = reportButton.GetComponentInChildren<SpriteText>();
        sprite.Text = num.ToString();
    }

    /// <summary>
    /// The base-capture button is created once when its prefab is set, but it is never registered,
    /// shown or hidden. Only its count text changes. With no prefab the call does nothing.
    /// </summary>
    private void UpdateBaseCaputreButton(int baseCaptureInfoCount)
    {
        if (baseCaptureButton == null && baseCaptureButtonPrefab != null)
        {
            baseCaptureButton = Instantiate(baseCaptureButtonPrefab) as GameObject;
            baseCaptureButton.transform.parent = this.transform;
            baseCaptureButton.transform.localPosition = baseCaptureButtonPos;
            baseCaptureButton.GetComponent<UIButton>().SetInputDelegate(OnBaseCaptureButton);
        }

        if (baseCaptureButton == null)
        {
            return;
        }

        var sprite = baseCaptureButton.GetComponentInChildren<SpriteText>();
        sprite.Text = baseCaptureInfoCount.ToString();
    }

    /// <summary>
    /// The quest argument is not read. Visibility comes from GameModel.Current.User.KeyQuest, and
    /// the button is hidden when that or its inner KeyQuest is null. Sort order 4 places it after
    /// report.
    /// </summary>
    private void SetNewKeyQuest(Quest quest)
    {
        if (questButtonPrefab == null)
        {
            return;
        }

        if (!keyQuestButton)
        {
            keyQuestButton = Instantiate(questButtonPrefab) as GameObject;
            keyQuestButton.transform.parent = this.transform;
            keyQuestButton.transform.localPosition = keyQuestButtonPos;
            keyQuestButton.GetComponent<UIButton>().SetInputDelegate(OnKeyQuestButton);
            DisplayAlertsListInsert(new ButtonDetails(keyQuestButton, keyQuestButtonPos, 57, 4));
        }

        if (Models.GameModel.Current.User.KeyQuest == null || Models.GameModel.Current.User.KeyQuest.KeyQuest == null)
        {
            HideButton(keyQuestButton);
        }
        else
        {
            ShowButton(keyQuestButton);

            // 初回ログイン時に達成済みクエストが存在した時に受取モーダルが出るように修正
            if ((Models.GameModel.Current.User.KeyQuest.IsComplete) && !Models.GameModel.Current.User.IsTutorial && !Models.GameModel.Current.User.IsKeyQuestDialogShowed)
            {
                // IsKeyQuestDialogShowed is set before opening, so the finished modal opens
                // automatically at most once. The flag is set even when ShowKeyQuestFinishedPanel
                // returns early outside City. Nothing happens if the finished panel is already
                // active.
                if (keyQuestFinishedPanel == null || !Utility.IsActive(keyQuestFinishedPanel.gameObject))
                {
                    Models.GameModel.Current.User.IsKeyQuestDialogShowed = true;
                    ShowKeyQuestFinishedPanel();
                }
            }
        }
    }

    /// <summary>
    /// The tap handlers react only to TAP events. Mail and report close the web view before
    /// changing scene, and mail clears mail info first.
    /// </summary>
    private void OnMailButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            user.ClearMailInfo();
            Models.GameModel.Current.WebViewController.Close();
            Models.GameModel.Current.SceneChanger.Change("Mail");
        }
    }

    private void OnReportButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Models.GameModel.Current.WebViewController.Close();
            Models.GameModel.Current.SceneChanger.Change("Report");
        }
    }

    private void OnBaseCaptureButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Errors are ignored. On success baseCaptureView, which must be assigned, opens the
            // target list and then shows its own notification.
            Models.GameModel.Current.BaseCaptureModel.GetBaseCaptureList(true).OnComplete(t =>
            {
                if (t.Error == null)
                {
                    baseCaptureView.OpenTargetList(t.Result.InfoList);
                    baseCaptureView.ShowThreadNotification(t.Result.BaseCaptureNotification);
                }
            });
        }
    }

    /// <summary>
    /// User.KeyQuest is dereferenced without a check; the button is shown only when it is non-null.
    /// An incomplete quest opens the progress panel and a complete one opens the finished panel.
    /// Nothing happens when the inner KeyQuest is null.
    /// </summary>
    private void OnKeyQuestButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (Models.GameModel.Current.User.KeyQuest.KeyQuest != null && !Models.GameModel.Current.User.KeyQuest.IsComplete)
            {
                ShowKeyQuestPanel();
            }
            else if (Models.GameModel.Current.User.KeyQuest.KeyQuest != null && Models.GameModel.Current.User.KeyQuest.IsComplete)
            {
                ShowKeyQuestFinishedPanel();
            }
        }
    }
}

/// <summary>
/// Layout record for one side button. PreferredLocation is its default slot, SortOrder sets its
/// place in FixButtonsLocation's walk, and Visible stays false until ShowButton sets it.
/// </summary>
public class ButtonDetails
{
    public ButtonDetails(GameObject button, Vector3 loc, int height, int sortOrder)
    {
        this.Button = button;
        this.PreferredLocation = loc;
        this.Visible = false;
        this.Height = height;
        this.SortOrder = sortOrder;
    }

    public GameObject Button { get; set; }
    public Vector3 PreferredLocation { get; set; }
    public bool Visible { get; set; }
    public int Height { get; set; }
    public int SortOrder { get; set; }
}
