using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// 施設概要パネル: name, level and description of the tapped facility, with the button named
/// CityController.UI_NAME_FACILITY_DETAIL_BUTTON that opens the facility detail panel.
/// </summary>
public class FacilityOutlineView : MonoBehaviour
{
	#region SerializeField
	[SerializeField]
	private SpriteText facilityName = null;

	[SerializeField]
	private SpriteText facilityLevel = null;

	[SerializeField]
	private SpriteText facilityComment = null;

	[SerializeField]
	private UIButton detailButton = null;	// 詳細
	#endregion

	private Facility facility;

	void Start()
	{
		var cityController = GameObject.Find("CityController").GetComponent<CityController>();
		this.detailButton.Text = TermDefinition.Instance.Detail;
		this.detailButton.SetInputDelegate(cityController.OnFacilityDetailButton);
	}

	public void SetFacilityOutline(FacilityMaster master, Facility facility)
	{
		this.facility = facility;
		int level = GameModel.Current.City.FacilityQueue.GetCurrentLevel(facility.VillageId, facility.PanelId);
		this.facilityName.Text = master.FacilityName;
		this.facilityLevel.Text = "Lv." + level;
		this.facilityComment.Text = "[#24162A]" + master.Comment;
	}

	/// <summary>
	/// Shows the facility again from the current village data; closes the panel when it is gone.
	/// </summary>
	public void Reload()
	{
		if (this.facility == null)
		{
			return;
		}
		var village = GameModel.Current.WorldMap.Village.Villages.GetById<Village>(this.facility.VillageId);
		var current = village == null ? null : village.GetFacility(this.facility.PanelId);
		if (current == null)
		{
			this.gameObject.GetComponent<UIBistateInteractivePanel>().Dismiss();
			return;
		}
		SetFacilityOutline(GameModel.Current.Master.GetFacilityMaster(current.FacilityId), current);
	}
}
