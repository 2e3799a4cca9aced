/*
 * Shows a phase banner with the given text, tinted when it is the battle start instance, and hands
 * completion to a task that GameModel.Current runs. Speed must be assigned before StartAnimation
 * because the clip speed is read from it; the playback view assigns it when it creates each
 * effect.
 */
using System;
using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// バトル演出で表示するフェイズ演出
/// </summary>
public class BattlePlaybackPhaseEffect : MonoBehaviour
{
	#region 定数

	/// <summary>戦闘開始フェイズ演出のラベルの色</summary>
	private static readonly Color battleStartLabelColor = new Color(
		0x6f / 256f, 0x57 / 256f, 0x80 / 256f, 0.5f);

	#endregion

	#region パラメータ

	/// <summary>戦闘演出の指揮</summary>
	public BattlePlaybackSpeed Speed { get; set; }

	#endregion

	#region 内部変数

	/// <summary>プレハブ</summary>

	[SerializeField]
	private SpriteText label = null;

	/// <summary>戦闘開始フェイズ演出かどうか</summary>
	[SerializeField]
	private bool isBattleStartPhase = false;

	#endregion

	#region 表示管理

	/// <summary>
	/// アニメーションを開始する
	/// </summary>
	/// <param name="text">表示するテキスト</param>
	/// <param name="callback">アニメーション終了時に実行されるコールバック</param>
	public void StartAnimation(string text, Action callback)
	{
		//エフェクトを可視化
		Utility.SetActive(this.gameObject, true);

		//テキスト変更
		this.label.Text = text;
		
		//戦闘開始フェイズ演出の場合、ラベルの色を変える
		if (this.isBattleStartPhase)
		{
			// The tint is only ever set here, never reset, so a battle-start instance keeps it for
			// every later showing.
			this.label.renderer.material.SetColor("_TintColor", BattlePlaybackPhaseEffect.battleStartLabelColor);
		}

		AnimationUtility.SetSpeedTo(this.animation, this.Speed.Speed);
		var task = AnimationUtility.CreateAnimationTask(this.animation, "PhaseEffect");

		// タスクに終了通知コールバックを登録して転送
		task.OnComplete(t => callback());

		GameModel.Current.StartTask(task);
	}

	#endregion
}
