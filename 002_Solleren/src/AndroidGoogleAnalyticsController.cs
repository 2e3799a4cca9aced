using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// Android用Google Analyticsコントローラクラス
/// </summary>
public class AndroidGoogleAnalyticsController : AndroidControllerBase, IGoogleAnalyticsController {
    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="propertyID">プロパティID</param>
    public void Init(string propertyID, string appVersion){
        // The property ID and app version go to the plugin in this order.
        pluginCallMethod("InitGoogleAnalytics", propertyID, appVersion);
    }

    /// <summary>
    /// シーン情報を送信する
    /// </summary>
    /// <param name="sceneName">シーン名</param>
    public void SendDataSceneName(string sceneName){
        // Each call sends one scene name.
        pluginCallMethod("SendSceneNameToGoogleAnalytics", sceneName);
    }

    /// <summary>
    /// ドライランするかどうか
    /// </summary>
    /// <param name="isDryRun">ドライランモード</param>
    public void SetToDryRun(bool isDryRun){
        // The dry-run mode flag is passed through to the plugin.
        pluginCallMethod("SetDryRunToGoogleAnalytics", isDryRun);
    }
}
