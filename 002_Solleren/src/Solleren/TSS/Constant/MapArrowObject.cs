/*
 * Holds UV rectangles for blue, red and green destination arrows, stacked as quarter-height bands
 * of one texture, plus a fixed position offset of -10.
 */
using UnityEngine;

namespace Solleren.TSS.Constant
{
	/// <summary>
	///マップタイル目的地矢印のUV情報.
	/// </summary>
	public static class MapArrowObject 
	{
		public static readonly Rect blueArrowlUV = new Rect(0,0.75f,0.8125f,0.25f);
		public static readonly Rect redArrowUV = new Rect(0,0.5f,0.8125f,0.25f);
		public static readonly Rect greenArrowUV = new Rect(0,0.25f,0.8125f,0.25f);

		// セルの位置調整（本体はResources/MapArrowにあるのでこれを編集する必要はない）
		public static readonly float MapArrowObjectOffset = -10.0f;
	}
}
