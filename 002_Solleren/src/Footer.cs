/*
 * Runs the footer bar shown in each scene: KP/CP and fame readouts, the world name with a live
 * clock, a scrolling menu of scene buttons, a chat toggle, and a frame that marks where the
 * current quest leads. Start builds the scene table, hooks the list's snap callback, sets the
 * scroll limits and then starts InitFooter, which after a frame activates the current scene's
 * button and restores the saved scroll position. Model events wired in SubscribeModel feed the
 * readouts, the chat badge and the quest navigation frame. Update ticks once per second while
 * logged in to move the frame, refresh the clock and poll for news and one-line messages. Chat
 * lives in a web view whose id in urlId marks it open, and tasks stay suspended while it is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Solleren.IteratorTasks;
using static CommonDialogWindow;

using Solleren.TSS.Models;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models.Tasks;

public class Footer : GameEventDrivenBehavior
{
    /// <summary>
    /// Number of icons one press of the prev or next arrow moves the list by.
    /// </summary>
    private const int ViewIconNum = 5;
    private const int NORMAL      = 0;
    private const int SELECTED    = 1;
    private const float navigationScrollBtnOffset = 2f;

    [SerializeField] SpriteText kpText;
    [SerializeField] SpriteText cpText;
    [SerializeField] SpriteText fameText;
    [SerializeField] SpriteText worldInfoText;

    [SerializeField] UIScrollList menuList;
    [SerializeField] UIButton scrollPrevButton;
    [SerializeField] UIButton scrollNextButton;
    [SerializeField] UIStateToggleBtn chatButton;

    [SerializeField] GameObject chatNewInfo;
    [SerializeField] GameObject navigationFrame;

    int                 iconCount;
    /// <summary>
    /// Index of the item the list last snapped to, set in OnListSnapped; the arrow handlers step
    /// from it and UpdateNavigate compares against it.
    /// </summary>
    int                 currentItemIndex;

    /// <summary>
    /// Zero means no chat is open: OpenChat acts only when it is zero, and CloseChat sets it back
    /// to zero.
    /// </summary>
    int                 urlId;  //チャットで使用するURLのID
    UserModel           userModel;

    UIScrollList        scrollList;

    int                 scrollCount;    //コンテンツの総数

    int                 minScrollIndex; //左スクロールの限界数
    int                 maxScrollIndex; //右スクロールの限界数

    /// <summary>
    /// Static, so the last snapped index outlives this instance and the next Footer's InitFooter
    /// scrolls back to it; OnTitleButton resets it to 0.
    /// </summary>
    private static int footerBtnIndex { get; set; }

    //  シーン名からフッター選択情報へのインデックス
    List<SceneObject>       scenes;

    /// <summary>
    /// Computed once in Start, so UpdateWorldInfo does not measure text every second.
    /// </summary>
    String                  fitWorldName;		// 収まる　ワールド名

    /// <summary>
    /// Captures GameModel.Current when the component is constructed, while most methods read
    /// GameModel.Current afresh on each call.
    /// </summary>
    private GameModel Game = GameModel.Current;
    private float deltaTimeSum = 1; // 初回に実行するために1で初期化
    /// <summary>
    /// Navigation frame size when it sits on a menu button; the scroll-arrow size below is used
    /// when it sits on an arrow.
    /// </summary>
    private Vector2 navigationDefaultBtnSize = new Vector2(57,57);
    private Vector2 navigationScrollBtnSize = new Vector2(44,57);
    /// <summary>
    /// Maps level names to their button index in scrollList.sceneItems, so each SceneFooterIndex
    /// must match the item order in the list. The City entry sets no SceneFooterIndex and keeps the
    /// field's default. The Title entry's handler goes to WorldSwitching, not Title.
    /// </summary>
    private void InitFooterSceneInfo() {
        scenes = new List<SceneObject>(){
            new SceneObject() { 
                ApplicationLevelName = "City",
                SceneName            = Constants.SceneTitleTable["City"].Title,
                SceneRelatedFunction = OnCityButton
            },
            new SceneObject() { 
                SceneFooterIndex     = 1,
                ApplicationLevelName = "Map",
                SceneName            = Constants.SceneTitleTable["Map"].Title,
                SceneRelatedFunction = OnMapButton
            },
            new SceneObject() { 
                SceneFooterIndex     = 2,
                ApplicationLevelName = "Deck",
                SceneName            = Constants.SceneTitleTable["Deck"].Title,
                SceneRelatedFunction = OnDeckButton
            },
            new SceneObject() { 
                SceneFooterIndex     = 3,
                ApplicationLevelName = "Quest",
                SceneName            = Constants.SceneTitleTable["Quest"].Title,
                SceneRelatedFunction = OnQuestButton
            },
            new SceneObject() { 
                SceneFooterIndex     = 4,
                ApplicationLevelName = "Lot",
                SceneName            = Constants.SceneTitleTable["Lot"].Title,
                SceneRelatedFunction = OnLotButton
            },
            new SceneObject() { 
                SceneFooterIndex     = 5,
                ApplicationLevelName = "Union",
                SceneName            = Constants.SceneTitleTable["Union"].Title,
                SceneRelatedFunction = OnUnionButton
            },
            new SceneObject() { 
                SceneFooterIndex     = 6,
                ApplicationLevelName = "Duel",
                SceneName            = Constants.SceneTitleTable["Duel"].Title,
                SceneRelatedFunction = OnDuelButton
            },
            new SceneObject() { 
                SceneFooterIndex     = 7,
                ApplicationLevelName = "Dungeon",
                SceneName            = Constants.SceneTitleTable["Dungeon"].Title,
                SceneRelatedFunction = OnDungeonButton
            },
            new SceneObject() { 
                SceneFooterIndex     = 8,
                ApplicationLevelName = "WarInformation",
                SceneName            = Constants.SceneTitleTable["WarInformation"].Title,
                SceneRelatedFunction = OnWarButton
            },
            new SceneObject() { 
                SceneFooterIndex     = 9,
                ApplicationLevelName = "Alliance",
                SceneName            = Constants.SceneTitleTable["Alliance"].Title,
                SceneRelatedFunction = OnAllianceButton
            },
            new SceneObject() { 
                SceneFooterIndex     = 10,
                ApplicationLevelName = "Ranking",
                SceneName            = Constants.SceneTitleTable["Ranking"].Title,
                SceneRelatedFunction = OnRankingButton
            },
            new SceneObject() { 
                SceneFooterIndex     = 11,
                ApplicationLevelName = "Profile",
                SceneName            = Constants.SceneTitleTable["Profile"].Title,
                SceneRelatedFunction = OnProfileButton
            },
            new SceneObject() { 
                SceneFooterIndex     = 12,
                ApplicationLevelName = "Help",
                SceneName            = Constants.SceneTitleTable["Help"].Title,
                SceneRelatedFunction = OnHelpButton
            },
            new SceneObject() { 
                SceneFooterIndex     = 13,
                ApplicationLevelName = "Shop",
                SceneName            = Constants.SceneTitleTable["Shop"].Title,
                SceneRelatedFunction = OnShopButton
            },
            new SceneObject() { 
                SceneFooterIndex     = 14,
                ApplicationLevelName = "InGameNews",
                SceneName            = Constants.SceneTitleTable["InGameNews"].Title,
                SceneRelatedFunction = OnInGameNewsButton
            },
            new SceneObject() { 
                SceneFooterIndex     = 15,
                ApplicationLevelName = "Title",
                SceneName            = Constants.SceneTitleTable["Title"].Title,
                SceneRelatedFunction = OnTitleButton
            },
        };
    }

    /// <summary>
    /// Each handler is subscribed and then called at once with the current model values, so the
    /// footer shows correct data without waiting for the next change event.
    /// </summary>
    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        model.City.ResourceUpdated += UpdateFameText;
        model.City.RaiseUpdateResource();

        model.User.UserPointUpdated += OnUserPointUpdated;
        OnUserPointUpdated(model.User.UserPoint);

        model.User.NewOnlineMessageUpdated.Subscribe(CheckChatUpdate);
        CheckChatUpdate(model.User.IsNewOnlineMessage());

        model.User.KeyQuestUpdated += OnKeyQuestUpdated;
        model.User.QuestUpdated += OnQuestUpdated;
        // The key quest wins when present, and the flag tells QuestUpdated which kind it was
        // handed.
        QuestUpdated(model.User.KeyQuest ?? model.User.Quest, model.User.KeyQuest != null);
    }
    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        model.City.ResourceUpdated -= UpdateFameText;
        model.User.UserPointUpdated -= OnUserPointUpdated;
        model.User.NewOnlineMessageUpdated.Clear();

        model.User.KeyQuestUpdated -= OnKeyQuestUpdated;
        model.User.QuestUpdated -= OnQuestUpdated;
    }
    /// <summary>
    /// These two wrappers let both quest events share QuestUpdated while passing which event fired.
    /// </summary>
    private void OnKeyQuestUpdated(Quest q) { QuestUpdated(q, true); }
    private void OnQuestUpdated(Quest q) { QuestUpdated(q, false); }

    void Start() {
        userModel = GameModel.Current.User;
        
        var eSc = GameModel.Current.SceneChanger;
        // シーンでの画面解像度を調整する。
        eSc.AdjustScreen();
        
        // Fades the scene in unless the loaded level name is in the ignore list, where Find yields
        // null for a missing name.
        if (Constants.IgnoreDefaultFadeInSceneName.Find(x =>x == Application.loadedLevelName) == null ) {
            eSc.FadeIn();
        }
        InitFooterSceneInfo();
        // メッセージ受信を受け取る
        GameModel.Current.HookController.MessageReceived += HookReceived;
        // Pairs the hook subscription with its removal, registered through AddDisposable.
        AddDisposable(GameModel.Current.HookController, x => {
            x.MessageReceived -= HookReceived;
        });

        scrollList = menuList.GetComponent<UIScrollList>();
        scrollList.AddItemSnappedDelegate(OnListSnapped);
        scrollCount = scrollList.sceneItems.Length;

        // The arrows may snap only between 2 and scrollCount − 3; with 16 items, maxScrollIndex is
        // 16 − 5 + 2 = 13.
        minScrollIndex = 2;
        maxScrollIndex = scrollCount - 5 + 2;

        // The prev arrow starts disabled; OnListSnapped sets both arrows after each snap.
        scrollPrevButton.controlIsEnabled = false;
        Utility.SetActiveRecursively(navigationFrame, false);
        // The frame starts hidden and centred until SetNavigate gives it a target.
        navigationFrame.transform.localPosition = Vector3.zero;
        ResetButtonsState();
        // Kept after scenes and scrollList are assigned, because the quest callbacks wired in
        // SubscribeModel reach GetNavigateBtn, which reads both.
        SetGame(GameModel.Current);
        fitWorldName = getFitWorldName();
        StartCoroutine("InitFooter");
    }

    /// <summary>
    /// Runs once at the end of the first frame: marks the current scene's button ACTIVE, places the
    /// navigation frame, then turns on snapping and jumps to the saved footerBtnIndex with a time
    /// of 0.
    /// </summary>
    IEnumerator InitFooter ()
    {
        yield return new WaitForEndOfFrame();

        var scene = GetSceneObject(Application.loadedLevelName);
        // Levels missing from the scene table, such as WorldSwitching, get no highlighted button.
        if (scene.HasValue)
        {
            var btn = scrollList.GetItem(scene.Value.SceneFooterIndex);
            if(btn != null)
            {
                var item = btn.gameObject.GetComponent<UIListItem>();

                if(item.controlState != UIButton.CONTROL_STATE.ACTIVE)
                {
                    item.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
                }                
            }
        }

        UpdateNavigate();

        scrollList.snap = true;
        scrollList.ScrollToItem(footerBtnIndex, 0);
    }

    /// <summary>
    /// deltaTimeSum grows even while logged out, and subtracting 1 rather than zeroing keeps a
    /// one-second cadence. For example, 1.3 becomes 0.3 after a tick; a sum of 3.4 built up before
    /// login runs one tick per frame on three frames until it drops below 1.
    /// </summary>
    void Update() {
        deltaTimeSum += Time.deltaTime;
        if (!GameModel.Current.LoginInfo.IsLogin) return;
        if (deltaTimeSum < 1) return;
        deltaTimeSum -= 1;
        // Called every tick so the frame follows the list as it scrolls.
        UpdateNavigate();
        var now = Game.Now;
        UpdateWorldInfo(now);
        // The nullable time counts only when it has a value that is now due.
        if (Game.User.NextUpdateNewInfoTime is DateTime
        &&  Game.User.NextUpdateNewInfoTime.Value <= now)
        {
            CheckNewInfo();
        }
        if (Game.User.NextUpdateOnlineMessageTime is DateTime
        &&  Game.User.NextUpdateOnlineMessageTime.Value <= now) 
        {
            CheckOneLineMessage();
        }
    }

    public void CheckNewInfo()
    {
        GameModel.Current.CheckNewInfo();
    }

    /// <summary>
    /// The next poll time is cleared first so Update cannot start a second request while this one
    /// is in flight. On error it retries 60 seconds later; on success this callback does not set
    /// the time again and passes the server's ReloadTime to SetOneLineMessageId.
    /// </summary>
    public void CheckOneLineMessage() {
        Game.User.NextUpdateOnlineMessageTime = null;
        Game.StartTask(Game.Api.CheckOneLineMessageAsync(Game.User.MessageIdc)
        .OnComplete(t => {
            if (t.Error != null) {
                Game.User.NextUpdateOnlineMessageTime = Game.Now.AddSeconds(60);
                return;
            }
            var result = t.Result;
            Game.User.SetOneLineMessageId(result.MessageIdS, result.ReloadTime);
        }));
    }

    /// <summary>
    /// Returns null when no entry's ApplicationLevelName equals sceneName.
    /// </summary>
    SceneObject? GetSceneObject (string sceneName)
    {
        int index = scenes.FindIndex(scene => scene.ApplicationLevelName == sceneName);
        return index >= 0 ? scenes[index] : (SceneObject?)null;
    }

    //ボタンのステートをリセットする
    void ResetButtonsState()
    {
        // Enables every list item, skipping indexes where GetItem returns null.
        for (int i = 0; i < scrollCount; i++)
        {
            if(scrollList.GetItem(i) != null)
                scrollList.GetItem(i).gameObject.GetComponent<UIListItem>().controlIsEnabled = true;
        }
    }

    /// <summary>
    /// クエストが更新されたとき
    /// </summary>
    /// <param name="data">Data.</param>
    void QuestUpdated(Quest data, bool isKeyQuest)
    {
        // Stale events are dropped: a key-quest event when no key quest is set, or a normal quest
        // event while a key quest is active, so the key quest always drives the frame.
        if (isKeyQuest) {
            if (GameModel.Current.User.KeyQuest == null) return; // キークエストがかわった
        } else {
            if (GameModel.Current.User.KeyQuest != null) return; // いまキークエストをこなしてる最中
        }
        
        // No quest hides the frame, a completed quest points to the Quest button, and otherwise
        // the quest's own destination scene is used.
        if (data == null) {
            // もうクエストがセットされてない
            SetNavigate(null);
        } else if (data.IsComplete) {
            // クリアしたと思うのでクエスト画面へ
            SetNavigate("Quest");
        } else {
            // 次の遷移先を表示
            SetNavigate(data.NavigateSceneName);
        }
    }
    /// <summary>
    /// Returns null for a null or empty name, before the scene table is built, or when no entry
    /// matches.
    /// </summary>
    GameObject GetNavigateBtn(string sceneName) {
        GameObject navigateBtn = null;
        if (!String.IsNullOrEmpty(sceneName) && scenes != null) {
            foreach (var s in scenes) {
                if (s.ApplicationLevelName == sceneName) {
                    navigateBtn = scrollList.sceneItems[s.SceneFooterIndex];
                    break;
                }
            }
        }
        return navigateBtn;
    }
    GameObject navigateBtn;
    UIListItem navigateItem;
    /// <summary>
    /// Hides the frame first, so a null or unknown destination leaves it hidden; UpdateNavigate
    /// shows it again only when a button was found.
    /// </summary>
    void SetNavigate(string sceneName) {
        Utility.SetActiveRecursively(navigationFrame, false);
        navigateBtn = GetNavigateBtn(sceneName);
        navigateItem = navigateBtn != null ? navigateBtn.GetComponent<UIListItem>() : null;
        UpdateNavigate();
    }
    /// <summary>
    /// If the target button object is active, the frame is parented to it at 57×57. Otherwise it
    /// moves to the arrow that points toward the target at 44×57: with currentItemIndex 7 and a
    /// target at index 3 it goes on the prev arrow. Resetting the local position re-centres it on
    /// its new parent.
    /// </summary>
    void UpdateNavigate() {
        if (navigateBtn != null) {
            var sprite = navigationFrame.GetComponent<UISlicedSprite>();
            Vector2 size;
            if (Utility.IsActive(navigateBtn)) {
                navigationFrame.transform.parent = navigateBtn.transform;
                size = navigationDefaultBtnSize;
            } else {
                if (navigateItem.Index < currentItemIndex) {
                    navigationFrame.transform.parent = scrollPrevButton.transform;
                } else {
                    navigationFrame.transform.parent = scrollNextButton.transform;
                }
                size = navigationScrollBtnSize;
            }
            sprite.SetSize(size.x, size.y);
            navigationFrame.transform.localPosition = Vector3.zero;
            Utility.SetActiveRecursively(navigationFrame, true);
        }
    }

    /// <summary>
    /// スクロール終了時
    /// </summary>
    /// <param name="obj">Object.</param>
    void OnListSnapped(IUIObject obj)
    {
        // The cast assumes every snapped object is a UIListItem.
        var buttonItem = (UIListItem)obj;

        currentItemIndex = buttonItem.Index;

        //右スクロールの限界
        if(currentItemIndex >= maxScrollIndex)
        {
            scrollNextButton.controlIsEnabled = false;
        }
        else 
        {
            scrollNextButton.controlIsEnabled = true;
        }

        //左スクロールの限界
        if(currentItemIndex <= minScrollIndex)
        {
            scrollPrevButton.controlIsEnabled = false;
        }
        else 
        {
            scrollPrevButton.controlIsEnabled = true;
        }

        // Saved into the static index so the next scene's footer reopens at the same place.
        footerBtnIndex = scrollList.SnappedItem.Index;
    }

    void OnScrollPrevButton()
    {
        // Steps back five from the current index, which is first capped at the right limit, then
        // clamps to the left limit. With a limit of 13, index 13 goes to 8, and index 4 gives −1,
        // which is clamped to 2.
        int prevNum = Math.Min(currentItemIndex, maxScrollIndex) - ViewIconNum;
			
        if(prevNum < minScrollIndex)
        {
            prevNum = minScrollIndex;
        }

        scrollList.ScrollToItem(scrollList.GetItem(prevNum), 1);
    }

    void OnScrollNextButton()
    {
        // Steps forward five from the current index, which is first raised to the left limit, then
        // clamps to the right limit. Index 2 goes to 7, and index 10 with a limit of 13 gives 15,
        // which is clamped to 13.
        int backNum = Math.Max(currentItemIndex, minScrollIndex) + ViewIconNum;	

        if(backNum > maxScrollIndex)
        {
            backNum = maxScrollIndex;
        }

        scrollList.ScrollToItem(scrollList.GetItem(backNum), 1);
    }

    /// <summary>
    /// ステータスデータ　fame
    /// </summary>
    /// <param name="resource"></param>
    void UpdateFameText(ResourceStatus resource)
    {
        // A null resource leaves the old text in place.
        if(resource == null) return;

        // If the values are fractional, the Int32 casts truncate them toward zero, so 12.7 shows
        // as 12.
        fameText.Text = ((Int32)resource.Fame.Current) + "/" + ((Int32)resource.Fame.Total);
    }

    void OnUserPointUpdated(UserPoint userPoint)
    {
        if (userPoint == null)
        {
            return;
        }

        kpText.Text = userPoint.Kp.ToString();
        cpText.Text = userPoint.Cp.ToString();
    }

    void UpdateWorldInfo(DateTime now)
    {
        // Redrawn each second with the name fitted in Start and the time as month/day and 24-hour
        // clock.
        worldInfoText.Text = "[#29191e]" + fitWorldName + "  " + now.ToString("MM/dd HH:mm:ss");
    }
    
    //	収まる　ワールド名　を得る
    string getFitWorldName() {
        string fit = GameModel.Current.World.WorldName;
        float max = worldInfoText.GetWidth(TermDefinition.Instance.WorldNameMaxLengthSample) + 2.0f;	// ちょっと伸ばしておく
        if(worldInfoText.GetWidth( fit ) <= max)  return fit;
        while (worldInfoText.GetWidth( fit + "..." ) > max) {
            fit = fit.Substring( 0, fit.Length-1 );
        }
        return fit + "...";
    }

    /// <summary>
    /// 新着メッセージが来たかどうか
    /// </summary>
    /// <param name="isNew">If set to <c>true</c> is new.</param>
    void CheckChatUpdate(bool isNew)
    {
        // Shows or hides the new-message badge; OpenChat also hides it.
        Utility.SetActiveRecursively(chatNewInfo, isNew);
    }

    void OnChatButton()
    {
        // Dispatches on the value ToggleState returns: 0 opens the chat, 1 closes it, and any
        // other value does nothing.
        var state = chatButton.ToggleState();
        switch (state)
        {
            case 0:
                //チャットを開く
                OpenChat();
                break;
            case 1:
                //チャットを閉じる
                CloseChat();
                break;
            default:
                break;
        }
    }

// Chatやってる場合にオンライン人数が更新されないため pendingされている情報をチェックする
    public bool IsChatOpen { get; private set; }

//	フッターのボタンでチャットを開く
    public void OpenChat(string defaultMessage)
    {
        if (urlId == 0)
        {
            IsChatOpen = true;
            var url = GameModel.Current.HtmlBaseURL + "/alliance/chat.php?TSSID=" + userModel.TssID;
            if(!string.IsNullOrEmpty(defaultMessage))
            {
                url += "&message=" + defaultMessage;
            }

            chatButton.SetToggleState(1);

            //チャット起動
            urlId = GameModel.Current.WebViewController.Open(url);
            Utility.SetActiveRecursively(chatNewInfo, false);

            Game.User.UpdateOnlineMessageClient();
            GameModel.Current.SuspendTasks();
        }
    }

    public void OpenChat()
    {
        OpenChat(null);
    }

    /// <summary>
    /// Does nothing when no chat is open; otherwise it undoes OpenChat's toggle, web view, task
    /// suspension and IsChatOpen.
    /// </summary>
    public void CloseChat()
    {
        if(urlId != 0)
        {
            chatButton.SetToggleState(0);

            //チャット終了
            GameModel.Current.WebViewController.Close(urlId);
            urlId = 0;
            GameModel.Current.ResumeTasks();
            IsChatOpen = false;
        }
    }

    /// <summary>
    /// Lets a chat page that closes itself reset the footer state; other hook names or values are
    /// ignored.
    /// </summary>
    void HookReceived(string _HookMethodName, string _value)
    {
        if (_HookMethodName == "WebViewClose" && _value == "chat")
        {
            CloseChat();
        }
    }

    /// <summary>
    /// Each scene button closes any open web view before changing scene, so no page is left over
    /// the new scene.
    /// </summary>
    void OnCityButton()
    {
        GameModel.Current.WebViewController.Close();
        GameModel.Current.SceneChanger.Change("City");
    }

    void OnMapButton()
    {
        GameModel.Current.WebViewController.Close();
        GameModel.Current.SceneChanger.Change("Map");
    }

    void OnDeckButton()
    {
        GameModel.Current.WebViewController.Close();
        GameModel.Current.SceneChanger.Change("Deck");
    }
    
    void OnUnionButton()
    {
        GameModel.Current.WebViewController.Close();
        GameModel.Current.SceneChanger.Change("Union");
    }
    
    void OnDungeonButton()
    {
        GameModel.Current.WebViewController.Close();
        GameModel.Current.SceneChanger.Change("Dungeon");
    }
    
    void OnDuelButton()
    {
        GameModel.Current.WebViewController.Close();
		string targetScene = "Duel";
        // The tutorial always uses Duel; otherwise a league duel takes priority over a chain duel,
        // and with neither the target stays Duel.
        if (GameModel.Current.User.IsTutorial) {
			//	そのまま
        } else if (GameModel.Current.User.IsHoldLeagueDuel)  {
            targetScene = "LeagueDuel";
		} else if (GameModel.Current.User.IsHoldChainDuel) {
			targetScene = "ChainDuel";
		}
        GameModel.Current.SceneChanger.Change(targetScene);
    }
    
    void OnAllianceButton()
    {
        GameModel.Current.WebViewController.Close();

        // 通常通り連盟ページに切り替える
        GameModel.Current.HtmlData.SelectAllianceId = null;
        GameModel.Current.SceneChanger.Change("Alliance");
    }
    
    void OnLotButton()
    {
        GameModel.Current.WebViewController.Close();
        GameModel.Current.SceneChanger.Change("Lot");
    }
    
    void OnQuestButton()
    {
        GameModel.Current.WebViewController.Close();
        GameModel.Current.SceneChanger.Change("Quest");
    }
    
    void OnRankingButton()
    {
        GameModel.Current.WebViewController.Close();
        GameModel.Current.SceneChanger.Change("Ranking");
    }
    
    void OnProfileButton()
    {
        GameModel.Current.WebViewController.Close();
        GameModel.Current.SceneChanger.Change("Profile");
    }
    
    void OnHelpButton()
    {
        GameModel.Current.WebViewController.Close();
        GameModel.Current.SceneChanger.Change("Help");
    }
    
    void OnShopButton()
    {
        GameModel.Current.WebViewController.Close();
        GameModel.Current.SceneChanger.Change("Shop");
    }
    
    void OnInGameNewsButton()
    {
        GameModel.Current.WebViewController.Close();
        GameModel.Current.SceneChanger.Change("InGameNews");
    }
    
    void OnTitleButton()
    {
        // Resets the saved scroll index so the next footer starts from the list's first item.
        footerBtnIndex = 0;

        GameModel.Current.WebViewController.Close();
        GameModel.Current.SceneChanger.Change("WorldSwitching");
    }
    
    void OnWarButton()
    {
        // During the tutorial only an OK dialog appears, and no web view is closed and no scene
        // changes.
        if(GameModel.Current.User.IsTutorial) {
            GameModel.Current.ShowDialog(
                TermDefinition.Instance.WarInTutorialMessage,
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Ok, f => GameModel.Current.CloseDialog()
                ),
                null
            );
            return;
        }

        GameModel.Current.WebViewController.Close();
        // Tasks are resumed when the scheduler is suspended, as OpenChat leaves it, before the
        // transition task is started on it.
        if(GameModel.Current.Scheduler.IsSuspend)
        {
            GameModel.Current.ResumeTasks();
        }

        GameModel.Current.StartTask(
            GameModel.Current.Api.GetTransitionFromWarFooterAsync()
            .OnComplete(t => {
                // The server decides between the strife and war screens, and any error falls back
                // to WarInformation so the button still leads somewhere.
                if (t.Error == null) {
                    var nextScene = t.Result.IsTransitionStrife ?
                        "StrifeInformation" :
                        "WarInformation";
                    GameModel.Current.SceneChanger.Change(nextScene);
                }
                else {
                    GameModel.Current.SceneChanger.Change("WarInformation");
                }
            })
        );
    }
}
