/*
 * Specializes the map controller for the world map. Start initializes the base controller from the
 * current game model. It then wires the tile outline and detail controller, the base capture view
 * and the sortie controller's hidden event, and shows the location balloon. When map data arrives,
 * it reopens the detail view if that view is still flagged for the same tile. Until a search has
 * begun, it also searches the current village's neighbours for a tile that triggers the troop
 * dispatch tutorial. Finally, it supplies the margins used for tile visibility.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using Solleren.TSS;
using System.Collections;
using System.Collections.Generic;

public class WorldMapController : MapControllerBase
{
    [SerializeField]
    protected TileOutlineAndDetailController tileOutlineController;

    [SerializeField]
    protected SortieController sortieController;

    [SerializeField]
    BaseCaptureView baseCaptureView;

    public BaseCaptureView BaseCaptureView
    {
        get
        {
            return baseCaptureView;
        }
    }

    public event System.Action<Tutorial, Vector3> TroopDispatchTutorialChanged; // チュートリアルをOn/Offできるようにする

    /// <summary>
    /// Set when CheckTroopDispatch starts, so GetMapCompleted starts the search only until one has
    /// begun.
    /// </summary>
    bool showTroopDispatchTutorial = false;

    private static System.Action initializeTitleAction;
    /// <summary>
    /// Added on each axis to the viewport by the visibility test.
    /// </summary>
    private Point mapMargin = new Point(45, 45);

    void Start()
    {
        Initialize(GameModel.Current.WorldMap, GameModel.Current.Card, GameModel.Current.WorldMap.Village.Villages);
    }

    protected override void OpenTileOutlineView(Vector3 displayPos, int x, int y)
    {
        tileOutlineController.DisplayMapTileOutlineView(displayPos, x, y);
    }

    /// <summary>
    /// Clears isTileDetail, highlights pos through map.SetBlinkFrame and opens the detail window
    /// for that tile.
    /// </summary>
    public override void OpenTileDetailView(Point pos)
    {
        MapModel.isTileDetail = false;
        map.SetBlinkFrame(pos);
        tileOutlineController.DisplayMapTileDetailWindow(pos.X, pos.Y);
    }

    public override void RefreshTileDetailView()
    {
        tileOutlineController.RefreshToDisplay();
    }

    protected override void Initialize(MapModelBase model, CardModelBase cardModel, VillageSet villages)
    {
        base.Initialize(model, cardModel, villages);

        model.DispatchCancellationLimitTime = GameModel.Current.User.DispatchCancellationLimitTime;
        tileOutlineController.Initialize(() => {});

        if (baseCaptureView != null) {
            baseCaptureView.Initialize(this);
        }

        // Each time the sortie view hides, the cached display mode is invoked and the location
        // balloon is shown again.
        sortieController.OnHidden += InvokeCacheDisplayMode;
        sortieController.OnHidden += ShowLocationBalloon;

        ShowLocationBalloon();

        if (GameModel.Current.WorldMap.PersonalBookmarks == null) {
            GameModel.Current.WorldMap.InitializeBookmarks();
        }

        GameModel.Current.BaseCaptureModel.GetBaseCaptureList(false);
    }

    protected override void RegisterMapController()
    {
        base.RegisterMapController();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        tileOutlineController = null;
    }

    #region Render
    protected void RefreshMapProcess(Point pos)
    {
        Point nowPoint = new Point(MapModel.CurrentTilePoint.X, MapModel.CurrentTilePoint.Y);

        if (MapModel.isTileDetail && pos == nowPoint) { // 位置移動により中心点から削除された状態で地図情報を取得している場合を除く
            OpenTileDetailView(pos);
        }
    }

    /// <summary>
    /// The detail view is refreshed and the indicator ended only on success; the tutorial check
    /// runs either way.
    /// </summary>
    protected  override void GetMapCompleted(bool isSuccess, Point p)
    {
        if (isSuccess) {
            RefreshMapProcess(p);
            GameModel.Current.IndicatorController.EndIndicator(); // 地図情報取得貯めにEndIndicatorをつける
        }

        if (!showTroopDispatchTutorial) {
            CheckTroopDispatchTutorial(); // 自分の隣に城砦が配置されているかをチェックする
        }
    }

    /// <summary>
    /// Stops any running search by name before starting a new one, so only one search runs at a
    /// time.
    /// </summary>
    public void CheckTroopDispatchTutorial()
    {
        StopCoroutine("CheckTroopDispatch");
        StartCoroutine("CheckTroopDispatch");
    }

    /// <summary>
    /// Checks the eight neighbours of the current village, orthogonal ones before diagonal ones. A
    /// TilePower of 0 waits a frame and checks the same neighbour again, so the search waits for
    /// data. The first neighbour with TilePower 1, no Detail and a map present raises the tutorial
    /// event 8 units above the tile's view position.
    /// </summary>
    IEnumerator CheckTroopDispatch()
    {
        showTroopDispatchTutorial = true;
        IVillage v = GameModel.Current.WorldMap.Village.CurrentVillage;
        Point pos = new Point(v.VillageX, v.VillageY);
        List<Point> deltaPositionList = new List<Point>(){
            new Point(1, 0),
            new Point(0, -1),
            new Point(0, 1),
            new Point(-1, 0),
            new Point(1, -1),
            new Point(1, 1),
            new Point(-1, -1),
            new Point(-1, 1),
        };

        int i = 0;
        while (i < deltaPositionList.Count) {
            int x = pos.X + deltaPositionList[i].X;
            int y = pos.Y + deltaPositionList[i].Y;
            var tile = MapModel.MapData[x, y];

            if (tile.TilePower == 0) { // 地図情報がロードされていないなら次のフレームまで待つ
                yield return null;
                continue;
            }

            if (tile.TilePower == 1 && tile.Detail == null && map) { // 自分の隣の城砦を見つける
                Vector2 p = map.Coordinate.Convert(x, y);
                TroopDispatchTutorialChanged(
                    TutorialViewModel.GetCurrentQuestTutorial(TutorialName.LocationIndicator),
                    new Vector3(p.x , p.y + 8, -150));
                break;
            }

            i++;
        }

        yield break;
    }
    
    public void ShowLocationBalloon()
    {
        if (TroopDispatchTutorialChanged != null) {
            TroopDispatchTutorialChanged(
               TutorialViewModel.GetCurrentQuestTutorial(TutorialName.LocationMessage),
               new Vector3(0, 120, 1030));
        }
    }

    // 地図の端から端まで移動できるマージン	X:左右方向 Y:上下方向 プロジェクトパス：Client/TSS
    public override Point GetMapMargin()
    {
        return mapMargin;
    }

    /// <summary>
    /// A negative quarter of the viewport height plus 15: a height of 40 gives 5, and a height of
    /// 100 gives -10, which shrinks the visible area below the center.
    /// </summary>
    public override float GetFooterHeightMargin(Vector2 viewport)
    {
        float offset = 15;// Footerで画面外に移動する際にオフセットを追加する
        return -(viewport.y / 4) + offset;
    }
    #endregion
}
