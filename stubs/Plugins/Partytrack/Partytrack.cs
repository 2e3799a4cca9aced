// Stand-in for the Partytrack install and event tracking plug-in: a plain stand-in that sends
// nothing anywhere. It keeps the app id it was started with, and once openDebugInfo was called it
// writes the events and payments it is given to the debug log.
using UnityEngine;

public static class Partytrack
{
	static int appId;
	static bool debugInfo;

	public static void start(int appId, string appKey)
	{
		Partytrack.appId = appId;
		if (debugInfo) Debug.Log("Partytrack start: app " + appId);
	}

	public static void openDebugInfo()
	{
		debugInfo = true;
	}

	public static void sendEvent(int eventId)
	{
		if (debugInfo) Debug.Log("Partytrack event " + eventId + " (app " + appId + ")");
	}

	public static void sendPayment(string itemName, int itemNum, string itemPriceCurrency, double itemPrice)
	{
		if (debugInfo) Debug.Log("Partytrack payment " + itemName + " x" + itemNum + " " + itemPrice + " " + itemPriceCurrency + " (app " + appId + ")");
	}
}
