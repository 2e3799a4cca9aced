// Stand-in for PartytrackUUID of the Partytrack plug-in, which logs the device id the tracking
// uses: the stand-in device has none, so it logs that.
using UnityEngine;

public static class PartytrackUUID
{
	public static void PartytrackUUIDLog()
	{
		Debug.Log("PartytrackUUID: no device id (stand-in device)");
	}
}
