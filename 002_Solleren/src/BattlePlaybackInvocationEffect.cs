/*
 * Plays a one-shot label animation, stacked by index, and destroys its own GameObject when the
 * animation's end event arrives. StartAnimation stores the callback and starts the clip.
 * OnAnimationEnd, expected from an animation event, fires that callback once and then destroys the
 * object, so each instance serves a single showing.
 */
using System;
using UnityEngine;

/// <summary>
/// バトル演出のインヴォケーションエフェクト
/// </summary>
public class BattlePlaybackInvocationEffect : MonoBehaviour
{
	#region 定数

	/// <summary>Y軸方向のオフセット</summary>
	private const float offsetY = 24f;

	#endregion

	#region 内部変数

	//プレハブ

	/// <summary>ラベル</summary>
	[SerializeField]
	private SpriteText label = null;

	//動的取得

	/// <summary>アニメーションイベントの終了通知用コールバック</summary>
	private Action onAnimationEnd = null;

	#endregion

	#region 表示制御

	/// <summary>
	/// アニメーションを開始する
	/// </summary>
	/// <param name="text">表示するテキスト</param>
	/// <param name="callback">アニメーション終了時に実行されるコールバック</param>
	public void StartAnimation(string text, float speed, Action callback)
	{
		// A call made while the clip is already playing is ignored, so its text and callback are
		// dropped.
		if (base.animation.isPlaying) return;

		AnimationUtility.SetSpeedTo(this.animation, speed);
		Utility.SetActive(this.gameObject, true);

		this.label.Text = text;
		this.onAnimationEnd = callback;

		this.animation.Play();
	}

	/// <summary>
	/// インヴォケーションエフェクトのY座標を設定する
	/// </summary>
	/// <param name="index">設定するインデックス</param>
	public void SetPositionByIndex(int index)
	{
		// Each index raises the effect by 24 units, so index 2 gives y 48.
		float posY = index * BattlePlaybackInvocationEffect.offsetY;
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
		// Runs whether or not a callback was pending, so any end event removes the object.
		Destroy(this.gameObject);
	}

	#endregion
}
