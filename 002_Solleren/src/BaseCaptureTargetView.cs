/*
 * Lists the registered base capture targets with a persisted filter: all, not dispatched, or
 * dispatched only. Initialize sets the labels, wires the three filter buttons and restores the
 * last filter from PlayerPrefs. Open activates the view and calls UpdateView, which stores the
 * data, updates the empty message and the count against the registration maximum, and starts
 * BuildListItems on the filtered list to fill the scroll list row by row. A filter tap saves the
 * new type and calls UpdateView again with the stored data, so the list is rebuilt from scratch
 * each time. ApplyData marks the current filter's radio button, and is deferred to OnEnable while
 * the view is inactive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS;
using Solleren.UIControl;

/// <summary>
/// ベースキャプチャ画面のターゲットリスト部分.
/// </summary>
public class BaseCaptureTargetView : MonoBehaviour
{
	/// <summary>フィルタ情報保存用にPlayerPrefsに保存する識別名.</summary>
	private const string BaseCaptureFilterStr = "BaseCaptureFilterType";

	/// <summary>ターゲットリスト部分.</summary>
	[SerializeField]
	private CommonUISlideScrollList targetList;

	/// <summary>リストアイテム生成の間隔.</summary>
	[SerializeField]
	private float listItemGenerateInterval = 0.02f;

	/// <summary>リストの空参考メッセージ用.</summary>
	[SerializeField]
	private GameObject emptyMessageView;

	/// <summary>リストの空参考メッセージ.</summary>
	[SerializeField]
	private SpriteText emptyMessage;

	/// <summary>リスト項目名を記載したタイトルラベル（左詰）.</summary>
	[SerializeField]
	private SpriteText columnNameLabel;

	/// <summary>リストの項目名を記載したタイトルラベル（到着）.</summary>
	[SerializeField]
	private SpriteText columnArrivalLabel;

	/// <summary>リストの項目名を記載したタイトルラベル（派兵）.</summary>
	[SerializeField]
	private SpriteText columnDispatchLabel;

	/// <summary>リストの項目名を記載したタイトルラベル（最終更新）.</summary>
	[SerializeField]
	private SpriteText columnDateLabel;

	/// <summary>現在の拠点登録件数.</summary>
	[SerializeField]
	private SpriteText registerLabel;

	/// <summary>現在の拠点登録件数文言.</summary>
	[SerializeField]
	private SpriteText registerValue;

	/// <summary>フィルター：全て表示ボタン.</summary>
	[SerializeField]
	private CommonUIRadioBtn filterShowAllButton;

	/// <summary>フィルター：派兵中を非表示ボタン.</summary>
	[SerializeField]
	private CommonUIRadioBtn filterNoDispatchButton;

	/// <summary>フィルター：派兵中のみ表示ボタン.</summary>
	[SerializeField]
	private CommonUIRadioBtn filterAlreadyDispatchButton;

	/// <summary>リストアイテム.</summary>
	[SerializeField]
	private GameObject listItemPrefab;

	/// <summary>データの表示が終了したか.</summary>
	private bool applyFinish;

	/// <summary>
	/// 表示フィルタを管理.
	/// </summary>
	public enum FilterType
	{
		/// <summary>すべて表示.</summary>
		None,

		/// <summary>派兵中を非表示.</summary>
		NoDispatch,

		/// <summary>派兵中のみ表示.</summary>
		AlreadyDispatch
	}

	/// <summary>現在のフィルタタイプを管理.</summary>
	private FilterType currentFilterType;

	/// <summary>
	/// 詳細表示.
	/// </summary>
	private System.Action<BaseCaptureDetail> openDetailAction;

	/// <summary>表示するリストのデータ.</summary>
	private List<BaseCaptureInfo> listData;

	/// <summary>
	/// 初期化処理.
	/// </summary>
	public void Initialize(System.Action<BaseCaptureDetail> openDetailAction)
	{
		// 一覧領域の表示文言初期化
		this.registerLabel.Text = TermDefinition.Instance.BaseCaptureListRegisterLabel;
		this.columnNameLabel.Text = TermDefinition.Instance.BaseCaptureListColumnNameLabel;
		this.columnArrivalLabel.Text = TermDefinition.Instance.BaseCaptureListColumnArrivalNumLabel;
		this.columnDispatchLabel.Text = TermDefinition.Instance.BaseCaptureListColumnDispatchNumLabel;
		this.columnDateLabel.Text = TermDefinition.Instance.BaseCaptureListColumnDateLabel;

		// フィルターボタン
		this.filterShowAllButton.Text = TermDefinition.Instance.BaseCaptureFilterShowAll;
		this.filterShowAllButton.SetInputDelegate(this.OnFilterShowAllButton);
		this.filterNoDispatchButton.Text = TermDefinition.Instance.BaseCaptureFilterNoDispatch;
		this.filterNoDispatchButton.SetInputDelegate(this.OnFilterNoDispatchButton);
		this.filterAlreadyDispatchButton.Text = TermDefinition.Instance.BaseCaptureFilterAlreadyDispatch;
		this.filterAlreadyDispatchButton.SetInputDelegate(this.OnFilterAlreadyDispatchButton);
		this.openDetailAction = openDetailAction;
		// 前回閲覧時のフィルタタイプ読み込み
		this.currentFilterType = FilterType.None;
		// The stored int is cast back to FilterType as it is; with no saved key the filter stays
		// None.
		if(PlayerPrefs.HasKey(BaseCaptureTargetView.BaseCaptureFilterStr))
		{
			this.currentFilterType = (FilterType)PlayerPrefs.GetInt(BaseCaptureTargetView.BaseCaptureFilterStr);
		}

		// The empty message starts hidden until UpdateView decides what to show.
		this.EmptyMessage(string.Empty, true);
	}

	private void OnEnable()
	{
		// OnEnableがコールされずアクティブになっていない場合は終了
		if (this.listData != null && !this.applyFinish)
		{
			// Only the filter button state is reapplied on enable; the rows themselves are built
			// by UpdateView.
			this.StopCoroutine("ApplyEndOfFrame");
			this.StartCoroutine("ApplyEndOfFrame");
		}
	}

	/// <summary>
	/// ターゲットリストの表示を更新.
	/// </summary>
	/// <param name="listData">表示したいリスト</param>
	public void UpdateView(List<BaseCaptureInfo> listData)
	{
		// 多重処理終了
		this.StopAllCoroutines();

		// 表示内容をデータ保持用変数に転記
		this.listData = listData;
			
		// OnEnableがコールされずアクティブになっていない場合は終了
		if (!Utility.IsActiveInHierarchy(this.gameObject))
		{
			// While inactive, the data is still kept for a later UpdateView or filter change, but
			// nothing is drawn and no coroutine is started, because Unity cannot start coroutines
			// on an inactive object.
			return;
		}
		
		// ターゲットリストの空メッセージ
		this.EmptyMessage(TermDefinition.Instance.BaseCaptureNoRegistration, listData != null && 0 < listData.Count);

		// 現在の登録件数
		this.registerValue.Text = string.Format(
			"{0}/{1}",
			listData != null ? listData.Count : 0,
			GameModel.Current.Master.SmallMasters.Data.BaseCaptureRegistrationMax);
		
		// With null data no list build is started here; only the count and the empty message above
		// change.
		if(listData != null)
		{
			this.StopCoroutine("BuildListItems");
			// The coroutine gets the filtered list as its single argument, and its code up to the
			// first yield runs inside StartCoroutine, so its empty-message call and the list
			// clearing happen before UpdateView returns.
			this.StartCoroutine("BuildListItems", this.GetFilteredListData(this.currentFilterType));
		}

		this.ApplyData();
	}

	/// <summary>
	/// リストアイテムを生成して登録する.
	/// </summary>
	/// <returns>The list items.</returns>
	private IEnumerator BuildListItems(List<BaseCaptureInfo> listData)
	{
		// This runs after UpdateView's own empty-message call, so when the filtered list is empty
		// this message is the one that stays shown, even when the unfiltered list is empty too.
		this.EmptyMessage(TermDefinition.Instance.BaseCaptureTargetFilterEmptyMessage, 0 < listData.Count);

		// リストのクリア
		this.targetList.ClearList(true);
		this.targetList.ScrollListTo(0);

		if (0 < listData.Count)
		{
			// ソート
			int desc = -1;
			// For the None filter this sorts the stored listData object itself, so the stored
			// order changes too; the other filters sort a new list from FindAll. The first key is
			// 1 when only t1 is dispatched, -1 when only t2 is, and 0 otherwise. The second key is
			// the negated difference in whole seconds of the modified times, so t1 modified 30
			// seconds after t2 gives -30.
			listData.Sort((t1, t2) => Utility.MultiKeyCompareTo(
				new List<int>()
				{
					(t1.IsDispatched ? 1 : 0) - (t2.IsDispatched ? 1 : 0),
					desc * (int) (System.DateTime.Parse(t1.DateModified) - System.DateTime.Parse(t2.DateModified)).TotalSeconds
				}));

			// 最初の描画が終わった後にリストアイテムを追加していく
			yield return new WaitForEndOfFrame();
			// Rows are added one per listItemGenerateInterval (0.02 seconds by default) after the
			// frame ends, so a long list fills over several frames; a new UpdateView stops this
			// loop through StopAllCoroutines.
			for (int i = 0; i < listData.Count; i++)
			{
				BaseCaptureTargetListItem item =
					Utility.InstantiateGetComponent<BaseCaptureTargetListItem>(this.gameObject, this.listItemPrefab);
				// Row 0 counts as even, so the first, third and fifth rows get the even background
				// when they are not dispatched.
				bool isEven = i % 2 == 0;
				// 行情報を取得した行に書き込み
				item.SetData(listData[i], this.openDetailAction, isEven);
				
				// リストアイテムを更新
				this.targetList.AddItem(item.gameObject);
				
				// リストアイテム生成の間隔
				yield return new WaitForSeconds(this.listItemGenerateInterval);
			}
		}
	}

	/// <summary>
	/// データの適用を行う.
	/// </summary>
	private void ApplyData()
	{
		// OnEnableがコールされずアクティブになっていない場合は終了
		if (Utility.IsActiveInHierarchy(this.gameObject))
		{
			// フィルターの表示状態を更新
			switch (this.currentFilterType)
			{
				// Only the radio button of the current filter is set to True here.
				case FilterType.None:
					this.filterShowAllButton.SetState((int)CommonUIRadioBtn.CONTROL_STATE.True);
					break;
					
				case FilterType.NoDispatch:
					this.filterNoDispatchButton.SetState((int)CommonUIRadioBtn.CONTROL_STATE.True);
					break;
					
				case FilterType.AlreadyDispatch:
					this.filterAlreadyDispatchButton.SetState((int)CommonUIRadioBtn.CONTROL_STATE.True);
					break;
			}
			
			// With applyFinish true, OnEnable skips reapplying; a false value lets it reapply
			// after the next activation.
			this.applyFinish = true;
		}
		else
		{
			this.applyFinish = false;
		}
	}

	private IEnumerator ApplyEndOfFrame()
	{
		// 次のフレームを待つことで多重処理を防ぐ
		yield return new WaitForEndOfFrame();
		this.ApplyData();
	}

	/// <summary>
	/// 空メッセージの表示制御.
	/// </summary>
	/// <param name="message">メッセージ</param>
	/// <param name="hide">非表示にするならtrue、表示するならfalse</param>
	private void EmptyMessage(string message, bool hide)
	{
		// The hide flag is inverted for SetActiveSelf, and the hidden state also empties the
		// message text.
		Utility.SetActiveSelf(this.emptyMessageView, !hide);
		if (!hide)
		{
			this.emptyMessage.Text = message;
		}
		else
		{
			this.emptyMessage.Text = string.Empty;
		}
	}

	/// <summary>
	/// フィルタータイプの更新.
	/// </summary>
	/// <param name="type">FilterType</param>
	private void SetFilterType(FilterType type)
	{
		// The new filter is stored before UpdateView runs, because GetFilteredListData reads
		// currentFilterType when the list is rebuilt.
		this.currentFilterType = type;

		// 最後のフィルタ状態を保持できるようにPlayerPrefsを更新
		PlayerPrefs.SetInt(BaseCaptureTargetView.BaseCaptureFilterStr, (int)this.currentFilterType);
		// Save writes the preference at once instead of waiting for the application to quit.
		PlayerPrefs.Save();

		// 絞り込みを実行
		this.UpdateView(this.listData);
	}

	/// <summary>
	/// ターゲットリストの絞り込み.
	/// </summary>
	/// <param name="filterType">絞り込むターゲットの種類などが入ったFilterType</param>
	/// <returns>絞り込んだリスト</returns>
	private List<BaseCaptureInfo> GetFilteredListData(FilterType filterType)
	{
		// listDataがNULLの場合
		List<BaseCaptureInfo> filteredData = new List<BaseCaptureInfo>();
		if (this.listData == null)
		{
			// With no stored data the result is a new empty list, never null.
			return filteredData;
		}
		
		// A value outside the three filters, such as an unrecognized integer loaded from
		// PlayerPrefs, matches no case and yields the empty list.
		switch (filterType)
		{
			case FilterType.None:
				// None returns the stored list itself rather than a copy.
				filteredData = this.listData;
				break;

			case FilterType.NoDispatch:
				// FindAll builds a new list containing only the targets with no dispatched units.
				filteredData = listData.FindAll(x => !x.IsDispatched);
				break;

			case FilterType.AlreadyDispatch:
				// FindAll builds a new list containing only the targets that already have units
				// dispatched.
				filteredData = listData.FindAll(x => x.IsDispatched);
				break;
		}

		return filteredData;
	}

	/// <summary>
	/// バナーマネージャへの追加（開く）タイミングで，呼ばれる.
	/// </summary>
	/// <param name="listData"></param>
	public void Open(List<BaseCaptureInfo> listData)
	{
		// Activating the view before UpdateView lets it pass its active-in-hierarchy check,
		// provided the parent objects are active.
		Utility.SetActiveSelf(this.gameObject, true);
		
		this.UpdateView(listData);
	}

	/// <summary>
	/// バナーマネージャに存在する状態（閉じる）タイミングで，呼ばれる.
	/// </summary>
	public void Close()
	{
		// Deactivating the view stops its running coroutines, including an unfinished list build.
		Utility.SetActiveSelf(this.gameObject, false);
	}

	/// <summary>
	/// フィルター：全て表示ボタン.
	/// </summary>
	/// <param name="ptr">ポインタ情報.</param>
	private void OnFilterShowAllButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Each filter button passes its own type to SetFilterType, which saves the type and
			// rebuilds the list from the stored data.
			this.SetFilterType(FilterType.None);
		}
	}

	/// <summary>
	/// フィルター：派兵中を非表示ボタン.
	/// </summary>
	/// <param name="ptr">ポインタ情報.</param>
	private void OnFilterNoDispatchButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.SetFilterType(FilterType.NoDispatch);
		}
	}

	/// <summary>
	/// フィルター：派兵中のみ表示するボタン.
	/// </summary>
	/// <param name="ptr">ポインタ情報.</param>
	private void OnFilterAlreadyDispatchButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.SetFilterType(FilterType.AlreadyDispatch);
		}
	}
}
