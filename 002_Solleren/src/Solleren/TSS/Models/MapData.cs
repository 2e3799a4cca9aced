/*
 * Keeps the client-side view of a square map whose coordinates run from -Size/2 to Size-1-Size/2
 * on each axis. It draws on three sources: tile details in a position-keyed dictionary, one bit
 * per cell recording whether that cell's details have been loaded, and an outline object consulted
 * per cell. LoadMapTile replaces the tiles of a square area from an API result and raises
 * MapDetailUpdated with their positions, and SetLoadedFlag(int,int,int) marks the clamped area as
 * loaded and raises MapDetailLoaded. The indexer merges the three sources into one MapTileData,
 * starting an outline load for panels not yet loaded and raising MapOutlineUpdated once that load
 * succeeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.Map;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// 村情報を取得するAPIの結果から取得した情報を管理します。
    /// </summary>
    public class MapData
    {
        /// <summary>
        /// When more than this many tiles are held, LoadMapTile clears the whole tile cache and
        /// every loaded flag before storing new tiles.
        /// </summary>
        private const int MapTileCacheMaxSize = 1000;
        private const short LoadedFlagBit = unchecked((short)0x8000);
        private const short LoadedFlagMask = 0x0FFF;

        private MapTileDictionary _tiles;
        private readonly int _size;
        private MapOutline _outline;

        /// <summary>
        /// One bit per cell, indexed row by row after shifting both coordinates by Size/2.
        /// </summary>
        private BitArray _loadedFlags;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="size">村情報の一辺の長さ。</param>
        /// <param name="outline">村アウトラインデータ。</param>
        public MapData(int size, MapOutline outline)
        {
            _size = size;
            _outline = outline;
            _tiles = new MapTileDictionary(1024);
            _loadedFlags = new BitArray(_size * _size);
        }

        /// <summary>
        /// 村アウトラインデータの更新時に発生します。
        /// </summary>
        public event Action<Range> MapOutlineUpdated;

        /// <summary>
        /// 村情報の更新時に発生します。
        /// </summary>
        public event Action<Point[]> MapDetailUpdated;
        
        /// <summary>
        /// 村詳細情報のロード完了時に発生します。
        /// </summary>
        public event Action<Range> MapDetailLoaded;
        public delegate void MapDetailLoadedHandler(int minX, int minY, int maxX, int maxY);

        /// <summary>
        /// 村情報の一辺の長さを取得します。
        /// </summary>
        public int Size
        {
            get { return _size; }
        }

        void ResetLoadedFlag()
        {
            _loadedFlags.SetAll(false);
        }

        /// <summary>
        /// Shifts the inclusive range into 0-based indices and sets each bit; the range must
        /// already lie inside the grid, which the public overload ensures by clamping.
        /// </summary>
        void SetLoadedFlag(Range range, bool isLoaded)
        {
            int halfSize = Size / 2;
            for (int i = range.MinX + halfSize; i <= range.MaxX + halfSize; i++)
            {
                for (int j = range.MinY + halfSize; j <= range.MaxY + halfSize; j++)
                {
                    _loadedFlags[i + Size * j] = isLoaded;
                }
            }
        }

        bool GetLoadedFlag(int x, int y)
        {
            int halfSize = Size / 2;
            int xx = x + halfSize;
            int yy = y + halfSize;

            // Example with Size 100: (-50,-50) maps to index 0 and (49,49) to 99 + 100*99 = 9999.
            // There is no bounds test here; the indexer calls this only after its own range check.
            return _loadedFlags[xx + Size * yy];
        }

        /// <summary>
        /// MapDataをリセットします。
        /// </summary>
        public void ResetMapData()
        {
            // Creates a new dictionary and bit array, dropping every tile and loaded mark; no
            // event is raised.
            _tiles = new MapTileDictionary(1024);

            _loadedFlags = new BitArray(_size * _size);
        }

        /// <summary>
        /// 座標 (x, y) にある村情報を参照します。
        /// </summary>
        /// <param name="x">X 座標。</param>
        /// <param name="y">Y 座標。</param>
        /// <returns>存在する場合は村情報、存在しない場合は null。</returns>
        public MapTileData this[int x, int y]
        {
            get
            {
                int halfSize = Size / 2;
                int xx = x + halfSize;
                int yy = y + halfSize;

                // Cells outside the grid get a placeholder with OutlineID -1 and no detail.
                if (xx < 0 || xx >= Size || yy < 0 || yy >= Size)
                {
                    // エリア外.
                    return new MapTileData() { OutlineID = -1 };
                }

                var panel = _outline.GetPanel(x, y);
                if (panel.State == MapOutlinePanel.LoadingState.NotLoaded)
                {
                    // This call does not wait for the load: it reads the outline as it stands now,
                    // and MapOutlineUpdated later reports the panel's whole range so views can
                    // query again.
                    Task task = _outline.LoadAsync(x, y);
                    var range = MapOutlinePanel.GetPanelRangeFromPosition(x, y);
                    task.OnComplete(t =>
                    {
                        if (t.Error == null)
                        {
                            RaiseOutlineUpdated(range);
                        }
                    });
                }

                var outline = _outline[x, y];
                var detail = _tiles[x, y];
                var isLoaded = GetLoadedFlag(x, y);

                return new MapTileData
                {
                    OutlineID = outline.Id,
                    Detail = detail,
                    IsLoaded = isLoaded,
                };
            }
        }

        /// <summary>
        /// 村IDが指定値の村情報を参照します。
        /// </summary>
        /// <param name="villageId">村ID。</param>
        /// <returns>存在する場合は村情報、存在しない場合は null。</returns>
        public IMapTile GetByVillageId(int villageId)
        {
            return _tiles.GetByVillageId(villageId);
        }

        public void RemoveMapTile(int villageId)
        {
            // Finds the tile by village id with a linear scan, removes it by position and reports
            // that one position; an unknown id does nothing.
            var tile = _tiles.GetByVillageId(villageId);
            if (tile != null)
            {
                _tiles.Remove(tile.MapTileX, tile.MapTileY);

                RaiseMapUpdated(new Point(tile.MapTileX, tile.MapTileY));
            }
        }

        void RaiseOutlineUpdated(Range range)
        {
            // The delegate is copied before the null check so an unsubscribe between the check and
            // the call cannot leave it null.
            var handler = MapOutlineUpdated;
            if (handler != null)
            {
                handler(range);
            }
        }

        void RaiseMapUpdated(params Point[] points)
        {
            var handler = MapDetailUpdated;
            if (handler != null)
            {
                handler(points);
            }
        }

        void RaiseMapLoaded(Range range)
        {
            var handler = MapDetailLoaded;
            if (handler != null)
            {
                handler(range);
            }
        }

        /// <summary>
        /// 取得したマップ情報をMapDataに保存
        /// </summary>
        /// <param name="tiles"></param>
        /// <param name="centerX"></param>
        /// <param name="centerY"></param>
        /// <param name="size"></param>
        public void LoadMapTile(IList<IMapTile> tiles, int centerX, int centerY, int size)
        {
            // Checked before reloading, so the count can pass the limit by one response's tiles
            // and is only cleared on the following call.
            if (_tiles.Count > MapTileCacheMaxSize)
            {
                _tiles.Clear();
                ResetLoadedFlag();
            }

            // Reload first empties the requested square, so tiles no longer returned by the server
            // disappear locally too.
            _tiles.Reload(tiles, centerX, centerY, size);

            Point[] points = new Point[tiles.Count];
            for (int i = 0; i < tiles.Count; i++)
            {
                var mapTile = tiles[i];
                points[i] = new Point(mapTile.MapTileX, mapTile.MapTileY);
            }

            RaiseMapUpdated(points);
        }

        /// <summary>
        /// Clamps the requested square to the grid; for example, Size 100, centre 48 and size 10
        /// give X from 43 to 49 rather than 53.
        /// </summary>
        public void SetLoadedFlag(int centerX, int centerY, int size)
        {
            int halfSize = Size / 2;
            // The range is clamped to the grid on each side: from -Size/2 to Size - 1 - Size/2.
            int minX = Math.Max(centerX - size / 2, -halfSize);
            int maxX = Math.Min(centerX + size / 2, Size - 1 - halfSize);
            int minY = Math.Max(centerY - size / 2, -halfSize);
            int maxY = Math.Min(centerY + size / 2, Size - 1 - halfSize);

            var loadedRange = new Range(minX, minY, maxX, maxY);

            SetLoadedFlag(loadedRange, true);
            RaiseMapLoaded(loadedRange);
        }

        /// <summary>
        /// A struct wrapping a dictionary keyed by one int built from both coordinates, so tiles
        /// can be found by position or by village id.
        /// </summary>
        struct MapTileDictionary
        {
            private const int KeySeedValue = 1024;
            private Dictionary<int, IMapTile> _tiles;


            public MapTileDictionary(int size)
            {
                _tiles = new Dictionary<int, IMapTile>(size);
            }


            Dictionary<int, IMapTile> Tiles
            {
                get { return _tiles; }
            }


            static int MakeKey(int x, int y)
            {
                int xx = x + KeySeedValue;
                int yy = y + KeySeedValue;

                // Both coordinates are first offset by KeySeedValue and then combined into one
                // key; for example, (0,0) gives 1024*65521 + 1024.
                return xx * 65521 + yy;
            }

            public void Add(IMapTile tile)
            {
                var key = MakeKey(tile.MapTileX, tile.MapTileY);
                // Assigning through the indexer overwrites any tile already stored at the same
                // position.
                Tiles[key] = tile;
            }

            public void Reload(IEnumerable<IMapTile> tiles, int centerX, int centerY, int size)
            {
                int halfSize = size / 2;
                int minX = centerX - halfSize;
                int minY = centerY - halfSize;
                // The bounds are inclusive, as in SetLoadedFlag, so a size of 5 centred on 0
                // clears -2 to 2 in each axis.
                for (int y = minY; y <= centerY + halfSize; y++)
                {
                    for (int x = minX; x <= centerX + halfSize; x++)
                    {
                        Remove(x, y);
                    }
                }

                // A null tiles argument only clears the area.
                if(tiles != null) {
                    foreach (var tile in tiles)
                    {
                        Add(tile);
                    }
                }
            }

            public IMapTile this[int x, int y]
            {
                get
                {
                    var key = MakeKey(x, y);
                    IMapTile tile;
                    if (Tiles.TryGetValue(key, out tile))
                    {
                        return tile;
                    }
                    return null;
                }
            }

            public IMapTile GetByVillageId(int villageId)
            {
                // Linear scan over every stored tile; tiles without a SimpleVillage are skipped,
                // and the first match is returned.
                foreach (var tile in Tiles.Values)
                {

                    if(tile.SimpleVillage != null && tile.SimpleVillage.VillageId == villageId)
                    {
                        return tile;
                    }
                }
                return null;
            }



            public void Remove(int x, int y)
            {
                var key = MakeKey(x, y);
                _tiles.Remove(key);
            }

            public void Clear()
            {
                _tiles.Clear();
            }

            public int Count
            {
                get { return _tiles.Count; }
            }
        }
    }
}
