/*
 * Replaces push notifications when not running on a device: there is never a launch notification,
 * Clear does nothing, and the device-token task completes with a fixed token after one yield.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using UnityEngine;

/// <summary>
/// EditorなどのAndroid/iOS端末で動作しない環境で、通知を実行するスタブです。
/// </summary>
public class EditorPushNotification : IPushNotification
{
    #region IPushNotification メンバー

    /// <summary>
    /// 全てのユーザ固有通知をクリアします。
    /// </summary>
    public void Clear()
    {
        //NOP
    }

    /// <summary>
    /// 初期開始時点でプッシュ通知から遷移した場合のワールドIDとシーン名を返却します。
    /// 無い場合は戻り値がfalseとなります。
    /// </summary>
    /// <param name="worldId">開始時に遷移するワールドID</param>
    /// <param name="sceneName">開始時に遷移するシーン</param>
    /// <returns>true時には、worldId、sceneNameにアプリ開始時に指定されているワールドID、シーン名を返却します。</returns>
    public bool GetStartWorldAndScene(out int worldId, out string sceneName)
    {
        // Returns -1 and null, unlike the Android version's 0 and empty string, so callers should
        // not read the out values when the result is false.
        worldId = -1;
        sceneName = null;
        return false;
    }

    /// <summary>
    /// デバイス固有のトークンを取得します。
    /// </summary>
    public Task<string> GetDeviceToken()
    {
        var task = new Task<string>(this.PollingDeviceID);
        GameModel.Current.StartTask(task);
        return task;
    }

    /// <summary>
    /// エディタ用デバイスIDを設定する。
    /// </summary>
    /// <param name="onCompleted">デバイスIDをセットし、コールバック</param>
    /// <returns></returns>
    private IEnumerator PollingDeviceID(Action<string> onCompleted)
    {
        // The single yield delays completion by one iteration of the task.
        yield return null;

        onCompleted.Invoke("EditorToken");
    }
    #endregion
}
