/*
 * Renders one row of the base capture target list and opens that target's detail on tap. SetData
 * fills the texts and the dispatched border at once, then calls ApplyData, which sets the state
 * icon and the background color only while the row is active in the hierarchy. If the row is
 * inactive, buildFinish stays false and OnEnable reapplies the data after the end of the frame. A
 * tap on the target button requests the detail for the row's position and passes the result to
 * openDetailAction.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.View;
using Solleren.UIControl;
using System.Collections;

public class BaseCaptureTargetListItem : MonoBehaviour
{
	/// <summary>リストアイテム背景スプライト.</summary>
	[SerializeField]
	private SimpleSprite background;

	/// <summary>リストアイテムフチスプライト.</summary>
	[SerializeField]
	private SimpleSprite border;

	/// <summary>位置ボタン.</summary>
	[SerializeField]
	private CommonUIButton targetButton;

	/// <summary>到着数値.</summary>
	[SerializeField]
	private SpriteText arrivalNum;

	/// <summary>派兵数値.</summary>
	[SerializeField]
	private SpriteText dispatchNum;

	/// <summary>最終更新時間.</summary>
	[SerializeField]
	private SpriteText dateModified;

	/// <summary>ベースキャプチャアイコン.</summary>
	[SerializeField]
	private SimpleSprite icon;

	/// <summary>ベースキャプチャの基本情報.</summary>
	private BaseCaptureInfo info;

	/// <summary>リストの偶数列.</summary>
	private bool isEven;

	/// <summary>データ適用が終了したフラグ.</summary>
	private bool buildFinish;

	/// <summary>詳細画面を開く処理.</summary>
	private System.Action<BaseCaptureDetail> openDetailAction;

	/// <summary>ベースキャプチャ:通常時リスト:奇数行.</summary>
	[SerializeField]
	private Color noDispatchColor = Color.green;

	/// <summary>ベースキャプチャ:通常時リスト:偶数行.</summary>
	[SerializeField]
	private Color noDispatchColorEven = Color.blue;

	/// <summary>ベースキャプチャ:派兵済みの色.</summary>
	[SerializeField]
	private Color alreadyDispatchColor = Color.red;

	/// <summary>
	/// ベースキャプチャリストアイテムのアイコン画像のUV情報（項目が増える場合は，配列を追加）.
	/// </summary>
	private static readonly Rect[] iconUVs = new Rect[]
	{
		new Rect(00, 61, 61, 67),
		new Rect(63, 61, 61, 67)
	};

	/// <summary>
	/// 受け取ったデータを反映させて表示する.
	/// </summary>
	/// <param name="info">ベースキャプチャ基本情報.</param>
	/// <param name="openDetailAction">詳細画面を開く処理</param>
	/// <param name="isEven">偶数列フラグ</param>
	public void SetData(BaseCaptureInfo info, System.Action<BaseCaptureDetail> openDetailAction, bool isEven)
	{
		this.info = info;
		this.isEven = isEven;
		this.openDetailAction = openDetailAction;

		// 基本情報をセット
		this.targetButton.Text = info.Name + string.Format(" ({0},{1})", info.Pos.X, info.Pos.Y);
		this.targetButton.SetInputDelegate(this.OnTargetButton);
		this.arrivalNum.Text = info.ArrivalNum.ToString();
		this.dispatchNum.Text = info.DispatchNum.ToString();
		// The modified date is shown on two lines, with month/day above hour:minute:second.
		this.dateModified.Text = Utility.DateTimeParse(info.DateModified, "MM/dd\nHH:mm:ss");
		// 派兵中フチ表示設定
		Utility.SetActive(this.border.gameObject, info.IsDispatched);

		ApplyData();
	}

	/// <summary>
	/// ベースキャプチャの詳細情報表示を行う.
	/// </summary>
	private void OpenDetail()
	{
		// The detail arrives through this callback, so openDetailAction runs whenever the model
		// delivers it, and the call is skipped when no action was set.
		GameModel.Current.BaseCaptureModel.GetBaseCaptureDetail(this.info.Pos, detailInfo =>
			{
				if(this.openDetailAction != null)
				{
					this.openDetailAction(detailInfo);
				}
			});
	}

	private void OnEnable()
	{
		// OnEnableがコールされずアクティブになっていない場合は終了
		if (this.info != null && !this.buildFinish)
		{
			// Stopping any pending ApplyEndOfFrame first keeps repeated enables from queuing more
			// than one apply.
			this.StopCoroutine("ApplyEndOfFrame");
			this.StartCoroutine("ApplyEndOfFrame");
		}
	}

	/// <summary>
	/// データの適用を行う.
	/// </summary>
	private void ApplyData()
	{
		// アイコンのUV
		// OnEnableがコールされずアクティブになっていない場合は終了
		if (Utility.IsActiveInHierarchy(this.gameObject))
		{
			// States other than NpcStaying and Destroying leave the icon UVs unchanged; the two
			// pixel rectangles in iconUVs are used at index 0 and index 1 for these two states.
			switch (this.info.State)
			{
				case BaseCaptureState.NpcStaying:
					this.icon.SetUVsFromPixelCoords(BaseCaptureTargetListItem.iconUVs[0]);
					break;
				case BaseCaptureState.Destroying:
					this.icon.SetUVsFromPixelCoords(BaseCaptureTargetListItem.iconUVs[1]);
					break;
			}

			// A dispatched row always gets alreadyDispatchColor; other rows alternate, so the
			// parent's first row (index 0, isEven true) gets noDispatchColorEven and its second
			// row gets noDispatchColor.
			if (this.info.IsDispatched)
			{
				this.background.SetColor(this.alreadyDispatchColor);
			}
			else
			{
				this.background.SetColor(this.isEven ? noDispatchColorEven : noDispatchColor);
			}
			
			this.buildFinish = true;
		}
		else
		{
			// Leaving buildFinish false lets OnEnable apply the icon and color once the row
			// becomes active.
			this.buildFinish = false;
		}
	}

	private IEnumerator ApplyEndOfFrame()
	{
		// 次のフレームを待つことで多重処理を防ぐ
		yield return new WaitForEndOfFrame();

		this.ApplyData();
	}

	/// <summary>
	/// ターゲットボタンのイベントハンドラ.
	/// </summary>
	/// <param name="ptr">ポインタ情報.</param>
	private void OnTargetButton(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.OpenDetail();
		}
	}
}
