/*
 * Drives one embedded UniWebView on Android and turns the query parameters of the pages it loads
 * into game actions. Open creates the view on first use, sets its bottom inset and loads the URL.
 * At each load start, CheckURL looks up a fixed list of keys and calls the matching handler for
 * each key found, in list order. Handlers either change GameModel state directly or forward a name
 * and value to HookController through OnReceived. Close unhooks the handlers and destroys the
 * view, and the dialog methods pass their strings to the plugin activity.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Solleren.TSS.RPC.Users;
using LitJson.Solleren;
using UnityEngine;

/// <summary>
/// を実装したAndroid端末上でHookController経由で前画面に戻る処理ができるWebViewのコントローラのテンプレートです。
/// </summary>
class AndroidWebViewController : AndroidControllerBase, Solleren.TSS.Models.IWebViewController
{
    #region IWebViewController メンバー

    /// <summary>
    /// Opened fires from OnLoadComplete after a successful load while no dialog is shown; Closed
    /// fires on every Close call, even when no view exists.
    /// </summary>
    public event Action Opened;
    public event Action Closed;

    /// <summary>
    /// The single live view: null until Open first runs, and null again after Close or after the
    /// view itself asks to close.
    /// </summary>
    UniWebView uniWebView;

    #region プロパティ

    /// <summary>
    /// False when no view exists; otherwise reports whether the view's GameObject is active.
    /// </summary>
    public bool IsOpenWebPage { get { return this.uniWebView != null ? uniWebView.gameObject.IsActive() : false;} }
    public bool IsActive { get { return _isActive; } private set { _isActive = value; } }
    /// <summary>
    /// IsActive starts true and is changed only by Open and SetWebViewActive.
    /// </summary>
    private bool _isActive = true;
    public bool IsPrevActive { get { return _isPrevActive; } set { _isPrevActive = value; } }
    private bool _isPrevActive = true;
    #endregion
    public void ClearWebCache()
    {
    }

    /// <summary>
    /// パスによって指定したURLのページを開き、アクティブ化するために必要な情報を返却します。
    /// </summary>
    /// <param name="path">指定パス</param>
    /// <returns>アクティブ化に使用するビュー情報</returns>
    public int Open(string path)
    {
        // Default size: with a height of 260, Open computes a bottom inset of 320 - 260 = 60.
        return this.Open(path, 480, 260, false);
    }

    /// <summary>
    /// Reference height; Open subtracts the requested height from it to get the bottom inset.
    /// </summary>
    private int maxHeight = 320;

    private int Open(string path, int w, int h, bool displayReturnButton)
    {
        // The view is created once and reused, so later calls only show it and load a new URL.
        if (this.uniWebView == null)
        {
            this.CreateInstance();
        }
        this.IsActive = true;
        this.uniWebView.Show();
        // Only the bottom inset is set, to maxHeight - h; the top, left and right insets stay 0.
        this.uniWebView.insets = new UniWebViewEdgeInsets(
                        0,
                        0,
                        this.maxHeight - h,
                        0
                    );
        this.uniWebView.url = path;
        this.uniWebView.Load();

        // The component's Unity instance ID is returned as the view ID, though Close(int) ignores
        // it.
        return this.uniWebView.GetInstanceID();
    }

    private void OnLoadBegin(UniWebView webView, string loadingUrl)
    {
        CustomDebug.Log("OnLoadBegin : " + loadingUrl);
        // Wrapping the URL in a message gives access to its query arguments, so commands are read
        // from the address as soon as loading begins.
        var message = new UniWebViewMessage(loadingUrl);

        this.CheckURL(message);
    }

    private void OnLoadComplete(UniWebView webView, bool success, string errorMessage){
        CustomDebug.Log("OnLoadComplete : " + success.ToString());
        if (success)
        {
            CustomDebug.Log("UniWebView onPageFinished");
            // A page that finishes loading while a dialog is shown is hidden instead of shown, and
            // Opened is not raised for it.
            if (Assets.Scripts.Common.DialogManager.Instance.IsDialogShown)
            {
                this.SetWebViewActive(false);
            }
            else
            {
                webView.Show();
                this.WebViewLoadFinished(string.Empty);
                if (this.Opened != null) this.Opened();
            }
        }else{
            CustomDebug.Log("UniWebView onReceivedError");
            // On failure the hook is notified first, then the view is pointed at the constant
            // error page URL and reloaded.
            this.WebViewLoadError(string.Empty);
            webView.url = Solleren.TSS.Constant.Constants.ErrorPageUrl;
            webView.Load();
        }
    }

    private void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
    {
        CustomDebug.Log("OnReceivedMessageForUniWeb RawMessage : " + message.rawMessage);
        
        // The raw message is loaded as a URL in the same view.
        webView.url = message.rawMessage;
        webView.Load();
    }

    private void CheckURL(UniWebViewMessage message)
    {
        CustomDebug.Log("Begin CheckURL");
        Dictionary<string, string> args = message.args;

        // Every listed key present in one URL triggers its handler, in this order; for example,
        // close runs before change_scene.
        TryReceivedMessage(args, "close", WebViewClose);
        TryReceivedMessage(args, "back", SceneBack);
        // HOOK_TYPE triggers only when its value is exactly CardListUpdate; any other value is
        // ignored.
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
        TryReceivedMessage(args, "key_quest_data", KeyQuestAccept);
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
        CustomDebug.Log("End CheckURL");
    }

    private void TryReceivedMessage(Dictionary<string, string> args, string checkKey, Action<string> receivedAction)
    {
        string value = null;
        // Absent keys are skipped silently, and a present key passes its value unchanged to the
        // handler.
        if (args.TryGetValue(checkKey, out value))
        {
            CustomDebug.Log("WebHookKeyName : " + checkKey);
            receivedAction(value);
        }
    }

    private void TryReceivedMessage(Dictionary<string, string> args, string checkKey, Action<string> receivedAction, string checkValue)
    {
        string value = null;
        // The value must match checkValue exactly, with a case-sensitive ordinal comparison.
        if (args.TryGetValue(checkKey, out value) && value.Equals(checkValue))
        {
            CustomDebug.Log("WebHookKeyName : " + checkKey);
            receivedAction(value);
        }
    }

    private bool OnWebViewShouldClose(UniWebView webView)
    {
        // Only the current view is released: its reference is cleared, the game pops back to the
        // previous scene, and true lets the close go ahead.
        if (webView == this.uniWebView)
        {
            this.uniWebView = null;
            GameModel.Current.SceneChanger.ChangeSceneAfterPop(GameModel.Current.SceneChanger.PrevSceneName);
            return true;
        }
        return false;
    }

    private void WebViewClose(string msg)
    {
        // Only "true" or "all" closes the view through GameModel's controller, but the hook
        // receives every value.
        if (msg == "true" || msg == "all")
        {
            GameModel.Current.WebViewController.Close();
        }
        this.OnReceived("WebViewClose", msg);
    }

    private void SceneBack(string isBack)
    {
        // The argument is not read, so any value sends the game back one scene.
        GameModel.Current.SceneChanger.Back();
        this.OnReceived("SceneBack", string.Empty);
    }

    private void CardListUpdate(string msg)
    {
        // Invalidates the normal, duel and chain-duel card collections together before notifying
        // the hook.
        GameModel.Current.Card.Cards.Invalidate();
        GameModel.Current.DuelCard.Cards.Invalidate();
        GameModel.Current.ChainDuelCard.Cards.Invalidate();

        this.OnReceived("CardListUpdate", string.Empty);
    }

    private void SetLoginToken(string loginToken){
		this.OnReceived ("SetLoginToken", loginToken);
    }

    private void Agreement (string agreement)
	{
		this.OnReceived ("Agreement", agreement);
	}

    private void ReceivedActivation(string activation)
    {
        this.OnReceived("ReceivedActivation", activation);
    }

    /// <summary>
    /// Mobage専用機能。招待メッセージを固定したメッセージをシステムに送信します。
    /// </summary>
    /// <param name="show"></param>
    private void SendInviteForMobage(string show)
    {
        if (GameModel.Current.MobageMode)
        {
        }
    }

    /// <summary>
    /// Mobage専用機能。指定URLへ通知を行います。
    /// </summary>
    /// <param name="value"></param>
    private void OpenTokushoForMobage(string value)
    {
        if (GameModel.Current.MobageMode)
        {
        }
    }

    private void UpdateUserPoint(string userPointJson)
    {
        // The JSON arrives URL-escaped and is unescaped before parsing, and the parsed object
        // replaces the user's point data.
        GameModel.Current.User.UserPoint = Solleren.TSS.RPC.UserPoint.Parse(WWW.UnEscapeURL(userPointJson));
    }

    private void UpdateResourceStatus(string json)
    {
        // Same unescape-then-parse sequence, with the parsed resource status handed to the city
        // model.
        GameModel.Current.City.UpdateResource(Solleren.TSS.RPC.ResourceStatus.Parse(WWW.UnEscapeURL(json)));
    }
    private void Synchronize(string flag)
    {
        // The flag's value is ignored, and any value starts a synchronize task on the game model.
        GameModel.Current.StartTask(GameModel.Current.Synchronize());
    }

    private void WarSynchronize(string flag)
    {
        GameModel.Current.WarSynchronize();
    }

    private void AndroidDialogCallBack(string yesno)
    {
        this.OnReceived("AndroidDialogCallBack", yesno);
    }

    private void HandleRpcoderError(string errorJson)
    {
        // The web view is closed before the error is handled; the parsed error fields are then
        // wrapped in an RpcoderException and passed to the game model.
        GameModel.Current.WebViewController.Close();
        API.HandleError(
            JsonMapper.ToObject(WWW.UnEscapeURL(errorJson)),
            (errorType, message, targetScene) =>
            {
                var rpcException = new RpcoderException(errorType, message, targetScene);
                GameModel.Current.HandleRpcoderException(rpcException);
            }
        );
    }

    private void ShowTileDetail(string json)
    {
        // The escaped JSON position becomes the current tile, the detail flag is set, and the Map
        // scene opens; WarShowTileDetail does the same on the war map and opens WarMap.
        var pos = Position.Parse(WWW.UnEscapeURL(json));
        GameModel.Current.WorldMap.CurrentTilePoint = new Point(pos.X, pos.Y);
        GameModel.Current.WorldMap.isTileDetail = true;
        GameModel.Current.SceneChanger.Change("Map");
    }

    private void WarShowTileDetail(string json)
    {
        var pos = Position.Parse(WWW.UnEscapeURL(json));
        GameModel.Current.War.MapModel.CurrentTilePoint = new Point(pos.X, pos.Y);
        GameModel.Current.War.MapModel.isTileDetail = true;
        GameModel.Current.SceneChanger.Change("WarMap");
    }

    private Quest ParseQuestData(string json)
    {
        // The literal text null yields a null quest, which clears the user's quest in QuestAccept
        // or KeyQuestAccept.
        json = WWW.UnEscapeURL(json);
        if (json == "null") return null;

        var jsonData = JsonMapper.ToObject(json);
        JsonData tmpJsonData;
        // When tutorial_flg is present, it also updates IsTutorial: "1" sets true, and any other
        // string sets false.
        if (jsonData.TryGetValue("tutorial_flg", out tmpJsonData))
        {
            GameModel.Current.User.IsTutorial = (string)tmpJsonData == "1";
        }
        var quest = Quest.Parse(json);
        return quest;
    }

    private void QuestAccept(string json)
    {
        GameModel.Current.User.Quest = this.ParseQuestData(json);
    }

    private void KeyQuestAccept(string json)
    {
        GameModel.Current.User.KeyQuest = this.ParseQuestData(json);
    }

    private void UpdateQuestComplete(string isComplete)
    {
        // Only "1" marks the quest complete; any other value leaves the current state unchanged.
        if (isComplete == "1")
        {
            GameModel.Current.User.SetQuestIsComplete(true);
        }
    }

    private void UpdateKeyQuestComplete(string isComplete)
    {
        // Same rule as UpdateQuestComplete, applied to the key quest.
        if (isComplete == "1")
        {
            GameModel.Current.User.SetKeyQuestIsComplete(true);
        }
    }

    private void SetQuestState(string state)
    {
        GameModel.Current.User.QuestState = state;
    }

    private void UpdateTutorialComplete(string isComplete)
    {
        // Unlike the quest flags, this sets both ways: "1" gives true and anything else gives
        // false.
        GameModel.Current.User.IsTutorial = (isComplete == "1") ? true : false;
    }

    private void ChangeScene(string targetScneneName)
    {
        GameModel.Current.SceneChanger.Change(targetScneneName);
    }

    private void OpenMap(string villageId)
    {
        // int.Parse throws on a non-numeric ID, and an ID with no matching village returns before
        // any state or scene changes.
        var villageIdInt = int.Parse(villageId);
        var village = GameModel.Current.WorldMap.Village.Villages.GetById<Village>(villageIdInt);
        if (village == null) { return; }
        GameModel.Current.WorldMap.Village.CurrentVillageId = villageIdInt;
        GameModel.Current.WorldMap.CurrentTilePoint = new Point(village.VillageX, village.VillageY);
        GameModel.Current.SceneChanger.Change("Map");
    }

    private void StartQuestNaviShow(string assetName)
    {
        this.OnReceived("StartQuestNaviShow", assetName);
    }

    private void CheckProductIds(string exhibitionIds)
    {
        this.OnReceived("CheckProductIds", exhibitionIds);
    }

    private void ConfirmReceipt(string receipt)
    {
        // An empty or null receipt only ends the indicator; otherwise the indicator starts and the
        // receipt goes to the CP charger.
        if (string.IsNullOrEmpty(receipt))
        {
            GameModel.Current.IndicatorController.EndIndicator();
            return;
        }
        GameModel.Current.IndicatorController.BeginIndicator();
		GameModel.Current.CpCharger.ChargeCp (receipt);
    }

    private void WebViewLoadFinished(string Value) { this.OnReceived("WebViewLoadFinished", Value); }
    private void WebViewLoadError(string Value) { this.OnReceived("WebViewLoadError", Value); }
    private void AndroidPurchaseSignData(string purchaseData) { this.OnReceived("AndroidPurchaseSignData", purchaseData); }
    private void AndroidItemAlreadyOwned(string a) { this.OnReceived("AndroidItemAlreadyOwned", a); }
    private void IsNoRestoreItem(string isNone)
    {
        // Only the exact string true is forwarded; any other value is dropped.
        if (isNone == "true")
        {
            this.OnReceived("IsNoRestoreItem", isNone);
        }
    }    
    private void OpenBattleReport(string reportId)
    {
        this.OnReceived("OpenBattleReport", reportId);
    }
    private void OpenLineup(string lotType)
    {
        this.OnReceived("OpenLineup", lotType);
    }

    private void OnReceived(string s, string v)
    {
        // Every forwarded notification ends here, identified to HookController by the handler's
        // name.
        GameModel.Current.HookController.OnReceived(s, v);
    }

    public void OpenURLWithBrowser(string path)
    {
    }

    /// <summary>
    /// 指定ビューを閉じる。
    /// </summary>
    public void Close()
    {
        // Hides the view, removes three of its handlers, destroys the UniWebView component and
        // clears the reference, so the next Open creates a fresh view.
        if (this.uniWebView != null)
        {
            this.uniWebView.Hide();
            this.uniWebView.OnReceivedMessage -= OnReceivedMessage;
            this.uniWebView.OnLoadComplete -= OnLoadComplete;
            this.uniWebView.OnWebViewShouldClose -= OnWebViewShouldClose;
            UnityEngine.Object.Destroy(this.uniWebView);
            this.uniWebView = null;
        }

        if (this.Closed != null) this.Closed();
    }

    public void Close(int viewId)
    {
        // The view ID is ignored because the controller holds only one view.
        this.Close();
    }

    public bool WebViewGoBack()
    {
        if (this.uniWebView != null)
        {
            this.uniWebView.GoBack();
        }
        // Returns true whether or not a view exists.
        return true;
    }

    public void SetWebViewActive(bool active )
    {
        // With no view this does nothing, and IsActive keeps its previous value.
        if (this.uniWebView != null)
        {
            if (active)
            {
                this.uniWebView.Show();
            }
            else
            {
                this.uniWebView.Hide();
            }
            this.IsActive = active;
        }
    }

    private UniWebView CreateInstance()
    {
        // The view sits on a new GameObject at the origin and starts hidden after its four
        // handlers are attached; Open shows it.
        GameObject g = new GameObject("UniWebviewObject");
        this.uniWebView = g.AddComponent<UniWebView>();

        this.uniWebView.transform.position = Vector3.zero;
        this.uniWebView.AddUrlScheme("http");
        this.uniWebView.backButtonEnable = true;
        this.uniWebView.OnLoadBegin += OnLoadBegin;
        this.uniWebView.OnLoadComplete += OnLoadComplete;
        this.uniWebView.OnReceivedMessage += OnReceivedMessage;
        this.uniWebView.OnWebViewShouldClose += OnWebViewShouldClose;

        this.uniWebView.Hide();
        return this.uniWebView;
    }

    #endregion

    #region IGameExitDialog メンバー

    /// <summary>
    /// ゲーム終了ダイアログを表示します。
    /// </summary>
    /// <param name="title">ダイアログのタイトル文字列</param>
    /// <param name="message">ダイアログのメッセージ文字列</param>
    /// <param name="acceptBtnText">OKボタンの文字列</param>
    /// <param name="declineBtnText">キャンセルボタンの文字列</param>
    public void ShowGameExitDialog(string title, string message, string acceptBtnText, string declineBtnText)
    {
        // Both exit-dialog overloads call the same plugin method, differing only in how many
        // strings they pass.
        pluginCallMethod("ShowGameExitDialog", new object[]{title, message, acceptBtnText, declineBtnText});
    }

    /// <summary>
    /// ゲーム終了ダイアログを表示します。
    /// </summary>
    /// <param name="title">ダイアログのタイトル文字列</param>
    /// <param name="message">ダイアログのメッセージ文字列</param>
    /// <param name="closeBtnText">閉じるボタンの文字列</param>
    public void ShowGameExitDialog(string title, string message, string closeBtnText)
    {
        pluginCallMethod("ShowGameExitDialog", new object[]{title, message, closeBtnText});
    }

    /// <summary>
    /// タイトル画面に戻る前の確認ダイアログを表示します。
    /// </summary>
    /// <param name="title">ダイアログのタイトル文字列</param>
    /// <param name="message">ダイアログのメッセージ文字列</param>
    /// <param name="acceptBtnText">OKボタンの文字列</param>
    /// <param name="declineBtnText">キャンセルボタンの文字列</param>
    public void ShowReturnTitleDialog(string title, string message, string acceptBtnText, string declineBtnText)
    {
        pluginCallMethod("ShowReturnTitleDialog", new object[]{title, message, acceptBtnText, declineBtnText});
    }

    /// <summary>
    /// Androidの各種ダイアログでAlertDialogとToastのどちらを使用しているかを返します。
    /// </summary>
    /// <returns>Alert時はTrue Toast時はFalse</returns>
    public bool GetDialogAlertOption()
    {
        bool returnBool = false;
        using (AndroidJavaObject pluginActivity = this.getPluginActivityInstance())
        {
            // The setting is read from the native side on every call and not cached here.
            returnBool = pluginActivity.Call<bool>("GetDialogAlertOption");

        }
        return returnBool;
    }

    /// <summary>
    /// Androidの各種ダイアログでAlertDialogを使用するか、Toastを使用するかの設定を行います。
    /// 設定はネイティブ側で保持しますので、必要に応じて都度設定してください
    /// </summary>
    /// <param name="enabled">AlertDialogの設定はTrue ToastのFalse</param>
    public void SetDialogAlertOption(bool enabled)
    {
        // The value is only passed to the plugin; this class keeps no copy.
        pluginCallMethod("SetDialogAlertOption", new object[]{enabled});
    }
    #endregion
}
