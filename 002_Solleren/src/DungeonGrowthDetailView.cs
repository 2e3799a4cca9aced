using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.RPC;

/// <summary>
/// 成長詳細パネル: the growth of every card of a dungeon run, one DungeonSimpleGrowthView per
/// card; its button tells OnButton (the report closes the panel).
/// </summary>
public class DungeonGrowthDetailView : MonoBehaviour
{
	#region SerializeField
	[SerializeField]
	private SpriteText title = null;

	[SerializeField]
	private UIScrollList scrollList = null;

	[SerializeField]
	private GameObject growthItemPrefab = null;	// DungeonSimpleGrowthView

	[SerializeField]
	private UIButton button = null;				// 閉じる
	#endregion

	public event Action OnButton;

	void Start()
	{
		this.button.Text = TermDefinition.Instance.Close;
		this.button.SetInputDelegate(this.OnButtonInput);
	}

	public void Show(List<DungeonCharacterGrowInfo> growInfos)
	{
		this.title.Text = TermDefinition.Instance.DungeonGrowthDetailTitle;
		if (this.scrollList.Count > 0)
		{
			this.scrollList.ClearList(true);
		}
		if (growInfos == null)
		{
			return;
		}
		foreach (var info in growInfos)
		{
			var item = Utility.InstantiateGetComponent<UIListItemContainer>(this.gameObject, this.growthItemPrefab);
			item.GetComponent<DungeonSimpleGrowthView>().SetData(info);
			this.scrollList.AddItem(item);
		}
	}

	private void OnButtonInput(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (this.OnButton != null) this.OnButton();
		}
	}
}
