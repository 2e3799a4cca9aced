/*
 * Handles taps on its button on Android by looking for one target package among the installed
 * applications. If the package is found, a VIEW intent for a custom-scheme URI is started;
 * otherwise a web page is opened instead. getPackageName reads each package name through JNI.
 */
using System;
using UnityEngine;

public class lobiCommunityButton : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		UIButton button = GetComponent<UIButton>();
		button.SetInputDelegate(lobiButtonDelegate);
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}

	/// <summary>
	/// This package is searched for among the installed apps and asked for a launch intent.
	/// </summary>
	const string LOBI_PACKAGE_NAME = "com.kayac.nakamap";
	void lobiButtonDelegate(ref POINTER_INFO ptr)
	{
		bool bl = false;

		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
		    AndroidJNI.AttachCurrentThread();
	        AndroidJNI.PushLocalFrame(0);

			// The current activity of the UnityPlayer class provides the package manager and the
			// installed-application list, and each is disposed by its using block.
			using (var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
	        using (var activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
	        using (var pkgm = activity.Call<AndroidJavaObject>("getPackageManager"))
	        using (var items = pkgm.Call<AndroidJavaObject>("getInstalledApplications", 0))
	        {
	            int cnt = items.Call<int>("size");
	            AndroidJavaObject ai = null;
	            // A linear scan that stops at the first exact match; an empty name never matches.
	            for (int i = 0; i < cnt; i++)
	            {
	                string pname = this.getPackageName(items, i);

	                if ((!string.IsNullOrEmpty(pname)) && (LOBI_PACKAGE_NAME.Equals(pname))){
	                    bl = true;
	                    break;
	                }
	            }

	            if( !bl ){
					Application.OpenURL("https://web.lobi.co/category/171030");
					Debug.Log("Lobi is not installed");
	            }else{
	            	// The launch intent is fetched and disposed, and the app is opened instead
	            	// through a new VIEW intent whose data is the parsed URI.
	            	ai = pkgm.Call<AndroidJavaObject>("getLaunchIntentForPackage", new object[]{LOBI_PACKAGE_NAME});
					ai.Dispose();

					using (var intent = new AndroidJavaObject("android.content.Intent"))
					using (AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri"))
					{
						intent.Call<AndroidJavaObject>("setAction", "android.intent.action.VIEW");
						intent.Call<AndroidJavaObject>( "setData", uriClass.CallStatic<AndroidJavaObject>("parse","lobi://public_groups_tree?category=171030"));
						activity.Call("startActivity", intent);
					}

					Debug.Log("Lobi is installed");
	            }
	        }
		}
	}

	//ApplicationInfo から packageNameを取得する
    string getPackageName(AndroidJavaObject applicationInfoList, int index)
    {

        // Each call pushes a JNI local frame and pops it in finally, so the reference created by
        // get is released for every item; any exception gives an empty string.
        string ret = string.Empty;

        AndroidJNI.AttachCurrentThread();
        AndroidJNI.PushLocalFrame(0);

        try
        {
            /****アプリケーション情報を取得****/
            using (var applicationInfo = applicationInfoList.Call<AndroidJavaObject>("get", index))
            {
                /***パッケージ名を取得***/
                ret = applicationInfo.Get<string>("packageName");
            }
        }
        catch (Exception)
        {
            return string.Empty;
        }
        finally
        {
            AndroidJNI.PopLocalFrame(IntPtr.Zero);
        }
        return ret;
    }
}
