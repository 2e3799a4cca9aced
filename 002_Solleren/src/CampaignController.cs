/*
 * Shows the campaign web view. On Start it adjusts and fades in the screen and subscribes to
 * native hook messages and to model errors, with both subscriptions undone through AddDisposable.
 * It then starts the loading indicator and opens the login_news page with the user's TssID in a
 * web view that has a close panel. A hook report of a finished or failed load ends the indicator.
 * Closing changes to a scene name stored once in PlayerPrefs, or to City.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;

/// <summary>
/// キャンペーンコントローラ
/// </summary>
/// <remarks>
/// 運営キャンペーン用Webビューを管理する
/// </remarks>
public class CampaignController : EventDrivenBehavior {

	[SerializeField] private GameObject reloadPrefab;
	
	private void Start () {
		
		GameModel.Current.SceneChanger.AdjustScreen();
		GameModel.Current.SceneChanger.FadeIn();

		GameModel.Current.HookController.MessageReceived += OnMessageReceived;
		AddDisposable(GameModel.Current.HookController, h => h.MessageReceived -= OnMessageReceived);

		//WebViewを空で開いた時にロードが始まるので、それを検知するのにHTML読み込み開始までのインジケータを利用
		GameModel.Current.IndicatorController.BeginIndicator();

		// Each reported error creates a new reload panel from reloadPrefab.
		GameModel.Current.Errored += ErrorResponsed;
		AddDisposable(GameModel.Current, g => g.Errored -= ErrorResponsed);

		GameModel.Current.OpenWithWebViewClosePanel(GameModel.Current.HtmlBaseURL + "/login_news/index.php?TSSID="+GameModel.Current.User.TssID , OnCloseButton);
	}

	/// <summary>
	/// 端末のネイティブフックを受け取る
	/// </summary>
	private void OnMessageReceived (string _HookMethodName, string _value) {
		// Success and error both end the indicator, so a failed page load does not leave it
		// spinning.
		if( (_HookMethodName == "WebViewLoadFinished") || (_HookMethodName == "WebViewLoadError") ){
			GameModel.Current.IndicatorController.EndIndicator();
		}
	}
	
	/// <summary>
	/// 閉じるボタンを押した時のハンドラ
	/// </summary>
	private void OnCloseButton()
	{
		//バトルを挟んだ時に直接グローバルメニューに戻らないように、がしてます
		string nextSceneName = "City";
		// The stored scene name is read once, then deleted and saved. A later close goes to City
		// unless the key is set again, and a stored empty string also falls back to City.
		if (PlayerPrefs.HasKey("CampaignNextSceneName")) {
			nextSceneName = PlayerPrefs.GetString("CampaignNextSceneName", string.Empty);
			if(nextSceneName == string.Empty){
				nextSceneName = "City";
			}
			PlayerPrefs.DeleteKey("CampaignNextSceneName");
			PlayerPrefs.Save();
		}
		GameModel.Current.SceneChanger.Change(nextSceneName);
	}

	/// <summary>
	/// 通信失敗した際にリロードパネルを出す処理を登録するメソッド
	/// </summary>
	private void ErrorResponsed ()
	{
		Instantiate(reloadPrefab);
	}
}
