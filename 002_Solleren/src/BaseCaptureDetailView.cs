/*
 * Shows the detail panel for one base capture entry and routes it to one of two child views by the
 * entry's state. SetParams stores the entry and callbacks, fills the panel title and the position
 * button, and hands the data to the dispatch view for NpcStaying or to the destroy view for
 * Destroying. Open then opens only that child. Initialize wires the three buttons and initializes
 * both children, so it is needed before the buttons respond. The delete button sends a delete
 * request after confirmation and, on success, closes the panel and runs the refresh callback given
 * to SetParams.
 */
using System;
using UnityEngine;
using Solleren.Extensions;
using Solleren.TSS;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

/// <summary>
/// ベースキャプチャ詳細ビュー.
/// </summary>
public class BaseCaptureDetailView : MonoBehaviour
{
	/// <summary>パネルの背景.</summary>
	[SerializeField]
	private CommonPanelBackground panelBackground;

	/// <summary>任務NPC未派兵時のメッセージ.</summary>
	[SerializeField]
	private SpriteText noDispatchMessage;

	/// <summary>閉じるボタン.</summary>
	[SerializeField]
	private UIButton closeButton;

	/// <summary>削除ボタン.</summary>
	[SerializeField]
	private CommonUIButton deleteButton;

	/// <summary>位置ボタン.</summary>
	[SerializeField]
	private CommonUIButton positionButton;

	/// <summary>任務NPC:派兵情報ビュー.</summary>
	[SerializeField]
	private BaseCaptureDispatchInfoView dispatchInfoView;

	/// <summary>自然災害:破壊状況ビュー.</summary>
	[SerializeField]
	private BaseCaptureDestroyInfoView destroyInfoView;

	/// <summary>ジャンプ時の遷移.</summary>
	private Action<Position> jumpAction;

	/// <summary>遷移後のタイル詳細画面表示更新用.</summary>
	private Action refreshTileDetailViewAction;

	/// <summary>詳細情報.</summary>
	public BaseCaptureDetail Info { get; private set; }

	/// <summary>
	/// 初期化.
	/// </summary>
	public void Initialize()
	{
		// 閉じるボタンのデリゲート登録
		this.closeButton.SetInputDelegate(this.OnCloseButton);
		// 削除ボタン
		bool isCaptureControl = GameModel.Current.User.CanBaseCaptureControl();
		// The delete button is shown only when the current user passes CanBaseCaptureControl, but
		// its handler is registered either way.
		Utility.SetActive(this.deleteButton.gameObject, isCaptureControl);
		this.deleteButton.Text = TermDefinition.Instance.Delete;
		this.deleteButton.SetInputDelegate(this.OnDeleteButton);

		// 位置ボタンのデリゲート登録
		this.positionButton.SetInputDelegate(this.OnPositionButton);

		// 未派兵時メッセージ
		this.noDispatchMessage.Text = TermDefinition.Instance.BaseCaptureNoDispatchUnitMessage;
		Utility.SetActiveSelf(this.noDispatchMessage.gameObject, false);
		this.dispatchInfoView.Initialize();
		this.destroyInfoView.Initialize();
	}

	/// <summary>
	/// データの設定.
	/// </summary>
	/// <param name="info">ベースキャプチャ詳細情報</param>
	/// <param name="jumpAction">ジャンプ実行処理</param>
	/// <param name="refreshTileDetailViewAction">タイル詳細遷移後処理</param>
	/// <param name="maxListItemNum">リスト一覧の最大値</param>
	public void SetParams(BaseCaptureDetail info, Action<Position> jumpAction, Action refreshTileDetailViewAction, int maxListItemNum)
	{
		this.Info = info;
		this.jumpAction = jumpAction;
		this.refreshTileDetailViewAction = refreshTileDetailViewAction;

		// パネルタイトル設定
		string tile = string.Empty;
		// For any state other than these two cases, neither child view receives data and the title
		// gets an empty state text.
		switch (this.Info.State)
		{
			case BaseCaptureState.NpcStaying:
				tile = TermDefinition.Instance.BaseCaptureStateNpcStaying;
				this.dispatchInfoView.SetParams(this.Info, jumpAction);
				break;
			case BaseCaptureState.Destroying:
				tile = TermDefinition.Instance.BaseCaptureStateDestroying;
				this.destroyInfoView.SetParams(this.Info, jumpAction);
				break;
		}
		// The state text and maxListItemNum are passed to the title format as arguments 0 and 1.
		this.panelBackground.Title = string.Format(TermDefinition.Instance.BaseCaptureDetailTitle, tile, maxListItemNum);

		// 位置ボタン
		this.positionButton.Text = info.Name + string.Format(" ({0},{1})", info.Pos.X, info.Pos.Y);

		// 派兵リストの空メッセージ
		Utility.SetActiveSelf(this.noDispatchMessage.gameObject, Info.DispatchInfo.Count <= 0);
	}

	/// <summary>
	/// 開くときの処理.
	/// </summary>
	public void Open()
	{
		// Closing first deactivates both child views, so after the switch below only the child for
		// the current state has been opened.
		this.Close();

		Utility.SetActiveSelf(this.gameObject, true);

		// 派兵リスト生成開始
		switch (this.Info.State)
		{
			case BaseCaptureState.NpcStaying:
				this.dispatchInfoView.Open();
				break;
			case BaseCaptureState.Destroying:
				this.destroyInfoView.Open(Info);
				break;
		}
	}

	/// <summary>
	/// 閉じるときの処理.
	/// </summary>
	public void Close()
	{
		this.dispatchInfoView.Close();
		this.destroyInfoView.Close();

		Utility.SetActiveSelf(this.gameObject, false);
	}

	/// <summary>
	/// 閉じるボタン.
	/// </summary>
	/// <param name="ptr">ポインタ情報.</param>
	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		// 詳細画面を閉じる
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.Close();
		}
	}

	/// <summary>
	/// 削除ボタン.
	/// </summary>
	/// <param name="ptr">ポインタ情報</param>
	private void OnDeleteButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// 削除確認ダイアログが押されたら
			GameModel.Current.ShowConfirmDialog(
				TermDefinition.Instance.BaseCaptureDeleteConfirmation,
				() => {
					// The delete request is sent only after the dialog is confirmed; a failed
					// request leaves the panel open and skips the refresh callback.
					GameModel.Current.Models.BaseCaptureModel.DeleteBaseCapture(this.Info.BaseCaptureId).OnComplete(
						t => {
							if(t.Error == null) 
							{
								this.Close();
								// This callback is invoked without a null check, so SetParams must
								// have received a non-null action before a delete can succeed.
								this.refreshTileDetailViewAction();
							}
						});
				});
		}
	}

	/// <summary>
	/// 位置ボタン.
	/// </summary>
	/// <param name="ptr">ポインタ情報.</param>
	private void OnPositionButton(ref POINTER_INFO ptr)
	{
		// When SetParams received a null jumpAction, taps on the position button do nothing.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.jumpAction != null)
		{
			this.jumpAction(Info.Pos);
		}
	}
}
