/*
 * Abstract base for a map screen controller that ties the map view, the main camera, the map and
 * card models and the side panels together. Initialize stores the models, places the camera at the
 * model's current tile, makes the first map request and subscribes to camera, map, sync, bookmark
 * and battle-queue events, pairing each subscription with its removal through AddDisposable. Each
 * frame, Update keeps the camera inside the map bounds, recentres the map view, tracks camera
 * movement and zoom through MoveManager, and passes the moving flag to an interval updater that
 * runs GetMap. A tap is recorded by OnTouchMapTile and handled on the next Update by
 * UpdateTapTile, which opens the outline view of the tapped tile. Battle queue entries of selected
 * operation kinds get a character and an arrow, kept in a dictionary keyed by queue id and moved
 * by a coroutine until the entry ends or is replaced.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.Extensions;
using Solleren.TSS;
using Solleren.TSS.Extensions;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Input;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Map;
using Solleren.TSS.Views;
using Solleren.IteratorTasks;
using Solleren.TSS.Map;
using Solleren.TSS.Models.Tasks;
using Assets.Scripts.Common;

public abstract class MapControllerBase : EventDrivenBehavior {
    [SerializeField]
    protected UIPanelManager sidePanelController;    //Right-side panel of the map
    [SerializeField]
    protected MapWholeView map;
    [SerializeField]
    protected ArrowObject arrowObjectPrefab;
    [SerializeField]
    public AllianceDestinationView allianceDestinationView;
    /// <summary>Camera that displays the map.</summary>
    public Transform mapCamera;
    /// <summary>Map model.</summary>
    private MapModelBase mapModel;
    /// <summary>Card model.</summary>
    private CardModelBase cardModel;
    /// <summary>All Vilages.(For opening political windows)</summary>
    public VillageSet Villages;
    /// <summary>The current Map display frame mode.</summary>
    private TileDisplayMode displayMode;
    /// <summary>Cached display mode.</summary>
    private TileDisplayMode cacheDisplayMode;
    /// <summary>Panels to dismiss when clicking somwhere else on the screen.</summary>
    private Action DismissOpenPanels;
    /// <summary>Monitoring of the camera's movement.</summary>
    private MoveManager<Vector2> _cameraMove;
    /// <summary>Monitoring of camera zoom.</summary>
    private MoveManager<float> _cameraZoom;
    /// <summary>Camera center from previous frame.</summary>
    private Point previousCenter;
    /// <summary>
    /// Frame interval handed to the IntervalUpdater that calls GetMap.
    /// </summary>
    [SerializeField]
    int WaitForApiInFrame = 20;
    /// <summary>
    /// Tile distance the camera centre must move from the last requested centre before GetMap sends
    /// a new map request.
    /// </summary>
    [SerializeField]
    int DistanceForApiCall = 5;
    /// <summary>Task that calls the Map Get API at intervals.</summary>
    IntervalUpdater _apiCaller;
    /// <summary>When taping on a Tile on a Map, ignore certain actions such as dismissing a Panel.</summary>
    bool isTouch = false;
    [SerializeField]
    private UIButton button;
    /// <summary>Extra Vertical blank width for axis-conversion.(Unit is thousand pixels)</summary>
    public static float GapAxis_X = 0.5f;
    /// <summary>Extra Horizontal blank width for axis-conversion.(Unit is thousand pixels)</summary>
    public static float GapAxis_Y = 0.3f;
    /// <summary>Called when the Map Get API has completed.</summary>
    protected abstract void GetMapCompleted(bool isSuccess, Point p);
    /// <summary>API call range set from each Mapcontroller.</summary>
    public abstract Point GetMapMargin();
    /// <summary>Whether to change the tile color to grey.</summary>
    public static bool ChangeColorTileToGrey = true;
    /// <summary>
    /// Character and arrow for each shown battle queue entry, keyed by QueueId; entries are removed
    /// by OnBattleQueueUpdated or when MoveChara finishes.
    /// </summary>
    private Dictionary<int, MapCharaObject> animationObjList = new Dictionary<int, MapCharaObject> ();
    /// <summary>Get the height of the Footer on each map.(The height of the screen without a Footer factor is 1)</summary>
    public abstract float GetFooterHeightMargin (Vector2 viewport);
    /// <summary>Opens the outline view of the tapped tile.</summary>
    protected abstract void OpenTileOutlineView (Vector3 displayPos, int x, int y);
    /// <summary>Opens the detail view of the tile.</summary>
    public abstract void OpenTileDetailView (Point pos);
    public abstract void RefreshTileDetailView ();
    public MapModelBase MapModel {
        get { return this.mapModel; }
    }
    public CardModelBase CardModel {
        get { return this.cardModel; }
    }
    /// <summary>
    /// Tile/world conversion of the map view; MoveChara and the tile lookups depend on it.
    /// </summary>
    public CoordinateTransformer Coordinate {
        get {
            return this.map.Coordinate;
        }
    }
    /// <summary>
    /// Centre of the last map request, compared against in GetMap; unless the camera starts within
    /// DistanceForApiCall of this value, the first GetMap sends a request.
    /// </summary>
    Point _oldCenter = new Point(1000, 1000);
    /// <summary>
    /// Must run before Update, which uses map, mapCamera and _apiCaller set here. The map data is
    /// set before map.Initialize, and the camera is placed before the first GetMap because GetMap
    /// reads the tile under the camera.
    /// </summary>
    protected virtual void Initialize(MapModelBase model, CardModelBase cModel, VillageSet villages) {
        this.mapModel = model;
        this.cardModel = cModel;
        this.Villages = villages;
        // Needed by the asset-bundle path of CreateAnimationObj to load character materials.
        materialManager = new GameObject ("MaterialManager(MapControllerBase)").AddComponent<MaterialManager> ();
        // Find the map view.
        this.map = GameObject.Find("MapWholeView").GetComponent<MapWholeView>();

        // Set Map data
        map.SetMapData(mapModel.MapData);
        map.Initialize(Camera.main.orthographicSize);
        // Camera and CameraController initialization
        mapCamera = GameObject.FindWithTag("MainCamera").transform;
        var cameraController = mapCamera.GetComponent<CameraController>();
        // Camera movement is left unbounded here; GetCameraPosition clamps it to the map every
        // frame instead.
        cameraController.SetCameraMovementRange(
            float.MaxValue,
            float.MaxValue,
            Vector3.zero
        );
        cameraController.CameraStateChanged += this.OnCameraStateChanged;
        this.AddDisposable (cameraController, x => {
            x.CameraStateChanged -= this.OnCameraStateChanged;
        });

        // API acquisition processing
        mapModel.GetMapCompleted += GetMapCallback;
        this.AddDisposable(mapModel, x => {
            x.GetMapCompleted -= GetMapCallback;
        });
        // The camera is moved to the model's tile before GetMap, so the first request is centred
        // on it.
        var center = mapModel.CurrentTilePoint;
        SetCameraPosition(center);
        _apiCaller = new IntervalUpdater(GetMap, WaitForApiInFrame);
        GetMap();
        TapInitialize ();
        RegisterMapController ();

        //Allianceの目的地を表示し、同期のたびに更新する
        allianceDestinationView.Initialize (this);
        // Destinations are shown once now, then again on every sync and every alliance bookmark
        // update.
        UpdateAllianceDestination();
        GameModel.Current.Synchronized += UpdateAllianceDestination;
        this.AddDisposable (GameModel.Current, x => {
            x.Synchronized -= UpdateAllianceDestination;
        });

        mapModel.OnAllianceBookmarksUpdated += UpdateAllianceDestination;
        this.AddDisposable (mapModel, x => {
            x.OnAllianceBookmarksUpdated -= UpdateAllianceDestination;
        });

        cModel.BattleQueue.Updated += this.OnBattleQueueUpdated;
        this.AddDisposable (cModel.BattleQueue, x => {
            x.Updated -= this.OnBattleQueueUpdated;
        });

        // Entries already queued get their objects now; later changes arrive through
        // OnBattleQueueUpdated.
        foreach (Solleren.TSS.RPC.QueueBattle v in cardModel.BattleQueue) {
            CreateAnimationObj(v);
        }
    }

    /// <summary>
    /// For every item, any existing object is torn down first. Unless the update is a Remove, the
    /// item is then created again, so an update replaces an entry's character and arrow instead of
    /// duplicating them.
    /// </summary>
    void OnBattleQueueUpdated(QueueUpdateType type, IEnumerable<Solleren.TSS.RPC.QueueBattle> items) {
        foreach (var v in items) {
            MapCharaObject mapCharaObject = null;
            animationObjList.TryGetValue(v.QueueId, out mapCharaObject);
            if(mapCharaObject != null) {
                mapCharaObject.Chara.Dispose();
                mapCharaObject.Arrow.GetComponent<Animation>().Stop();
                Destroy(mapCharaObject.Arrow.gameObject);
                animationObjList.Remove(v.QueueId);
            }
        }

        if (type == QueueUpdateType.Remove) {
            return;
        }
        
        foreach (var v in items) {
            CreateAnimationObj(v);
        }
    }

    /// <summary>
    /// Creates nothing for operation kinds IsShowArrow rejects or for queue ids already shown. With
    /// no asset bundle name, the objects are built at once; otherwise they are built once the
    /// material has loaded.
    /// </summary>
    public void CreateAnimationObj(Solleren.TSS.RPC.QueueBattle queue) {
        if(!this.IsShowArrow(queue.OperationKindId)) {
            return;
        }
        if(!animationObjList.ContainsKey(queue.QueueId)) {
            OctasAnimationObject octasAnimationObj = new OctasAnimationObject("Map/Prefabs/MapCharacter", 0);
            octasAnimationObj.ZPosition = -40.0f;
            if(string.IsNullOrEmpty(queue.DispatchAnimationAssetBundleName)) {
                CreateMapCharaObject(octasAnimationObj, queue);

            } else {
                octasAnimationObj.AssetName = queue.DispatchAnimationAssetBundleName;
                CreateMapCharaObjectWithAssetBundleTexture(octasAnimationObj, queue);
            }
        }
    }

    private void CreateMapCharaObject(OctasAnimationObject octasAnimationObj, Solleren.TSS.RPC.QueueBattle queue) {
        var arrow = Instantiate(arrowObjectPrefab) as ArrowObject;
        Animation arrowAnim = arrow.GetComponent<Animation>();
        
        arrowAnim.wrapMode = WrapMode.Loop;
        var mapCharaObject = new MapCharaObject(octasAnimationObj, arrow, arrowAnim);
        // Checked again because the asset-bundle path reaches here later from the load callback,
        // by which time the same QueueId may already have been added.
        if (!(animationObjList.ContainsKey(queue.QueueId))) {
            animationObjList.Add(queue.QueueId, mapCharaObject);
            Utility.SetActiveRecursively(arrow.gameObject, true);
            StartCoroutine(MoveChara(mapCharaObject, queue));
        }
        // Every arrow animation is stopped and replayed, so all looping arrows restart together
        // from their first frame.
        foreach(MapCharaObject v in animationObjList.Values) {
            v.ArrowAnim.Stop();
            v.ArrowAnim.Play();
        }
    }

    /// <summary>
    /// Puts the loaded material on the character's Sprite with UVs covering the whole texture (0 to
    /// 1 on both axes), then continues like the plain path.
    /// </summary>
    private void CreateMapCharaObject(OctasAnimationObject octasAnimationObj, Solleren.TSS.RPC.QueueBattle queue, Material material) {
        var sprite = octasAnimationObj.gameObject.GetComponent<Sprite>();
        sprite.renderer.sharedMaterial = material;
        sprite.SetUVs(new Rect(0f, 0f, 1f, 1f));
        this.CreateMapCharaObject(octasAnimationObj, queue);
    }
 
    private MaterialManager materialManager { get; set; }

    private void CreateMapCharaObjectWithAssetBundleTexture(OctasAnimationObject octasAnimationObj, Solleren.TSS.RPC.QueueBattle queue) {
        // The callback may run after this method returns; until then the entry is not in
        // animationObjList.
        this.materialManager.LoadMaterial(octasAnimationObj.AssetName, (Material material) => {this.CreateMapCharaObject(octasAnimationObj, queue, material);});
    }
    
    /// <summary>
    /// Only these four operation kind ids get a character and arrow on the map.
    /// </summary>
    private bool IsShowArrow(int operationKindId) {
        return operationKindId == 302 || operationKindId == 301 || operationKindId == 1504 || operationKindId == 1503;
    }

    /// <summary>
    /// Groups what must be torn down together for one queue entry: the character, its arrow and the
    /// arrow's animation.
    /// </summary>
    private class MapCharaObject
    {
        public OctasAnimationObject Chara;
        public ArrowObject Arrow;
        public Animation ArrowAnim;
        public MapCharaObject(OctasAnimationObject chara, ArrowObject arrow, Animation arrowAnim) {
            this.Chara = chara;
            this.Arrow = arrow;
            this.ArrowAnim = arrowAnim;
        }
    }

    public void OnBaseCaptureButton(ref POINTER_INFO ptr) {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            Debug.Log("TODO:BringIn BaseCapturePanel");
        }
    }
    
    /// <summary>
    /// Moves the character along a straight line from the source tile to the target tile in step
    /// with elapsed game time. For example, if 25 of the 100 seconds between CreateDate and
    /// ReserveDate have passed, alpha is 0.25, and a path from world (0,0) to (8,4) puts the
    /// character at (2,1).
    /// </summary>
    IEnumerator MoveChara(MapCharaObject obj, Solleren.TSS.RPC.QueueBattle queue) {
        Vector2 startPoint = Coordinate.Convert(queue.FromX, queue.FromY);
        Vector2 endPoint = Coordinate.Convert(queue.TargetX, queue.TargetY);
        DateTime startTime = DateTime.Parse(queue.CreateDate);
        DateTime endTime = DateTime.Parse(queue.ReserveDate);
        Vector2 p = startPoint;
        obj.Arrow.ChangeColor(queue.QueueDispatchState);
        obj.Arrow.SetPosition(startPoint, endPoint);
        while(true) {
            //キャラクターが破棄されていたらループを抜ける
            if(!obj.Chara.IsAlive) {
                break;
            }
            // Endpoints are converted again on every step rather than reusing the values from
            // before the loop.
            startPoint = Coordinate.Convert(queue.FromX, queue.FromY);
            endPoint = Coordinate.Convert(queue.TargetX, queue.TargetY);
            
            var alpha = (float)(GameModel.Current.Now - startTime).TotalSeconds / (float)(endTime - startTime).TotalSeconds;
            // Once ReserveDate is reached, the loop ends and the cleanup below runs.
            if(alpha >= 1) {
                break;
            }
            p.x = startPoint.x + alpha * (endPoint.x - startPoint.x);
            p.y = startPoint.y + alpha * (endPoint.y - startPoint.y);

            //キャラクターの移動と移動方向の変更
            obj.Chara.SetPosition(p.x, p.y);
            obj.Chara.SetDirectionForOctas(startPoint, endPoint);

            // Position and direction update once per second, not every frame.
            yield return new WaitForSeconds(1);
        }
        // Cleans up only if nothing else has, because OnBattleQueueUpdated already disposes,
        // destroys and removes the entry when it replaces it.
        if(obj.Chara.IsAlive) {
            obj.Chara.Dispose();
            obj.Arrow.GetComponent<Animation>().Stop();
            Destroy(obj.Arrow.gameObject);
            animationObjList.Remove(queue.QueueId);
        }
    }
    
    //Alliance目的地の表示を更新する
    private void UpdateAllianceDestination() {
        this.allianceDestinationView.ShowAllowDestination(MapModel.AllianceBookmarks);
    }
    
    /// <summary>
    /// Looks for either side-panel controller on the same object. If both exist, the war panel's
    /// dismiss action is kept because it is assigned last. If neither exists, DismissOpenPanels
    /// stays null, which every caller checks.
    /// </summary>
    protected virtual void RegisterMapController() {
        MapSidePanelController panel = sidePanelController.gameObject.GetComponent<MapSidePanelController>();
        if(panel != null) {
            panel.Initialize(this, MapModel);
            DismissOpenPanels = panel.DismissPanels;
        }
        WarSidePanelController warPanel = sidePanelController.gameObject.GetComponent<WarSidePanelController>();
        if(warPanel != null) {
            warPanel.Initialize(this);
            DismissOpenPanels = warPanel.DismissPanels;
        }
    }
    
    protected override void OnDestroy() {
        base.OnDestroy();
        sidePanelController = null;
        materialManager = null;
    }
    
    /// <summary>Get the total number of pixels of your current Map.</summary>
    public int GetMapSize() {
        return mapModel.GetMapSize();
    }

    /// <summary>Get the current Map type.</summary>
    public MapTypes GetMapType() {
        return mapModel.GetMapType();
    }

    /// <summary>Calls the Map Get API.</summary>
    void GetMap() {
        var p = map.Coordinate.ConvertBack(mapCamera.position.x, mapCamera.position.y);

        var dist = (p - _oldCenter).Magnitude;
        if (dist > DistanceForApiCall) {
            _oldCenter = p;
            mapModel.CurrentTilePoint = p;
            mapModel.GetMap((int)p.X, (int)p.Y, mapModel.WholeViewSize, true);
        } else {
            GetMapCallback(true);
        }
    }

    /// <summary>Called when the Map Get API has completed.</summary>
    void GetMapCallback(bool isSuccess) {
        var p = map.Coordinate.ConvertBack(mapCamera.position.x, mapCamera.position.y);

        GetMapCompleted(isSuccess, p);
    }

    /// <summary>Set the Camera to the designated position.</summary>
    /// <param name="pos">Position you want to set.</param>
    public void SetCameraPosition(Point pos) {
        var p = map.Coordinate.Convert((int)pos.X,(int)pos.Y);
        mapCamera.position = new Vector3(p.x, p.y, mapCamera.position.z);
    }

    /// <summary>
    /// The map view is cleared every time this behaviour is disabled.
    /// </summary>
    void OnDisable () {
        map.RemoveMap ();
    }

    /// <summary>
    /// Each tap moves one step through the cycle village name, then alliance name, then empty tile
    /// detail, then back. The toggle is set to the state named after the mode being left.
    /// </summary>
    public void OnTileLabelButton(ref POINTER_INFO ptr) {
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            var toggle = ptr.targetObj.transform.GetComponent<UIStateToggleBtn>();
            switch(displayMode) {
            case TileDisplayMode.SHOW_VILLAGE_NAME:
                displayMode = TileDisplayMode.SHOW_ALLIANCE_NAME;
                toggle.SetToggleState("VillageName");		//For changing the board
                break;
            case TileDisplayMode.SHOW_ALLIANCE_NAME:
                displayMode = TileDisplayMode.SHOW_EMPTY_TILE_DETAIL;
                toggle.SetToggleState("AllianceName");		
                break;
            case TileDisplayMode.SHOW_EMPTY_TILE_DETAIL:
                displayMode = TileDisplayMode.SHOW_VILLAGE_NAME;
                toggle.SetToggleState("TileDetails");		
                break;
            }
            // Stored so InvokeCacheDisplayMode can restore this choice later.
            cacheDisplayMode = displayMode;
            map.SetTileDisplayMode(displayMode);
        }
    }

    /// <summary>
    /// Reapplies the mode last picked with the label button; before any tap, this is the enum's
    /// default value.
    /// </summary>
    public void InvokeCacheDisplayMode() {
        map.SetTileDisplayMode(cacheDisplayMode);
    }

    /// <summary>Monitoring of the camera's movement.</summary>
    MoveManager<Vector2> CameraMove {
        get {
            // Checks the movement over 5 frames.
            if (this._cameraMove == null)
                this._cameraMove = new MoveManager<Vector2>(this.OnCameraStopped, 5, new Vector2(float.NaN, float.NaN));
            return _cameraMove;
        }
    }

    /// <summary>If the camera stops moving.</summary>
    void OnCameraStopped(Vector2 camera) {
        var currCenter = map.Coordinate.ConvertBack (camera);
        if (previousCenter != currCenter) {
            previousCenter = currCenter;
        }
    }

    /// <summary>Monitoring of camera zoom.</summary>
    MoveManager<float> CameraZoom {
        get {
            if (this._cameraZoom == null)
                this._cameraZoom = new MoveManager<float>(this.OnCameraZoomChanged, 2, 0);
            return _cameraZoom;
        }
    }

    /// <summary>Handling the camera zoom changes.</summary>
    void OnCameraZoomChanged(float size) {
        map.SetCameraSize(size);
    }

    /// <summary>
    /// Order matters: the camera is clamped before its position is used, movement is checked before
    /// the interval updater gets the moving flag, and a tap recorded since the last frame is
    /// handled last.
    /// </summary>
    public void Update() {

        var cameraPos = GetCameraPosition();
        map.SetCenter(cameraPos);

        // For each frame, check the camera's movement.
        var t1 = CameraMove.Check(cameraPos);
        CameraZoom.Check(Camera.main.orthographicSize);

        _apiCaller.RunOnce(t1);

        UpdateTapTile();
    }

    /// <summary>
    /// Allowed tiles run from -GetMapSize()/2 to GetMapSize()/2 on both axes; for a size of 200,
    /// that is -100 to 100. Out-of-range positions move the camera back before the world position
    /// is returned.
    /// </summary>
    private Vector2 GetCameraPosition() {
        var camPoint = map.Coordinate.ConvertBack(mapCamera.position.x, mapCamera.position.y);
        var rec = new Solleren.TSS.Models.Range(-GetMapSize() / 2, -GetMapSize() / 2, GetMapSize() / 2, GetMapSize() / 2);

        if (!rec.Contains(camPoint)) {
            var x = rec.ClipX(camPoint.X);
            var y = rec.ClipX(camPoint.Y);
            var p = map.Coordinate.Convert(x, y);
            mapCamera.position = new Vector3(p.x, p.y, mapCamera.position.z);
        }
    
        return new Vector2(mapCamera.position.x, mapCamera.position.y);
    }

    /// <summary>
    /// Updates the model's tile before moving the camera, then blinks the frame on the destination
    /// tile.
    /// </summary>
    public void MoveToPosition(Point p) {
        MapModel.CurrentTilePoint = p;
        SetCameraPosition(p);
        map.SetBlinkFrame(p);
    }

    /// <summary>
    /// Deletes only after the user accepts the dialog; a success dialog is shown only when the
    /// delete completes without an error, and nothing is shown here on error.
    /// </summary>
    public void DeleteBookmark(Solleren.TSS.RPC.BookmarkMap bookmark) {
        GameModel.Current.Dialog.ShowDialog(
            string.Format(TermDefinition.Instance.DeleteBookmarkDialogText, bookmark.BookmarkMapName),
            TermDefinition.Instance.Accept, () => {
            MapModel.DeleteBookmark(bookmark).OnComplete(t => {
                if(t.Error == null) {
                    GameModel.Current.ShowOkDialog(TermDefinition.Instance.DeleteBookmarkSuccess);
                }
            });
        },
            TermDefinition.Instance.Decline, null);
    }

    private void TapInitialize() {
        button.SetInputDelegate(OnTouchMapTile);
    }

    //市町をTapしたときの処理
    protected void UpdateTapTile() {
        if(isTouch) {
            var inp = InputProxy.GetInstance();
            if(inp.GetState(0) == TouchState.Tap) {
                // The touch is converted from screen to world to tile, while the outline view
                // receives the touch as a viewport point (0 to 1 across the camera view).
                var viewPos = mapCamera.camera.ScreenToWorldPoint(touchPos);
                var p = map.Coordinate.ConvertBack(viewPos.x, viewPos.y);
                var md = mapModel.MapData[p.X, p.Y];
                if(md.IsLoaded) {
                    var pos = new Point(p.X, p.Y);

                    //枠を点滅させる
                    map.SetBlinkFrame(pos);

                    //タップした時の市町村の画面表示
                    OpenTileOutlineView(mapCamera.camera.ScreenToViewportPoint(touchPos), p.X, p.Y);
                }
            }

            isTouch = false;
        }
    }

    /// <summary>
    /// Screen position of the last tap, written by OnTouchMapTile and read by UpdateTapTile.
    /// </summary>
    Vector3 touchPos = Vector3.zero;
    /// <summary>
    /// Open panels are dismissed first; the tile itself is handled in the next Update.
    /// </summary>
    private void OnTouchMapTile(ref POINTER_INFO ptr) {
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            if(DismissOpenPanels != null)
                DismissOpenPanels();

            isTouch = true;
            touchPos = ptr.devicePos;

        }
    }

    /// <summary>
    /// Any camera state other than Free or Stop dismisses open panels.
    /// </summary>
    private void OnCameraStateChanged(CameraController.CameraStates state) {
        if(state != CameraController.CameraStates.Free &&
           state != CameraController.CameraStates.Stop) {
            if(DismissOpenPanels != null)
                DismissOpenPanels();
        }
    }
}
