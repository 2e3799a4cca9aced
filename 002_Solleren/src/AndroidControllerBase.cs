/*
 * Invokes named Java methods on Unity's current Android activity for the controller subclasses.
 * The UnityPlayer class handle is created on first use and cached in a static field that all
 * subclasses share. The activity is looked up again on each call.
 */
using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// Android用コントローラの基底クラス
/// コントローラが一つもないやむを得ない場合以外は使用しないこと。
/// </summary>
public class AndroidControllerBase : MonoBehaviour {
    /// <summary>保存用変数</summary>
    private static AndroidJavaClass pluginUnityPlayerClass = null;

    /// <summary>
    /// Activityのインスタンスを取得
    /// </summary>
    protected AndroidJavaObject getPluginActivityInstance(){
        if(pluginUnityPlayerClass == null){
            pluginUnityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        }
        return pluginUnityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
    }

    /// <summary>
    /// メソッドの呼び出し
    /// </summary>
    /// <param name="methodName">メソッド名</param>
    /// <param name="args">引数</param>
    protected void pluginCallMethod(string methodName, params object[] args){
        try{
            // The using block releases the activity handle right after the call.
            using(AndroidJavaObject activity = getPluginActivityInstance()){
                activity.Call(methodName, args);
            }
        }catch{
        }
    }
}
