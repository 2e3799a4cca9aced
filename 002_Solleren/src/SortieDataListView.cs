/*
 * Shows a five-row label/value panel for the unit currently chosen for sortie.
 * CreateDispatchUnitData builds the rows once. OnUpdateUnitData, called from the screen's Reload,
 * reads CurrentUnitTroopStatus from the sortie model and either fills the rows or blanks them. Row
 * 0's value is the arrival time, refreshed every frame by Update while a status is held. Rows 1 to
 * 4 take the model's value texts, re-read every updateInterval seconds by a coroutine that runs
 * only while the object is enabled. Initialize must supply the models before any refresh, and the
 * rows must exist before SetDispatchUnitData runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

using UnityEngine;

/// <summary>
/// 出撃データを表示するビュー
/// </summary>
public class SortieDataListView : EventDrivenBehavior
{
	/// <summary>
	/// 出撃情報のカラム数
	/// </summary>
	private const int dispatchUnitDataCols = 5;

	/// <summary>
	/// ユニットの出撃データ表示用prefab
	/// </summary>
	[SerializeField]
	private GameObject dispatchUnitDataItemPrefab;

	/// <summary>
	/// 出撃情報表示領域-名前のテキストオブジェクトリスト
	/// </summary>
	private List<SpriteText> dispatchDataLabelList;

	/// <summary>
	/// 出撃情報表示領域-値のテキストオブジェクトリスト
	/// </summary>
	private List<SpriteText> dispatchDataValueList;

	/// <summary>
	/// 現在表示中のユニットの出撃時Status
	/// </summary>
	private UnitTroopStatus currentUnitTroopStatus;

	/// <summary>
	/// カードのデータ
	/// </summary>
	private CardModelBase cardModel;

	/// <summary>
	/// マップのデータ
	/// </summary>
	private MapModelBase mapModel;

	/// <summary>
	/// テキストを更新する間隔(秒)
	/// </summary>
	[SerializeField]
	private int updateInterval = 2;

	public SortieDataListView()
	{
	}

	// Update is called once per frame
	private void Update()
	{
		// currentUnitTroopStatus is set by SetDispatchUnitData and nulled when the model has no
		// status, so the per-frame countdown runs only while a unit is shown.
		if (this.currentUnitTroopStatus != null)
		{
			this.UpdateArrivalTimeText();
		}
	}

	/// <summary>
	/// 画面の初期表示に使うデータを取得して表示する。
	/// </summary>
	/// <param name="mapModel">マップのデータ</param>
	/// <param name="cardModel">カードのデータ</param>
	public void Initialize(MapModelBase mapModel, CardModelBase cardModel)
	{
		this.cardModel = cardModel;
		this.mapModel = mapModel;
	}

	/// <summary>
	/// ユニットの出撃データを再描画
	/// </summary>
	public void OnUpdateUnitData()
	{
		// While the view is inactive the panel keeps its old text; OnEnable blanks it when the
		// view is reactivated.
		if (!Utility.IsActive(this.gameObject))
		{
			return;
		}
		var data = this.mapModel.SortieModel.CurrentUnitTroopStatus;
		if (data != null)
		{
			// 再描画
			this.SetDispatchUnitData(data);
		}
		else
		{
			this.currentUnitTroopStatus = null;
			// データを削除
			this.ClearDispatchUnitData();
		}
	}

	/// <summary>
	/// 出撃データパネルを作成する。
	/// </summary>
	public void CreateDispatchUnitData()
	{
		var posX = 0.0f;
		var posY = -16.0f;
		var col = dispatchUnitDataCols;

		// Either list being non-null means the rows were already built, so a second call adds no
		// duplicate rows.
		if (this.dispatchDataLabelList != null || this.dispatchDataValueList != null)
		{
			return;
		}

		this.dispatchDataLabelList = new List<SpriteText>();
		this.dispatchDataValueList = new List<SpriteText>();

		var posLeft = posX;
		// Rows start at y = 32 and step by posY, so the five rows sit at 32, 16, 0, -16 and -32; z
		// = -0.1 places them just in front of the parent on z.
		var posTop = 32.0f;

		for (var i = 0; i < col; i++)
		{
			// Sortie Dispatch Unit Dataの作成とOffsetの作成
			var newgameObject = UnityEngine.Object.Instantiate(this.dispatchUnitDataItemPrefab) as GameObject;
			newgameObject.transform.parent = this.transform;
			newgameObject.transform.localPosition = new Vector3(posLeft, posTop, -0.1f);
			posTop += posY;

			// Labelリストの取得
			this.dispatchDataLabelList.Add(newgameObject.transform.FindChild("Label").GetComponent<SpriteText>());

			// Value textリストの取得
			this.dispatchDataValueList.Add(newgameObject.transform.FindChild("Value").GetComponent<SpriteText>());
		}
	}

	/// <summary>
	/// 出撃データパネルを更新する。
	/// </summary>
	private void SetDispatchUnitData(UnitTroopStatus data)
	{
		if (data == null)
		{
			this.ClearDispatchUnitData();
			return;
		}
		this.currentUnitTroopStatus = data;

		// 各項目値の取得
		var labelList = this.dispatchDataLabelList;
		var dataLabels = this.mapModel.SortieModel.GetDispatchDataLabels();
		for (var i = 0; i < labelList.Count; i++)
		{
			// Rows beyond the model's label count get empty text; with four labels, row 4 is
			// blanked.
			labelList[i].Text = i < dataLabels.Count ? dataLabels[i] : string.Empty;
		}
		// Arrival time fills value row 0. UpdateParam fills the rest, reading the status again
		// from the model rather than from data.
		this.UpdateArrivalTimeText();
		this.UpdateParam();
	}

	private void UpdateParam()
	{
		if (this.mapModel == null || this.mapModel.SortieModel == null)
		{
			return;
		}
		var data = this.mapModel.SortieModel.CurrentUnitTroopStatus;
		if (data == null)
		{
			return;
		}
		// 各項目値の取得
		var valueList = this.dispatchDataValueList;
		var dataValues = new List<string>();

		var unit = this.mapModel.SortieModel.CurrentUnit;
		if (unit != null)
		{
			// Combat power is computed only when the sortie model has a current unit; without one
			// dataValues stays empty and every value row from 1 up is blanked.
			var combatPower = this.cardModel.CalculateTotalCombatPower(unit.CardIds, true);
			dataValues = this.mapModel.SortieModel.GetDispatchDataValueTexts(data, combatPower);
		}

		// 到着時間の値はWarとかでTextが変わることがないので、インデックス0の項目は到着予定時刻を利用する
		for (var i = 1; i < valueList.Count; i++)
		{
			// Value row i shows dataValues[i - 1]: with four texts, rows 1 to 4 show entries 0 to
			// 3, and row 0 is never touched here.
			valueList[i].Text = i - 1 < dataValues.Count ? dataValues[i - 1] : string.Empty;
		}
	}

	private IEnumerator UpdateStatus()
	{
		while (true)
		{
			// Loops for as long as the coroutine runs, and OnDisable stops it by name. The int
			// interval is taken as seconds, so 2 means one refresh every two seconds.
			yield return new WaitForSeconds(this.updateInterval);
			this.UpdateParam();
		}
	}

	/// <summary>
	/// 到着時間テキストを更新する。
	/// </summary>
	private void UpdateArrivalTimeText()
	{
		if (this.dispatchDataValueList == null || this.dispatchDataValueList.Count <= 0 || this.currentUnitTroopStatus == null)
		{
			return;
		}

		// 新人提督保護状態の場合は赤文字で表示するために[#RRGGBB]フォーマットで指定する
		var protectedColor = string.Empty;
		if (GameModel.Current.User.BeginnerProtectedDate != null)
		{
			protectedColor = "[#FF3C3C]";
		}

		TimeSpan remainTime;
		// A queued battle for the unit takes precedence: its remaining time is measured against
		// the game clock, so the text counts down. Without one, the unit's move time in seconds is
		// shown as a fixed duration, e.g. 90 becomes 1 minute 30 seconds.
		var queueBattle = this.cardModel.BattleQueue.GetByUnitID(this.currentUnitTroopStatus.UnitId);
		if (queueBattle == null)
		{
			remainTime = TimeSpan.FromSeconds(this.currentUnitTroopStatus.UnitMoveTime);
		}
		else
		{
			// キューの情報から所要時間を取得する
			remainTime = queueBattle.GetRemainingTime(GameModel.Current.Now);
		}
		// The colour markup, empty when the user has no beginner protection date, is prefixed to
		// the formatted time.
		this.dispatchDataValueList[0].Text = protectedColor + SortieModel.GetArrivalTimeString(remainTime);
	}

	/// <summary>
	/// 出撃データパネルをクリアする
	/// </summary>
	private void ClearDispatchUnitData()
	{
		if (this.dispatchDataLabelList != null)
		{
			foreach (var label in this.dispatchDataLabelList)
			{
				// GetComponentsInChildren includes the component on the object itself, so each
				// row's own SpriteText and any SpriteText below it are blanked.
				var textList = label.GetComponentsInChildren<SpriteText>();
				foreach (var text in textList)
				{
					text.Text = string.Empty;
				}
			}
		}
		if (this.dispatchDataValueList != null)
		{
			foreach (var label in this.dispatchDataValueList)
			{
				var textList = label.GetComponentsInChildren<SpriteText>();
				foreach (var text in textList)
				{
					text.Text = string.Empty;
				}
			}
		}
	}

	private void OnEnable()
	{
		// Clearing first keeps text from before a disable from showing until fresh data arrives;
		// the string-named start pairs with the string-named stop in OnDisable.
		this.ClearDispatchUnitData();
		this.StartCoroutine("UpdateStatus");
	}

	private void OnDisable()
	{
		this.StopCoroutine("UpdateStatus");
	}
}
