/*
 * Wires the map screen's side panels and buttons: Initialize passes the map controller to the
 * search, mini-map, battle-queue and village-list views, then builds the side buttons. Each button
 * handler acts on release, brings its panel in and refreshes its view. DismissPanels is the views'
 * close callback and also runs when the web view opens.
 */
using System;
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.RPC;
using Models = Solleren.TSS.Models;

public class MapSidePanelController : EventDrivenBehavior
{
	[SerializeField] private UIPanelManager uiPanelManager;
	[SerializeField] private UIBistateInteractivePanel villageListPanel;
	[SerializeField] private UIBistateInteractivePanel inputAxisPanel;
	[SerializeField] private UIBistateInteractivePanel battleQueuePanel;
	[SerializeField] private GameObject mapWholeView;

	[SerializeField] private GameObject sidePanelButtons;
	[SerializeField] private GameObject tileLabelButtonPrefab;
	[SerializeField] private GameObject positionButtonPrefab;

	/// <summary>
	/// This is the largest coordinate offered by the axis search panel: half the map size, cut to
	/// an integer.
	/// </summary>
	private int mapMaxIndex;
	private MapSearchAxisPanel mapSearchAxisPanel;
	private BattleQueueView battleQueueView;
	private VillageListView villageListView;
	private GameObject tileLabelButton;
	private GameObject positionButton;
	private MapControllerBase mapController;

	private readonly static Vector3 tileLabelButtonPos = Constants.SideButtonPosition.MapTileLabelButtonPos;
	private readonly static Vector3 positionButtonPos = Constants.SideButtonPosition.MapPositionButtonPos;
	private readonly static Vector3 mapAttackButtonPos = Constants.SideButtonPosition.AttackButtonPos;

	public void Initialize(MapControllerBase mapController, Models.MapModelBase mapModel)
	{
		// It is stored first because the village list setup and the side buttons read
		// mapController.
		this.mapController = mapController;
		Models.GameModel.Current.WebViewController.Opened += DismissPanels;
		// Registers removing DismissPanels from the Opened event with this behaviour's
		// disposables.
		AddDisposable(Models.GameModel.Current.WebViewController, x => x.Opened -= DismissPanels);
		this.mapSearchAxisPanel = inputAxisPanel.GetComponent<MapSearchAxisPanel>();
		this.mapSearchAxisPanel.Initialize(mapController, DismissPanels);
		this.mapSearchAxisPanel.MiniMap.GetComponent<MiniMapView>().Initialize(mapController, Models.GameModel.Current.Master.SmallMasters.Data.ImportantInstallationsMaster);
		this.battleQueueView = battleQueuePanel.GetComponent<BattleQueueView>();
		this.battleQueueView.Initialize(Models.GameModel.Current.Card, mapController, mapModel, mapAttackButtonPos, OnAttackButton);
		InitializeVillageListPanel();

		// For example, a map size of 801 gives 400.5, which is cast to 400.
		mapMaxIndex = (int)(mapController.GetMapSize() * 0.5f);

		CreateSideButtons();
	}

	private void InitializeVillageListPanel()
	{
		this.villageListView = villageListPanel.GetComponent<VillageListView>();
		this.villageListView.Initialize(
			mapController.MapModel,
			Constants.SideButtonPosition.VillageListPanelButtonPos,
			OnAreaButton,
			DismissPanels,
			MoveToVillageAction,
			true);

		var manageVillageButtonRes = Resources.Load("Buttons/Prefabs/ManageVillageButton");
		var manageVillageButton = UnityEngine.Object.Instantiate(manageVillageButtonRes) as GameObject;
		// Position and scale are set after parenting, so they are relative to the list's bottom
		// container.
		manageVillageButton.transform.parent = villageListView.BottomContainer.transform;
		manageVillageButton.transform.localPosition = new Vector3(94.0f, 0.0f, -0.1f);
		manageVillageButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		manageVillageButton.GetComponent<ManageVillageButton>().Initialize();
	}

	/// <summary>
	/// 村 or 出城に移動する処理。
	/// </summary>
	/// <param name='villageId'>
	/// Village identifier.
	/// </param>
	private void MoveToVillageAction(int villageId)
	{
		var point = new Models.Point(0, 0);

		// The id is reset to the home base first, so an id missing from the village list leaves
		// the home base current.
		mapController.MapModel.Village.CurrentVillageId = mapController.MapModel.Village.HomeBaseVillageId;

		var village = mapController.MapModel.Village.Villages.GetById(villageId);
		if (village != null) {
			point = new Models.Point(village.VillageX, village.VillageY);
			mapController.MapModel.Village.CurrentVillageId = villageId;
		}
		else {
			// For an id not in the village list, the position comes from the territory queue entry
			// with that village id.
			var queue = mapController.MapModel.TerritoryQueue.GetByVillageID(villageId);
			point = new Models.Point(queue.MapTileX, queue.MapTileY);
		}

		// Stores the point, moves the camera to it and makes the whole-map view blink a frame
		// there.
		mapController.MapModel.CurrentTilePoint = point;
		mapController.SetCameraPosition(point);
		mapWholeView.GetComponent<MapWholeView>().SetBlinkFrame(point);
	}

	private void CreateSideButtons()
	{
		// The null checks stop repeated calls from creating duplicate buttons.
		if (tileLabelButton == null) {
			tileLabelButton = Instantiate(tileLabelButtonPrefab) as GameObject;
			tileLabelButton.transform.parent = sidePanelButtons.transform;
			tileLabelButton.transform.localPosition = tileLabelButtonPos;
			// Toggle presses go straight to the map controller rather than to this class.
			tileLabelButton.GetComponent<UIStateToggleBtn>().SetInputDelegate(mapController.OnTileLabelButton);
		}

		if (positionButton == null) {
			positionButton = Instantiate(positionButtonPrefab) as GameObject;
			positionButton.transform.parent = sidePanelButtons.transform;
			positionButton.transform.localPosition = positionButtonPos;
			positionButton.GetComponent<UIButton>().SetInputDelegate(OnPositionButton);
		}
	}

	public void OnAreaButton(ref POINTER_INFO ptr)
	{
		// Only the release event opens the panel, so press and drag events do nothing.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE) {
			uiPanelManager.BringIn(villageListPanel);
			villageListView.ShowVillageList(mapController.MapModel.Village.CurrentVillageId);
		}
	}

	public void OnAttackButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE) {
			uiPanelManager.BringIn(battleQueuePanel);
			battleQueueView.UpdateBattleQueuePanel(DismissPanels);
		}
	}

	private void OnPositionButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE) {
			uiPanelManager.BringIn(inputAxisPanel);

			var mapWholeView = this.mapWholeView.GetComponent<MapWholeView>();
			// Turns the main camera's world x and y back into map coordinates, so the search panel
			// and mini map start from the spot in view.
			var cameraPoint = mapWholeView.Coordinate.ConvertBack(Camera.main.transform.position.x, Camera.main.transform.position.y);
			mapSearchAxisPanel.SetAxisData(mapMaxIndex, cameraPoint.X, cameraPoint.Y);
			mapSearchAxisPanel.MiniMap.GetComponent<MiniMapView>().SetCurrentPosition(cameraPoint);

		}
	}

	public void DismissPanels() {
		// Each check runs before Dismiss and deactivates its panel only while the manager has no
		// current panel and that panel is still active.
		DismissPanelCheck(inputAxisPanel.gameObject);
		DismissPanelCheck(villageListView.gameObject);
		DismissPanelCheck(battleQueuePanel.gameObject);

		uiPanelManager.Dismiss();
	}

	private void DismissPanelCheck(GameObject obj) {
		if (uiPanelManager.CurrentPanel == null && Utility.IsActive(obj)) {
			Utility.SetActiveSelf(obj, false);
		}
	}

}
