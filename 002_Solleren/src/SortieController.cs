/*
 * Opens the sortie panel for a map tile and keeps it up to date. Show loads the panel prefab on
 * first use, sets up its view and tutorial, keeps it dismissed and requests unit status.
 * LoadedUnitStatus then hides the map tiles, brings the panel in and unsubscribes itself. Troop,
 * card and sync events reload status while the view is active, queue changes reload the view while
 * the panel is active, and Hide restores the tiles.
 */
using System.Collections.Generic;
using UnityEngine;

using Solleren.TSS.Infrastructure;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class SortieController : GameEventDrivenBehavior
{
    const string SortiePanelPath = "Map/Prefabs/SortiePanel";

    [SerializeField]
    TroopDispatchTutorialController tutorialController;
    [SerializeField]
    WorldMapController mapController;

    /// <summary>
    /// The panel is created in Show on first use and reused afterwards. mapTiles is found by name
    /// in Awake and may be null.
    /// </summary>
    GameObject sortiePanel, mapTiles;

    public UIBistateInteractivePanel Panel { get; private set; }
    public SortieView View { get; private set; }
    
    public event System.Action OnShow;
    public event System.Action OnHidden;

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
        mapTiles = GameObject.Find("MapWholeView");
    }

	void Start()
    {
        // sortie表示画面から遷移してきたかどうか.
        WorldMapModel mapModel = GameModel.Current.WorldMap;
        // Reopens the panel on the model's current tile when the world map is flagged as being in
        // sortie view.
        if (mapModel.IsSortieView)
        {
            Point point = mapModel.CurrentTilePoint;
            Show(point.X, point.Y, mapModel.MapData[point.X, point.Y]);
        }
	}

    void OnTroopUpdate(QueueUpdateType type, IEnumerable<QueueTroop> queue) { LoadStatusWhenViewActive(); }
    void OnCardUpdate(EntitySet<CardCharacter>.EntitySetUpdateType type, IEnumerable<CardCharacter> cards) { LoadStatusWhenViewActive(); }
    void OnSynchronized() { LoadStatusWhenViewActive(); }
    /// <summary>
    /// Status is reloaded only while the view object is active; in every other case the event is
    /// ignored.
    /// </summary>
    void LoadStatusWhenViewActive()
    {
        MapModelBase currentMap = mapController.MapModel;
        if (View != null && Utility.IsActive(View.gameObject))
        {
            // 情報が古いため再取得する。
            currentMap.SortieModel.LoadStatus(currentMap.Village.CurrentVillageId);
        }
    }

    public void Show(int tileX, int tileY, Solleren.TSS.Map.MapTileData tile)
    {
        MapModelBase currentMap = mapController.MapModel;
        var sortieModel = currentMap.SortieModel as WorldMapSortieModel;

        //  戦闘キューの存在するユニットIDの補正.
        //  非同期通信で失効したIDが指定された時の補正.
        mapController.CardModel.Units.Validate(mapController.CardModel.BattleQueue);

        // Unity's bool check on objects also treats a destroyed panel as missing, so the prefab is
        // loaded and instantiated again.
        if (!sortiePanel)
        {
            Object panelObject = Resources.Load(SortiePanelPath);
            sortiePanel = Object.Instantiate(panelObject) as GameObject;
            sortiePanel.transform.parent = transform;
            sortiePanel.transform.localPosition = new Vector3(0, 0, 0);

        }
        View = sortiePanel.GetComponent<SortieView>();
        Panel = sortiePanel.GetComponent<UIBistateInteractivePanel>();
        tutorialController.Initialize(View, sortieModel);

        //  パネルの初期化.
        View.Initialize(mapController, GameModel.Current.Card, "Deck", Hide);
        //  表示するタイルセットをセットする.
        View.SetData(tileX, tileY, tile);

        // The panel stays dismissed until LoadedUnitStatus brings it in after the status arrives.
        Panel.Dismiss();

        // Subscribed here and removed in LoadedUnitStatus, so later reloads from
        // LoadStatusWhenViewActive do not bring the panel in again.
        sortieModel.StatusLoaded += LoadedUnitStatus;
        sortieModel.LoadStatus(currentMap.Village.CurrentVillageId);
    }

    public void Hide()
    {
        // Restores the map tiles that LoadedUnitStatus hid while the panel was shown.
        if (mapTiles != null) mapTiles.SetActive(true);
        GameModel.Current.CloseDialog();
        this.Panel.Dismiss();

        if (OnHidden != null)
        {
            OnHidden();
        }
    }

    public void LoadedUnitStatus(UnitTroopStatus status, int x, int y)
    {
        MapModelBase currentMap = mapController.MapModel;
        // Hides the map tiles while the sortie panel is on screen.
        if (mapTiles != null) mapTiles.SetActive(false);

        this.Panel.BringIn();
        this.View.UpdateViews();

        currentMap.SortieModel.StatusLoaded -= LoadedUnitStatus;

        if (OnShow != null) OnShow();
    }

    void OnBattleQueueUpdated(QueueUpdateType type, IEnumerable<QueueBattle> items)
    {
        // 出陣画面以外で、出陣キューの変更が起きても出陣画面の更新はしない.
        if (this.Panel && Utility.IsActive(this.Panel.gameObject))
        {
            this.View.Reload();
        }
    }
}
