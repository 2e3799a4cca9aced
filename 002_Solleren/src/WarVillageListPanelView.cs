/*
 * Shows a panel that lists villages and territories being turned into villages, rebuilt once a
 * second by a coroutine. Initialize stores the dismiss and move callbacks, wires the close button,
 * places the bottom container and creates the side area button. ShowVillageList scrolls to the
 * current village and restarts the countdown. Each pass resizes the scroll list to villages plus
 * pending territory-to-village tasks and rewrites each row: villages get a move button carrying
 * their id, pending tasks get a disabled button and a remaining time, and a pending
 * village-to-territory task puts its timer on the row. Tapping a village's button dismisses the
 * panel, records that village as current and calls the move callback.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WarVillageListPanelView : MonoBehaviour
{
	[SerializeField]
	private CommonPanelBackground background;
	[SerializeField]
	private UIScrollList scrollList;
	[SerializeField]
	private GameObject villageListItemPrefab;
	[SerializeField]
	private GameObject sidePanelButtons;
	[SerializeField]
	private GameObject areaButtonPrefab;
	[SerializeField]
	public Transform BottomContainer;

	private static readonly Color normalColor = new Color(0.4f, 0.36f, 0.42f);
	/// <summary>
	/// selectedColor equals normalColor, so the current-village highlight sets the same color a
	/// normal row gets.
	/// </summary>
	private static readonly Color selectedColor = normalColor;
	private static readonly Color acceptableColor = new Color(0.74f, 0.29f, 0.5f);

	private GameObject areaButton;

	/// <summary>
	/// Both callbacks may be null; each call site checks before invoking.
	/// </summary>
	private Action dismissPanelAction;
	private Action<int> moveToVillageAction;
	private UIListItemContainer currentItem;

	private int maxVillageNum { get; set; }

	public void Initialize(Vector3 buttonPos, EZInputDelegate buttonPressAction, Action dismissPanelAction, Action<int> moveToVillageAction, int maxVillageNum)
	{
		this.dismissPanelAction = dismissPanelAction;
		this.moveToVillageAction = moveToVillageAction;
		this.maxVillageNum = maxVillageNum;

		background.CloseButton.SetInputDelegate(this.OnCloseButton);

		background.Title = TermDefinition.Instance.Header_MoveTerritoryBase;

		// The container is reparented under this panel, with its rotation matched, its scale reset
		// and a fixed offset 90 units below the panel origin.
		if (BottomContainer != null)
		{
			BottomContainer.parent = this.gameObject.transform;
			BottomContainer.rotation = transform.rotation;
			BottomContainer.localScale = Vector3.one;
			BottomContainer.localPosition = new Vector3(0f, -90f, 0f);
		}

		CreateAreaButton(buttonPos, buttonPressAction);
	}

	private void CreateAreaButton(Vector3 pos, EZInputDelegate buttonPressAction)
	{
		// Because of this check, repeated calls keep the first button with its first position and
		// delegate.
		if (!areaButton)
		{
			areaButton = Instantiate(areaButtonPrefab) as GameObject;
			areaButton.transform.parent = sidePanelButtons.transform;
			areaButton.transform.localPosition = pos;
			areaButton.GetComponent<UIButton>().SetInputDelegate(buttonPressAction);
		}
	}

	public void ShowVillageList(VillageSet villageSet, TerritoryQueue territoryQueue, int currentVillageId)
	{
		// Any previous countdown (the only coroutine this view runs) is stopped before a new one
		// starts.
		StopAllCoroutines();
		ScrollToVillageId(currentVillageId);
		StartCoroutine(CountdownCoroutine(villageSet, territoryQueue, currentVillageId));
	}

	/// <summary>
	/// Runs on the rows already in the list, before the countdown's first pass resizes them, and
	/// scrolls for every row whose id matches.
	/// </summary>
	private void ScrollToVillageId(int villageId)
	{
		for (int i=0; i<scrollList.Count; i++)
		{
			var item = scrollList.GetItem(i);
			var listItem = item.gameObject.GetComponent<VillageListItem>();
			if (listItem.VillageId == villageId)
			{
				UIListItemContainer itemCon = (UIListItemContainer)item;
				scrollList.ScrollToItem(itemCon, 0.1f);
			}
		}
	}

	public IEnumerator CountdownCoroutine(VillageSet villageSet, TerritoryQueue territoryQueue, int currentVillageId)
	{
		// The loop has no exit; only StopAllCoroutines or disabling or destroying the object ends
		// it.
		while (true)
		{
			// 村集団のリスト
			var villageList = villageSet.GetList<IVillage>();
			// 領地から村に戻るタスク
			var territoryToVillageQueueList = territoryQueue.GetAllTerritoryToVillageQueue();
			// 表示する数
			var visibleListItemCount = villageList.Count + territoryToVillageQueueList.Count;
			// アイテム追加
			AddOrRemoveListItem(visibleListItemCount, scrollList, villageListItemPrefab);

			// Rows map by index: below villageList.Count they are villages, and the next
			// territoryToVillageQueueList.Count rows are pending tasks. For example, 3 villages
			// and 2 tasks give 5 rows, with i=3 and i=4 taking tasks 0 and 1.
			for (int i=0; i<visibleListItemCount; i++)
			{
				var item = scrollList.GetItem(i).gameObject.GetComponent<VillageListItem>();
				// 村と領地間のタスクがあるか
				var villageToTerritoryQueue = territoryQueue.GetVillageToTerritoryQueue(item.VillageId);
				// This is checked first and uses the VillageId the row kept from earlier passes,
				// so such a row skips the village setter and keeps its old name and button.
				if (villageToTerritoryQueue != null)
				{
					SetListItemStateAsVillageToTerritory(item, villageToTerritoryQueue);
				}
				// 領地を拡張中である領地
				else if (i >= villageList.Count() && i < villageList.Count() + territoryToVillageQueueList.Count())
				{
					SetListItemStateAsTerritoryOnConstruction(item, i, territoryToVillageQueueList[i - villageList.Count()]);
				}
				// 通常の村の状態
				else if (i < villageList.Count())
				{
					SetListItemStateAsVillage(item, villageList[i]);
				}
				// カレント村は色変えとく
				if (item.VillageId == currentVillageId)
				{
					item.Background.SetColor(selectedColor);
				}
			}

			// The one-second wait sets how often the remaining-time texts refresh.
			yield return new WaitForSeconds(1);
		}
	}

	private void AddOrRemoveListItem(int visibleListItemCount, UIScrollList scrollList, GameObject listItemPrefab)
	{
		// Rows are removed from the end downward, so the kept rows keep their indices.
		if (scrollList.Count > visibleListItemCount)
		{
			// 余分な要素を除く
			for (int i = scrollList.Count - 1; i >= visibleListItemCount; i--)
			{
				scrollList.RemoveItem(i, true);
			}
		}
		else
		{
			// リストに要素が足りない場合は追加する
			for (int i = scrollList.Count; i < visibleListItemCount; i++)
			{
				GameObject newItemObj = Instantiate(listItemPrefab) as GameObject;
				UIListItemContainer newItem = newItemObj.GetComponent<UIListItemContainer>();
				// New rows get TerritoryBase followed by their index as a placeholder label until
				// a state setter rewrites them.
				InitListItem(newItem.gameObject.GetComponent<VillageListItem>(), i);
				scrollList.AddItem(newItem);
			}
		}
	}

	/// <summary>
	/// Also resets reused rows for pending tasks, but it leaves VillageId untouched, so such a row
	/// keeps whatever id it held before.
	/// </summary>
	private void InitListItem(VillageListItem item, int index)
	{
		item.CityText.Text = TermDefinition.Instance.TerritoryBase + index;
		item.MoveButton.Text = TermDefinition.Instance.Construction;
		item.Background.SetColor(normalColor);
	}

	private void SetListItemStateAsVillage(VillageListItem item, IVillage village)
	{
		item.VillageId = village.VillageId;
		item.CityText.Text = village.VillageName + "(" + village.VillageX + "," + village.VillageY + ")";
		item.QueueText.Text = string.Empty;
        item.MoveButton.Text = TermDefinition.Instance.ChangeVillage;
		item.MoveButton.SetInputDelegate(this.OnVillageButton);
		// The id travels on the button's data field and is cast back to int in OnVillageButton.
		item.MoveButton.data = village.VillageId;
		item.MoveButton.controlIsEnabled = true;
		item.Background.SetColor(normalColor);
	}

	private void SetListItemStateAsTerritoryOnConstruction(VillageListItem item, int index, QueueTerritory territoryToVillageQueue)
	{
		InitListItem(item, index);
		item.QueueText.Text = "[#E495FF]" + TermDefinition.Instance.DuringTerritoryToVillage + "  " + territoryToVillageQueue.GetRemainingTimeString(GameModel.Current.Now);
		item.MoveButton.controlIsEnabled = false;
		// The delegate is cleared and the control disabled together, since a reused row may still
		// carry OnVillageButton from a village state.
		item.MoveButton.SetInputDelegate(null);
		item.Background.SetColor(acceptableColor);
	}

	private void SetListItemStateAsVillageToTerritory(VillageListItem item, QueueTerritory villageToTerritoryQueue)
	{
		// Only the queue text and background change; name, button and id stay as this row last had
		// them.
		item.QueueText.Text = "[#E495FF]" + TermDefinition.Instance.DuringVillageToTerritory + "  " + villageToTerritoryQueue.GetRemainingTimeString(GameModel.Current.Now);
		item.Background.SetColor(normalColor);
	}

	private void UpdateCurrentVillageCount(int currentVillageNum, int maxVillageNum)
	{
		var villageCountTextObj = BottomContainer.FindChild("WarVillageListPanelInfo(clone)").transform.FindChild("VillageCount");
		var villageCountText = villageCountTextObj.GetComponent<SpriteText>();
		// Both numbers fill the WarVillageCount format, for example 2 of 5.
		villageCountText.Text = string.Format(TermDefinition.Instance.WarVillageCount, currentVillageNum, maxVillageNum);
	}

	private void UpdateRequireTacticsPointForNextConstruction(int visibleListItemCount, int maxVillageNum)
	{
		var tacticsPointTextObj = BottomContainer.FindChild("WarVillageListPanelInfo(clone)").transform.FindChild("TacticsPoint");
		var tacticsPointText = tacticsPointTextObj.GetComponent<SpriteText>();
		// At the maximum the cost shows "---"; otherwise it comes from the master for index count
		// minus one, so 3 rows look up id 1003, and a missing master leaves the text unchanged.
		if (visibleListItemCount == maxVillageNum)
		{
			tacticsPointText.Text = string.Format(TermDefinition.Instance.WarRequireTacticsPointForNextConstruction, "---");
		}
		else
		{
			var nextInfo = GetWarVillageConstructionInfo(visibleListItemCount - 1);
			if (nextInfo != null)
			{
				tacticsPointText.Text = string.Format(TermDefinition.Instance.WarRequireTacticsPointForNextConstruction, nextInfo.Cost.ToString());
			}
		}
	}

	private WarTacticsMaster GetWarVillageConstructionInfo(int index)
	{
		// Construction entries are keyed as 1001 plus the index, so index 0 maps to 1001.
		return GameModel.Current.War.GetWarTacticsMaster(1001 + index);
	}

	private void DismissPanels()
	{
		if (dismissPanelAction != null)
		{
			dismissPanelAction.Invoke();
		}
	}

	void OnVillageButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			DismissPanels();
			if (moveToVillageAction != null)
			{
				int villageId = (int)(ptr.targetObj.gameObject.GetComponent<AutoSpriteControlBase>().data);
				// The new current id is stored on the map model before the callback runs, so the
				// callback already sees it.
				GameModel.Current.War.MapModel.Village.CurrentVillageId = villageId;
				moveToVillageAction.Invoke(villageId);
			}
		}
	}

	private void OnConstructionButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			GameModel.Current.ShowDialog(TermDefinition.Instance.AcceptableVillageConfirmation,
				new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.MoveToMap, delegate(string f)
				{
					// In the "City" scene the map button changes the scene to "Map"; in any other
					// scene it closes the dialog and dismisses the panel.
					if (Application.loadedLevelName == "City")
					{
						GameModel.Current.SceneChanger.Change("Map");
					}
					else
					{
						GameModel.Current.CloseDialog();
						DismissPanels();
					}
				}, null),
				new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, delegate(string f)
				{
					GameModel.Current.CloseDialog();
				}, null)
			);
		}
	}

	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		// Only taps act; other pointer events are ignored.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			DismissPanels();
		}
	}
}
