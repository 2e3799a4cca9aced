/*
 * Shows the sortie panel for a war map tile. Show instantiates the panel prefab from Resources
 * once, fills the view with the tile and requests unit status; the panel is brought in and the
 * whole-map view hidden only when StatusLoaded fires in LoadedUnitStatus, which then unsubscribes
 * itself and raises OnShow. Hide shows the map again, closes any dialog, dismisses the panel and
 * raises OnHidden. Card, troop and sync events reload status, and battle queue changes reload the
 * view, only while the panel is active.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class WarSortieController : GameEventDrivenBehavior
{
	const string SortiePanelPath = "Map/Prefabs/SortiePanel";
	
	[SerializeField]
	private WarMapController mapController;
	
	public event Action OnShow;
	public event Action OnHidden;
	
	private GameObject sortiePanel;
	private GameObject mapTiles;
	
	public UIBistateInteractivePanel Panel { get; private set; }
	public SortieView View { get; private set; }

	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		model.Card.BattleQueue.Updated += OnBattleQueueUpdated;
		model.Card.TroopQueue.Updated += OnTroopUpdate;
		model.Card.Cards.Updated += OnCardUpdate;
		GameModel.Current.Synchronized += OnSynchronized;
	}
	
	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		model.Card.BattleQueue.Updated -= OnBattleQueueUpdated;
		model.Card.TroopQueue.Updated -= OnTroopUpdate;
		model.Card.Cards.Updated -= OnCardUpdate;
		GameModel.Current.Synchronized -= OnSynchronized;
	}
	
	void Awake()
	{
		SetGame(GameModel.Current);
		
		// Found by name and may be null, so every use checks it first.
		mapTiles = GameObject.Find("MapWholeView");
	}
	
	void Start ()
	{
		var mapModel = GameModel.Current.War.MapModel;
		
		// Reopens the sortie panel at the current tile when the model says the sortie view should
		// be showing.
		if (mapModel.IsSortieView)
		{
			var point = mapModel.CurrentTilePoint;
			Show(point.X, point.Y, mapModel.MapData[point.X, point.Y]);
		}
	}

	private void OnTroopUpdate(QueueUpdateType type, IEnumerable<QueueTroop> queue)
	{
		LoadStatusWhenViewActive();
	}

	private void OnCardUpdate(EntitySet<CardCharacter>.EntitySetUpdateType type, IEnumerable<CardCharacter> cards)
	{
		LoadStatusWhenViewActive();
	}
	
	private void OnSynchronized()
	{
		LoadStatusWhenViewActive();
	}

	private void LoadStatusWhenViewActive()
	{
		var mapModel = mapController.MapModel;

		if (View != null && View.gameObject.activeInHierarchy){
			mapModel.SortieModel.LoadStatus(mapModel.Village.CurrentVillageId);
		}
	}

	public void Show (int tileX, int tileY, MapTileData tile)
	{
		var mapModel = mapController.MapModel;
		var sortieModel = mapModel.SortieModel as WarMapSortieModel;
		// Units are validated against the battle queue before the panel is filled.
		mapController.CardModel.Units.Validate(mapController.CardModel.BattleQueue);
		
		if (!sortiePanel)
		{
			var prefab = Resources.Load(SortiePanelPath);
			sortiePanel = Instantiate(prefab) as GameObject;
			sortiePanel.transform.parent = transform;
			sortiePanel.transform.localPosition = new Vector3(0, 0, 0);
			
			View = sortiePanel.GetComponent<SortieView>();
			Panel = sortiePanel.GetComponent<UIBistateInteractivePanel>();
			
			var cardModel = GameModel.Current.War.Card;
			View.Initialize(mapController, cardModel, "WarDeck", Hide);
		}
		
		View.SetData(tileX, tileY, tile);
		// Stays dismissed until the status request completes.
		Panel.Dismiss();

		// One subscription is added per Show and removed in LoadedUnitStatus, so each request
		// brings the panel in once.
		sortieModel.StatusLoaded += LoadedUnitStatus;
		sortieModel.LoadStatus(mapModel.Village.CurrentVillageId);
	}
	
	public void Hide ()
	{
		if (mapTiles != null) {
			mapTiles.SetActive(true);
		}
		GameModel.Current.CloseDialog();
		Panel.Dismiss();

		if (OnHidden != null) {
			OnHidden();
		}
	}
	
	public void LoadedUnitStatus (UnitTroopStatus status, int x, int y)
	{
		var mapModel = mapController.MapModel;
		
		if (mapTiles != null) {
			mapTiles.SetActive(false);
		}
		Panel.BringIn();
		View.UpdateViews ();
		mapModel.SortieModel.StatusLoaded -= LoadedUnitStatus;
		
		if (OnShow != null) {
			OnShow();
		}
	}
	
	private void OnBattleQueueUpdated(QueueUpdateType type, IEnumerable<QueueBattle> items)
	{
		// Reloads only while the panel exists and is active; the Unity bool check also covers a
		// destroyed panel.
		if (Panel && Panel.gameObject.activeInHierarchy) {
			this.View.Reload();
		}
	}
}
