/*
 * Holds UV rectangles for territory name labels, one per allegiance, and for element icons. The
 * four labels sit side by side, each 0.125 wide, in the upper band starting at y 0.55.
 */
using UnityEngine;

namespace Solleren.TSS.Constant
{
	/// <summary>
	/// 領地表示名ラベル・アイコンのUV情報.
	/// </summary>
	public static class MapTileLabel
	{
		// 領地の服属状態に応じたもの
		public static readonly Rect ownLabelUV = new Rect(0,0.55f,0.125f,0.45f);
		public static readonly Rect allianceLabelUV = new Rect(0.125f,0.55f,0.125f,0.45f);
		public static readonly Rect nonaggressionLabelUV = new Rect(0.25f,0.55f,0.125f,0.45f);
		public static readonly Rect enemyLabelUV = new Rect(0.375f,0.55f,0.125f,0.45f);
				
		// 領地の属性ラベル
		public static readonly Rect fireElementUV = new Rect(0.5f,0.52f,0.117f,0.48f);
		public static readonly Rect waterElementUV = new Rect(0.617f,0.52f,0.117f,0.48f);
		public static readonly Rect windElementUV = new Rect(0.734f,0.52f,0.117f,0.48f);
		public static readonly Rect earthElementUV = new Rect(0.851f,0.52f,0.117f,0.48f);
		/// <summary>
		/// Fire through earth fill the top row up to x 0.968, so light, dark and npcPowerElementUV
		/// start again at x 0 in a lower row at y 0.05.
		/// </summary>
		public static readonly Rect lightElementUV = new Rect(0,0.05f,0.117f,0.48f);
		public static readonly Rect darkElementUV = new Rect(0.117f,0.05f,0.117f,0.48f);
		public static readonly Rect npcPowerElementUV = new Rect(0.234f,0.05f,0.117f,0.48f);
	}
}
