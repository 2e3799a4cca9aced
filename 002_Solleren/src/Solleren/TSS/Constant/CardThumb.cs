/*
 * Picks sub-rectangles of one card-thumbnail texture for a sprite, in UV fractions. SetFrame
 * indexes the frame table by rarity, SetElement indexes the element table by element, and SetRank
 * indexes the combat-power table by rank, each applying the result through SimpleSprite.SetUVs.
 */
using System;
using Solleren.Extensions;
using Solleren.TSS.RPC;
using UnityEngine;

namespace Solleren.TSS.Constant
{
	/// <summary>
	/// カードサムネイル（レアリティの枠とその上に重なるアイコン類）のUV情報.
	/// </summary>
	public static class CardThumb
	{
		// 以下、個別のUVを直接参照せず、型やIDで指定したものを返す処理エクステンションであります。

		static readonly Rect[] CardThumbFrameUVs = new Rect[] {
			new Rect(0,0,0.2422f,0.3594f),
			new Rect(0.25f,0,0.2422f,0.3594f),
			new Rect(0.5f,0,0.2422f,0.3594f),
			new Rect(0.75f,0,0.2422f,0.3594f),
			new Rect(0,0.3672f,0.2422f,0.3594f),
			new Rect(0.25f,0.3672f,0.2422f,0.3594f),
		};

		/// <summary>
		/// Six icons of 0.0625 square sit side by side along y 0.75, so element.Index() must stay
		/// below six.
		/// </summary>
		static readonly Rect[] CardThumbElementUVs = new Rect[] {
			new Rect(0,0.75f,0.0625f,0.0625f),
			new Rect(0.0625f,0.75f,0.0625f,0.0625f),
			new Rect(0.125f,0.75f,0.0625f,0.0625f),
			new Rect(0.1875f,0.75f,0.0625f,0.0625f),
			new Rect(0.25f,0.75f,0.0625f,0.0625f),
			new Rect(0.3125f,0.75f,0.0625f,0.0625f),
		};

		/// <summary>
		/// Five half-size icons are spaced 0.0625 apart, starting at x 0.5.
		/// </summary>
		static readonly Rect[] CardThumbCombatPowerUVs = new Rect[] {
			new Rect(0.5f,0.75f,0.03125f,0.03125f),
			new Rect(0.5625f,0.75f,0.03125f,0.03125f),
			new Rect(0.625f,0.75f,0.03125f,0.03125f),
			new Rect(0.6875f,0.75f,0.03125f,0.03125f),
			new Rect(0.75f,0.75f,0.03125f,0.03125f),
		};

		public static void SetFrame(SimpleSprite frameSprite, Rarity rarity)
		{
			frameSprite.SetUVs(CardThumbFrameUVs[rarity.Index()]);
		}

		public static void SetElement(SimpleSprite elementSprite, Element element)
		{
			elementSprite.SetUVs(CardThumbElementUVs[element.Index()]);
		}

		public static void SetRank(SimpleSprite combatPowerRankSprite, int rank)
		{
			// Only ranks past the end are clamped: rank 7 becomes 4, the last entry. Ranks must
			// still be non-negative.
			if(rank >= CardThumbCombatPowerUVs.Length){
				rank = CardThumbCombatPowerUVs.Length - 1;
			}
			combatPowerRankSprite.SetUVs(CardThumbCombatPowerUVs[rank]);
		}

	}
}
