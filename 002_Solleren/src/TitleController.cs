/*
 * Runs the title screen. Start resets session state, logs install and title-view analytics, wires
 * the buttons and a web-view hook listener, and checks whether the notice page changed since the
 * date saved in PlayerPrefs. Tapping start goes through optional dialogs to LoginRequest, whose
 * success path, GameStart, either opens an agreement page or moves to world selection. Login
 * tokens and agreement answers also arrive as hook messages handled by OnMessageReceived. The
 * shared IsLoginRequest flag stops a token from a hook starting a second login while one is in
 * flight. The hook subscription made in Start is removed in OnDisable.
 */
using System;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using UnityEngine;


public class TitleController : EventDrivenBehavior
{
    /// <summary>
    /// PlayerPrefs key for the last notice update date seen; Start compares it with the server's
    /// date to decide whether to open the notice page.
    /// </summary>
    public const string keyNoticeUpdateDate = "NoticeUpdateDate";

    [SerializeField]
    private SpriteText copyright;

    [SerializeField]
    private UIPanel platformSelectPanel;

    [SerializeField]
    private UIButton optionButton;

    [SerializeField]
    private UIButton accountButton;

    [SerializeField]
    private UIButton newsButton;

    [SerializeField]
    private GameObject DebugTextPrefab;

    /// <summary>
    /// Set true by LoginRequest and cleared by _OnStartButton, ShowPlatformSelectPanel and a
    /// declined agreement. After a successful login it stays true, so later SetLoginToken messages
    /// are ignored.
    /// </summary>
    private bool IsLoginRequest;

    /// <summary>
    /// Logs out before Start runs, and Start logs out again after its reset and analytics calls, so
    /// no earlier session survives into the title screen.
    /// </summary>
    private void Awake()
    {
        GameModel.Current.SceneChanger.AdjustScreen();
        GameModel.Current.Logout();
        NoahShowBanner();
    }

    private void Start()
    {
        GameModel.Current.ResetURLs();
        GameModel.Current.AssetLoader.Reset();

        // KPILog
        GameModel.Current.KpiDriver.LogEvent("Installed");
        GameModel.Current.KpiDriver.TargetComplete(KpiAction.Installed);
        GameModel.Current.KpiDriver.ActionComplete(KpiAction.Installed);

        //　GoogleAnalyticsの計測呼び出し
        string transactionValue = "0";
        GameModel.Current.GoogleConversionTrackingController.ConversionReport(
            GameModel.Current.Config.GoogleConversionTrackingSetting.ConversionId,
            GameModel.Current.Config.GoogleConversionTrackingSetting.InstallingLabel,
            transactionValue,
            false);

        GameModel.Current.Logout();

        // 通信ローディングアイコン表示
        GameModel.Current.IndicatorController.BeginIndicator();

        // フックマネージャからのメッセージを受け取る
        GameModel.Current.HookController.MessageReceived += OnMessageReceived;

        // 開発時のみの情報を表示
        if (Debug.isDebugBuild)
        {
            ShowDebugInfo();
        }

        GameModel.Current.PushNotification.Clear();

        //DeviceTokenの取得
        if (GameModel.Current.LoginInfo.DeviceToken == null)
        {
            // Asked for only when no token is stored. On error the token stays null, so the next
            // visit to this screen asks again.
            GameModel.Current.PushNotification.GetDeviceToken().OnComplete((t) =>
            {
                if (t.Error == null)
                {
                    Debug.Log("Device Token=" + t.Result);
                    GameModel.Current.LoginInfo.DeviceToken = t.Result;
                }
            });
        }

        // ゲーム開始でBGMを再生
        SoundController.PlayTitleBgm();

        optionButton.SetInputDelegate(OptionButtonDelegate);
        newsButton.SetInputDelegate(NoticeButtonDelegate);
        accountButton.SetInputDelegate(OnAccountButtonDelegate);

        // テキスト設定
        copyright.Text = TermDefinition.Instance.Copyright + "  Ver" + GameModel.Current.Config.ClientVersion;

        // バナー広告の大きさに合わせてタイトルの開始ボタンをずらす
        var offset = 64f / 2.0f;
        // offset starts at 64 / 2 = 32. The collider loses 32 in height and the button moves down
        // by half of that, 16. With a centered collider and unit scale, this keeps the bottom edge
        // in place and lowers the top edge by 32. If the button or its collider is missing,
        // nothing changes.
        var startButton = GameObject.Find("StartButton");
        if (startButton != null)
        {
            var collider = startButton.GetComponent<BoxCollider>();

            if (collider != null)
            {
                var scale = collider.size;
                scale.y -= offset;
                offset = offset / 2.0f;

                var pos = startButton.transform.position;
                pos.y -= offset;

                collider.size = scale;
                startButton.transform.position = pos;
            }
        }

        //お知らせ更新チェック
        GetNoticeUpdateDate().OnComplete(res =>
        {
            // The indicator begun earlier in Start is ended on both success and error. An error
            // skips the notice check entirely.
            GameModel.Current.IndicatorController.EndIndicator();
            if (res.Error != null)
            {
                return;
            }
            var result = res.Result;
            // On first run the key is seeded, so any non-empty update date from the server counts
            // as new and opens the notice page once.
            if (!PlayerPrefs.HasKey(keyNoticeUpdateDate))
            {
                PlayerPrefs.SetString(keyNoticeUpdateDate, string.Empty);
                PlayerPrefs.Save();
            }
            Debug.Log("key" + PlayerPrefs.GetString(keyNoticeUpdateDate));
            Debug.Log("result" + result.UpdateDate);
            // The new date is saved before the page opens, so each distinct date opens the notice
            // automatically only once. Any difference counts, not only a later date.
            if (result.UpdateDate != PlayerPrefs.GetString(keyNoticeUpdateDate))
            {
                PlayerPrefs.SetString(keyNoticeUpdateDate, result.UpdateDate);
                PlayerPrefs.Save();
                // Appending the current tick count gives every open a distinct query string. The
                // banner is closed while the page shows, and NoahShowBanner is passed to run when
                // the page closes.
                GameModel.Current.OpenWithWebViewClosePanel(GameModel.Current.Config.NoticeURL + "?time_stamp=" + DateTime.Now.Ticks, NoahShowBanner);
                NoahUnity.Noah.Instance.CloseBanner();
            }
        });

        // KPIログ(タイトル画面表示)
        GameModel.Current.KpiDriver.LogEvent("TitleStart");

        // アカウント認証メニュー
        platformSelectPanel.GetComponent<PlatformMenuController>().SetBackButtonMessage(TermDefinition.Instance.BackToTitleMessage);
        platformSelectPanel.GetComponent<PlatformMenuController>().SetHeaderMessage(TermDefinition.Instance.SelectLoginAccount);
        platformSelectPanel.GetComponent<PlatformMenuController>().SetSubMessage(TermDefinition.Instance.SelectLoginSubMessage);

        // In Mobage mode Start returns here and skips the FadeIn below.
        if (GameModel.Current.MobageMode)
        {
            return;
        }

        GameModel.Current.SceneChanger.FadeIn();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        copyright = null;
        platformSelectPanel = null;
        optionButton = null;
        accountButton = null;
        newsButton = null;
    }

    /// <summary>
    /// お知らせ更新チェック
    /// </summary>
    /// <returns></returns>
    private Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetNoticeUpdateDateResponse> GetNoticeUpdateDate()
    {
        // The task is started here and then returned, so the caller can attach its completion
        // handler.
        var task = GameModel.Current.Api.GetNoticeUpdateDateAsync();
        GameModel.Current.StartTask(task);
        return task;
    }

    /// <summary>
    /// タイトルの開始ボタンを押した際の動作
    /// </summary>
    private void OnStartButton()
    {

        // 暴排メッセージはここに記載
        if (Solleren.TSS.Constant.Constants.Noncompliant())
        {
            // The warning has only an OK button, and the login continues only after it is pressed.
            // The TapToStart KPI below is recorded at once, whether or not the dialog is
            // dismissed.
            GameModel.Current.ShowDialog(TermDefinition.Instance.NoncompliantWarning
                , new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok, (f) =>
                {
                    GameModel.Current.CloseDialog();
                    _OnStartButton();
                }, null)
                , null
                );
        }
        else
        {
            _OnStartButton();
        }

        // KPI
        GameModel.Current.KpiDriver.ActionComplete(KpiAction.TapToStart);
    }

    private void MobageLogin(string loginToken)
    {
    }

    private void onStartMobageLogin()
    {
    }

    private void onStartLogin()
    {
        string loginToken = GameModel.Current.LoginInfo.LoginToken;
        // With no stored token, the player must confirm starting a new game. Confirming resets the
        // base URLs and logs in with a null token. Closing only restores the banner.
        if (string.IsNullOrEmpty(loginToken))
        {
            GameModel.Current.ShowDialog(
                    TermDefinition.Instance.NewGameStartMessage
                    , new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Begining, (f) =>
                    {
                        GameModel.Current.ResetHtmlAndAPIBaseURL();
                        LoginRequest(null, false);
                        GameModel.Current.IndicatorController.BeginIndicator();
                        GameModel.Current.CloseDialog();
                    }, null)
                    , new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (f) =>
                    {
                        GameModel.Current.CloseDialog();
                        NoahShowBanner();
                    }, null)
                    , CommonDialogWindow.DialogSize.Large);
        }
        else
        {
            // With a stored token, the login proceeds without a dialog. The base URLs are reset
            // before the request, as in the new-game path.
            GameModel.Current.ResetHtmlAndAPIBaseURL();
            LoginRequest(loginToken, false);
            GameModel.Current.IndicatorController.BeginIndicator();
        }

        // The banner is closed in both paths. In the dialog path, Close shows it again.
        NoahUnity.Noah.Instance.CloseBanner();
    }

    private void _OnStartButton()
    {
        // Clearing the flag here lets a tap on start retry even if an earlier request left it set.
        IsLoginRequest = false;

        // ログイン処理
        if (GameModel.Current.MobageMode)
        {
            onStartMobageLogin();
        }
        else
        {
            onStartLogin();
        }

        // GoogleAnalyticsの計測呼び出し
        GameModel.Current.GoogleConversionTrackingController.RemarketingReportCustom(
            GameModel.Current.Config.GoogleConversionTrackingSetting.ConversionId,
            GameModel.Current.Config.GoogleConversionTrackingSetting.TapLabel,
            GameModel.Current.Config.GoogleConversionTrackingSetting.TapScreenName,
            GameModel.Current.Config.GoogleConversionTrackingSetting.app_client_version);
    }

    private void LoginRequest(string loginToken, bool mobageSession)
    {
        IsLoginRequest = true;
        // The flag is set before the request starts, so any SetLoginToken hook arriving during it
        // is ignored.
        GameModel.Current.StartTask(
            GameModel.Current.Login(loginToken, mobageSession).OnComplete(t =>
            {
                // A failed task leaves result null, so GameStart runs only on success. The
                // indicator is ended on both paths.
                var result = (t.Error == null) ? t.Result : null;

                // 通信ローディングアイコン表示終了
                GameModel.Current.IndicatorController.EndIndicator();

                if (result != null)
                {
                    GameStart(result);
                }
            })
            .OnError<Solleren.TSS.Models.Tasks.RpcoderException>(error =>
            {
                // ログイン要求エラー
                if (error.ErrorType != "UPDATE")
                {
                    // Errors whose ErrorType is "UPDATE" do not bring up the platform panel. Other
                    // RPC errors do, but only outside Mobage mode.
                    if (!GameModel.Current.MobageMode)
                    {
                        ShowPlatformSelectPanel();
                    }
                }
            }));
    }

    /// <summary>
    /// ゲーム開始処理
    /// </summary>
    /// <param name="response"></param>
    private void GameStart(Solleren.TSS.RPC.UserLoginGameOAuthResponse response)
    {
        // ログイン成功
        if (!string.IsNullOrEmpty(response.LoginToken))
        {
            // Only a response carrying a non-empty token counts as a login. Otherwise nothing else
            // happens, and the indicator has already ended.
            GameModel.Current.LoginInfo.LoginToken = response.LoginToken;
            GameModel.Current.LoginInfo.FirstOwnerID = response.FirstOwnerId;
            // FirstOwnerId and IsActivated are also saved to PlayerPrefs, with IsActivated stored
            // as 1 or 0.
            PlayerPrefs.SetString("FirstOwnerId", response.FirstOwnerId);
            PlayerPrefs.SetInt("IsActivated", (response.IsActivated) ? 1 : 0);
            PlayerPrefs.Save();

            // KPIログ
            GameModel.Current.KpiDriver.LogEvent("LoginComplete");

            GameModel.Current.LoginInfo.IsActivated = response.IsActivated;

            // If the player has not agreed yet, the agreement page opens with the token in its
            // query string. Its "Agreement" hook message then decides the next scene in
            // OnMessageReceived.
            if (!response.AgreementFlg)
            {
                GameModel.Current.KpiDriver.LogEvent("AgreementStart");
                GameModel.Current.OpenWithWebViewClosePanel(GameModel.Current.HtmlBaseURL + "/world/login_agreement.php?login_token=" + response.LoginToken, NoahShowBanner);
                return;
            }

            // Players who have already agreed go straight to world selection.
            GameModel.Current.SceneChanger.Change("WorldSelection");
        }
    }

    /// <summary>
    /// プラットフォーム選択ダイアルログを表示する
    /// </summary>
    private void ShowPlatformSelectPanel()
    {
        // Closes any open web view first, then clears the flag so a new login can start.
        GameModel.Current.WebViewController.Close();

        // ログイン要求フラグを初期化
        IsLoginRequest = false;

        // The panel opens only when a token is already stored, and with caching allowed. The
        // account-button and missing-account paths open it with caching cleared instead.
        if (!string.IsNullOrEmpty(GameModel.Current.LoginInfo.LoginToken))
        {
            platformSelectPanel.GetComponent<PlatformMenuController>().SetIsClearCache(false);
            platformSelectPanel.BringIn();
        }
    }

    /// <summary>
    /// WebViewから送られたメッセージをハンドルする
    /// </summary>
    /// <param name="_HookMethodName">メソッド名</param>
    /// <param name="_value">引数１</param>
    private void OnMessageReceived(string _HookMethodName, string _value)
    {
        // Hook names are matched exactly; names not listed below are ignored.
        if (_HookMethodName == "SetLoginToken")
        {
            if (!string.IsNullOrEmpty(_value))
            {
                // The token is stored and a login starts only when none is in flight. A duplicate
                // token during a request is dropped.
                if (!IsLoginRequest)
                {
                    // ログイントークンの受信時にログインを行う
                    GameModel.Current.LoginInfo.LoginToken = _value;
                    LoginRequest(_value, false);

                    // 通信ローディングアイコン表示
                    GameModel.Current.IndicatorController.BeginIndicator();
                }
            }
            else
            {
                // An empty token means no account was found. After the player closes the dialog,
                // the platform panel opens again without cache.
                GameModel.Current.ShowDialog(
                    TermDefinition.Instance.NotExsistAcountMessage
                    , new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (f) =>
                    {
                        GameModel.Current.CloseDialog();
                        platformSelectPanel.GetComponent<PlatformMenuController>().SetIsClearCache(true); ;
                        platformSelectPanel.BringIn();
                    }, null)
                    , null
                    );
            }
        }
        else if (_HookMethodName == "WebViewClose")
        {
            // Closes the platform web view by the id the menu holds, then sets the id to -1.
            var pm = platformSelectPanel.GetComponent<PlatformMenuController>();
            GameModel.Current.WebViewController.Close(pm.PlatformViewId);
            pm.PlatformViewId = -1;
        }
        else if (_HookMethodName == "Agreement")
        {
            // ログイン同意ボタン
            if (_value == "true")
            {
                // KPIログ
                GameModel.Current.KpiDriver.LogEvent("AgreementEnd");

                // すべての音を止める（BGMのフェードアウト時間分待つ）
                SoundManager.Instance.StopAndFadeAll();
                GameModel.Current.SceneChanger.Change("Opening");
            }
            else
            {
                // Any value other than exactly "true" counts as declining. That clears the flag,
                // so a later token from a hook can log in again.
                IsLoginRequest = false;
            }
        }
    }

    /// <summary>
    /// アカウント認証ボタン押下時
    /// </summary>
    /// <param name="ptr"></param>
    private void OnAccountButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (GameModel.Current.MobageMode)
            {
                // モゲージ版
            }
            else
            {
                // 通常ダイアログ
                // メッセージ文を決める
                string messageText = string.Empty;
                // The message depends only on whether a login token is already stored.
                if (!string.IsNullOrEmpty(GameModel.Current.LoginInfo.LoginToken))
                {
                    // すでにアカウント認証完了している端末
                    messageText = TermDefinition.Instance.AlreadyLoginActivationAuthMessage;
                }
                else
                {
                    // はじめてアカウント認証する端末
                    messageText = TermDefinition.Instance.NewLoginActivationAuthMessage;
                }

                GameModel.Current.ShowDialog(messageText
                    , new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Progresses, (f) =>
                    {
                        GameModel.Current.CloseDialog();
                        // 今ポップアップしているプラットフォームメニューはキャッシュを利用しない
                        platformSelectPanel.GetComponent<PlatformMenuController>().SetIsClearCache(true);
                        // Proceeding opens the platform panel with its cache cleared. Closing
                        // restores the banner.
                        platformSelectPanel.BringIn();
                    }, null)
                    , new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (f) =>
                    {
                        GameModel.Current.CloseDialog();
                        NoahShowBanner();
                    }, null)
                    , CommonDialogWindow.DialogSize.Large);
            }
            // Runs on every tap, in either mode, after any dialog is shown.
            NoahUnity.Noah.Instance.CloseBanner();
        }
    }

    /// <summary>
    /// オプションボタン押下時
    /// </summary>
    /// <param name="ptr"></param>
    private void OptionButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("Option");
        }
    }

    /// <summary>
    /// お知らせボタン押下時
    /// </summary>
    /// <param name="ptr"></param>
    private void NoticeButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
             // As in Start, the tick count makes each notice URL distinct, and the banner is
             // restored when the web view closes.
             GameModel.Current.OpenWithWebViewClosePanel(GameModel.Current.Config.NoticeURL + "?time_stamp=" + DateTime.Now.Ticks, NoahShowBanner);
        }
        NoahUnity.Noah.Instance.CloseBanner();
    }
    
    /// <summary>
    /// DebugInfoをを表示する
    /// </summary>
    private void ShowDebugInfo()
    {
        GameObject go = Instantiate(DebugTextPrefab, new Vector3(-236, 146, -0.1f), Quaternion.identity) as GameObject;
        SpriteText t = go.GetComponent<SpriteText>();
        t.anchor = SpriteText.Anchor_Pos.Middle_Left;
        t.SetCharacterSize(32);
        // The label is chosen by substring of HtmlBaseURL. If neither substring matches, the first
        // text object keeps whatever text the prefab holds.
        if (GameModel.Current.HtmlBaseURL.IndexOf("devtss/") != -1)
        {
            t.Color = Color.cyan;
            t.Text = "DEV";
        }
        else if (GameModel.Current.HtmlBaseURL.IndexOf("sb.") != -1)
        {
            t.Color = Color.red;
            t.Text = "STAGING";
        }

        // A second copy of the prefab, right-anchored at a smaller size, shows the client version
        // in every debug build.
        go = Instantiate(DebugTextPrefab, new Vector3(234, 150, -0.1f), Quaternion.identity) as GameObject;
        t = go.GetComponent<SpriteText>();
        t.anchor = SpriteText.Anchor_Pos.Middle_Right;
        t.SetCharacterSize(16);
        t.Text = "Version : " + GameModel.Current.Config.ClientVersion;
    }

    /// <summary>
    /// 非表示になったらWebViewを閉じる
    /// </summary>
    private void OnDisable()
    {
        // Removes the hook handler added in Start, so a disabled title screen no longer reacts to
        // web-view messages.
        GameModel.Current.WebViewController.Close();
        GameModel.Current.HookController.MessageReceived -= OnMessageReceived;
        NoahUnity.Noah.Instance.CloseBanner();
    }

    private void NoahShowBanner()
    {
        // Requests a banner view at the left and top layout positions. It is passed as a callback
        // so the banner returns after web pages and dialogs close.
        NoahUnity.Noah.Instance.GetBannerView(NoahUnity.Noah.BannerSize.BANNER, NoahUnity.Noah.BannerLayout.LEFT, NoahUnity.Noah.BannerLayout.TOP);
    }
}
