/*
 * Owns the tile outline panel: it creates the panel from a prefab on first use, fills a shared
 * view model for the tapped tile and passes it to WarMapTileOutlineView. Initialize must run
 * first, since it creates the view model and subscribes to map detail updates.
 */
using System;
using System.Linq;
using Solleren.TSS.Constant;
using Solleren.TSS.Domain.Services;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.RPC.Strife;
using Solleren.TSS.Views;
using UnityEngine;

public class WarTileOutlineController : EventDrivenBehavior
{
    [SerializeField]
    protected WarMapController mapController;

    [SerializeField]
    protected WarSortieController sortieController;

    [SerializeField]
    private GameObject mapTileOutlinePanelPrefab;

    protected GameObject mapTileOutlinePanel;
    protected GameObject mapTileDetailPanel;
    protected MapTileDetailViewModel viewModel;
    protected Action closeFunc;

    private WarMapTileOutlineView outlineView;

    public MapTileDetailViewModel ViewModel
    {
        get { return this.viewModel; }
    }

    public void Initialize(Action closeFunc)
    {
        this.viewModel = new MapTileDetailViewModel();

        if (mapController.MapModel.MapData != null)
        {
            // Subscribes only when map data exists; AddDisposable removes the handler later.
            mapController.MapModel.MapData.MapDetailUpdated += this.OnMapUpdated;
            this.AddDisposable(mapController.MapModel.MapData, x => x.MapDetailUpdated -= this.OnMapUpdated);
        }

        this.closeFunc = closeFunc;
    }

    protected void CreateOutlinePanel()
    {
        // The panel is created once and parented here; outlineView is fetched and initialized
        // again on every call.
        if (!mapTileOutlinePanel)
        {
            this.mapTileOutlinePanel = Instantiate(mapTileOutlinePanelPrefab) as GameObject;
            this.mapTileOutlinePanel.name = "MapTileOutlinePanel";
            this.mapTileOutlinePanel.transform.parent = this.transform;
            this.mapTileOutlinePanel.transform.localPosition = new Vector3(0, -35, -40);
        }

        this.outlineView = mapTileOutlinePanel.GetComponent<WarMapTileOutlineView>();
        this.outlineView.Initialize(this, this.mapController, this.sortieController);
    }

    /// <summary>
    /// Swaps in fresh tile data for the shown position, only while the detail panel exists and is
    /// active.
    /// </summary>
    private void OnMapUpdated(Point[] points)
    {
        if (!mapTileDetailPanel)
        {
            return;
        }

        if (!Utility.IsActive(mapTileDetailPanel))
        {
            return;
        }

        if (this.viewModel != null && points.Any(p => p == this.viewModel.TilePos))
        {
            MapTileData mapTile = this.mapController.MapModel.MapData[this.viewModel.TilePos.X, this.viewModel.TilePos.Y];
            this.viewModel.MapTile = mapTile;
        }
    }

    /// <summary>
    /// An unloaded tile leaves the view model unchanged, so the previous tile's data is displayed.
    /// </summary>
    protected void SetViewModel(Point point)
    {
        MapTileData mapTile = this.mapController.MapModel.MapData[point.X, point.Y];
        if (!mapTile.IsLoaded)
        {
            return;
        }

        this.ViewModel.MapTile = mapTile;
        this.ViewModel.TilePos = point;
    }

    /// <summary>
    /// Sets the tile data first, then makes sure the panel exists and shows it.
    /// </summary>
    public void DisplayMapTileOutlineView(Vector3 displayPos, int x, int y)
    {
        this.SetViewModel(new Point(x, y));
        this.CreateOutlinePanel();
        this.outlineView.Display(displayPos, this.ViewModel);
    }
}
