/*
 * Builds a scrollable list of radio buttons, one per village in the map model, and reports which
 * village the player taps. CreateVillageList rebuilds the buttons only when the model's village
 * set differs from the one cached in villages, then marks the current village and scrolls to it. A
 * tap raises VillageChanged with the village id stored on the button and turns on only the tapped
 * button.
 */
using System;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class SortieVillageListView : MonoBehaviour
{
	/// <summary>
	/// Raised with the VillageId that CreateVillageList stored in the tapped radio button's data.
	/// </summary>
	public event Action<int> VillageChanged;	// 村切り替え

	[SerializeField]
	private GameObject villageListButton;
	[SerializeField]
	private UIScrollList scrollList;

	MapModelBase mapModel;
	/// <summary>
	/// Set by ScrollToCurrentVillage to the item whose village id matches the current village, and
	/// used as its scroll target; it is only overwritten when a match is found.
	/// </summary>
	UIListItemContainer _currentItem = null;

	// サーバーが公開している村データ(VillageButtonCreate時に更新かける）
	VillageSet villages;

	/// <summary>
	/// 村選択ボタンの作成
	/// </summary>
	public void CreateVillageList(MapModelBase map)
	{
		mapModel = map;
		if (mapModel.Village.Villages != null)
		{
			// サーバーの村データが更新されていたら作り直し
			if(scrollList != null && villages != mapModel.Village.Villages)
			{
				if (scrollList.Count > 0)
				{
					scrollList.ClearList(true);
				}
				foreach (var vil in mapModel.Village.Villages)
				{
					GameObject objButton = UnityEngine.Object.Instantiate(villageListButton) as GameObject;
					var commonButton = objButton.GetComponent<CommonListItemButton>().Create(CommonListItemButton.ButtonType.Radio, new Vector2(210.0f, 38.0f));
					commonButton.RadioButton.Text = vil.VillageName;
					var container = objButton.GetComponent<UIListItemContainer>();
					// The village id travels with the button, so both the tap handler and
					// ScrollToCurrentVillage read it back from here.
					commonButton.RadioButton.data = vil.VillageId;
					commonButton.RadioButton.SetInputDelegate(OnTouchVillageButton);
					scrollList.AddItem(container);
				}
				// Cached after the build so the next call can tell whether the set has changed.
				villages = mapModel.Village.Villages;
			}

			// 常に現在の村を選択しておく
			ScrollToCurrentVillage();
		}
	}

	void OnTouchVillageButton(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			var obj = ptr.targetObj;
			int id = (int)((IEZDragDrop)ptr.targetObj).Data;
			VillageChanged(id);
			CommonListItemButton tapped = null;
			// Finds the list entry that owns the tapped radio button by reference; if none
			// matches, tapped stays null and ListItemUpDateSelected turns every button off.
			for (int i = 0; i < scrollList.Count; i++)
			{
				var listButton = scrollList.GetItem(i).transform.GetComponent<CommonListItemButton>();
				if (object.ReferenceEquals(listButton.RadioButton, obj))
				{
					tapped = listButton;
				}
			}
			ListItemUpDateSelected(tapped);
		}
	}

	/// <summary>
	/// 村選択ボタン表示更新(ラジオボタンのON/OFF)
	/// </summary>
	void ListItemUpDateSelected(CommonListItemButton button)
	{
		for (int i = 0; i < scrollList.Count; i++ )
		{
			var trans = scrollList.GetItem(i).transform;
			CommonListItemButton item1 = trans.GetComponent<CommonListItemButton>();
			CommonListItemButton item2 = trans.GetComponent<CommonListItemButton>();
			// Turns on the button that matches the argument and turns off all the others.
			item2.RadioButton.Value = (item1 == button);
		}
	}

	/// <summary>
	/// 現在の村までスクロール
	/// </summary>
	void ScrollToCurrentVillage()
	{
		for (int i = 0; i < scrollList.Count; i++)
		{
			var item = (UIListItemContainer)scrollList.GetItem(i);
			var radioButton = item.transform.GetComponent<CommonListItemButton>().RadioButton;
			int villageId = (int)radioButton.data;
			// Only matching buttons are switched on here; other buttons keep their current Value.
			if (villageId == mapModel.Village.CurrentVillageId)
			{
				_currentItem = item;
				radioButton.Value = true;
			}
		}

		if (_currentItem != null)
		{
			scrollList.ScrollToItem(_currentItem, 0.1f);
		}
	}
}
