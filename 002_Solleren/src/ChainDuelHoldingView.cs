/*
 * Shows a chain-duel banner image loaded from a fixed asset bundle and opens a reward web page
 * when the banner is tapped.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class ChainDuelHoldingView : MonoBehaviour
{
	private const string AssetBundleName = "ChainDuelBanner";

	[SerializeField] AssetBundleButton bannerButton;

	#region Initializing

	public void Initialize()
	{
		bannerButton.Button.SetInputDelegate(OnBannerButton);
	}

	#endregion
	#region Updating

	/// <summary>
	/// imageName picks the image inside that fixed bundle.
	/// </summary>
	public void SetParams( string imageName ) {
		bannerButton.LoadImage(AssetBundleName, imageName);
	}

	#endregion
	#region Handling of button events.

	void OnBannerButton( ref POINTER_INFO ptr )
	{
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			GameModel.Current.WebView.OpenWebView("/chainduel/reward.php", null, null);
		}
	}

	#endregion
}
