using System;
using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// A button whose image is an asset bundle texture (banners): LoadImage loads the image of the
/// bundle through the game's asset loader and puts it on the button.
/// </summary>
public class AssetBundleButton : MonoBehaviour
{
	[SerializeField]
	private UIButton button = null;

	public UIButton Button
	{
		get { return this.button; }
	}

	/// <summary>
	/// Loads the image; onLoaded runs once it is shown.
	/// </summary>
	public void LoadImage(string bundleName, string imageName, Action onLoaded = null)
	{
		GameModel.Current.AssetLoader.GetTexture(bundleName + "/" + imageName, texture =>
		{
			// The button may be gone when the image arrives.
			if (this == null)
			{
				return;
			}
			this.button.renderer.material.mainTexture = texture;
			if (onLoaded != null)
			{
				onLoaded();
			}
		});
	}
}
