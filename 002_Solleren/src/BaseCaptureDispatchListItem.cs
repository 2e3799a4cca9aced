/*
 * Displays one dispatched unit row: owner name, combat power, village position, and the arrival
 * time with the time left. The parent list view calls SetData once and then calls
 * UpdateRemainingTime on a timer. When the arrival time has passed, the row reports its current
 * list index through onArrival so that the parent can remove it. Tapping the position button
 * passes the village position to jumpAction.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.View;
using Solleren.UIControl;
using Solleren.TSS.RPC;

/// <summary>
/// ベースキャプチャ派兵リスト.
/// </summary>
[RequireComponent(typeof(UIListItemContainer))]
public class BaseCaptureDispatchListItem : MonoBehaviour
{
	/// <summary>ユーザ名.</summary>
	[SerializeField]
	private SpriteText userName;

	/// <summary>派兵.</summary>
	[SerializeField]
	private SpriteText dispatch;

	/// <summary>到着情報.</summary>
	[SerializeField]
	private SpriteText arrivalTime;

	/// <summary>戦力.</summary>
	[SerializeField]
	private SpriteText combatPower;

	/// <summary>位置ボタン.</summary>
	[SerializeField]
	private CommonUIButton positionButton;	

	private BaseCaptureDispatchInfo info;
	private System.Action<int> onArrival;
	private System.Action<Position> jumpAction;

	/// <summary>
	/// データの設定.
	/// </summary>
	/// <param name="info">ベースキャプチャ派兵情報.</param>
	/// <param name="onArrival">リストアイテムを削除する処理.</param>
	/// <param name="jumpAction">ジャンプアクション.</param>
	public void SetData(BaseCaptureDispatchInfo info, System.Action<int> onArrival, System.Action<Position> jumpAction)
	{
		this.info = info;
		this.onArrival = onArrival;
		this.jumpAction = jumpAction;

		// リストアイテム
		this.dispatch.Text= TermDefinition.Instance.BaseCaptureVillageInfoLabel;
		this.userName.Text = info.UserName;
		// The combat power value is inserted into a term-defined format string rather than shown
		// as a bare number.
		this.combatPower.Text = string.Format(TermDefinition.Instance.BaseCaptureUnitCombatPower, this.info.CombatPower);
		// 到着時間
		SetArrivalTimeInfo();
		// 位置ボタン
		this.positionButton.Text = string.Format("{0},{1}", info.VillagePos.X, info.VillagePos.Y);
		this.positionButton.SetInputDelegate(this.OnPositionButton);
	}

	/// <summary>
	/// 残り時間の更新処理.
	/// </summary>
	public void UpdateRemainingTime()
	{
		SetArrivalTimeInfo();

		// The index is read from the UIListItemContainer at this moment, because rows above this
		// one may already have been removed and shifted its position.
		if (Utility.RemainingTimeIsZero(this.info.ArrivalTime, GameModel.Current.Now) && this.onArrival != null)
		{
			UIListItemContainer uiListItemContainer = Utility.GetComponent<UIListItemContainer>(this.gameObject);
			this.onArrival(uiListItemContainer.Index);
		}
	}

	/// <summary>
	/// 部隊到着時間のテキスト設定処理.
	/// </summary>
	private void SetArrivalTimeInfo() {
		// The text is the formatted arrival time followed by the remaining time in parentheses,
		// with the remaining time computed against GameModel.Current.Now.
		this.arrivalTime.Text = string.Format("{0}({1})", Utility.DateTimeParse(this.info.ArrivalTime), Utility.GetRemainingTimeString(this.info.ArrivalTime, GameModel.Current.Now));
	}

	/// <summary>
	/// 位置ボタン.
	/// </summary>
	/// <param name="ptr">ポインタ情報.</param>
	private void OnPositionButton(ref POINTER_INFO ptr)
	{
		// When SetData received a null jumpAction, taps do nothing.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.jumpAction != null)
		{
			this.jumpAction(info.VillagePos);
		}
	}
}
