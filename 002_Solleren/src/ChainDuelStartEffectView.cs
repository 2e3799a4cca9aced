/*
 * Plays the chain-duel start effect: the StartEffect clip on this object, plus separate show and
 * hide clips on two groups of chain objects. StartAnimation resets every chain to its start
 * position, activates the effect and stores a callback. The clip's event methods then play the
 * chain clips, and OnAnimationEnd runs the callback once and deactivates the effect.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 連戦開始エフェクト
/// </summary>
public class ChainDuelStartEffectView : MonoBehaviour
{
	#region SerializeField

	[SerializeField]
	private List<GameObject>	frontChains			= new List<GameObject>();		// VS下部のチェーン
	[SerializeField]
	private List<GameObject>	backgroundChains	= new List<GameObject>();		// バトル画面背景のチェーン

	#endregion

	#region Constant
	private const float frontChainAnimationSpeed = 1.55f;

	/// <summary>
	/// Every chain returns to this local position whenever the effect is shown.
	/// </summary>
	private static readonly Vector3 chainDefaultPosition = new Vector3(600.0f, 0.0f, 0.0f);	// チェーン初期値
	#endregion

	#region Private Variable
	private Action onAnimationEnd = null;

	#endregion
	/// <summary>
	/// アニメーション再生
	/// </summary>
	/// <param name="callback">コールバック関数</param>
	public void StartAnimation(Action callback)
	{
		if(this.animation.isPlaying)
		{
			return;
		}
		
		Hide(false);
		onAnimationEnd = callback;

		animation.Play("StartEffect");
	}

	/// <summary>
	/// 非表示/表示
	/// </summary>
	/// <param name="hide">非表示:true</param>
	public void Hide(bool hide)
	{
		// Resetting before activation means a replay starts with every chain back at its start
		// position, whatever the last run left.
		if(!hide)
		{
			ResetChainPositions();
		}

		Utility.SetActiveRecursively(gameObject, !hide);
	}

	#region Private Method
	/// <summary>
	/// チェーン座標初期化
	/// </summary>
	private void ResetChainPositions()
	{
		foreach(var chain in frontChains)
		{
			chain.transform.localPosition = chainDefaultPosition;
		}

		foreach(var chain in backgroundChains)
		{
			chain.transform.localPosition = chainDefaultPosition;
		}
	}

	/// <summary>
	/// フロントチェーンのアニメーションイベント(表示)
	/// </summary>
	void OnFrontChainsShow()
	{
		foreach(var chain in frontChains)
		{
			// The speed is set on every state of the chain's animation, not only on the clip about
			// to play.
			foreach(AnimationState state in chain.animation)
			{
				state.speed = frontChainAnimationSpeed;
			}

			chain.animation.Play("ChainShowing");
		}
	}
	
	/// <summary>
	/// フロントチェーンのアニメーションイベント(非表示)
	/// </summary>
	void OnFrontChainsHide()
	{
		foreach(var chain in frontChains)
		{
			foreach(AnimationState state in chain.animation)
			{
				state.speed = frontChainAnimationSpeed;
			}

			chain.animation.Play("ChainHiding");
		}
	}
	
	/// <summary>
	/// バックグラウンドチェーンのアニメーションイベント(表示)
	/// </summary>
	void OnBackgroundChainsShow()
	{
		foreach(var chain in backgroundChains)
		{
			// No speed is set here, so the clip plays at whatever speed its state last had, which
			// is 1.55 once OnBackgroundChainsHide has run.
			chain.animation.Play("ChainShowing");
		}
	}
	
	/// <summary>
	/// バックグラウンドチェーンのアニメーションイベント(非表示)
	/// </summary>
	void OnBackgroundChainsHide()
	{
		foreach(var chain in backgroundChains)
		{
			foreach(AnimationState state in chain.animation)
			{
				state.speed = frontChainAnimationSpeed;
			}

			chain.animation.Play("ChainHiding");
		}
	}

	/// <summary>
	/// アニメーション終了時
	/// </summary>
	void OnAnimationEnd()
	{
		if(onAnimationEnd != null)
		{
			onAnimationEnd();
			onAnimationEnd = null;
		}

		Hide(true);
	}
	#endregion
}
