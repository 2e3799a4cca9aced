/*
 * In development builds only, writes each message to the Android debug log under a fixed tag.
 */
using UnityEngine;

public static class CustomDebug
{
	public static void Log(string msg)
	{
		if (Debug.isDebugBuild)
		{
			using (var c = new AndroidJavaClass("android.util.Log"))
			{
				c.CallStatic<int>("d", "UnityCustomDebug", msg);
			}
		}
	}
}
