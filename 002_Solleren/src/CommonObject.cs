/*
 * Sets up the shared scene services on GameModel.Current and runs their per-frame work. Awake
 * registers this object as common object, dialog manager, task scheduler, updater and data path,
 * may spawn debug helpers and run mock initializers, and subscribes to native hook messages.
 * Update then runs the interval callbacks, dialog updates, Android back-key handling and the
 * scheduler timeout check, in that order, and OnDisable clears the common object, scheduler and
 * dialog manager again. The rest opens a web view behind a close panel and the not-enough-CP
 * popup, and handles app pause and resume: it hides the web view, stops the KPI session and may
 * send a receipt, and on resume it syncs again or follows a push notification.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS;
using Solleren.TSS.Views;
using Assets.Scripts.Common;

public class CommonObject : EventDrivenBehavior, IUpdater, ICommonObject
{
    [SerializeField]
    private UnityEngine.Camera FooterCamera;
    [SerializeField]
    private GameObject FooterPrefab;
    [SerializeField]
    private Vector3 FooterPosition = new Vector3(0.0f, -130.00f, 150.0f);
    /// <summary>
    /// Created on the first OpenWithWebViewClosePanel call and kept afterwards; until then it is
    /// null, which HookReceived checks for.
    /// </summary>
    private UIPanel webViewClosePanel;
    private ShopNotEnoughCPPopupWindow shopNotEnoughCPPopupWindow;
    [SerializeField]
    private GameObject debugDisplayPrefab;
    /// <summary>
    /// Created by InitTask during Awake; UpdateTask uses it every frame, so Update relies on Awake
    /// having run first.
    /// </summary>
    private CoroutineTaskScheduler _scheduler;

    /// <summary>
    /// True only on the two web player platforms; Awake uses it to turn the storage cache off
    /// there.
    /// </summary>
    private static bool IsWeb {
        get {
            switch (Application.platform)
            {
            case RuntimePlatform.OSXWebPlayer:
            case RuntimePlatform.WindowsWebPlayer:
                return true;
            }

            return false;
        }
    }


    private void Awake()
    {
        GetComponent<TermDefinition>().Initialize();
        GetComponent<WebHookController>().Initialize();
        var gameModel = GameModel.Current;
        gameModel.IsStorageCacheUsed = !IsWeb;

        IGameModelInitializer gameInit = gameModel;
        gameInit.SetCommonObject(this);
        gameInit.SetDialogManager(DialogManager.Instance);
        // InitTask creates the scheduler and registers it on the model, so scheduled tasks run as
        // coroutines of this behaviour.
        InitTask();
        gameInit.SetUpdater(this);
        gameInit.SetDataPath(Application.temporaryCachePath);

        var soundManager = "SoundManager";
        // Debug builds only: both names are checked because Instantiate names a prefab copy with a
        // "(Clone)" suffix, so an existing copy also prevents a second one.
        if (UnityEngine.Debug.isDebugBuild &&
            GameObject.Find(soundManager) == null && GameObject.Find(soundManager + "(Clone)") == null) {
            var path = "Assets/Prefabs/Common/SoundManager.prefab";
            var soundPrefab = Resources.LoadAssetAtPath(path, typeof(GameObject));
            Instantiate(soundPrefab);
        }

        // Mocks run only while the model is not yet initialized and the inspector list is
        // non-empty. AssetMockInitializer always runs first, and Load removes each factory from
        // the static table after use, so every initializer runs at most once and a listed
        // "AssetMockInitializer" is then skipped.
        if (!gameModel.IsInitialized && mockInitializerClassNames.Count != 0) {
            Load("AssetMockInitializer");
            foreach (var className in mockInitializerClassNames) {
                Load(className);
            }
        }

        if (UnityEngine.Debug.isDebugBuild && debugDisplayPrefab != null) {
            var debugObj = Instantiate(debugDisplayPrefab) as GameObject;
            SetDebugObjectPosition(debugObj);
        }

        GameModel.Current.HookController.MessageReceived += HookReceived;

        // Gives the base class the matching unsubscribe action, so the handler added above can be
        // taken off HookController.
        AddDisposable(GameModel.Current.HookController,
                      x => x.MessageReceived -= HookReceived);

        // Set last, so a later Awake on another instance finds it true and skips the mock
        // initializers.
        gameModel.IsInitialized = true;
    }

    /// <summary>
    /// Casts each array element to string; a non-string element throws, and HookReceived catches
    /// that and ends the indicator.
    /// </summary>
    private List<string>JsonToStringList(LitJson.Solleren.JsonData json)
    {
        List<string> ret = new List<string>();
        for (int i = 0 ; i < json.Count ; ++i) {
            ret.Add((string)json[i]);
        }
        return ret;
    }

    /// <summary>
    /// Dispatches a native hook by method name; names not listed below are ignored.
    /// </summary>
    private void HookReceived(string _HookMethodName, string _value)
    {
        switch(_HookMethodName)
        {
        // Ignored when not logged in. The value must be JSON with "data" and "signatures" arrays
        // of equal, non-zero length: 2 and 2 starts the Google Play charge, while 2 and 1, 0 and
        // 0, or bad JSON only end the indicator.
        case "AndroidPurchaseSignData":
            if(!GameModel.Current.LoginInfo.IsLogin) {
                break;
            }
            try {
                var data = LitJson.Solleren.JsonMapper.ToObject(_value);
                List<string> datas = JsonToStringList(data["data"]);
                List<string> signatures = JsonToStringList(data["signatures"]);
                if (datas.Count == signatures.Count && datas.Count > 0) {
                    GameModel.Current.CpCharger.ChargeCpForGooglePlay(datas, signatures);
                } else {
                    GameModel.Current.IndicatorController.EndIndicator();
                }
            } catch {
                GameModel.Current.IndicatorController.EndIndicator();
            }
            break;
        case "AndroidItemAlreadyOwned":
            GameModel.Current.ShowOkDialog(TermDefinition.Instance.MoveConfirmPayment);
            break;
        case "AndroidDialogCallBack":
            // Only the answer "yes" returns to Title; the scene history is cleared first.
            if(GameModel.Current.LoginInfo.IsLogin && _value == "yes"){
                GameModel.Current.SceneChanger.Clear();
                GameModel.Current.SceneChanger.Change("Title");
            }
            break;
        case "WebViewLoadError":
            if(webViewClosePanel != null) {
                webViewClosePanel.GetComponent<WebViewClosePanel>().LockPanel();
            }
            break;
        case "AndroidIABv3NotUsable":
            GameModel.Current.ShowOkDialog(TermDefinition.Instance.NoticeIABv3NotUsableInfo);
            break;
        }
    }

    /// <summary>
    /// Prefers GUICamera and falls back to MainCamera, then places the object 2 units further along
    /// world z than that camera. If neither camera is found, the object keeps its spawned position
    /// and layer.
    /// </summary>
    private void SetDebugObjectPosition(GameObject debugObj)
    {
        //デバッグオブジェクトはGUIレイヤーのカメラ直前に配置する
        GameObject target = null;
        target = GameObject.Find("GUICamera");
        if (target == null) {
            target = GameObject.Find("MainCamera");
        }
        if (target != null) {
            debugObj.gameObject.layer = LayerMask.NameToLayer("GUI");
            var pos = target.transform.position;
            debugObj.transform.position = new Vector3(pos.x, pos.y, pos.z + 2.0f);
        }
    }

    private void Start()
    {
        // With a FooterCamera the footer becomes its child at FooterPosition in local space;
        // without one it is spawned at FooterPosition in world space.
        if (FooterPrefab != null) {
            if (FooterCamera != null) {
                GameObject footer = Instantiate(FooterPrefab) as GameObject;
                footer.transform.parent = FooterCamera.transform;
                footer.transform.localPosition = FooterPosition;
            } else {
                Instantiate(FooterPrefab, FooterPosition, Quaternion.identity);
            }
        }

        ((IGameModelInitializer)GameModel.Current).SetCommonObject(this);
        ((IGameModelInitializer)GameModel.Current).SetDialogManager(DialogManager.Instance);

        // The tutorial state is refreshed only when a user exists and is logged in.
        if (GameModel.Current.User != null && GameModel.Current.LoginInfo.IsLogin) {
            GameModel.Current.User.UpdateTutorialCompleted();
        }
    }

    private void OnDisable() {
        ((IGameModelInitializer)GameModel.Current).SetCommonObject(null);
        ((IGameModelInitializer)GameModel.Current).SetTaskScheduler(null);
        ((IGameModelInitializer)GameModel.Current).SetDialogManager(null);
        DialogManager.ClearInstance();
    }

    /// <summary>
    /// Explicit IUpdater implementation; the returned handle removes the callback when disposed.
    /// </summary>
    IDisposable IUpdater.RegisterIntervalUpdate(int interval, Action update)
    {
        return RegisiterIntervalUpdate(interval, update);
    }

    /// <summary>
    /// One interval callback: Interval is the period in frames, and Current counts the frames since
    /// the callback last ran.
    /// </summary>
    class UpdateCondition
    {
        public int Interval;
        public int Current;
        public Action Update;
    }

    private List<UpdateCondition> updates = new List<UpdateCondition>();
    private void Update()
    {
        UpdaterUpdate();

        DialogManager.Instance.UpdateDialog();

        CheckEscapeGame();

        UpdateTask();
    }

    /// <summary>
    /// Runs only on Android, on Escape key-up and outside a fade-out. The checks go in order:
    /// tutorial does nothing; Title shows the exit dialog; an open web view first closes the chat,
    /// then goes back a page; logged out outside Option and WorldSelection does nothing. Otherwise
    /// the scene's own OnEscaped handler is tried, then SceneChanger.Back, and only if both fail is
    /// the return-to-title dialog shown.
    /// </summary>
    private void CheckEscapeGame()
    {
        if(Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape) == true && GameModel.Current.SceneChanger.IsFadeOut == false){
            //チュートリアル中は抜ける。
            if(GameModel.Current.LoginInfo.IsLogin && GameModel.Current.User != null && GameModel.Current.User.IsTutorial){
                return;
            }

            //タイトル画面は終了ダイアログ表示
            if(Application.loadedLevelName == "Title"){
                GameModel.Current.WebViewController.ShowGameExitDialog(TermDefinition.Instance.GameEscapeDialogTitle, 
                                                                TermDefinition.Instance.GameEscapeDialogMessage,
                                                                TermDefinition.Instance.Accept,TermDefinition.Instance.Decline);
                return;
            }

            //WebView表示中
            if(GameModel.Current.WebViewController.IsOpenWebPage){
                //チャットが開いていたら閉じる
                GameObject footerObj = GameObject.Find("Footer(Clone)");
                Footer footer = footerObj != null ? footerObj.GetComponent<Footer>() : null;
                if(footer != null && footer.IsChatOpen){
                    footer.CloseChat();
                    return;
                }
                
                //Web画面が表示されているなら、画面を戻る。
                if(GameModel.Current.WebViewController.WebViewGoBack()){
                    return;
                }
            //ログインしていない、かつオプション・ワールド選択画面ではない...
            }else if(!GameModel.Current.LoginInfo.IsLogin && Application.loadedLevelName != "Option" && Application.loadedLevelName != "WorldSelection") {
                return;
            }

            //各画面で定義された動作がなく、前の画面にも戻れないならタイトルへ戻るダイアログを表示
            if(!GameModel.Current.OnEscaped() && !GameModel.Current.SceneChanger.Back()){
                GameModel.Current.WebViewController.ShowReturnTitleDialog(TermDefinition.Instance.ReturnTitleDialogTitle, 
                                                                TermDefinition.Instance.ReturnTitleDialogMessage,
                                                                TermDefinition.Instance.Accept,TermDefinition.Instance.Decline);
            }
        }
    }

    /// <summary>
    /// WebViewをWebViewClosePanel経由で開くメソッド
    /// </summary>
    /// <param name="url">URL.</param>
    /// <param name="closeCallBack">Close callback.</param>
    public void OpenWithWebViewClosePanel(string url, Action closeCallBack)
    {
        // Order: prepare the panel with its close button shown, close any web page already open,
        // bring the panel in, then open the new URL.
        WebViewClosePanelInitialize(closeCallBack, true);
        GameModel.Current.WebViewController.Close();
        webViewClosePanel.BringIn();
        GameModel.Current.WebViewController.Open(url);
    }

    /// <summary>
    /// WebViewClosePanelオブジェクトが存在しない場合は生成し、
    /// 必要な初期化処理を行うメソッド
    /// </summary>
    /// <param name="closeCallBack">Webが閉じられた時に呼び出されるコールバック</param>
    /// <param name="enablesCloseButton">WebView表示時に閉じるボタンを表示するか</param> 
    private void WebViewClosePanelInitialize( Action closeCallBack, bool enablesCloseButton )
    {
        if ( webViewClosePanel == null ) {
            var original = Resources.Load("Common/Prefabs/WebViewClosePanel");
            var webViewClosePanelObj = Instantiate(original) as GameObject;
            webViewClosePanel = webViewClosePanelObj.GetComponent<UIPanel>();
        }
        WebViewClosePanel wvcp = webViewClosePanel.gameObject.GetComponent<WebViewClosePanel>();
        wvcp.SetCloseButtonActive( enablesCloseButton );
        wvcp.SetCloseCallback( closeCallBack );
        // Without a close button, a collider tap that closes the web view must also hide the
        // panel, so a one-shot Closed handler is added.
        if ( enablesCloseButton == false ) {
            SetOnWebViewColliderCloseAction();
        }
    }

    /// <summary>
    /// WebViewコライダーのタップ(コライダー範囲外タップ処理)でWebが閉じられた時に
    /// 次回以降の動線からWebViewClosePanelを非表示にするイベントを追加するメソッド
    /// </summary>
    private void SetOnWebViewColliderCloseAction()
    {
        GameModel.Current.WebViewController.Closed += OnWebViewColliderClose;
    }

     /// <summary>
    /// WebViewコライダーのタップ(コライダー範囲外タップ処理)でWebView表示時に
    /// WebViewClosePanelが非表示になるイベントにバインドするメソッド
    /// </summary>
    private void OnWebViewColliderClose()
    {
        // Hides the panel, then unsubscribes itself, so each registration fires at most once.
        Utility.SetActive( webViewClosePanel.gameObject, false );
        GameModel.Current.WebViewController.Closed -= OnWebViewColliderClose;
    }

    public void OpenShopNotEnoughCPPopupWindow(int price)
    {
        // The popup is created on first use and reused after that; each call shows it again with
        // the new price.
        if (shopNotEnoughCPPopupWindow == null) {
            var original = Resources.Load("Common/Prefabs/ShopNotEnoughCPPopupWindow");
            var obj = (GameObject)Instantiate(original);
            shopNotEnoughCPPopupWindow = obj.GetComponent<ShopNotEnoughCPPopupWindow>();
        }
        shopNotEnoughCPPopupWindow.Show(price);
    }
    private void InitTask()
    {
        _scheduler = new CoroutineTaskScheduler(StartCoroutine);
        ((IGameModelInitializer)GameModel.Current).SetTaskScheduler(_scheduler);
    }

    private void UpdateTask()
    {
        _scheduler.CheckShutdownTimeout();
    }

    /// <summary>
    /// Iterates over a copy, so callbacks may register or dispose entries safely; an entry disposed
    /// during the loop can still run this frame. A callback runs when Current reaches Interval, and
    /// Current is then reset to 0 and incremented to 1. With Interval 3 it first runs on frame 4,
    /// then on frames 7, 10 and so on; with Interval 0 it runs every frame.
    /// </summary>
    private void UpdaterUpdate()
    {
        foreach(var update in updates.ToArray()){
            if(update.Interval <= update.Current){
                update.Current = 0;
                update.Update();
            }
            update.Current++;
        }
    }

    /// <summary>
    /// The disposer removes this exact condition; disposing again finds nothing and has no effect.
    /// </summary>
    private IDisposable RegisiterIntervalUpdate(int interval, Action update)
    {
        var cond = new UpdateCondition(){ Interval = interval, Update = update};
        updates.Add(cond);
        return new ActionDisposer(()=>{
            updates.Remove(cond);
        });
    }

    [SerializeField]
    List<string> mockInitializerClassNames;

    /// <summary>
    /// Static table of factories keyed by class name; Load removes entries as they are used, so the
    /// table shrinks for the whole process.
    /// </summary>
    static readonly Dictionary<string, Func<IMockInitializer>> MockInitializers = new Dictionary<string, Func<IMockInitializer>>{
        {"MapMockInitializer",              ()=>new MapMockInitializer()},
        {"WarMapMockInitializer",           ()=>new WarMapMockInitializer()},
        {"CityMockInitializer",             ()=>new CityMockInitializer()},
        {"CardMockInitializer",             ()=>new CardMockInitializer()},
        {"WorldSelectionMockInitializer",   ()=>new WorldSelectionMockInitializer()},
        {"DungeonMockInitializer",          ()=>new DungeonMockInitializer()},
        {"DuelMockInitializer" ,            ()=>new DuelMockInitializer()},
        {"AssetMockInitializer",            ()=>new AssetMockInitializer()},
        {"ChargeCPMockInitializer",         ()=>new ChargeCPMockInitializer()},
        {"NoticeUpdateMockInitializer",     ()=>new NoticeUpdateMockInitializer()},
        {"ShopMockInitializer",             ()=>new ShopMockInitializer()},
        {"TakeOverMockInitializer",         ()=>new TakeOverMockInitializer()},
        {"TitleMockInitializer",            ()=>new TitleMockInitializer()},
        {"OfferMockInitializer",            ()=>new OfferMockInitializer()},
        {"MedalPrizeMockInitializer",       ()=>new MedalPrizeMockInitializer()},
        {"WarMockInitializer",              ()=>new WarMockInitializer()},
        {"LotMockInitializer",              ()=>new LotMockInitializer()},
        {"PresentBoxMockInitializer",       ()=>new PresentBoxMockInitializer()},
        {"ReportMockInitializer",           ()=>new ReportMockInitializer()},
        {"StrifeMockInitializer",           ()=>new StrifeMockInitializer()},
        {"BaseCaptureMockInitializer",      ()=>new BaseCaptureMockInitializer()},
    };

    /// <summary>
    /// Unknown names and names already used are ignored.
    /// </summary>
    private void Load(string name)
    {
        Func<IMockInitializer> maker;
        if(MockInitializers.TryGetValue(name, out maker) && maker != null){
            var ini = maker();
            MockInitializers.Remove(name);
            ini.InitializeMock();
        }
    }

    void OnApplicationQuit()
    {
        GameModel.Current.KpiDriver.StopSession();
    }

    /// <summary>
    /// On pause it saves and hides the web view state, clears the push notification, stops the KPI
    /// session and sends the receipt if an ApKey is set. On resume it restarts the session,
    /// restores the saved web view state and then either follows a push notification or
    /// synchronizes.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        CustomDebug.Log ("OnApplicationPause:" + pause);
        if (pause) {
            //反映のズレがあると(ボタンなど)操作できない表示が見えてしまうため反映
            GameModel.Current.WebViewController.IsPrevActive = GameModel.Current.WebViewController.IsActive;
            GameModel.Current.WebViewController.SetWebViewActive(false);
            GameModel.Current.IsAppActive = false;
            GameModel.Current.PushNotification.Clear();
            GameModel.Current.KpiDriver.StopSession();

            if (!string.IsNullOrEmpty (GameModel.Current.ApInfo.ApKey)) {
                Task task = new Task (GameModel.Current.ApInfo.SendReceiptToSollerenPlay());
                GameModel.Current.StartTask (task);
            }

        } else {
            GameModel.Current.KpiDriver.StartSession();
            bool prev = GameModel.Current.WebViewController.IsPrevActive;
            GameModel.Current.WebViewController.SetWebViewActive (true);
            GameModel.Current.WebViewController.SetWebViewActive (prev);

            int worldId;
            string sceneName;
            // The push target is read before Clear, which discards it.
            bool isPushNotification = GameModel.Current.PushNotification.GetStartWorldAndScene (out worldId, out sceneName);
            GameModel.Current.PushNotification.Clear();
            CustomDebug.Log ("_IsLogin():" + _IsLogin ());
            if (_IsLogin ()) {
                CustomDebug.Log ("isPushNotification:" + isPushNotification);
                if (isPushNotification) {
                    OnPushNotificationResume (worldId, sceneName);

                } else {
                    // Without a push target it synchronizes, and on the Map scene it reloads the
                    // map only after the sync finishes without an error.
                    GameModel.Current.User.IsKeyQuestBalloonShowed = false;
                    Task task = GameModel.Current.Synchronize ();
                    if (GameModel.Current.GetCurrentSceneName () == "Map") {
                        task.OnComplete (t => {
                            if (t.Error == null) {
                                GameModel.Current.WorldMap.GetMap (false);
                            }
                        });
                    }
                    GameModel.Current.StartTask (task);
                }
            }

            GameModel.Current.IsAppActive = true;
        }
    }

    /// <summary>
    /// Counts as logged in only while the login flag is set and a scheduler exists that is neither
    /// shutting down nor suspended.
    /// </summary>
    private bool _IsLogin()
    {
        return GameModel.Current.LoginInfo.IsLogin && GameModel.Current.Scheduler != null && !GameModel.Current.Scheduler.IsShuttingDown && !GameModel.Current.Scheduler.IsSuspend;
    }

    /// <summary>
    /// A worldId of 0 means there is no target. The same world changes the scene directly; for
    /// another world, a missing world list ends the indicator and stops. A found world is switched
    /// to and then its scene opened, falling back to Title on a switch error or an unknown world.
    /// </summary>
    void OnPushNotificationResume(int worldId, string sceneName)
    {
        if (worldId == 0) {
            return;
        }
        if (worldId != GameModel.Current.World.WorldId) {
            GameModel.Current.IndicatorController.BeginIndicator();
            if (GameModel.Current.GameWorlds == null) {
                // The indicator has already been started here, so it is ended before this return.
                GameModel.Current.IndicatorController.EndIndicator();
                return;
            }
            var world = GameModel.Current.GameWorlds.Find(x=>x.WorldId ==worldId);
            if (world != null) {
                GameModel.Current.SwitchWorld (world).OnComplete (t => {
                    if (t.Error == null) {
                        GameModel.Current.SceneChanger.Change (sceneName);
                    } else {
                        GameModel.Current.SceneChanger.Change ("Title");
                    }
                } );				
            }else{
                GameModel.Current.SceneChanger.Change("Title");	
            }
        } else {
            GameModel.Current.SceneChanger.Change(sceneName);
        }
    }
}
