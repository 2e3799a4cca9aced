/*
 * Shows web pages over the game through one UniWebView component and turns the URLs those pages
 * load into game actions. Open and ClearWebCache create the view on demand through CreateInstance,
 * which subscribes the load, message and close callbacks. OnLoadBegin wraps each loading URL in a
 * UniWebViewMessage, skips it when it matches the last hooked URL, and otherwise passes its
 * arguments to HookURL. HookURL calls the handler for each known key present, and each handler
 * either updates GameModel.Current, changes scene, or forwards a name and value to the
 * HookController through OnReceived. Close hides and destroys the component and raises Closed.
 * latestHookUrl is the shared state that blocks repeated hooks, and SetWebViewActive(true) clears
 * it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IPhoneWebViewController : MonoBehaviour, Solleren.TSS.Models.IWebViewController
{
    /// <summary>
    /// Raised from OnLoadComplete only when a load succeeds while no dialog is shown.
    /// </summary>
    public event Action Opened;

    /// <summary>
    /// Raised by every call to Close, even when no view exists.
    /// </summary>
    public event Action Closed;

    /// <summary>
    /// Close() passes this value to Close(int), which never reads its argument, so any id closes
    /// the current view.
    /// </summary>
    private const int AllClose = -1;

    /// <summary>
    /// The single view this controller drives. It is null until CreateInstance runs, and Close or
    /// OnWebViewShouldClose set it back to null, so the next Open builds a fresh one.
    /// </summary>
    private UniWebView uniWebView;

    /// <summary>
    /// Starts true before any view exists. Only Open and SetWebViewActive change it.
    /// </summary>
    private bool _isActive = true;
    private bool _isPrevActive = true;

    /// <summary>
    /// The bottom inset is maxHeight - h. Open(path) uses h = 260, which gives a bottom inset of
    /// 60. An h above 320 gives a negative inset value.
    /// </summary>
    private int maxHeight = 320;

    /// <summary>
    /// Raw URL of the last load passed to HookURL. DontHook compares against it, and
    /// SetWebViewActive(true) resets it to empty.
    /// </summary>
    private string latestHookUrl = String.Empty;

    /// <summary>
    /// True only when a view exists and Utility.IsActive reports its GameObject as active.
    /// </summary>
    public bool IsOpenWebPage
    {
        get
        {
            return uniWebView != null && Utility.IsActive(uniWebView.gameObject);
        }
    }

    public bool IsActive
    {
        get
        {
            return _isActive;
        }
        private set
        {
            _isActive = value;
        }
    }

    /// <summary>
    /// Stored here for callers. Nothing in this class reads it.
    /// </summary>
    public bool IsPrevActive
    {
        get
        {
            return _isPrevActive;
        }
        set
        {
            _isPrevActive = value;
        }
    }

    /// <summary>
    /// Builds a hidden view first if none exists, because the clean calls need an instance. That
    /// view then stays for later Open calls.
    /// </summary>
    public void ClearWebCache()
    {
        if (uniWebView == null)
        {
            CreateInstance();
        }
        uniWebView.CleanCache();
        uniWebView.CleanCookie(null);
    }

    /// <summary>
    /// Uses the defaults: not full screen, height 260, no button text.
    /// </summary>
    public int Open(string path)
    {
        return Open(path, false, 260, null);
    }

    /// <summary>
    /// Only h affects layout here. isFullScreen and buttonText are not read.
    /// </summary>
    public int Open(string path, bool isFullScreen, int h, string buttonText)
    {
        if (uniWebView == null)
        {
            CreateInstance();
        }
        IsActive = true;
        // The view is shown before loading starts. OnLoadComplete calls Show again on success, or
        // hides the view if a dialog is up.
        uniWebView.Show();
        uniWebView.insets = new UniWebViewEdgeInsets(0, 0, maxHeight - h, 0);
        uniWebView.url = path;
        uniWebView.Load();
        // Returns the component's instance id. Close(int) does not compare against it.
        return uniWebView.GetInstanceID();
    }

    /// <summary>
    /// Called when each page load starts. It builds a message from the loading URL, then either
    /// skips the URL as a duplicate or records it and dispatches its arguments.
    /// </summary>
    private void OnLoadBegin(UniWebView webView, string loadingUrl)
    {
        // 二重起動対策用 ( 別の正しいページのURLを取得する )
        UniWebViewMessage tempMessage = new UniWebViewMessage(loadingUrl);

        CustomDebug.Log("OnLoadBegin");
        CustomDebug.Log(String.Format("currentUrl{0}", webView.currentUrl));
        CustomDebug.Log(String.Format("loadingUrl{0}", tempMessage.rawMessage));

        // DontLoad returns false for every message as written, so Stop is not reached. Hooking
        // does not depend on this check either way.
        if (DontLoad(tempMessage))
        {
            CustomDebug.Log("Stop loadingUrl");
            webView.Stop();
        }

        // A load whose raw URL equals the last hooked one is ignored. For example, the same URL
        // loading twice in a row triggers its handlers once.
        if (DontHook(tempMessage))
        {
            CustomDebug.Log("Don't Hook loadingUrl, because of same request");
            return;
        }

        // Recorded before dispatch, so a handler that causes the same URL to load again does not
        // hook it a second time.
        latestHookUrl = tempMessage.rawMessage;

        HookURL(tempMessage);
    }

    /// <summary>
    /// 読み込みを停止するかどうか判定する
    /// </summary>
    private bool DontLoad(UniWebViewMessage message)
    {
        return false;
    }

    private bool DontHook(UniWebViewMessage message)
    {
        return latestHookUrl == message.rawMessage;
    }

    /// <summary>
    /// On success, either hides the view behind an open dialog or shows it and announces the
    /// finished load. On failure, reports the error and loads the error page.
    /// </summary>
    private void OnLoadComplete(UniWebView webView, bool success, string errorMessage)
    {
        CustomDebug.Log(String.Format("OnLoadComplete:{0}", success.ToString()));
        if (success)
        {
            // Hiding goes through SetWebViewActive(false), which also sets IsActive to false.
            // Opened is not raised in this case.
            if (Assets.Scripts.Common.DialogManager.Instance.IsDialogShown)
            {
                // ダイアログが表示されている時は
                // WebViewの表示を強制的に消す
                SetWebViewActive(false);
            }
            else
            {
                webView.Show();
                // Forwards "WebViewLoadFinished" to the HookController before Opened fires.
                WebViewLoadFinished(String.Empty);
                if (this.Opened != null)
                {
                    this.Opened();
                }
                CustomDebug.Log("UniWebView onPageFinished");
            }
        }
        else
        {
            CustomDebug.Log("UniWebView onReceivedError");
            // The error is reported to the HookController before the error page starts loading.
            WebViewLoadError(String.Empty);
            webView.url = Solleren.TSS.Constant.Constants.ErrorPageUrl;
            webView.Load();
        }
    }

    /// <summary>
    /// javascriptから通知を受けた際の処理
    /// </summary>
    private void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
    {
        CustomDebug.Log("OnReceivedMessageForUniWeb RawMessage : " + message.rawMessage);

        /* uniWebView.AddJavaScript() で実行しているJavaScriptからの mm://** の呼び出しがある際はこの関数が実行される。 */
    }

    /// <summary>
    /// URLをフックして特定の動作を実行する
    /// </summary>
    private void HookURL(UniWebViewMessage message)
    {
        // Keys are checked in this fixed order, and each key present fires its handler, so one URL
        // can trigger several. For example, ?close=true&back=1 closes the view and then steps back
        // a scene.
        CustomDebug.Log("Begin HookURL");
        Dictionary<string, string> args = message.args;
        TryReceivedMessage(args, "close", WebViewClose);
        TryReceivedMessage(args, "back", SceneBack);
        // Fires only when HOOK_TYPE equals "CardListUpdate" exactly, because string.Equals is
        // case-sensitive.
        TryReceivedMessage(args, "HOOK_TYPE", CardListUpdate, "CardListUpdate");
        TryReceivedMessage(args, "login_token", SetLoginToken);
        TryReceivedMessage(args, "agreement_flag", Agreement);
        TryReceivedMessage(args, "user_point", UpdateUserPoint);
        TryReceivedMessage(args, "update_resource", UpdateResourceStatus);
        TryReceivedMessage(args, "synchronize_flag", Synchronize);
        TryReceivedMessage(args, "war_synchronize_flag", WarSynchronize);
        TryReceivedMessage(args, "rpcodererror", HandleRpcoderError);
        TryReceivedMessage(args, "show_tile_detail", ShowTileDetail);
        TryReceivedMessage(args, "war_show_tile_detail", WarShowTileDetail);
        TryReceivedMessage(args, "quest_data", QuestAccept);
        TryReceivedMessage(args, "is_key_quest_complete", UpdateKeyQuestComplete);
        TryReceivedMessage(args, "is_quest_complete", UpdateQuestComplete);
        TryReceivedMessage(args, "is_tutorial_complete", UpdateTutorialComplete);
        TryReceivedMessage(args, "quest_state", SetQuestState);
        TryReceivedMessage(args, "change_scene", ChangeScene);
        TryReceivedMessage(args, "start_quest_navi", StartQuestNaviShow);
        TryReceivedMessage(args, "open_map", OpenMap);
        TryReceivedMessage(args, "is_activation", ReceivedActivation);
        TryReceivedMessage(args, "open_battle_report_id", OpenBattleReport);
        TryReceivedMessage(args, "open_lineup", OpenLineup);
        CustomDebug.Log(String.Format("End HookURL"));
    }

    /// <summary>
    /// Calls the action only when the key is present, passing the value unchanged. An absent key
    /// does nothing.
    /// </summary>
    private void TryReceivedMessage(Dictionary<string, string> args, string checkKey, System.Action<string> receivedAction)
    {
        string targetValue = null;
        if (args.TryGetValue(checkKey, out targetValue))
        {
            CustomDebug.Log(String.Format("Hook key:{0}, value:{1} ", checkKey, targetValue));
            receivedAction(targetValue);
        }
    }

    /// <summary>
    /// Same as the overload above, but the value must also equal checkValue.
    /// </summary>
    private void TryReceivedMessage(Dictionary<string, string> args, string checkKey, System.Action<string> receivedAction, string checkValue)
    {
        string targetValue = null;
        if (args.TryGetValue(checkKey, out targetValue) && targetValue.Equals(checkValue))
        {
            CustomDebug.Log(String.Format("Hook key:{0}, value:{1} ", checkKey, targetValue));
            receivedAction(targetValue);
        }
    }

    /// <summary>
    /// WebViewがリソースを開放する直前に行う処理
    /// </summary>
    private bool OnWebViewShouldClose(UniWebView webView)
    {
        if (webView == this.uniWebView)
        {
            this.uniWebView = null;
            return true;
        }
        return false;
    }

    private void WebViewClose(string msg)
    {
        // Only "true" or "all" closes the view, through GameModel's controller. Every value,
        // including others, is still forwarded to the HookController.
        if (msg == "true" || msg == "all")
        {
            Solleren.TSS.Models.GameModel.Current.WebViewController.Close();
        }
        OnReceived("WebViewClose", msg);
    }

    private void SceneBack(string isBack)
    {
        // The argument is ignored. Any value steps back.
        Solleren.TSS.Models.GameModel.Current.SceneChanger.Back();
        OnReceived("SceneBack", String.Empty);
    }

    private void CardListUpdate(string msg)
    {
        // Invalidates the card, duel card and chain duel card lists together.
        Solleren.TSS.Models.GameModel.Current.Card.Cards.Invalidate();
        Solleren.TSS.Models.GameModel.Current.DuelCard.Cards.Invalidate();
        Solleren.TSS.Models.GameModel.Current.ChainDuelCard.Cards.Invalidate();
        OnReceived("CardListUpdate",String.Empty);
    }

    private void SetLoginToken(string loginToken)
    {
        OnReceived("SetLoginToken", loginToken);
    }

    private void Agreement(string agreement)
    {
        OnReceived("Agreement", agreement);
    }

    private void ReceivedActivation(string activation)
    {
        OnReceived("ReceivedActivation", activation);
    }
    

    private void SendInviteForMobage(string show)
    {
        if (Solleren.TSS.Models.GameModel.Current.MobageMode)
        {
        }
    }

    private void OpenTokushoForMobage(string value)
    {
        if (Solleren.TSS.Models.GameModel.Current.MobageMode)
        {
        }
    }


    #region 通信エラー
    /// <summary>
    /// ユーザーポイントの更新
    /// </summary>
    private void UpdateUserPoint(string userPointJson)
    {
        // Hook values arrive URL-escaped, so each JSON handler unescapes them before parsing.
        Solleren.TSS.Models.GameModel.Current.User.UserPoint
            = Solleren.TSS.RPC.UserPoint.Parse(WWW.UnEscapeURL(userPointJson));
    }

    /// <summary>
    /// 資源状況の更新
    /// </summary>
    private void UpdateResourceStatus(string json)
    {
        Solleren.TSS.Models.GameModel.Current.City
            .UpdateResource(Solleren.TSS.RPC.ResourceStatus
                .Parse(WWW.UnEscapeURL(json)));
    }

    private void Synchronize(string flag)
    {
        // The flag value is ignored. Synchronize runs as a task through StartTask.
        Solleren.TSS.Models.GameModel.Current.StartTask(
            Solleren.TSS.Models.GameModel.Current.Synchronize());
    }

    private void WarSynchronize(string flag)
    {
        // The flag value is ignored.
        Solleren.TSS.Models.GameModel.Current.WarSynchronize();
    }

    private void AndroidDialogCallBack(string yesno)
    {
        OnReceived("AndroidDialogCallBack", yesno);
    }

    // エラー処理
    private void HandleRpcoderError(string errorJson)
    {
        // Error.htmlへの遷移処理はAll系エラーハンドラでErrorScene.Changeをしているため、
        // WebViewControllerはWebViewを閉じるのみとなる
        Solleren.TSS.Models.GameModel.Current.WebViewController.Close();

        // RPCode内でHandleErrorが呼ばれた場合、error_page.htmlで処理が行われるため
        // javascriptからの場合のみ呼ばれるようにする
        LitJson.Solleren.JsonData error = LitJson.Solleren.JsonMapper.ToObject(
            WWW.UnEscapeURL(errorJson));
        // The callback wraps the error in a single-element RpcoderException array for GameModel.
        Solleren.TSS.RPC.API.HandleError(
            error,
            (errorType, message, targetScene) =>
			{
                // RpcoderExceptionへ変換
                Solleren.TSS.Models.Tasks.RpcoderException e =
				    new Solleren.TSS.Models.Tasks.RpcoderException(
					errorType, message, targetScene
				);
                // 各RpcoderErrorHandlerシーンへ遷移させるため、GameModelで処理させる
                Solleren.TSS.Models.GameModel.Current.HandleRpcoderException(
					new Solleren.TSS.Models.Tasks.RpcoderException[] { e }
				);
			});
    }
    #endregion

    /// <summary>
    /// 任意のタイルを開く
    /// </summary>
    private void ShowTileDetail(string json)
    {
        // The tile point and isTileDetail are set before the scene change, so the Map scene sees
        // them when it loads.
        Solleren.TSS.RPC.Position p
            = Solleren.TSS.RPC.Position.Parse(WWW.UnEscapeURL(json));
        Solleren.TSS.Models.GameModel.Current.WorldMap.CurrentTilePoint
            = new Solleren.TSS.Models.Point(p.X, p.Y);
        Solleren.TSS.Models.GameModel.Current.WorldMap.isTileDetail = true;
        Solleren.TSS.Models.GameModel.Current.SceneChanger
            .Change("Map");
    }

    private void WarShowTileDetail(string json)
    {
        // Same flow as ShowTileDetail, but targets the war map model and the "WarMap" scene.
        Solleren.TSS.RPC.Position p
            = Solleren.TSS.RPC.Position.Parse(WWW.UnEscapeURL(json));
        Solleren.TSS.Models.GameModel.Current.War.MapModel.CurrentTilePoint
            = new Solleren.TSS.Models.Point(p.X, p.Y);
        Solleren.TSS.Models.GameModel.Current.War.MapModel.isTileDetail = true;
        Solleren.TSS.Models.GameModel.Current.SceneChanger
            .Change("WarMap");
    }

    /// <summary>
    /// シーン外イベントのJsonを解析する
    /// </summary>
    private Solleren.TSS.RPC.Quest ParseQuestData(string json)
    {
        // After unescaping, the literal text "null" returns null, which clears the quest it is
        // assigned to.
        json = WWW.UnEscapeURL(json);
        if (json == "null")
        {
            return null;
        }

        LitJson.Solleren.JsonData response = LitJson.Solleren.JsonMapper.ToObject(json);
        LitJson.Solleren.JsonData tutorialFlag;
        // When tutorial_flg is present, "1" sets IsTutorial true and any other value sets it
        // false. When the key is absent, IsTutorial is left unchanged.
        if (response.TryGetValue("tutorial_flg", out tutorialFlag))
        {
            Solleren.TSS.Models.GameModel.Current.User
                .IsTutorial = (string)tutorialFlag == "1";
        }
        // The full JSON, not just the flag, is parsed into the quest.
        var quest = Solleren.TSS.RPC.Quest.Parse(json);
        return quest;
    }

    /// <summary>
    /// シーン外イベントの更新処理
    /// </summary>
    private void QuestAccept(string json)
    {
        Solleren.TSS.Models.GameModel.Current.User.Quest
            = ParseQuestData(json);
    }

    /// <summary>
    /// メインストーリー古代の宝の更新処理
    /// </summary>
    private void KeyQuestAccept(string json)
    {
        Solleren.TSS.Models.GameModel.Current.User.KeyQuest
            = ParseQuestData(json);
    }

    /// <summary>
    /// 設定中のサイドクエストの進行状況更新処理
    /// </summary>
    private void UpdateQuestComplete(string isComplete)
    {
        // Only "1" sets the flag, and other values leave it as it was. UpdateTutorialComplete
        // differs: it writes false for anything but "1".
        if (isComplete == "1")
            Solleren.TSS.Models.GameModel.Current.User.SetQuestIsComplete(true);
    }

    /// <summary>
    /// メインストーリー古代の宝の更新処理
    /// </summary>
    private void UpdateKeyQuestComplete(string isComplete)
    {
        // Same rule as UpdateQuestComplete, applied to the key quest.
        if (isComplete == "1")
            Solleren.TSS.Models.GameModel.Current.User.SetKeyQuestIsComplete(true);
    }

    /// <summary>
    /// サイドクエストの状態更新処理
    /// </summary>
    private void SetQuestState(string state)
    {
        // The raw hook value is stored as is.
        Solleren.TSS.Models.GameModel.Current.User.QuestState = state;
    }

    /// <summary>
    /// チュートリアルの進行状況更新処理
    /// </summary>
    private void UpdateTutorialComplete(string isComplete)
    {
        Solleren.TSS.Models.GameModel.Current.User.IsTutorial = isComplete == "1";
    }

    /// <summary>
    /// シーン切り替え処理
    /// </summary>
    /// <param name='targetScneneName'>Target scnene name.</param>
    private void ChangeScene(string targetScneneName)
    {
        // The value is passed straight to SceneChanger as a scene name.
        Solleren.TSS.Models.GameModel.Current.SceneChanger.Change(targetScneneName);
    }

    /// <summary>
    /// 都市のIDからマップへと遷移
    /// </summary>
    /// <param name="villageId">Village identifier.</param>
    private void OpenMap(string villageId)
    {
        // A non-numeric value makes int.Parse throw.
        int id = int.Parse(villageId);
        var target = Solleren.TSS.Models.GameModel.Current.WorldMap.Village.Villages.GetById<Solleren.TSS.RPC.Village>(id);
        // An id with no matching village leaves the map state unchanged and stays in the current
        // scene.
        if (target == null)
        {
            return;
        }
        // The village id and tile point are set before changing to "Map".
        Solleren.TSS.Models.GameModel.Current.WorldMap.Village.CurrentVillageId = id;
        Solleren.TSS.Models.GameModel.Current.WorldMap.CurrentTilePoint = new Solleren.TSS.Models.Point(target.VillageX, target.VillageY);
        Solleren.TSS.Models.GameModel.Current.SceneChanger.Change("Map");
    }

    private void StartQuestNaviShow(string assetName)
    {
        OnReceived("StartQuestNaviShow", assetName);
    }

    private void CheckProductIds(string exhibitionIds)
    {
        OnReceived("CheckProductIds", exhibitionIds);
    }

    #region Receive Javascript 

    private void ConfirmReceipt(string receipt)
    {
        // A null or empty receipt only ends the indicator. Otherwise the indicator starts before
        // ChargeCp is called.
        if (String.IsNullOrEmpty(receipt))
        {
            Solleren.TSS.Models.GameModel.Current.IndicatorController
                .EndIndicator();
            return;
        }

        Solleren.TSS.Models.GameModel.Current.IndicatorController
            .BeginIndicator();
        Solleren.TSS.Models.GameModel.Current.CpCharger.ChargeCp(receipt);
    }

    private void WebViewLoadFinished(string Value)
    {
        OnReceived("WebViewLoadFinished", Value);
    }

    private void WebViewLoadError(string Value)
    {
        OnReceived("WebViewLoadError", Value);
    }

    #endregion

    #region Restore
    private void AndroidPurchaseSignData(string purchaseData)
    {
        OnReceived("AndroidPurchaseSignData", purchaseData);
    }

    private void AndroidItemAlreadyOwned(string a)
    {
        OnReceived("AndroidItemAlreadyOwned", a);
    }

    private void IsNoRestoreItem(string isNone)
    {
        // Forwards only when the value is "true". Any other value is dropped.
        if (isNone == "true")
        {
            OnReceived("IsNoRestoreItem", isNone);
        }
    }

    private void OpenBattleReport(string reportId)
    {
        OnReceived("OpenBattleReport", reportId);
    }

    private void OpenLineup(string lotType)
    {
        OnReceived("OpenLineup", lotType);
    }
    #endregion

    /// <summary>
    /// The single path to the HookController. The first argument names the event, and the second
    /// carries the hook value.
    /// </summary>
    private void OnReceived(string s, string v)
    {
        Solleren.TSS.Models.GameModel.Current.HookController.OnReceived(s,v);
    }

    public void OpenURLWithBrowser(string path)
    {
    }

    /// <summary>
    /// 使用中のWebViewを閉じる
    /// </summary>
    public void Close()
    {
        Close(AllClose);
    }

    /// <summary>
    /// 使用中のWebViewを指定したIDのみ閉じる
    /// </summary>
    /// <param name="viewId">閉じるWebViewのID</param>
    public void Close(int viewId)
    {
        if (uniWebView != null)
        {
            uniWebView.Hide();
            uniWebView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(OnReceivedMessage);
            uniWebView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(OnLoadComplete);
            uniWebView.OnWebViewShouldClose -= new UniWebView.WebViewShouldCloseDelegate(OnWebViewShouldClose);
            Destroy(uniWebView);
            uniWebView = null;
        }
        if (Closed != null)
        {
            Closed();
        }
    }

    /// <summary>
    /// ゲーム終了ダイアログ
    /// </summary>
    public void ShowGameExitDialog(
        string title, string message,
        string acceptBtnText, string declineBtnText)
    {
    }

    public void ShowGameExitDialog(
        string title, string message,
        string closeBtnText)
    {
    }

    public void ShowReturnTitleDialog(
        string title, string message,
        string acceptBtnText, string declineBtnText)
    {
    }

    /// <summary>
    /// Steps back when a view exists, but returns false in every case.
    /// </summary>
    public bool WebViewGoBack()
    {
        if (uniWebView != null)
        {
            uniWebView.GoBack();
        }
        return false;
    }

    public bool GetDialogAlertOption()
    {
        return false;
    }

    public void SetDialogAlertOption(bool enabled)
    {
    }

    /// <summary>
    /// WebViewの表示/非表示を設定
    /// </summary>
    /// <param name="active"></param>
    public void SetWebViewActive(bool active)
    {
        if (uniWebView != null)
        {
            if (active)
            {
                // 表示のときは重複チェック用にページの読み込みURLを初期化する。
                latestHookUrl = String.Empty;
                uniWebView.Show();
            }
            else
            {
                uniWebView.Hide();
            }
            IsActive = active;
        }
    }

    /// <summary>
    /// WebViewを新たに作り直す
    /// </summary>
    private UniWebView CreateInstance()
    {
        GameObject o = new GameObject("UniWebviewObject");
        uniWebView = o.AddComponent<UniWebView>();
        uniWebView.transform.position = Vector3.zero;
        // Registers the mailto and itms-apps URL schemes with the view.
        uniWebView.AddUrlScheme("mailto");
        uniWebView.AddUrlScheme("itms-apps");
        // These subscriptions connect page loads, JavaScript messages and close requests to this
        // controller.
        uniWebView.OnLoadBegin += this.OnLoadBegin;
        uniWebView.OnLoadComplete += this.OnLoadComplete;
        uniWebView.OnReceivedMessage += this.OnReceivedMessage;
        uniWebView.OnWebViewShouldClose += this.OnWebViewShouldClose;
        uniWebView.Hide();
        return uniWebView;
    }
}
