using System;
using UnityEngine;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// Card art loads of the asset manager.
	/// </summary>
	public static class AssetManagerExtensions
	{
		/// <summary>
		/// The thumbnail sheet of the number (see CardThumbnailIndex).
		/// </summary>
		public static void GetCardThumbnail(this AssetManager manager, int number, Action<Texture> callback)
		{
			callback(manager.LoadCardThumbnail(number));
		}

		/// <summary>
		/// A card's illustration, held for the prefix until UnloadCardIllustReserved.
		/// </summary>
		public static void GetCardIllust(this AssetManager manager, int cardNumber, string prefix, Action<Texture> callback)
		{
			callback(manager.ReserveCardIllust(cardNumber, prefix));
		}

		public static void UnloadCardIllustReserved(this AssetManager manager, int cardNumber, string prefix)
		{
			manager.ReleaseCardIllust(cardNumber, prefix);
		}
	}
}
