using UnityEngine;

namespace Solleren.TSS.Constant
{
	/// <summary>
	/// 共通アイコンのUV情報.
	/// </summary>
	public static class CommonIconUVs
    {
		/// <summary> ゴールド.<summary>
		public static readonly Rect Gold = new Rect(0,0,0.25f,0.5f);

		/// <summary> マジック（予定）.<summary>
		public static readonly Rect Mana = new Rect(0.25f,0f,0.25f,0.5f);

		/// <summary> 課金Gem.<summary>
		public static readonly Rect Crystal = new Rect(0.5f,0f,0.25f,0.5f);

		/// <summary> ユニット隊列数.<summary>
		public static readonly Rect Population = new Rect(0.75f,0f,0.25f,0.5f);

		/// <summary> 完成予定時間.<summary>
		public static readonly Rect Time = new Rect(0,0.5f,0.25f,0.5f);

		/// <summary> 防衛時間.<summary>
		public static readonly Rect Caution = new Rect(0.25f,0.5f,0.25f,0.5f);
	}
}
