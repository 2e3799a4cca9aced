using System.Linq;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// 街作りメニュー: the list of facilities that can be put on an empty plot. Each list item holds
/// a QueueItemListObject and a button named CityController.UI_NAME_FACILITY_CONSTRUCTION_BUTTON,
/// which opens the facility detail panel through CityController.OnFacilityDetailButton.
/// </summary>
public class ConstructionMenuView : MonoBehaviour
{
	/// <summary>
	/// Data of one list item: the facility it builds.
	/// </summary>
	public class QueueItemListObject
	{
		public QueueItemListObject(int facilityId)
		{
			FacilityId = facilityId;
		}

		public int FacilityId { get; private set; }
	}

	#region SerializeField
	[SerializeField]
	private CommonPanelBackground background = null;

	[SerializeField]
	private UIScrollList scrollList = null;

	[SerializeField]
	private GameObject listItemPrefab = null;	// UIListItemContainer (子に ConstructionButton)
	#endregion

	private CityController cityController;

	/// <summary>
	/// 起動: called once by CityController before the first SetConstructionData.
	/// </summary>
	public void Startup()
	{
		this.cityController = GameObject.Find("CityController").GetComponent<CityController>();
		this.background.Title = TermDefinition.Instance.Header_ConstructionMenu;
	}

	/// <summary>
	/// Fills the list with the facilities of the build menu in their display order. Whether one
	/// can be built in the current village is told by the detail panel.
	/// </summary>
	public void SetConstructionData()
	{
		if (this.scrollList.Count > 0)
		{
			this.scrollList.ClearList(true);
		}
		var facilities = GameModel.Current.Master.Facilities.Data;
		if (facilities == null)
		{
			return;
		}
		foreach (FacilityMaster master in facilities.Where(x => x.InBuildMenu && !x.IsMaterial).OrderBy(x => x.DisplayOrder))
		{
			var item = Utility.InstantiateGetComponent<UIListItemContainer>(this.gameObject, this.listItemPrefab);
			item.data = new QueueItemListObject(master.FacilityId);
			item.Text = master.FacilityName;
			var button = item.transform.FindChild(CityController.UI_NAME_FACILITY_CONSTRUCTION_BUTTON).GetComponent<UIButton>();
			button.SetInputDelegate(this.cityController.OnFacilityDetailButton);
			this.scrollList.AddItem(item);
		}
	}
}
