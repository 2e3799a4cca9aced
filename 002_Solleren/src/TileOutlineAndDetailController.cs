/*
 * Coordinates the outline popup and the detail panel for a selected map tile through one shared
 * MapTileDetailViewModel. Initialize must run first: it creates the view model, subscribes to the
 * map's detail-update event and stores the close callback. Each display call copies the tile at
 * the chosen position into the view model and instantiates the needed panel prefab on first use.
 * It then brings the panel in and passes it the view model's data. Map updates for the selected
 * tile and RefreshToDisplay both end in Reload, which redraws the detail panel.
 * GetMapDetailViewState classifies the selected tile for the views.
 */
using System;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.Map;
using Solleren.TSS.RPC;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models.Communication;
using Solleren.TSS.Models.Networking;
using Solleren.IteratorTasks;
using Solleren.TSS.Api.Requests;
using UnityEngine;

/// <summary>
/// Holds the selected tile and its position. The controller owns one instance, and
/// QueueTerritoryView reads it through ViewModel.
/// </summary>
public class MapTileDetailViewModel
{
    public MapTileData MapTile { get; set; }
    public Point TilePos { get; set; }
}

public class TileOutlineAndDetailController : GameEventDrivenBehavior
{
	[SerializeField] WorldMapController mapController;
    [SerializeField] protected SortieController sortieController;
    GameObject mapTileOutlinePanel;
    GameObject mapTileDetailPanel;
    MapTileDetailViewModel viewModel;
    MapTileDetailView detailView;
    System.Action closeFunc;
    WorldMapTileOutlineView outlineView;

    /// <summary>
    /// SubscribeModel attaches Reload to this event, so raising it through RefreshToDisplay redraws
    /// the detail panel.
    /// </summary>
    public event System.Action OnRefreshToDisplay;

    public MapTileDetailViewModel ViewModel { get { return this.viewModel; } }

    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        OnRefreshToDisplay += Reload;
    }
    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        OnRefreshToDisplay -= Reload;
    }

    void Start()
    {
        SetGame(GameModel.Current);
    }

    public void Initialize(Action closeFunc)
    {
        // ViewModel is null until this runs, and SetViewModel dereferences it, so display calls
        // must come after Initialize.
        viewModel = new MapTileDetailViewModel();

        mapController.MapModel.MapData.MapDetailUpdated += OnMapUpdated;
        // Registers the unsubscription with AddDisposable, so the handler added above can later be
        // removed from the same map data.
        this.AddDisposable(mapController.MapModel.MapData, x => { x.MapDetailUpdated -= OnMapUpdated; });
        this.closeFunc = closeFunc;
    }

    private void CreateOutlinePanel()
    {
        // The prefab is loaded and joined to the tutorial guide only on the first call. Later
        // calls reuse the instance but still run Initialize on its view.
        if (!mapTileOutlinePanel)
        {
            var loadObject = (GameObject)Resources.Load("Map/Prefabs/MapTileOutlinePanel");
            mapTileOutlinePanel = Instantiate(loadObject) as GameObject;
            mapTileOutlinePanel.name = "MapTileOutlinePanel";
            mapTileOutlinePanel.transform.parent = transform;
            mapTileOutlinePanel.transform.localPosition = new Vector3(0f, 26.5f, -40f);
            TutorialGuideController.Join(mapTileOutlinePanel.GetComponent<WorldMapTileOutlineView>());
        }

        outlineView = mapTileOutlinePanel.GetComponent<WorldMapTileOutlineView>();
        outlineView.Initialize(this, this.mapController, sortieController);
    }

    private void CreateDetailPanel()
    {
        if (!mapTileDetailPanel)
        {
            var loadObject = (GameObject)Resources.Load("Map/Prefabs/MapTileDetailPanel");
            mapTileDetailPanel = Instantiate(loadObject) as GameObject;
            mapTileDetailPanel.name = "MapTileDetailPanel";
            mapTileDetailPanel.transform.parent = transform;
            mapTileDetailPanel.transform.localPosition = new Vector3(0f, 0f, -50f);
            TutorialGuideController.Join(mapTileDetailPanel.GetComponent<MapTileDetailView>());
        }

        // The map controller binding and Begin run on every call, including when the panel already
        // exists.
        detailView = mapTileDetailPanel.GetComponent<MapTileDetailView>();
        this.detailView.SetMapController(mapController);
        this.detailView.Begin();
    }

	public void DisplayMapTileDetailWindow(int x, int y)
	{
		Point pos = new Point (x, y);
		var mapTiles = GameModel.Current.Master.MapTiles;
		bool isRegistered = GameModel.Current.BaseCaptureModel.CheckRegistration (pos);

        // The view model is updated before the panel is created, so Display receives the newly
        // chosen tile.
        SetViewModel(pos);

        CreateDetailPanel();

        this.detailView.GetComponent<UIPanel>().BringIn();
        this.detailView.Display(mapTiles,viewModel.TilePos,viewModel.MapTile, isRegistered);
    }

    public void DisplayMapTileOutlineView(Vector3 displayPos, int x, int y)
    {
        SetViewModel(new Point(x, y));

        CreateOutlinePanel();

        this.outlineView.GetComponent<UIBistateInteractivePanel>().BringIn();

        // The outline panel is brought in at once but filled only after the map tile master data
        // has loaded.
        GameModel.Current.Master.AwaitMapTiles().OnComplete(_ =>
        {
            this.outlineView.Display(displayPos, this.ViewModel);
        });
    }

    /// <summary>
    /// Runs only while the detail panel exists and is active, and only when the updated points
    /// include the selected position. The tile is re-read from map data before Reload so the panel
    /// shows the new detail.
    /// </summary>
    private void OnMapUpdated(Point[] points)
    {
        if (!mapTileDetailPanel) { return; }
        if (!mapTileDetailPanel.IsActive()) { return; }

        if (viewModel != null && points.Any(p => p == viewModel.TilePos))
        {
            MapTileData mapTileData = mapController.MapModel.MapData[viewModel.TilePos.X, viewModel.TilePos.Y];
            viewModel.MapTile = mapTileData;
            Reload();
        }
    }

    public void Close()
    {
        if (closeFunc != null)
            closeFunc();
    }

    public void RefreshToDisplay()
    {
        // An inactive controller skips the refresh. Otherwise subscribers such as Reload run.
        if(!gameObject.IsActiveInHierarchy())
        {
            return;
        }

        if (this.OnRefreshToDisplay != null)
            this.OnRefreshToDisplay();
    }

    protected void SetViewModel(Point point)
    {
        var tile = mapController.MapModel.MapData[point.X, point.Y];
        // An unloaded tile leaves the previous selection unchanged, so the panels keep showing the
        // last loaded tile.
        if (!tile.IsLoaded) { return; }
        this.ViewModel.MapTile = tile;
        this.ViewModel.TilePos = point;
    }

    public void Reload()
    {
        // Does nothing until CreateDetailPanel has created the detail view. Registration is
        // rechecked for the current position.
        if (detailView)
        {
            var mapTiles = GameModel.Current.Master.MapTiles;
			bool isRegistered = GameModel.Current.BaseCaptureModel.CheckRegistration (viewModel.TilePos);
            this.detailView.Display(mapTiles, this.viewModel.TilePos, this.viewModel.MapTile, isRegistered);
        }
    }

    /// <summary>
    /// The caller's accept callback runs on confirmation. Declining only closes the dialog.
    /// </summary>
    public void CancelTerritoryQueue(Action<string> accept)
    {
        GameModel.Current.ShowDialog(TermDefinition.Instance.CancelConfirmation,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, accept),
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, (s) =>
            {
                CloseDialogWindow();
            })
        );
    }

    /// <summary>
    ///  会話ウィンドウが表示されているときに閉じる
    /// </summary>
    public void CloseDialogWindow()
    {
        GameModel.Current.CloseDialog();
    }

    /// <summary>
    /// The checks run in order. No detail gives EmptyTerritory, and relation type 3 gives
    /// NonAggressionTerritory before the village type is examined. Castles resolve to own, alliance
    /// or enemy by comparing user and alliance ids. Strongholds and forts first test for their NPC
    /// background, then make the same comparison; only the own case differs by type. Any other type
    /// gives None.
    /// </summary>
    public MapDetailViewState GetMapDetailViewState()
    {
        MapDetailViewState state;
        var tile = this.viewModel.MapTile;
        if (tile.Detail == null)
        {
			state = MapDetailViewState.EmptyTerritory;
        }
		else if (tile.Detail.RelationType == 3)
		{
			state = MapDetailViewState.NonAggressionTerritory;
		}
        //村かどうか
        else if (tile.Detail.SimpleVillage.VillageType == W.Enums.VillageType.Castle)
        {
            //マイ領地
            if (tile.Detail.SimpleVillage.User.UserId == GameModel.Current.User.SimpleUser.UserId)
            {
                state = MapDetailViewState.OwnTerritory;
            }
            //同盟領地
            else if (tile.Detail.SimpleVillage.Alliance.AllianceId == GameModel.Current.User.Alliance.AllianceId)
            {
                state = MapDetailViewState.AllianceTerritory;
            }
            //他人領地
            else
            {
                state = MapDetailViewState.EnemyTerritory;
            }
        }
        //砦かどうか
        else if (tile.Detail.SimpleVillage.VillageType == W.Enums.VillageType.Stronghold)
        {
            SimpleVillage simpleVillage = tile.Detail.SimpleVillage as SimpleVillage;
            //NPCの砦
            if (simpleVillage.BackgroundId == (int)W.Enums.VillageBackType.NpcStronghold)
            {
				state = MapDetailViewState.NpcTerritory;
            }
            //マイ砦
            else if (tile.Detail.SimpleVillage.User.UserId == GameModel.Current.User.SimpleUser.UserId)
            {
                state = MapDetailViewState.OwnFort;
            }
            //同盟所有砦
            else if (tile.Detail.SimpleVillage.Alliance.AllianceId == GameModel.Current.User.Alliance.AllianceId)
            {
                state = MapDetailViewState.AllianceTerritory;
            }
            //他人所有砦
            else
            {
                state = MapDetailViewState.EnemyTerritory;
            }
        }
        //城かどうか
        else if (tile.Detail.SimpleVillage.VillageType == W.Enums.VillageType.Fort)
        {
            SimpleVillage simpleVillage = tile.Detail.SimpleVillage as SimpleVillage;
            //NPCの城
            if (simpleVillage.BackgroundId == (int)W.Enums.VillageBackType.NpcLargeFort)
            {
				state = MapDetailViewState.NpcTerritory;
            }
            //マイ城
            else if (tile.Detail.SimpleVillage.User.UserId == GameModel.Current.User.SimpleUser.UserId)
            {
                state = MapDetailViewState.OwnCastle;
            }
            //同盟所有城
            else if (tile.Detail.SimpleVillage.Alliance.AllianceId == GameModel.Current.User.Alliance.AllianceId)
            {
                state = MapDetailViewState.AllianceTerritory;
            }
            //他人所有城
            else
            {
                state = MapDetailViewState.EnemyTerritory;
            }
        }
        else
        {
            state = MapDetailViewState.None;
        }

        return state;
    }
}
