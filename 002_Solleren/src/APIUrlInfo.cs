using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// Addresses of the web APIs outside the game's RPC.
/// </summary>
public static class APIUrlInfo
{
	/// <summary>
	/// The SollerenPlay billing API of the config (the development server in debug builds).
	/// </summary>
	public static string GetBillingUrl()
	{
		var setting = GameModel.Current.Config.SollerenPlaySetting;
		return (Debug.isDebugBuild ? setting.DevServerUrl : setting.ServerUrl) + setting.BillingsApi;
	}
}
