using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// 施設パネル: one facility plot of the village. It shows the facility built on it (nothing for
/// an empty plot), marks it while it is being built, and sends a tap on its button to
/// CityController.OnFacilityButton, which finds this view as the button's parent.
/// </summary>
public class FacilityView : MonoBehaviour
{
	#region SerializeField
	[SerializeField]
	private UIButton button = null;				// 施設ボタン (この子)

	[SerializeField]
	private SimpleSprite facilitySprite = null;	// 施設画像

	[SerializeField]
	private GameObject buildingMark = null;		// 建設中表示

	[SerializeField]
	private GameObject selectedFrame = null;	// 選択枠
	#endregion

	/// <summary>
	/// 1-based number of the plot (Facility.PanelId).
	/// </summary>
	public int PanelId { get; set; }

	void Start()
	{
		// Only the city has a controller for the plots; elsewhere the panel just shows.
		var controller = GameObject.Find("CityController");
		if (controller != null)
		{
			this.button.SetInputDelegate(controller.GetComponent<CityController>().OnFacilityButton);
		}
		OnFacilitySelected(false);
	}

	/// <summary>
	/// Shows the facility of the plot in the current village.
	/// </summary>
	public void UpdateView()
	{
		var village = GameModel.Current.WorldMap.Village.CurrentVillage as Village;
		var facility = village == null ? null : village.GetFacility(this.PanelId);

		bool hasFacility = facility != null;
		this.facilitySprite.Hide(!hasFacility);
		if (hasFacility)
		{
			this.facilitySprite.SetUVs(Constants.GetFacilityUVs(facility.FacilityId));
		}

		bool isBuilding = hasFacility && (facility.IsBuilding
			|| GameModel.Current.City.FacilityQueue.CheckBuilding(facility.VillageId, facility.PanelId));
		Utility.SetActive(this.buildingMark, isBuilding);
	}

	/// <summary>
	/// Shows or hides the frame of the selected plot.
	/// </summary>
	public void OnFacilitySelected(bool isSelected)
	{
		Utility.SetActive(this.selectedFrame, isSelected);
	}
}
