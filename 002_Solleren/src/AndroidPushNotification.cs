/*
 * Connects the push-notification interface to the Android plugin activity. Each call gets the
 * activity object from the base class, invokes a named Java method on it, and disposes it when the
 * using block ends. GetStartWorldAndScene reads the world ID and scene name attached to the
 * launching notification, and Clear discards that information. GetDeviceToken wraps the
 * registration-ID lookup in a task that it starts on the game model. Nothing is kept between
 * calls, so the plugin is the only holder of notification state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using LitJson.Solleren;
using UnityEngine;

/// <summary>
/// Android端末の通知に関わるクラスのひな形です。
/// </summary>
class AndroidPushNotification : AndroidControllerBase, Solleren.TSS.Models.IPushNotification
{
    #region IPushNotification メンバー

    /// <summary>
    /// 全てのユーザ固有通知をクリアします。
    /// </summary>
    public void Clear()
    {
        //プラグインを実行して、現在の起動Intentについた情報をクリアする
        using (AndroidJavaObject pluginActivity = this.getPluginActivityInstance())
        {
            pluginActivity.Call("ClearRemoteNotifications");
        }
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
        // The out values are reset first, so a false return, or a notification missing one field,
        // leaves 0 and an empty string.
        worldId = 0;
        sceneName = string.Empty;

        using (AndroidJavaObject pluginActivity = this.getPluginActivityInstance())
        {
            if (pluginActivity.Call<bool>("HasRemoteNotifications"))
            {
                Dictionary<string, string> gameValues = new Dictionary<string, string>();

                var worldIdStr = pluginActivity.Call<string>("RemoteNotificationsWorldId");
                var sceneNameStr = pluginActivity.Call<string>("RemoteNotificationsSceneName");

                // Only non-empty strings go into the dictionary, so a null or empty world ID ends
                // as 0 below. A value such as "12" becomes 12, and int.Parse throws if the text is
                // not an integer.
                if (!string.IsNullOrEmpty(worldIdStr))
                {
                    gameValues.Add("world_id", worldIdStr);
                }

                if (!string.IsNullOrEmpty(sceneNameStr))
                {
                    gameValues.Add("scene_name", sceneNameStr);
                }

                if (gameValues.ContainsKey("world_id"))
                {
                    worldId = int.Parse(gameValues["world_id"]);
                }
                else
                {
                    worldId = 0;
                }

                if (gameValues.ContainsKey("scene_name"))
                {
                    sceneName = gameValues["scene_name"];
                }
                else
                {
                    sceneName = string.Empty;
                }

                // True means a notification was present, even when both fields came back empty.
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// デバイス固有のトークンを取得します。
    /// </summary>
    public Task<string> GetDeviceToken()
    {
        var task = new Task<string>(this.PollingDeviceID);
        Solleren.TSS.Models.GameModel.Current.StartTask(task);
        return task;
    }

    /// <summary>
    /// デバイスIDを取得する。
    /// </summary>
    /// <param name="onCompleted">デバイスIDが取得できたときに実行するメソッド</param>
    /// <returns>無し</returns>
    private IEnumerator PollingDeviceID(Action<string> onCompleted)
    {
        string token = null;
        // Any exception from the plugin is caught and dropped, leaving token null, so the task
        // still completes, with a null result.
        try
        {
            using (AndroidJavaObject pluginActivity = this.getPluginActivityInstance())
            {
                token = pluginActivity.Call<string>("GetRegistrationID");
            }
        }catch(Exception){/*無視*/}

        // The callback runs in the first step and the iterator ends at once, so the plugin is
        // queried only once.
        onCompleted(token);
        yield break;

    }

    #endregion
}
