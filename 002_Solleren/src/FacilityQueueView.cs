using System;
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// 施設キューパネル: the facility works queued in the current village, each with the time left,
/// and the finish-now button (wired by CityController), enabled while there is work. City's
/// action button, which brings the panel in, is wired here to CityController.OnActionButton.
/// </summary>
public class FacilityQueueView : MonoBehaviour
{
	#region SerializeField
	[SerializeField]
	private CommonPanelBackground background = null;

	[SerializeField]
	private UIScrollList scrollList = null;

	[SerializeField]
	private GameObject listItemPrefab = null;	// UIListItemContainer

	[SerializeField]
	private UIButton finishConstructionNowButton = null;	// 即時完成

	[SerializeField]
	private UIButton actionButton = null;	// 行動ボタン
	#endregion

	public UIButton FinishConstructionNowButton
	{
		get { return this.finishConstructionNowButton; }
	}

	void Start()
	{
		this.background.Title = TermDefinition.Instance.Header_ConstructionInformation;
		this.actionButton.SetInputDelegate(GameObject.Find("CityController").GetComponent<CityController>().OnActionButton);
	}

	/// <summary>
	/// Lists the works of the current village in the order they finish.
	/// </summary>
	public void UpdateFacilityQueuePanel()
	{
		if (this.scrollList.Count > 0)
		{
			this.scrollList.ClearList(true);
		}
		var game = GameModel.Current;
		int villageId = game.WorldMap.Village.CurrentVillageId;
		var village = game.WorldMap.Village.Villages.GetById<Village>(villageId);
		var items = game.City.FacilityQueue.GetOrderedItems(villageId);
		foreach (var queue in items)
		{
			var facility = village == null ? null : village.GetFacility(queue.PanelId);
			var master = facility == null ? null : game.Master.GetFacilityMaster(facility.FacilityId);
			TimeSpan left = queue.GetReserveDate() - game.Now;
			if (left < TimeSpan.Zero)
			{
				left = TimeSpan.Zero;
			}
			var item = Utility.InstantiateGetComponent<UIListItemContainer>(this.gameObject, this.listItemPrefab);
			item.data = queue;
			item.Text = (master == null ? string.Empty : master.FacilityName) + "  " + Constants.GetTimeSpanString(left);
			this.scrollList.AddItem(item);
		}
		this.finishConstructionNowButton.controlIsEnabled = items.Count > 0;
	}
}
