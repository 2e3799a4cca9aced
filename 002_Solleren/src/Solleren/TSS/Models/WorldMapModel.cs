/*
 * Models the world map on the client. It fetches map tiles around a center point through the game
 * API and loads them into the shared map data. It keeps the territory queue in step: a 30-interval
 * update outside war, replacement from map responses, and appends after each territory operation.
 * It also answers the sortie panel's laboratory and fame checks and keeps personal bookmarks next
 * to the alliance bookmarks held by the base class. Each server call is built as a task with an
 * OnComplete callback, started with Game.StartTask and returned to the caller. PersonalBookmarks
 * is assigned only by InitializeBookmarks, so that call is expected before the bookmark lookups
 * and edits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.TSS.Map;
using Solleren.TSS.Models.Map;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.NowLoading;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using UnityEngine;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// ワールドマップのモデルクラス
    /// </summary>
    public class WorldMapModel : MapModelBase
    {
        /// <summary>
        /// Builds the world-map sortie model in the constructor, so SortieModel is set as soon as
        /// this model exists.
        /// </summary>
        public WorldMapModel(GameModel gameModel) : base(gameModel)
        {
            SortieModel = new WorldMapSortieModel();
        }

        /// <summary>
        /// Filled from the server in InitializeBookmarks. After that it is kept in step locally by
        /// SetPersonalBookmark and MakeDeleteBookmarkTask, without refetching.
        /// </summary>
        public List<BookmarkMap> PersonalBookmarks { get; private set; }

        /// <summary>
        /// During war this yields nothing, so no timer is registered. Otherwise it yields one
        /// registration that calls territoryQueue.Update with the current game time every 30
        /// updater units. The caller can dispose it to stop the updates.
        /// </summary>
        protected override IEnumerable<IDisposable> RegisterIntervalUpdate(IUpdater updater)
        {
            if (!((IGameModelInitializer)Game).IsWar())
            {
                yield return updater.RegisterIntervalUpdate(
                    30,
                    () =>
                        {
                            territoryQueue.Update(Game.Now);
                        });
            }
        }

        public override MapTypes GetMapType()
        {
            return MapTypes.WorldMap;
        }

        public override void ResetMap()
        {
            map.ResetMapData();
        }

        /// <summary>
        /// Convenience overload that passes a size of 1 around the center.
        /// </summary>
        public override Task GetMap(int centerX, int centerY, bool useIndicator)
        {
            return GetMap(centerX, centerY, 1, useIndicator);
        }

        /// <summary>
        /// Ends the indicator before it looks at the result, so the indicator is closed on errors
        /// too. GetMapComplete runs once per request. It gets true only when the call succeeded and
        /// the response carried a tile list. An error or a null tile list reports false.
        /// </summary>
        public override Task GetMap(int centerX, int centerY, int size, bool useIndicator)
        {
            if (useIndicator)
            {
                GameModel.Current.IndicatorController.BeginIndicator();
            }

            var task = Game.Api.GetMapAsync(centerX, centerY, size)
                .OnComplete(
                    t =>
                        {
                            var ret = false;

                            if (useIndicator)
                            {
                                GameModel.Current.IndicatorController.EndIndicator();
                            }

                            if (t.Error == null)
                            {
                                if (t.Result.MapTile != null)
                                {
                                    // Casts each response tile to IMapTile so the list matches
                                    // what LoadMapTile takes.
                                    var tileList = t.Result.MapTile.ConvertAll(x => (IMapTile)x);
                                    map.LoadMapTile(tileList, centerX, centerY, size);
                                    // The area is flagged as loaded only after its tiles have been
                                    // loaded into the map.
                                    map.SetLoadedFlag(centerX, centerY, size);

                                    // 最終マップデータ取得日時を設定
                                    LastMapSyncTime = GameModel.Current.Now;

                                    ret = true;
                                }
                                else
                                {
                                    ret = false;
                                }

                                // An empty queue list leaves the current territory queue as it is.
                                // Any entries replace it.
                                if (t.Result.QueueTerritory.Count > 0)
                                {
                                    GameModel.Current.WorldMap.TerritoryQueue.ReplaceRange(t.Result.QueueTerritory);
                                }
                            }

                            GetMapComplete(ret);
                        });

            Game.StartTask(task);
            return task;
        }

        public override string GetSceneName()
        {
            return "Map";
        }

        /// <summary>
        /// With a tile detail, the master is found by panel pattern id, and a village that has a
        /// level adds that level's bonus material. Without a detail, the master is found where
        /// MapTileInfoId equals the tile's OutlineID and no bonus is applied.
        /// </summary>
        public MapModelBase.TileProductResource GetTileProductResource(MapTileData tile)
        {
            if (tile.Detail != null)
            {
                var simpleVillage = tile.Detail.SimpleVillage as SimpleVillage;
                var master =
                    GameModel.Current.Master.MapTiles.Data.Find(x => x.PanelPatternId == tile.Detail.PanelPatternId);

                if (simpleVillage.VillageLevel.HasValue)
                {
                    var levelMaster = GameModel.Current.Master.GetTerritoryLevelMaster(simpleVillage.VillageLevel.Value);

                    return GetTileProductResource(master, levelMaster.BonusMaterial);
                }

                return GetTileProductResource(master);
            }

            var tileMaster =
                GameModel.Current.Master.MapTiles.Data.Find(x => x.MapTileInfoId == tile.OutlineID);

            return GetTileProductResource(tileMaster);
        }


        /// <summary>
        /// A true result means no missing-laboratory warning. It is true when there is no tile,
        /// when the unit can't dispatch (CanDispatchFlg not 0), for relation types 1 and 2, and for
        /// village type 3. Only in the other cases does it check the current village for facility
        /// 216.
        /// </summary>
        public override bool IsLaboratoryExists(SortieModel sortieModel, IMapTile mapTile)
        {
            // マップ情報がない、または出撃不可
            if ((mapTile == null) || (sortieModel.CurrentUnitTroopStatus.CanDispatchFlg != 0))
            {
                return true;
            }

            if ((mapTile.RelationType == 1) || (mapTile.RelationType == 2)
                || (mapTile.SimpleVillage.VillageType == 3))
            {
                return true;
            }

            return GameModel.Current.City.CheckHasFacirity(Village.CurrentVillageId, 216); // ラボラトリー
        }

        /// <summary>
        /// Example: fame 0, CanDispatchFlg 0, and a tile of village type 1 owned by another
        /// alliance. None of the early exits apply, the alliance ids differ, and the result is
        /// false. A null tile with fame 0 returns true.
        /// </summary>
        public override bool IsDisplayLackFame(SortieModel sortieModel, IMapTile mapTile)
        {
            // 名声が足りている、または出撃不可の場合は名声が足りない表示をしない
            if (GameModel.Current.City.ResourceStatus.Fame.Current >= 1
                || sortieModel.CurrentUnitTroopStatus.CanDispatchFlg != 0)
            {
                return false;
            }

            // 聖域(campID=2, userId=1) or 空き地であれば名声が足りない表示をしない
            if ((mapTile != null) && (((mapTile.SimpleVillage.VillageType == 2
                                       && mapTile.SimpleVillage.User.UserId == 1)
                                      || (mapTile.SimpleVillage.VillageType == 0))))
            {
                return false;
            }

            // 出撃先が自軍の駐屯地or拠点であれば名声が足りない場合に表示をする
            if (mapTile != null)
            {
                var userAlianceId = GameModel.Current.User.Alliance.AllianceId;
                return mapTile.SimpleVillage.Alliance.AllianceId == userAlianceId;
            }

            return true;
        }

        /// <summary>
        /// The world map uses the plain attack and reinforcement kinds.
        /// </summary>
        public override QueueOperationKind GetAttackKindID()
        {
            return QueueOperationKind.Attack;
        }

        public override QueueOperationKind GetReInforcementKindID()
        {
            return QueueOperationKind.ReInforcement;
        }

        /// <summary>
        /// 領地になる
        /// </summary>
        public override Task TerritoryToVillage(int villageId)
        {
            GameModel.Current.IndicatorController.BeginIndicator();
            // On success, the returned queue entry is appended. The level 1 build cost of facility
            // master 201 is then taken from money, mana and crystal locally, so the shown
            // resources change without a refetch.
            var task = Game.Api.TerritoryToVillageAsync(villageId)
                .OnComplete(
                    t =>
                        {
                            GameModel.Current.IndicatorController.EndIndicator();
                            if (t.Error == null)
                            {
                                var queue = t.Result.Queue;
                                TerritoryQueue.Add(queue);

                                var money = GameModel.Current.City.ResourceStatus.CurrentResource;
                                var moneyOld = GameModel.Current.Master.GetFacilityMaster(
                                    201).GetFacilityLevelMaster(1).BuildCost;
                                money.Money = money.Money - moneyOld.Money;
                                money.Mana = money.Mana - moneyOld.Mana;
                                money.Crystal = money.Crystal - moneyOld.Crystal;

                                Debug.Log(queue.QueueId + ":" + queue.OperationKindId + ":" + queue.VillageId);
                            }
                        });

            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// 領地を拡張する
        /// </summary>
        public override Task LevelUpVillage(int villageId, int costFame)
        {
            // Fame is deducted before the request so the cost shows at once. Example: fame 50 and
            // cost 20 show 30 while the call is pending. If the call fails, the callback adds the
            // same costFame back to the resource object read here, giving 50 again.
            var city = Game.City;
            var resource = city.ResourceStatus;
            resource.Fame.Current = resource.Fame.Current - costFame;
            Game.City.UpdateResource(resource);

            GameModel.Current.IndicatorController.BeginIndicator();
            var task = Game.Api.LevelUpTerritoryAsync(villageId)
                .OnComplete(
                    t =>
                        {
                            GameModel.Current.IndicatorController.EndIndicator();
                            if (t.Error == null)
                            {
                                var queue = t.Result.Queue;
                                TerritoryQueue.Add(queue);
                            }
                            else
                            {
                                resource.Fame.Current = resource.Fame.Current + costFame;
                                Game.City.UpdateResource(resource);
                            }
                        });

            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// Unlike TerritoryToVillage and LevelUpVillage, this shows no indicator. On success it
        /// only appends the returned queue entry.
        /// </summary>
        public override Task VillageToTerritory(int villageId)
        {
            var task = Game.Api.VillageToTerritoryAsync(villageId)
                .OnComplete(t =>
                    {
                        if (t.Error == null)
                        {
                            var queue = t.Result.Queue;
                            TerritoryQueue.Add(queue);

                            Debug.Log(queue.QueueId + ":" + queue.OperationKindId + ":" + queue.VillageId);
                        }
                    });

            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// Same pattern as VillageToTerritory: no indicator, and the queue entry is appended on
        /// success.
        /// </summary>
        public override Task RemoveTerritory(int villageId)
        {
            var task = Game.Api.RemoveTerritoryAsync(villageId)
                .OnComplete(t =>
                    {
                        if (t.Error == null)
                        {
                            var queue = t.Result.Queue;
                            TerritoryQueue.Add(queue);

                            Debug.Log(queue.QueueId + ":" + queue.OperationKindId + ":" + queue.VillageId);
                        }
                    });

            Game.StartTask(task);
            return task;
        }

        public override Task CancelQueue(int villageId)
        {
            var task = Game.Api.CancelQueueTerritoryAsync(villageId)
                .OnComplete(t =>
                    {
                        if (t.Error == null)
                        {
                            // No queued entry may match villageId, for example when the queue
                            // was replaced after the cancel was sent.
                            if (TerritoryQueue.Any(x => x.VillageId == villageId))
                            {
                                // The Any check above makes sure First finds an entry. If several
                                // entries share the village, only the first one is removed.
                                var queueId =
                                    TerritoryQueue.Where(x => x.VillageId == villageId).Select(x => x.QueueId).First();
                                TerritoryQueue.Remove(queueId);
                            }

                            // The server's resource status overwrites the local values, which
                            // includes anything the cancel returned.
                            Game.City.UpdateResource(t.Result.ResourceStatus);
                        }
                    });

            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// Both flags are sent as "0" for the world map.
        /// </summary>
        public override Dictionary<string, string> GetBattleQueueUnitManagerQuery() {
            var query = new Dictionary<string, string> ();
            query.Add("war_flg","0");
            query.Add("strife_flg","0");
            return query;
        }

        /// <summary>
        /// PersonalBookmarks stays unassigned until this call succeeds. A failed call leaves it
        /// unchanged.
        /// </summary>
        public void InitializeBookmarks()
        {
            GameModel.Current.IndicatorController.BeginIndicator();
            Game.StartTask(
                Game.Api.GetBookmarkMapAsync(null)
                .OnComplete(
                    t =>
                    {
                        GameModel.Current.IndicatorController.EndIndicator();
                        if (t.Error == null)
                        {
                            PersonalBookmarks = t.Result.BookmarkMap;
                        }
                    }));
        }

        public bool HasPersonalBookmark(Point p)
        {
            return HasPersonalBookmark((int)p.X, (int)p.Y);
        }

        /// <summary>
        /// Matches on exact tile coordinates. The Point overload truncates float coordinates with
        /// an int cast, so 12.7 becomes 12.
        /// </summary>
        public bool HasPersonalBookmark(int x, int y)
        {
           return PersonalBookmarks.Any(b => b.MapX==x && b.MapY==y);
        }

        /// <summary>
        /// The callback is attached before BeginIndicator and StartTask. Its EndIndicator pairs
        /// with that BeginIndicator. The returned bookmark is added only if none is stored at its
        /// coordinates, so saving the same tile twice keeps one local entry. The typed task is
        /// returned so callers can read the response.
        /// </summary>
        public Task<SetBookmarkMapResponse> SetPersonalBookmark(Point tilePos, string bookmarkName) {
            var task = Game.Api.SetBookmarkMapAsync((int) tilePos.X, (int) tilePos.Y, bookmarkName, null);
            task.OnComplete(t => {
                GameModel.Current.IndicatorController.EndIndicator();
                if (t.Error == null && !HasPersonalBookmark(t.Result.BookmarkMap.MapX, t.Result.BookmarkMap.MapY)) {
                    PersonalBookmarks.Add(t.Result.BookmarkMap);
                }
            });
            GameModel.Current.IndicatorController.BeginIndicator();
            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// Personal bookmarks can always be edited. Alliance bookmarks can be edited only when the
        /// user has alliance bookmark rights.
        /// </summary>
        public override bool CanEditBookmark(BookmarkMap bookmark)
        {
            return !bookmark.IsAllianceBookmark() || Game.User.CanAllianceBookmark();
        }

        /// <summary>
        /// On success the returned bookmark goes to the base-class alliance list through
        /// AddAllianceBookmark.
        /// </summary>
        protected override Task MakeSetAllianceBookmarkTask(Point tilePos, string bookmarkName)
        {
            return Game.Api.SetAllianceBookmarkMapAsync((int) tilePos.X, (int) tilePos.Y, bookmarkName, null)
            .OnComplete(t => {
                if (t.Error == null) {
                    AddAllianceBookmark(t.Result.BookmarkMap);
                }
            });
        }

        protected override Task MakeDeleteBookmarkTask(BookmarkMap bookmark)
        {
            GameModel.Current.IndicatorController.BeginIndicator();
            // The bookmark kind is read once. It picks both the delete API and the list the
            // callback removes the bookmark from.
            var alliance = bookmark.IsAllianceBookmark();
            var task = alliance ? (Task)Game.Api.DeleteAllianceBookmarkMapAsync(bookmark.BookmarkMapId) : Game.Api.DeleteBookmarkMapAsync(bookmark.BookmarkMapId);
            task.OnComplete(t => {
                if (t.Error == null) {
                    if (alliance) {
                        RemoveAllianceBookmark(bookmark);
                    } else {
                        PersonalBookmarks.Remove(bookmark);
                    }
                }
            });
            return task;
        }

        /// <summary>
        /// Returns a new list with alliance bookmarks first, then personal ones, so changing the
        /// result leaves both stored lists untouched.
        /// </summary>
        public override List<BookmarkMap> GetAllBookmark()
        {
            return AllianceBookmarks.Concat(PersonalBookmarks).ToList();
        }
    }
}
