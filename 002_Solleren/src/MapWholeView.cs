/*
 * Shows a square window of map tiles around a center point, reusing MapTileView objects from a
 * pool. Moving the center or resizing the camera runs UpdateTileVisibility. That call returns
 * views that left the window to the pool and queues redraw requests for positions that entered it.
 * MapData events queue further requests, but only for shown positions. Update drains the queue a
 * bounded amount per frame, and each request redraws its tile through ChangeTileAll, which gets a
 * view from Find and then sets its blink frame relative to the last tapped point. Initialize must
 * run first, because visibility tests depend on Coordinate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS;
using Solleren.TSS.Models;
using Solleren.TSS.Map;
using System.Linq;

public class MapWholeView : MonoBehaviour
{
 
    /// <summary>
    /// Viewport width is the camera size times this, so a size of 10 gives a 15 by 10 viewport.
    /// </summary>
    private const float AspectRatio = 1.5f;

    /// <summary>
    /// Fractions of the tile image size that Initialize uses to build the scale factors of
    /// Coordinate.
    /// </summary>
    public const float TileCenterX = 0.5f; 
    public const float TileCenterY = 0.296875f;

    [SerializeField]
    private GameObject mapTile;

    [SerializeField]
    private MapControllerBase mapController;

    [SerializeField]
    private GameObject miniMapObject;

    private MapData map;

    private MiniMapView miniMap;

    public MiniMapView MiniMap
    {
        get {
            if (miniMap == null) {
                miniMap = miniMapObject.GetComponent<MiniMapView>();
            }
            return miniMap;
        }
    }

    /// <summary>
    /// Views currently showing a tile, keyed by GetKey as "x,y". SetBlinkFrame parses these keys
    /// back into points, so the key format and that parser must change together.
    /// </summary>
    private Dictionary<string, MapTileView> _validTiles = new Dictionary<string, MapTileView>();
    /// <summary>
    /// Pool of cleared views that Find reuses before it instantiates new ones.
    /// </summary>
    private Stack<MapTileView> _invalidTiles = new Stack<MapTileView>();
    /// <summary>
    /// Pending redraw requests, drained by Update. RequestChange keeps at most one entry per
    /// position and type.
    /// </summary>
    private System.Collections.Generic.Queue<ChangeInfo> _changes = new System.Collections.Generic.Queue<ChangeInfo>();

    private Vector2 _viewport;

    /// <summary>
    /// Compared with each tile in IsTapTile and passed to IsTapTilesSameAlliance to decide which
    /// tiles blink.
    /// </summary>
    private Point oldTapPoint = new Point(9999, 9999);

    private Point _center;

    private TileDisplayMode _tileDisplayMode;

    /// <summary>
    /// Kinds of redraw request. PerformChangeByOne applies every kind by calling ChangeTileAll, so
    /// the type only matters for duplicate detection in RequestChange.
    /// </summary>
    private enum ChangeType
    {
        All,
        Outline,
        Detail,
        Display,
        Color,
    }

    private struct ChangeInfo
    {
        readonly Point _pos;
        readonly ChangeType _t;

        public ChangeInfo(Point position, ChangeType type)
        {
            this._pos = position;
            this._t = type;
        }

        public Point Position { get { return _pos; } }

        public ChangeType Type { get { return _t; } }
    }

    /// <summary>
    /// Both centers are passed unchanged, so only tiles whose visibility depends on the viewport
    /// size are released or queued.
    /// </summary>
    public void SetCameraSize(float size) {
        var oldViewport = _viewport;
        _viewport = new Vector2 {
            y = size,
            x = size * AspectRatio
        };
        UpdateTileVisibility(Center, Center, oldViewport, _viewport);
    }

    public bool IsVisible(Point p)
    {
        return IsVisible(p, Center, _viewport);
    }

    /// <summary>
    /// Converts the offset from center into view units and compares its absolute value with the
    /// viewport plus margins from mapController. The viewport therefore holds the allowed distance
    /// on each side of the center. Offsets with v.y at or below zero use the footer margin instead
    /// of the Y margin; with WorldMapController's override and a viewport height of 40, that margin
    /// is -40/4 + 15 = 5.
    /// </summary>
    public bool IsVisible(Point p, Point center, Vector2 viewport)
    {
        var xmargins = mapController.GetMapMargin().X;
        float ymargins = mapController.GetMapMargin().Y;

        var dx = p.X - center.X;
        var dy = p.Y - center.Y;
        var v = Coordinate.Convert(dx, dy);
        if (v.y <= 0) {
            ymargins = mapController.GetFooterHeightMargin(viewport);
        }
        if (Mathf.Abs(v.x) > viewport.x + xmargins) return false;
        if (Mathf.Abs(v.y) > viewport.y + ymargins) return false;
        return true;
    }

    public CoordinateTransformer Coordinate { get; private set; }

    /// <summary>
    /// Instantiates the mapTile prefab under this transform and sets this as its Parent. Callers
    /// either pool the view or register it in _validTiles.
    /// </summary>
    MapTileView NewTileView()
    {
        var go = Instantiate(mapTile) as GameObject;
        var tile = go.GetComponent<MapTileView>();
        tile.transform.parent = this.transform;

        tile.Parent = this;
        return tile;
    }

    /// <summary>
    /// Creates one view only to read imageSize, then keeps it in the pool for the first Find.
    /// Coordinate must be built before SetCameraSize, because that call reaches IsVisible, which
    /// uses Coordinate.
    /// </summary>
    public void Initialize(float cameraSize)
    {
        var tile = NewTileView();
        _invalidTiles.Push(tile);

        var size = tile.imageSize;
        {
            var x = size * TileCenterX;
            var y = size * TileCenterY;
            Coordinate = new CoordinateTransformer(x, -y, x, y);
        }

        SetCameraSize(cameraSize);
    }

    void InvalidateInvisible()
    {
    }

    string GetKey(Point p)
    {
        return p.X.ToString() + "," + p.Y.ToString();
    }

    /// <summary>
    /// Clears the view at p and moves it from _validTiles to the pool; a position without a view is
    /// ignored.
    /// </summary>
    void InvalidateTile(Point p)
    {
        MapTileView v;
        var key = GetKey(p);
        if (_validTiles.TryGetValue(key, out v)) {
            v.ClearTile();
            _invalidTiles.Push(v);
            _validTiles.Remove(key);
        }
    }

    /// <summary>
    /// Returns null for positions outside ShownRange. Otherwise it returns the existing view, or
    /// binds a pooled or new view to the position. Every call inside the range therefore leaves the
    /// position registered in _validTiles.
    /// </summary>
    MapTileView Find(Point position)
    {
        if (!ShownRange.Contains(position)) return null;

        MapTileView v;
        var key = GetKey(position);
        if (_validTiles.TryGetValue(key, out v)) {
            return v;
        }
        if (_invalidTiles.Count == 0) {
            v = NewTileView();
        } else {
            v = _invalidTiles.Pop();
        }
        _validTiles.Add(key, v);
        return v;
    }

    void RequestChange(Point pos, ChangeType t)
    {
        RequestChange(new ChangeInfo(pos, t));
    }

    /// <summary>
    /// Linear scan of the queue: a request matching a pending one in both position and type is
    /// dropped. The same position with another type is still queued.
    /// </summary>
    void RequestChange(ChangeInfo change)
    {
        foreach (var c in _changes) {
            if (c.Position == change.Position && c.Type == change.Type) {
                return;
            }
        }
        _changes.Enqueue(change);
    }

    /// <summary>
    /// Returns false only when the queue is empty. A request whose position is no longer visible
    /// under the current center and viewport is discarded without drawing, but it still counts as
    /// work done.
    /// </summary>
    bool PerformChangeByOne()
    {
        if (_changes.Count == 0) return false;
        var changeInfo = _changes.Dequeue();
        if (!IsVisible(changeInfo.Position)) return true;
        ChangeTileAll(changeInfo.Position);
        return true;
    }

    /// <summary>
    /// Drains up to 500 requests per frame and stops early once 1/30 second has passed since the
    /// frame began draining. Whatever remains is left for later frames.
    /// </summary>
    void Update()
    {
        var now = DateTime.Now;
        for (int i = 0; i < 500; i++) {
            if (!PerformChangeByOne()) break;
            var passed = DateTime.Now - now;
            if (passed > TimeSpan.FromSeconds(1.0 / 30)) break;
        }
    }

    /// <summary>
    /// Null input leaves the current map and its subscriptions unchanged. The three handlers queue
    /// redraw requests for the ranges or points each event reports.
    /// </summary>
    public void SetMapData(MapData mapData)
    {
        if (mapData == null) return;

        map = mapData;

        map.MapDetailLoaded += ChangeTileColor;
        map.MapDetailUpdated += ChangeTileDetail;
        map.MapOutlineUpdated += ChangeTileOutline;
    }
    
    /// <summary>
    /// Detaches the same handlers that SetMapData attached. Queued requests stay, and ChangeTileAll
    /// skips them while map is null.
    /// </summary>
    public void RemoveMap()
    {
        if (this.map == null) return;

        this.map.MapDetailLoaded -= ChangeTileColor;
        this.map.MapDetailUpdated -= ChangeTileDetail;
        this.map.MapOutlineUpdated -= ChangeTileOutline;

        this.map = null;
    }

    public void SetCenter(Vector2 centerInView)
    {
        // ConvertBack turns a position in view units into a tile point; the Center setter then
        // updates visibility.
        Center = Coordinate.ConvertBack(centerInView);
    }

    public Point Center
    {
        get { return _center; }
        // Assigning the current value does nothing; any other value runs OnCenterMoved with the
        // previous center.
        set {
            if (_center != value) {
                var oldCenter = _center;
                _center = value;
                OnCenterMoved(oldCenter, value); 
            }
        }
    }

    /// <summary>
    /// Square of WholeViewSize tiles around center, using integer division. With size 9 and center
    /// (10, 10) it spans 6..14. With size 8 it spans 6..13, which puts one more tile below the
    /// center than above it.
    /// </summary>
    Solleren.TSS.Models.Range GetShownRange(Point center)
    {
        var mapSize = mapController.MapModel.WholeViewSize;
        var minX = center.X - mapSize / 2;
        var maxX = minX + mapSize - 1;
        var minY = center.Y - mapSize / 2;
        var maxY = minY + mapSize - 1;
        return new Solleren.TSS.Models.Range(minX, minY, maxX, maxY);
    }

    Solleren.TSS.Models.Range ShownRange { get { return GetShownRange(Center); }}

    void OnCenterMoved(Point oldCenter, Point newCenter)
    {
        UpdateTileVisibility(oldCenter, newCenter, this._viewport, this._viewport);
    }

    /// <summary>
    /// The first pass releases views for positions in the old range that fall outside the new range
    /// or are no longer visible. The second pass queues full redraws for positions in the new range
    /// that were outside the old range or not visible before. Positions visible both times keep
    /// their views untouched. Queued positions that are not visible are dropped later by
    /// PerformChangeByOne.
    /// </summary>
    void UpdateTileVisibility(Point oldCenter, Point newCenter, Vector2 oldViewport, Vector2 newViewport)
    {
        var oldRange = GetShownRange(oldCenter);
        var newRange = GetShownRange(newCenter);

        var range = oldRange;
        for (var x = range.MinX; x <= range.MaxX; x++) {
            for (var y = range.MinY; y <= range.MaxY; y++) {
                var position = new Point(x, y);
                if (!newRange.Contains(position) || !IsVisible(position, newCenter, newViewport)) {
                    InvalidateTile(position);
                }
            }
        }

        range = newRange;
        for (var x = range.MinX; x <= range.MaxX; x++) {
            for (var y = range.MinY; y <= range.MaxY; y++) {
                var position = new Point(x, y);
                if (!oldRange.Contains(position) || !IsVisible(position, oldCenter, oldViewport)) {
                    RequestChange(position, ChangeType.All);
                }
            }
        }
    }

    /// <summary>
    /// Redraws one tile completely. Find supplies the view, and nothing happens outside ShownRange.
    /// SetTile receives the current display mode and the master map size. An alliance bookmark on a
    /// loaded tile shows the destination marker, and the blink frame is refreshed last.
    /// </summary>
    void ChangeTileAll(Point p)
    {
        if (map == null) return;

        var masterSize = mapController.GetMapSize();
        var tile = map[p.X, p.Y];
        var tileController = Find(p);
        if (tileController == null) return;

        tileController.SetTile(mapController, p.X, p.Y, tile, this._tileDisplayMode, masterSize);

        if (tile.IsLoaded && mapController.MapModel.HasAllianceBookmark(p)) {
            mapController.allianceDestinationView.SetVisibility(true, p);
        }
        _SetBlinkFrame(tileController, p);
    }

    /// <summary>
    /// Queues a Color request for each position inside both range and ShownRange. Positions outside
    /// the window are skipped, since they get a full redraw when they enter it.
    /// </summary>
    public void ChangeTileColor(Solleren.TSS.Models.Range range)
    {
        var rect = Solleren.TSS.Models.Range.Intersection(ShownRange, range);
        for (var x = rect.MinX; x <= rect.MaxX; x++) {
            for (var y = rect.MinY; y <= rect.MaxY; y++) {
                var position = new Point(x, y);
                RequestChange(position, ChangeType.Color);
            }
        }
    }

    void ChangeTileColor(Point position)
    {
        var tile = map[position.X, position.Y];
        var tileController = Find(position);
        if (tileController == null) return;

        tileController.SetLoadingTile(!tile.IsLoaded);
    }

    /// <summary>
    /// Uses the same intersection as ChangeTileColor, enumerating rect.Points and queuing Outline
    /// requests.
    /// </summary>
    public void ChangeTileOutline(Solleren.TSS.Models.Range range)
    {
        var rect = Solleren.TSS.Models.Range.Intersection(ShownRange, range);
        foreach (var position in rect.Points) {
            RequestChange(position, ChangeType.Outline);
        }
    }

    void ChangeTileOutline(Point position)
    {
        var tileController = Find(position);
        if (tileController == null) return;
    }

    /// <summary>
    /// Only points inside the current ShownRange are queued.
    /// </summary>
    public void ChangeTileDetail(Point[] positions)
    {
        var range = ShownRange;
        foreach (var position in positions) {
            if (range.Contains(position)) {
                RequestChange(position, ChangeType.Detail);
            }
        }
    }

    void ChangeTileDetail(Point position)
    {
        var tileController = Find(position);
        if (tileController == null) return;
    }

    /// <summary>
    /// The mode is stored before queuing, so every redraw performed afterwards uses it, including
    /// redraws already pending.
    /// </summary>
    public void SetTileDisplayMode(TileDisplayMode mode)
    {
        this._tileDisplayMode = mode;

        var range = ShownRange;
        for (var x = range.MinX; x <= range.MaxX; x++) {
            for (var y = range.MinY; y <= range.MaxY; y++) {
                var position = new Point(x, y);
                RequestChange(position, ChangeType.Display);
            }
        }
    }

    void ChangeTileDisplay(Point position)
    {
        var tileController = Find(position);
        if (tileController == null) return;
    }

    bool IsTapTile(Point position)
    {
        return oldTapPoint == position;
    }

    /// <summary>
    /// Records the tapped position, then recomputes the frame of every view in _validTiles, because
    /// whether a tile blinks depends on its relation to the tapped point. The loop iterates over a
    /// copy of the dictionary.
    /// </summary>
    public void SetBlinkFrame(Point position)
    {
        oldTapPoint = position;
        var validTiles = _validTiles.ToList();
        foreach (var tile in validTiles) {
            var x = tile.Key.Split(',');
            var i = int.Parse(x[0]);
            var j = int.Parse(x[1]);
            _SetBlinkFrame(tile.Value, new Point(i, j));
        }
    }

    /// <summary>
    /// Refreshes one position only. If the position is shown but has no view, Find binds one.
    /// </summary>
    public void SetBlinkFrameTo(Point position)
    {
        var v = Find(position);
        if (v != null) {
            _SetBlinkFrame(v, position);
        }
    }

    /// <summary>
    /// A tile blinks if it is the tapped tile, belongs to the same alliance as the tapped tile, or
    /// carries an alliance bookmark. Without Detail, the relation defaults to NoTie and the tile is
    /// not treated as protected. With Detail, a non-null ProtectEndDate marks it as protected.
    /// </summary>
    private void _SetBlinkFrame(MapTileView view, Point p) {
        if (map == null) return;
        var data = map[p.X, p.Y];
        var isBookmarked = mapController.MapModel.HasAllianceBookmark(p);
        var isSameAlliance = (!IsTapTile(p) && mapController.MapModel.IsTapTilesSameAlliance(oldTapPoint, p));
        var isBlink = IsTapTile(p) || isSameAlliance || isBookmarked;
        var relationType = data.Detail != null ? (Solleren.TSS.Map.RelationType)data.Detail.RelationType.Value : Solleren.TSS.Map.RelationType.NoTie;
        var isProtectUser = data.Detail != null ? (data.Detail.ProtectEndDate != null) : false;

        view.SetBlinkFrame(isBlink, isSameAlliance, relationType, isProtectUser, isBookmarked);
    }

}
