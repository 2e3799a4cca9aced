using System.Collections.Generic;

using Solleren.TSS.Models;

using UnityEngine;

/// <summary>
/// 出撃画面の艦隊選択タブビュー
/// </summary>
public class SortieTabController : MonoBehaviour
{
	/// <summary>
	/// 艦隊選択タブのリスト (1つでも足りないとエラーが起きるのでプロパティを使用しない)
	/// </summary>
	[SerializeField]
	private List<UIRadioBtn> tabList = new List<UIRadioBtn>();

	/// <summary>
	/// 出撃情報
	/// </summary>
	private SortieModel sortieModel;

	private void Start()
	{
		for (int i = 0; i < this.tabList.Count; i++)
		{
			// The tab index is stored in data so OnTouchTab can read which tab was pressed.
			this.tabList[i].data = i;
			this.tabList[i].SetInputDelegate(this.OnTouchTab);
			this.tabList[i].Text = TermDefinition.Instance.Unit + (i + 1);
		}
	}

	/// <summary>
	/// 初期設定
	/// </summary>
	/// <param name="sortieModel">出撃情報</param>
	public void Initialize(SortieModel sortieModel)
	{
		this.sortieModel = sortieModel;
	}

	/// <summary>
	/// 艦隊選択タブ押下時の動作
	/// </summary>
	/// <param name="ptr">ポインタ情報</param>
	public void OnTouchTab(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
		{
			return;
		}

		// 押されたタブ番号の取得
		var target = ptr.targetObj.gameObject.GetComponent<UIRadioBtn>();
		// Changing CurrentTabNo is what drives the rest of the update.
		var tabNo = (int)target.data;

		// 艦隊タブ変更
		this.sortieModel.CurrentTabNo = tabNo;
	}

	/// <summary>
	/// 現在の艦隊選択タブを指定したタブに変更する
	/// </summary>
	/// <param name="tabNo">変更後のタブ</param>
	public void ChangeTab(int tabNo)
	{
		// Throws if tabNo is outside tabList, so callers must pass a valid index.
		this.tabList[tabNo].Value = true;
		this.sortieModel.CurrentTabNo = tabNo;
	}
}
