/*
 * Asks a server whether an external page should be opened and, if so, opens it once the app is
 * active. Awake starts the request only when no access key is stored and the PlayerPrefs flag is
 * absent. sendTitleKeyToServer sets that flag after opening the URL, so later launches skip the
 * request. storeApKey keeps a key passed from the app's URL scheme.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using LitJson.Solleren;

public class SollerenPlay : MonoBehaviour
{
	private string titleKey;
    private string appVersion;
    private string apServerUrl;
    private string initApiUrl;
    private string redirectApiUrl;
	private bool bootableSafari;


	public void Awake()
	{
		DontDestroyOnLoad (gameObject);
		if (string.IsNullOrEmpty (GameModel.Current.ApInfo.ApKey) && 
            !PlayerPrefs.HasKey("isOpenedSafari")) {
			StartCoroutine ("requestSafariBootableFlag");
		}
	}

	/// <summary>
	/// SOLLERENPlayの起動可否フラグをサーバー側に要求する。
	/// </summary>
	IEnumerator requestSafariBootableFlag()
	{
		titleKey = GameModel.Current.Config.SollerenPlaySetting.TitleKey;
        // Debug builds report version 1.0 and use the development server URL.
        appVersion = Debug.isDebugBuild ? "1.0" : GameModel.Current.Config.ClientVersion;
		apServerUrl = Debug.isDebugBuild ? GameModel.Current.Config.SollerenPlaySetting.DevServerUrl : GameModel.Current.Config.SollerenPlaySetting.ServerUrl;
        initApiUrl = GameModel.Current.Config.SollerenPlaySetting.InitializeApi;
		string initUrl = apServerUrl + initApiUrl + "?title_key=" + titleKey + "&version=" + appVersion;

		WWW request = new WWW (initUrl);
		yield return request;

		// A failed request ends the coroutine without setting the flag, so the next launch asks
		// again if there is still no key.
		if (request.error != null) {
			yield break;
		}

		if (request.isDone && request.text != null) {
			JsonData obj = JsonMapper.ToObject (request.text);
			bootableSafari = (bool)obj.GetValueOrDefault ("result");

			if (bootableSafari) {
				// The do-while always waits at least one second, then checks once per second until
				// the app is active.
				do {
					yield return new WaitForSeconds (1);
				} while (!GameModel.Current.IsAppActive);
                
				sendTitleKeyToServer ();
			}

			yield break;
		}

		yield break;
	}
    
    private void sendTitleKeyToServer()
    {
		redirectApiUrl = GameModel.Current.Config.SollerenPlaySetting.RedirectApi;
        var openUrl = apServerUrl + redirectApiUrl + titleKey;
		Application.OpenURL (openUrl);
        PlayerPrefs.SetString ("isOpenedSafari", "true");
        PlayerPrefs.Save ();
    }

	/// <summary>
	/// アプリのスキームURLから渡されたパラメータからアクセスキーを抽出しModelにセットするメソッド
	/// </summary>
	public void storeApKey(string apKey)
	{
        // Null or empty keys are ignored, so any key already stored is kept.
        if (!string.IsNullOrEmpty (apKey)) {
			GameModel.Current.ApInfo.ApKey = apKey;
		}
	}
}
