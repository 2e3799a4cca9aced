using System;
using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// A sprite whose image is an asset bundle texture: LoadImage loads the image of the bundle
/// through the game's asset loader and puts it on the sprite.
/// </summary>
public class AssetBundleSprite : MonoBehaviour
{
	[SerializeField]
	private SimpleSprite sprite = null;

	/// <summary>
	/// Loads the image; onLoaded runs once it is shown.
	/// </summary>
	public void LoadImage(string bundleName, string imageName, Action onLoaded = null)
	{
		GameModel.Current.AssetLoader.GetTexture(bundleName + "/" + imageName, texture =>
		{
			// The sprite may be gone when the image arrives.
			if (this == null)
			{
				return;
			}
			this.sprite.SetTexture(texture as Texture2D);
			if (onLoaded != null)
			{
				onLoaded();
			}
		});
	}
}
