/*
 * Shows the result of one hit as a number, a sprite or both, then plays the damage text animation
 * at the given speed. Completion is reported through a task that GameModel.Current runs. Each
 * StartAnimation call first clears everything through Hide, so nothing from an earlier hit carries
 * over.
 */
using System;
using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// バトル演出のダメージテキストエフェクト
/// </summary>
public class BattlePlaybackDamageTextEffect : MonoBehaviour
{
	#region 内部変数

	/// <summary>被害ダメージを表示するためのSpriteText</summary>
	[SerializeField]
	private SpriteText damageText = null;

	/// <summary>MissのSimpleSprite</summary>
	[SerializeField]
	private SimpleSprite missSprite = null;

	/// <summary>クリティカルヒットのSimpleSprite</summary>
	[SerializeField]
	private SimpleSprite criticalHitSprite = null;

	#endregion

	#region 表示制御

	/// <summary>
	/// ダメージテキストエフェクトを隠す
	/// </summary>
	public void Hide()
	{
		this.damageText.Text = string.Empty;
		this.missSprite.Hide(true);
		this.criticalHitSprite.Hide(true);
	}

	/// <summary>
	/// アニメーションを開始する
	/// </summary>
	public void StartAnimation(int damage, float speed, BattleReportModel.HitStatus hitStatus, Action callback)
	{
		this.Hide();

		// Miss shows only the miss sprite and leaves the text empty. Critical shows the number
		// plus the critical sprite, and Hit shows only the number. Any other status leaves
		// everything hidden, but the animation below still plays.
		switch (hitStatus)
		{
		
			case BattleReportModel.HitStatus.Miss:
				this.missSprite.Hide(false);
				break;
			
			case BattleReportModel.HitStatus.Critical:
				this.damageText.Text = damage.ToString();
				this.criticalHitSprite.Hide(false);
				break;
			
			case BattleReportModel.HitStatus.Hit:
				this.damageText.Text = damage.ToString();
				break;
		}

		AnimationUtility.SetSpeedTo(this.damageText.animation, speed);
		var task = AnimationUtility.CreateAnimationTask(this.damageText.animation, "DamageTextEffect");

		// タスクに終了通知コールバックを登録して転送
		task.OnComplete(t => callback());

		GameModel.Current.StartTask(task);
	}

	#endregion
}
