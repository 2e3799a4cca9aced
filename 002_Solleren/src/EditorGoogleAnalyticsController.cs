/*
 * Replaces the Google Analytics controller when not running on a device: initialization, dry-run
 * switching and scene reporting accept their arguments and do nothing.
 */
using Solleren.TSS.Models;
using UnityEngine;

/// <summary>
/// EditorなどのAndroid/iOS端末で動作しない環境でGoogle Analyticsを実行するスタブです。
/// </summary>
public class EditorGoogleAnalyticsController : IGoogleAnalyticsController
{
    #region IGoogleAnalyticsController メンバー

    public void Init(string propertyID, string appVersion)
    {
        //NOP
    }

    public void SetToDryRun(bool isdryRun)
    {
        //NOP
    }

    public void SendDataSceneName(string sceneName)
    {
        //NOP
    }

    #endregion

}
