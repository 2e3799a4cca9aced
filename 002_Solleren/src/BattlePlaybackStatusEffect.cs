/*
 * Plays a one-shot status label whose tint and background depend on whether the effect is positive
 * or negative, stacked by index, and destroys its own GameObject when the animation end event
 * arrives. StartAnimation picks the style, stores the callback and starts the clip. OnAnimationEnd
 * fires the callback once, hides the object and destroys it.
 */
using System;
using UnityEngine;

/// <summary>
/// バトル演出で使うステータスエフェクトクラス
/// </summary>
public class BattlePlaybackStatusEffect : MonoBehaviour
{
	#region 定数

	/// <summary>Y軸方向のオフセット</summary>
	private const float offsetY = 20f;

	/// <summary>
	/// Index 0 is used for Positive effects and index 1 for Negative; the same indices select
	/// backgroundRects.
	/// </summary>
	private static readonly Color[] labalColors = new Color[]{
		new Color(0.336f, 0.43f, 0.5f, 0.5f),
		new Color(0.5f, 0.37f, 0.37f, 0.5f),
	};

	/// <summary>
	/// Pixel rectangles on the background texture with the same x range, lying next to each other
	/// 50 pixels apart in y.
	/// </summary>
	private static readonly Rect[] backgroundRects = new Rect[]{
		Rect.MinMaxRect(164f, 913f, 486f, 863f),
		Rect.MinMaxRect(164f, 963f, 486f, 913f),
	};

	#endregion

	#region 内部変数

	//プレハブ

	/// <summary>表示するテキスト</summary>
	[SerializeField]
	private SpriteText label = null;

	/// <summary>テキストの背景</summary>
	[SerializeField]
	private SimpleSprite background = null;

	//動的取得

	/// <summary>エフェクトアニメーション終了通知用のコールバック</summary>
	private Action onAnimationEnd = null;

	#endregion

	#region 表示制御

	/// <summary>
	/// アニメーションを開始する
	/// </summary>
	/// <param name="text">表示するテキスト</param>
	/// <param name="speed">アニメーションスピード</param>
	/// <param name="type">エフェクトタイプ</param>
	/// <param name="callback">アニメーション終了時に実行されるコールバック</param>
	public void StartAnimation(string text, float speed, BattleReportModel.EffectType type, Action callback)
	{
		// A call made while the clip is playing is ignored, so its text, style and callback are
		// dropped.
		if (base.animation.isPlaying) return;

		// A type other than Positive or Negative keeps whatever tint and background the object
		// already has.
		switch (type)
		{
		
			case BattleReportModel.EffectType.Positive:
				this.label.renderer.material.SetColor("_TintColor", BattlePlaybackStatusEffect.labalColors[0]);
				this.background.SetUVsFromPixelCoords(BattlePlaybackStatusEffect.backgroundRects[0]);
				break;
			
			case BattleReportModel.EffectType.Negative:
				this.label.renderer.material.SetColor("_TintColor", BattlePlaybackStatusEffect.labalColors[1]);
				this.background.SetUVsFromPixelCoords(BattlePlaybackStatusEffect.backgroundRects[1]);
				break;
		}
		
		this.label.Text = text;
		this.onAnimationEnd = callback;

		AnimationUtility.SetSpeedTo(this.animation, speed);
		Utility.SetActive(this.gameObject, true);

		this.animation.Play();
	}

	/// <summary>
	/// ステータスエフェクトのY座標を設定する
	/// </summary>
	/// <param name="index">設定するインデックス</param>
	public void SetPositionByIndex(int index)
	{
		// Each index raises the effect by 20 units, so index 3 gives y 60.
		float posY = index * BattlePlaybackStatusEffect.offsetY;
		base.transform.localPosition = new Vector3(0f, posY, 0f);
	}

	#endregion

	#region アニメーションイベント

	/// <summary>
	/// アニメーション終了時に実行される事を想定したイベント
	/// </summary>
	private void OnAnimationEnd()
	{
		// 各プリミティブの終了イベント発火を防ぐ目的だけに利用する変数
		// それ以上の意図はない
		if (this.onAnimationEnd != null)
		{
			this.onAnimationEnd();
			this.onAnimationEnd = null;
			Utility.SetActive(this.gameObject, false);
		}
		// Runs whether or not a callback was pending, so each instance is single-use.
		Destroy(this.gameObject);
	}

	#endregion
}
