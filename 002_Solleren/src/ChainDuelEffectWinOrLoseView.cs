/*
 * Displays one win or lose banner cropped from a texture sheet and plays it as a one-shot
 * animation that hides itself and calls back when it ends. StartAnimation shows the object, stores
 * the callback and plays; OnAnimationEnd runs the callback, clears it, then hides the object
 * again.
 */
using UnityEngine;
using System;

/// <summary>
/// 連戦エフェクト勝利/敗北
/// </summary>
public class ChainDuelEffectWinOrLoseView : MonoBehaviour
{
	#region SerializeField

	[SerializeField] Type type;	// 勝利/敗北

	#endregion

	public enum Type
	{
		Lose,
		Win,
		Win2,
		Win3,
	}

	#region  Constant
    /// <summary>
    /// The rects are stacked by Type value in 107-unit steps, so Win2 (2) takes the one starting at
    /// y 214.
    /// </summary>
    static readonly Rect[] imageRects = new Rect[] {
		new Rect(  0,   0, 334, 107),
		new Rect(  0, 107, 334, 107),
		new Rect(  0, 214, 334, 107),
		new Rect(  0, 321, 334, 107),
    };
	#endregion

	#region Private Variravie
	private Action animationCallback = null;

	#endregion
	/// <summary>
	/// イメージ切り替え
	/// </summary>
	/// <param name="type">表示するイメージのタイプ</param>
	public void SetImage(Type type)
	{
		this.type = type;

		Rect uvs = Utility.ToImageUVs(imageRects[(int)type], this.renderer.material.mainTexture);

		var	sprite = GetComponent<SimpleSprite>();
		sprite.SetUVs(uvs);
	}

	/// <summary>
	/// 非表示/表示
	/// </summary>
	/// <param name="hide">非表示:true</param>
	public void Hide(bool hide)
	{
		Utility.SetActive(this.gameObject, !hide);
	}

	/// <summary>
	/// アニメーションの再生
	/// </summary>
	/// <param name="callback">コールバック関数</param>
	public void StartAnimation(Action callback)
	{
		// A call made while the animation is playing is dropped, and its callback is never stored
		// or run.
		if(this.animation.isPlaying)
		{
			return;
		}
		
		Hide(false);
		animationCallback = callback;

		animation.Play();
	}

	/// <summary>
	/// アニメーション終了時処理
	/// </summary>
	void OnAnimationEnd()
	{
		if(animationCallback != null)
		{
			animationCallback();
			animationCallback = null;
		}

		Hide(true);
	}

	/// <summary>
	/// Start
	/// </summary>
	private void Start () 
	{
		SetImage(this.type);
	}
}
