/*
 * Plays back a battle report. PlayReport lays out up to three ally and three enemy cards, readies
 * the result panel and phase banners, and builds an ordered list of tasks through the task
 * factory. It then runs that list as one series. When the series completes, Close hides the view,
 * drops the escape handler and fires the caller's callback. The skip dialog and the escape button
 * also end playback through Close, which cancels a running series so that its completion re-enters
 * Close. Cards, panel and banners are created once and reused across playbacks, and they all
 * receive the one Speed instance made in Awake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.Extensions;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class BattlePlaybackView : MonoBehaviour
{
	/// <summary>バトルカードの表示数</summary>
	private const int battleCardsCount = 6;
	
	/// <summary>各バトルカードの位置</summary>
	private static readonly Vector3[] battleCardsPositions = new Vector3[] {
		new Vector3(-150f, 35f, -1f),
		new Vector3(-150f, -85f, -1f),
		new Vector3(-70f, -25f, -1f),
		new Vector3(150f, 35f, -1f),
		new Vector3(150f, -85f, -1f),
		new Vector3(70f, -25f, -1f),
	};

	/// <summary>リザルトパネルの位置</summary>
	private static readonly Vector3 resultPanelPosition = new Vector3(0f, 0f, -11f);

	/// <summary>フェイズ演出の位置</summary>
	private static readonly Vector3 phaseEffectPosition = new Vector3(780f, 0f, -10f);

	#region パラメータ

	/// <summary>戦闘の指揮</summary>
	public BattlePlaybackSpeed Speed { get; private set; }

	#endregion

	#region 内部変数

	/// <summary>
	/// Parent under which every card, the result panel and both phase effects are instantiated.
	/// </summary>
	[SerializeField]
	private GameObject stage = null;

	// プレハブ

	[SerializeField]
	private GameObject battlePlaybackCardPrefab = null;

	[SerializeField]
	private UIButton speedChangeButton = null;

	[SerializeField]
	private UIButton effectSkipButton = null;

	[SerializeField]
	private SpriteText title = null;

	[SerializeField]
	private GameObject phaseEffectPrefab = null;

	[SerializeField]
	private GameObject battleStartPhaseEffectPrefab = null;

	[SerializeField]
	private GameObject battlePlaybackResultPanelPrefab = null;

	/// <summary>
	/// Caller's callback from PlayReport; Close clears it before invoking it.
	/// </summary>
	private Action onPlaybackEnd = null;

	/// <summary>現在動作中のタスク</summary>
	private Task currentTask = null;

	/// <summary>キャッシュのバトルカード</summary>
	private List<BattlePlaybackCard> cachedBattleCards = new List<BattlePlaybackCard>();

	/// <summary>表示のバトルカード</summary>
	private List<BattlePlaybackCard> battleCards = new List<BattlePlaybackCard>();

	/// <summary>演出タスクの生成に使う工場</summary>
	private BattlePlaybackTaskFactory taskFactory;

	/// <summary>リザルトパネル</summary>
	private BattlePlaybackResultPanel resultPanel;

	/// <summary>フェイズ演出</summary>
	private BattlePlaybackPhaseEffect phaseEffect;

	/// <summary>戦闘開始フェイズ演出</summary>
	private BattlePlaybackPhaseEffect battleStartPhaseEffect;

	#endregion

	#region 初期化

	private void Awake()
	{
		// Factory and Speed are created once per view and survive across playbacks.
		this.taskFactory = new BattlePlaybackTaskFactory();
		this.Speed = new BattlePlaybackSpeed();

		this.speedChangeButton.SetInputDelegate(this.OnSpeedChangeButtonPress);
		// Sets the button label to match the fresh Speed before any tap.
		this.UpdateSpeedChangeButtonText();

		this.effectSkipButton.SetInputDelegate(this.OnEffectSkipButtonPress);
		this.effectSkipButton.Text = TermDefinition.Instance.Close;
	}
	
	private void OnDisable()
	{
		// Stops a disabled view from receiving escape events; Close removes the same handler, and
		// removing one that is not subscribed does nothing.
		GameModel.Current.Escaped -= this.OnEscapeButtonPress;
	}

	#endregion

	#region 戦闘演出の再生

	/// <summary>
	/// 戦闘演出を再生する
	/// </summary>
	/// <param name="report">戦闘演出の確定情報</param>
	/// <param name="callback">演出が終了した時に呼ばれるコールバック</param>
	public void PlayReport(GetBattleReportResponse report, Action callback)
	{
		// While a series is running, currentTask stays set until Close clears it, so a second
		// report is ignored and its callback never stored.
		if (this.currentTask != null) return;

		// Subscribed once per accepted playback; Close and OnDisable remove it.
		GameModel.Current.Escaped += this.OnEscapeButtonPress;

		this.onPlaybackEnd = callback;

		//可視化
		Utility.SetActive(this.gameObject, true);

		//タイトル文字設定
		this.title.Text = report.Title;

		//バトルカードの設定
		this.SetUpBattleCards(report.IsNpcAlly, report.IsNpcEnemy, report.AllyCardInfo, report.EnemyCardInfo);

		//リザルトパネルの設定
		this.SetUpResultPanel();

		//フェイズ演出の設定
		this.SetUpPhaseEffects();

		// The series runs the tasks in list order, so CreateTasks fixes the whole sequence of the
		// playback.
		this.currentTask = this.taskFactory.CreateSeriesTask(this.CreateTasks(report));
		this.currentTask.OnComplete(t =>
		{
			// Completion, natural or through cancel, leaves IsCompleted true, so this Close call
			// takes the teardown path.
			this.Close();
		});
		GameModel.Current.StartTask(this.currentTask, int.MaxValue);
	}

	/// <summary>
	/// 演出タスクの生成
	/// </summary>
	private List<Task> CreateTasks(GetBattleReportResponse report)
	{
		// The order is battle start, ability phase, passive skill phase, each turn, then the
		// result. The card tasks read battleCards, so SetUpBattleCards must run before this, as
		// PlayReport does.
		var tasks = new List<Task>();
		
		//戦闘開始フェイズ演出
		tasks.Add(this.taskFactory.CreateBattleStartPhaseTask(this.battleStartPhaseEffect));

		//各フェイズタスクの生成
		this.PushAbilityPhaseTasksTo(tasks, report.PropertyInfo);
		// The ability and passive skill phases add nothing when their lists are null or empty,
		// while every turn in TurnInfo adds tasks.
		this.PushPassiveSkillPhaseTasksTo(tasks, report.UsuallySkillInfo);
		this.PushBattlePhaseTasksTo(tasks, report.TurnInfo);

		//勝敗演出
		tasks.Add(this.taskFactory.CreateBattleResultTask(this.resultPanel, report.IsWin));

		return tasks;
	}

	/// <summary>
	/// 演出を終了する
	/// </summary>
	private void Close()
	{
		// Reached from series completion, from the skip dialog's accept button and from the escape
		// event.
		if (this.currentTask != null && !this.currentTask.IsCompleted)
		{
			// 中断する
			// Cancelling completes the task, whose completion runs Close again and ends the playback.
			this.currentTask.Cancel();
			return;
		}
		// Clearing the task lets PlayReport accept the next report.
		this.currentTask = null;

		//不可視化
		Utility.SetActive(this.gameObject, false);

		//退避ボタン無効
		GameModel.Current.Escaped -= this.OnEscapeButtonPress;

		//終了イベント
		if (this.onPlaybackEnd != null)
		{
			var callback = this.onPlaybackEnd;
			// Nulled before the call so a later Close, such as from skip or escape, does not
			// fire the callback twice, and a callback set from inside it is kept.
			this.onPlaybackEnd = null;
			callback();
		}
	}

	/// <summary>
	/// アビリティ発動フェイズに行う演出タスク達を指定のタスク群に追加する
	/// </summary>
	private void PushAbilityPhaseTasksTo(List<Task> tasks, List<BattleActionInfo> infos)
	{
		// With no entries, neither the phase banner nor any card task is added.
		if (infos == null || infos.Count == 0) return;

		tasks.Add(this.taskFactory.CreateAbilityPhaseTask(this.phaseEffect));
		// Adds one task for every displayed card, even one with no matching entries, in which case
		// FindAll hands it an empty list.
		foreach (var card in this.battleCards)
		{
			var ctInfos = infos.FindAll(x => x.ActionCardId == card.Id);
			tasks.Add(this.taskFactory.CreatePassiveActionTask(card, ctInfos));
		}
	}

	/// <summary>
	/// パッシブスキル発動フェイズに行う演出タスク達を指定のタスク群に追加する
	/// </summary>
	private void PushPassiveSkillPhaseTasksTo(List<Task> tasks, List<BattleActionInfo> infos)
	{
		if (infos == null || infos.Count == 0) return;

		// Uses the same per-card task as the ability phase, only with a different banner.
		tasks.Add(this.taskFactory.CreatePassiveSkillPhaseTask(this.phaseEffect));
		foreach (var card in this.battleCards)
		{
			var ctInfos = infos.FindAll(x => x.ActionCardId == card.Id);
			tasks.Add(this.taskFactory.CreatePassiveActionTask(card, ctInfos));
		}
	}

	/// <summary>
	/// ターン開始以降のフェイズに行う演出タスク達を指定のタスク群に追加する
	/// </summary>
	private void PushBattlePhaseTasksTo(List<Task> tasks, List<BattleTurnInfo> infos)
	{
		// Turn numbers shown in the banner start at 1: the first entry is index 0 and shows turn
		// 1.
		infos.ForEach((info, i) =>
		{
			tasks.Add(this.taskFactory.CreateTurnStartPhaseTask(this.phaseEffect, i + 1));
			// Each action adds two tasks, the actor's action and then its effect on the targets.
			// The actor is looked up by id among the displayed cards, and Find gives null when no
			// id matches.
			foreach (var actionData in info.ActionInfo)
			{
				// アクションカードを取得してくる
				var card = this.battleCards.Find(x => x.Id == actionData.ActionCardId);

				// アクション演出を追加
				tasks.Add(this.taskFactory.CreateCardActionTask(card, actionData.ActionName));

				// エフェクト演出を追加
				tasks.Add(this.taskFactory.CreateCardEffectTask(card, this.battleCards, actionData.TargetInfo));
			}
		});
	}

	/// <summary>
	/// バトルカードの設定
	/// </summary>
	private void SetUpBattleCards(bool isNpcAlly, bool isNpcEnemy, 
		List<BattleReportCardInfo> allyInfos, List<BattleReportCardInfo> enemyInfos)
	{
		// キャッシュしているバトルカードが規定数に達していない場合
		// 新たに生成する
		if (this.cachedBattleCards.Count != BattlePlaybackView.battleCardsCount)
		{
			// The cache holds no cards before the first playback, so six are created then and
			// reused afterwards.
			for (var i = 0; i < BattlePlaybackView.battleCardsCount; i++)
			{
				var battleCard = Utility.InstantiateGetComponent<BattlePlaybackCard>(this.stage, this.battlePlaybackCardPrefab);
				// Slots 0 to 2 sit at negative x for allies and slots 3 to 5 at positive x for
				// enemies, matching the i and i + 3 offsets below.
				battleCard.transform.localPosition = BattlePlaybackView.battleCardsPositions[i];
				this.cachedBattleCards.Add(battleCard);
			}
		}

		// カードリストを初期化して、カードを非アクティブにする
		this.battleCards.Clear();
		// Every cached card is hidden and only the cards with info are shown again. For example, 2
		// allies and 3 enemies show slots 0, 1, 3, 4 and 5 and leave slot 2 hidden.
		foreach (var card in this.cachedBattleCards)
		{
			Utility.SetActive(card.gameObject, false);
		}

		// 味方の情報をセットする
		allyInfos.ForEach((info, i) =>
		{
			// カードを取得、アクティブ化
			var card = this.cachedBattleCards[i];
			Utility.SetActive(card.gameObject, true);

			// カードの情報を設定
			card.SetData(this.Speed, isNpcAlly, info, BattleReportModel.Stand.Ally);

			// リストに格納
			this.battleCards.Add(card);
		});

		// 敵の情報をセットする
		enemyInfos.ForEach((info, i) =>
		{
			// カードを取得、アクティブ化
			var card = this.cachedBattleCards[i + 3];
			// Enemy i takes slot i + 3. Because allies are added first, battleCards lists allies
			// and then enemies, and this order drives the per-card tasks in each phase.
			Utility.SetActive(card.gameObject, true);

			// カードの情報を設定
			card.SetData(this.Speed, isNpcEnemy, info, BattleReportModel.Stand.Enemy);

			// リストに格納
			this.battleCards.Add(card);
		});
	}

	/// <summary>
	/// リザルトパネルの設定
	/// </summary>
	private void SetUpResultPanel()
	{
		// The panel is created on first use and hidden at the start of every playback.
		if (this.resultPanel == null)
		{
			this.resultPanel = Utility.InstantiateGetComponent<BattlePlaybackResultPanel>(this.stage, this.battlePlaybackResultPanelPrefab);
			this.resultPanel.transform.localPosition = BattlePlaybackView.resultPanelPosition;
		}
		this.resultPanel.Hide();
	}

	/// <summary>
	/// フェイズ演出の設定
	/// </summary>
	private void SetUpPhaseEffects()
	{
		// フェイズ演出
		if (this.phaseEffect == null)
		{
			this.phaseEffect = Utility.InstantiateGetComponent<BattlePlaybackPhaseEffect>(this.stage, this.phaseEffectPrefab);
			// Speed is handed over only at creation; since Speed is set once in Awake, it is the
			// same object on every playback.
			this.phaseEffect.Speed = this.Speed;
		}

		// 戦闘開始フェイズ演出
		if (this.battleStartPhaseEffect == null)
		{
			this.battleStartPhaseEffect = Utility.InstantiateGetComponent<BattlePlaybackPhaseEffect>(this.stage, this.battleStartPhaseEffectPrefab);
			this.battleStartPhaseEffect.Speed = this.Speed;
		}

		// Both banners share one position and start inactive; each StartAnimation activates its
		// own object.
		this.phaseEffect.transform.localPosition = BattlePlaybackView.phaseEffectPosition;
		this.battleStartPhaseEffect.transform.localPosition = BattlePlaybackView.phaseEffectPosition;

		Utility.SetActive(this.phaseEffect.gameObject, false);
		Utility.SetActive(this.battleStartPhaseEffect.gameObject, false);
	}

	#endregion

	#region スピードチェンジボタン関連

	/// <summary>
	/// スピードチェンジボタンのテキストを指定の速度で更新する
	/// </summary>
	private void UpdateSpeedChangeButtonText()
	{
		// Double speed shows the plain term with the sprite at full alpha. Normal speed prefixes
		// the term with a markup tag and draws the sprite at half alpha.
		var sprite = this.speedChangeButton.GetComponentInChildren<SimpleSprite>();
		if (this.Speed.IsDoubleSpeed)
		{
			this.speedChangeButton.Text = TermDefinition.Instance.DoubleSpeed;
			sprite.SetColor(new Color(1f, 1f, 1f, 1f));
		}
		else
		{
			this.speedChangeButton.Text = "[#cbb0d4]" + TermDefinition.Instance.DoubleSpeed;
			sprite.SetColor(new Color(1f, 1f, 1f, 0.5f));
		}
	}

	/// <summary>
	/// スピードチェンジボタンがクリックされた時に実行されるイベント
	/// </summary>
	private void OnSpeedChangeButtonPress(ref POINTER_INFO ptr)
	{
		// Only taps act; other pointer events on the button are ignored.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Toggles the shared Speed, then refreshes the label to match its new state.
			this.Speed.SetDoubleSpeed(!this.Speed.IsDoubleSpeed);
			this.UpdateSpeedChangeButtonText();
		}
	}

	#endregion

	#region 演出スキップボタン関連

	/// <summary>
	/// 演出スキップボタンがクリックされた時に実行されるイベント
	/// </summary>
	private void OnEffectSkipButtonPress(ref POINTER_INFO ptr)
	{
		// Accept calls Close, which cancels a running series or finishes teardown, and then closes
		// the dialog. Decline only closes the dialog and playback goes on.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// タスクの進行を無理やり終わらせる
			GameModel.Current.ShowDialog(
				"演出をスキップします。\n宜しいですか?",
				new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept,
					(string x) => { this.Close(); GameModel.Current.CloseDialog(); },
					null),
				new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline,
					(string x) => { GameModel.Current.CloseDialog(); },
					null),
				CommonDialogWindow.DialogSize.Small);
		}
	}

	#endregion

	#region その他

	private void OnEscapeButtonPress()
	{
		// Ends playback the same way as the skip dialog's accept button, without asking first.
		this.Close();
	}

	#endregion
}
