/*
 * Fills a scroll list with one radio button per village and marks the current village. On a tap,
 * the id stored on the tapped button goes to DungeonUnitSelectionView.ChangeVillage, the radio
 * states are updated to match, and OnTouchVillageButtonDelegate runs afterwards so the owner can
 * refresh. CreateVillageList can be called again, because it clears any existing items first.
 */
using UnityEngine;
using System;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class DungeonVillageListView : MonoBehaviour
{
	[SerializeField]
	private DungeonUnitSelectionView view;
	[SerializeField]
	private GameObject villageListButton;
	[SerializeField]
	private UIScrollList villageList;
	private UIListItemContainer _currentItem;
	/// <summary>
	/// Runs after the village has changed and the radio states are updated; when it is null, no
	/// callback is made.
	/// </summary>
	public Action OnTouchVillageButtonDelegate;

	public void CreateVillageList()
	{
		var villages = GameModel.Current.WorldMap.Village.Villages;
		// With null Villages, the existing list is left untouched.
		if (villages != null)
		{
			if (villageList.Count > 0)
			{
				villageList.ClearList(true);
			}

			foreach (var village in villages)
			{
				GameObject listButton = Instantiate(villageListButton) as GameObject;
				// Each entry is a radio-type button sized 210 by 38.
				var button = listButton.GetComponent<CommonListItemButton>().Create(CommonListItemButton.ButtonType.Radio, new Vector2(210f, 38f));
				button.RadioButton.Text = village.VillageName;
				button.RadioButton.Value = village.VillageId == GameModel.Current.WorldMap.Village.CurrentVillageId;

				UIListItemContainer listItem = listButton.gameObject.GetComponent<UIListItemContainer>();
				// The village id stored here is read back and cast to int in OnTouchVillageButton.
				button.RadioButton.data = village.VillageId;
				button.RadioButton.SetInputDelegate(OnTouchVillageButton);
				villageList.AddItem(listItem);

				if (village.VillageId == GameModel.Current.WorldMap.Village.CurrentVillageId)
				{
					_currentItem = listItem;
				}
			}
			// Scrolls the list so the current village's item is in view.
			if (_currentItem)
			{
				villageList.ScrollToItem(_currentItem, 0.1f);
			}
		}
	}

	private void OnTouchVillageButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			var current = ptr.targetObj;
			var villageId = (int)ptr.targetObj.Data;
			view.ChangeVillage(villageId);

			CommonListItemButton tapped = null;
			for (var index = 0; index < villageList.Count; index++)
			{
				var listButton = villageList.GetItem(index).gameObject.GetComponent<CommonListItemButton>();
				// The tapped entry is found by comparing the radio button's reference with the
				// event's target.
				if (object.ReferenceEquals(listButton.RadioButton, current))
				{
					tapped = listButton;
				}
			}
			ListItemUpDateSelected(tapped);
			if (OnTouchVillageButtonDelegate != null)
			{
				OnTouchVillageButtonDelegate();
			}
		}
	}

	private void ListItemUpDateSelected(CommonListItemButton button)
	{
		for (var index = 0; index < villageList.Count; index++)
		{
			var item = villageList.GetItem(index).gameObject;
			var isSelectButton = item.GetComponentInChildren<CommonListItemButton>();
			var radioButton = item.GetComponent<CommonListItemButton>();

			// Each radio value is recomputed, and only the item whose child CommonListItemButton
			// is the tapped one is set to true.
			radioButton.RadioButton.Value = isSelectButton == button;
		}
	}
}
