/*
 * Supplies the map model used during an alliance war or a team strife, picking the war or strife
 * server call on each request from GameModel.Current.War.IsStrife. Map requests optionally begin
 * the indicator, fetch tiles around a center, and on success load them into the shared map,
 * replace the score list and stamp LastMapSyncTime before GetMapComplete reports the outcome. Tile
 * queries read MapData at a point and fall back to fixed terms when the tile has no detail.
 * Tactics state is replaced through UpdateTactics and by the territory calls, and territory-queue
 * entries change only after a server call succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Tasks;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// 戦争用マップデータ
	/// </summary>
	public class WarMapModel : MapModelBase
	{
		public WarMapModel(GameModel gameModel) : base(gameModel)
		{
			// The tactics lists start empty so readers never meet null before the first
			// UpdateTactics; AllianceWarScoreList stays null until a map fetch succeeds.
			SortieModel = new WarMapSortieModel();
			AvailableTactics = new List<WarTactics>();
			EffectualTactics = new List<int?>();
		}

		/// <summary>
		/// 戦術の使用可能ポイント
		/// </summary>
		public int TacticsPoint { get; set; }
		/// <summary>
		/// 使用可能な戦術
		/// </summary>
		public List<WarTactics> AvailableTactics { get; private set; }
		/// <summary>
		/// 効果のある戦術
		/// </summary>
		public List<int?> EffectualTactics { get; private set; }
		/// <summary>
		/// 各団の城与点
		/// </summary>
		public List<AllianceWarScore> AllianceWarScoreList { get; private set; }
		/// <summary>
		/// プレイヤーの到着予定時刻
		/// </summary>
		public DateTime UserArrivalTime { get; private set; }

		/// <summary>
		/// Outside a war the iterator yields nothing, so no update is registered; during a war each
		/// tick at interval 30 advances territoryQueue to Game.Now.
		/// </summary>
		protected override IEnumerable<IDisposable> RegisterIntervalUpdate(IUpdater updater)
		{
			if (((IGameModelInitializer)Game).IsWar())
			{
				yield return updater.RegisterIntervalUpdate(30,
					() => {
						territoryQueue.Update(Game.Now);
					}
				);
			}
		}

		public override Map.MapTypes GetMapType()
		{
			return Map.MapTypes.WarMap;
		}

		public override void ResetMap()
		{
			this.map.ResetMapData();
		}

		public override Task GetMap(int centerX, int centerY, bool useIndicator)
		{
			return GetMap(centerX, centerY, 1, useIndicator);
		}

		/// <summary>
		/// The indicator begun here is ended inside the completion callback of GetWarMap or
		/// GetStrifeMap, so both paths must receive the same useIndicator value or the indicator is
		/// left open.
		/// </summary>
		public override Task GetMap(int centerX, int centerY, int size, bool useIndicator)
		{
			if (useIndicator)
			{
				GameModel.Current.IndicatorController.BeginIndicator();
			}
			Task task = null;
			if (GameModel.Current.War.IsStrife)
			{
				task = GetStrifeMap(centerX, centerY, size, useIndicator);
			}
			else
			{
				task = GetWarMap(centerX, centerY, size, useIndicator);
			}
			return task;
		}

		private Task GetWarMap(int centerX, int centerY, int size, bool useIndicator)
		{
			// A missing MapTile list is treated as failure just like an error; only on success are
			// tiles loaded, the area marked loaded, scores replaced and the sync time stamped,
			// while GetMapComplete runs in both cases.
			Task<GetWarMapResponse> t = Game.Api.GetWarMapAsync(centerX, centerY, size).OnComplete(t_ => {
				bool result = false;
				if (useIndicator)
				{
					GameModel.Current.IndicatorController.EndIndicator();
				}
				if (t_.Error == null && t_.Result.MapTile != null)
				{
					// ConvertAll upcasts each received tile into a List<IMapTile>, the list type
					// handed to LoadMapTile.
					List<IMapTile> tiles = t_.Result.MapTile.ConvertAll<IMapTile>(x => x);
					this.map.LoadMapTile(tiles, centerX, centerY, size);
					this.map.SetLoadedFlag(centerX, centerY, size);

					AllianceWarScoreList = t_.Result.AllianceWarScoreList;
					LastMapSyncTime = GameModel.Current.Now;
					result = true;
				}
				else
				{
					result = false;
				}
				GetMapComplete(result);
			});
			Game.StartTask(t);
			return t;
		}

		private Task GetStrifeMap(int centerX, int centerY, int size, bool useIndicator)
		{
			Task<GetStrifeMapResponse> t = Game.Api.GetStrifeMapAsync(centerX, centerY, size).OnComplete(t_ => {
				bool result = false;
				if (useIndicator)
				{
					GameModel.Current.IndicatorController.EndIndicator();
				}
				if (t_.Error == null && t_.Result.MapTile != null)
				{
					List<IMapTile> tiles = t_.Result.MapTile.ConvertAll<IMapTile>(x => x);
					this.map.LoadMapTile(tiles, centerX, centerY, size);
					this.map.SetLoadedFlag(centerX, centerY, size);

					// Strife team scores are reshaped into AllianceWarScore entries so
					// AllianceWarScoreList has one format in both modes, e.g. TeamId 3 with
					// TeamScore 120 becomes AllianceWarScore(3, 120).
					List<TeamStrifeScore> scores = t_.Result.TeamStrifeScoreList;
					List<AllianceWarScore> allianceScores = new List<AllianceWarScore>();
					foreach (TeamStrifeScore score in scores)
					{
						allianceScores.Add(new AllianceWarScore(score.TeamId, score.TeamScore));
					}
					AllianceWarScoreList = allianceScores;
					LastMapSyncTime = GameModel.Current.Now;
					result = true;
				}
				else
				{
					result = false;
				}
				GetMapComplete(result);
			});
			Game.StartTask(t);
			return t;
		}

		public override string GetSceneName()
		{
			return "WarMap";
		}

		/// <summary>
		/// The result is the village name or the empty-tile term, then a newline and the
		/// coordinates, e.g. an empty tile at (12,34) gives EmptyTile + "\n(12,34)".
		/// </summary>
		public string GetTerritoryName(Point tilePos)
		{
			string village = string.Empty;

			MapTileData mapTileData = this.MapData[tilePos.X, tilePos.Y];
			if(mapTileData.Detail != null)
			{
				village = mapTileData.Detail.SimpleVillage.VillageName;
				village += "\n(" + tilePos.X + "," + tilePos.Y + ")";
			}
			else
			{
				village = TermDefinition.Instance.EmptyTile + "\n(" + tilePos.X + "," + tilePos.Y + ")";
			}

			return village;
		}

		/// <summary>
		/// A tile without detail is reported as belonging to the NPC term rather than to a user.
		/// </summary>
		public string GetTileOwnerName(Point tilePos)
		{
			string userName = string.Empty;
			
			MapTileData mapTileData = this.MapData[tilePos.X, tilePos.Y];
			if(mapTileData.Detail != null)
			{
				userName = mapTileData.Detail.SimpleVillage.User.UserName;
			}
			else
			{
				userName = TermDefinition.Instance.NPC;
			}
			
			return userName;
		}
		
		/// <summary>
		/// Same fallback as the owner name: tiles without detail report the NPC term as their
		/// alliance.
		/// </summary>
		public string GetTileAllianceName(Point tilePos)
		{
			string allianceName = string.Empty;
			
			MapTileData mapTileData = this.MapData[tilePos.X, tilePos.Y];
			if(mapTileData.Detail != null)
			{
				allianceName = mapTileData.Detail.SimpleVillage.Alliance.AllianceName;
			}
			else
			{
				allianceName = TermDefinition.Instance.NPC;
			}
			
			return allianceName;
		}

		public bool IsImportantTile(Point tilePos)
		{
			MapTileData mapTileData = this.MapData[tilePos.X, tilePos.Y];
			
			if(mapTileData.TileType == MapTileData.Type.Cathedral || mapTileData.TileType == MapTileData.Type.Temple)
			{
				// 大聖堂、または表神殿は重要拠点
				return true;
			}
			
			return false;
		}

		public bool IsSelfAllianceTile(Point tilePos)
		{
			MapTileData mapTileData = this.MapData[tilePos.X, tilePos.Y];
			if(mapTileData.Detail == null)
			{
				// マップに何もなければ自団所有オブジェクトではない
				return false;
			}
			
			if(mapTileData.Detail.SimpleVillage.Alliance.AllianceId == GameModel.Current.War.WarGroupId)
			{
				// 団IDと自団の戦争出兵時の団IDが一致すれば自団所有オブジェクト
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Depends only on the current user's alliance post: Leader, SubLeader and Strategist count
		/// as commanders, any other post does not.
		/// </summary>
		public bool IsCommander()
		{
			AlliancePost playerAlliancePostId = GameModel.Current.User.AlliancePostType;
			
			if(playerAlliancePostId == AlliancePost.Leader
			   || playerAlliancePostId == AlliancePost.SubLeader
			   || playerAlliancePostId == AlliancePost.Strategist)
			{
				return true;
			}
			
			return false;
		}

		public bool IsVillageTile(Point tilePos)
		{
			MapTileData mapTileData = this.MapData[tilePos.X, tilePos.Y];
			if(mapTileData.Detail == null)
			{
				// マップに何もなければ村、領地ではない
				return false;
			}
			
			// This check runs before the village-type check, so a trade ally's tile is excluded
			// even when it is a Village or NewVillage.
			if(mapTileData.Detail.RelationType == (int)MapTileDetail.RelationTypes.TradeAlliance)
			{
				// 交易同盟団の領地
				return false;
			}
			
			if(mapTileData.Detail.SimpleVillage.VillageType == (int)SimpleVillage.VillageTypes.Village || mapTileData.Detail.SimpleVillage.VillageType == (int)SimpleVillage.VillageTypes.NewVillage)
			{
				// 村か新規村	
				return true;
			}

			return false;
		}

		public QueueTerritory GetTileQueueTerritoryToVillage(TerritoryQueue territoryQueue, Point tilePos)
		{
			List<QueueTerritory> queueTerritorysToVillage = territoryQueue.GetAllTerritoryToVillageQueue();
			// SingleOrDefault gives null when no queued entry sits on the tile and throws when two
			// entries share its coordinates, so the queue must hold at most one entry per tile.
			QueueTerritory queueTerritoryToVillage = queueTerritorysToVillage.SingleOrDefault(x=> x.MapTileX == tilePos.X && x.MapTileY == tilePos.Y);
			return queueTerritoryToVillage;
		}
		
		public QueueTerritory GetTileQueueVillageToTerritory(TerritoryQueue territoryQueue, Point tilePos, MapTileData mapTileData)
		{
			List<QueueTerritory> queueVillageToTerritorys = territoryQueue.GetVillageToTerritoryQueue();
			QueueTerritory queueVillageToTerritory = queueVillageToTerritorys.SingleOrDefault(x=> x.MapTileX == tilePos.X && x.MapTileY == tilePos.Y);
			return queueVillageToTerritory;
		}

		public int GetBuildVillageNum(TerritoryQueue territoryQueue)
		{
			List<QueueTerritory> queueTerritorysToVillage = territoryQueue.GetAllTerritoryToVillageQueue();
			// Counts existing villages plus pending territory-to-village conversions, e.g. 3
			// villages and 2 queued conversions give 5.
			return Village.Villages.Count() + queueTerritorysToVillage.Count;
		}

		public int GetTilePoint(Point tilePos)
		{
			MapTileData mapTileData = this.MapData[tilePos.X, tilePos.Y];

			// VillageQueueListに入っている場合は座標情報に与点情報が含まれているので
			// それから取得する
			if (mapTileData.Detail is WarMapTile) {
				WarMapTile warMapTile = mapTileData.Detail as WarMapTile;
				if (warMapTile.TilePoint != null) {
					return warMapTile.TilePoint.Value;
				}
			}

			WarTilePointMaster tilePointMaster = GetTilePointMaster(mapTileData);
			return (tilePointMaster != null) ? tilePointMaster.TilePoint : -1; 
		}

		private WarTilePointMaster GetTilePointMaster(MapTileData mapTileData)
		{
			List<WarTilePointMaster> tpMList = GetTilePointMasterList();
			// Duplicate TileRank rows make SingleOrDefault throw, so each rank must appear at most
			// once in the chosen master list.
			return tpMList.SingleOrDefault(
				x=> x.TileRank == mapTileData.TilePower
				);
		}
		private List<WarTilePointMaster> GetTilePointMasterList()
		{
			// Strife and war keep separate tile point tables, so the same TilePower can score
			// differently in the two modes.
			if (GameModel.Current.War.IsStrife) {
				return GameModel.Current.Master.SmallMasters.Data.StrifeSettingMaster.TilePointMaster;
			} else {
				return GameModel.Current.Master.SmallMasters.Data.WarTilePointMaster;
			}
		}
				
		public MapTileMaster GetMapTileMaster(Point tilePos)
		{
			MapTileData mapTileData = this.MapData[tilePos.X, tilePos.Y];

			MapTileMaster mapTileMaster = null;
			// Tiles without detail are matched by OutlineID against MapTileInfoId, tiles with
			// detail by PanelPatternId; Find returns null when no master matches.
			if(mapTileData.Detail == null)
			{
				mapTileMaster = GameModel.Current.Master.MapTiles.Data.Find(t => t.MapTileInfoId == mapTileData.OutlineID);
			}
			else
			{
				mapTileMaster = GameModel.Current.Master.MapTiles.Data.Find(t => t.PanelPatternId == mapTileData.Detail.PanelPatternId);
			}

			return mapTileMaster;
		}
		
		public void UpdateTactics(int tacticsPoint, List<WarTactics> availableTactics, List<int?> effectualTactics)
		{
			//戦術情報を保存
			TacticsPoint = tacticsPoint;
			// Null arguments become empty lists, keeping the non-null state set up in the
			// constructor; non-null lists are stored by reference, so later changes by the caller
			// show through these properties.
			AvailableTactics = availableTactics ?? new List<WarTactics>();
			EffectualTactics = effectualTactics ?? new List<int?>();
		}
		
		public void UseWarTactics(int tacticsId)
		{
			// The indicator is opened here and is closed in both callbacks.
			GameModel.Current.IndicatorController.BeginIndicator();

			if (GameModel.Current.War.IsStrife) {
				Game.StartTask(Game.Api.UseStrifeTacticsAsync(tacticsId).OnComplete(t => {
					GameModel.Current.IndicatorController.EndIndicator();
					// 戦の情報を更新しておく
					if (t.Error == null) {
						// The synchronize runs before the latest tactics is recorded with the
						// server's UseTime, and neither runs when the call failed.
						GameModel.Current.StrifeSynchronize();
						GameModel.Current.War.SetLatestTactics(tacticsId, t.Result.UseTime, true);
					}
				}));
			} else {
				Game.StartTask(Game.Api.UseWarTacticsAsync(tacticsId).OnComplete(t => {
					GameModel.Current.IndicatorController.EndIndicator();
					// 戦の情報を更新しておく
					if (t.Error == null) {
						GameModel.Current.WarSynchronize();
						GameModel.Current.War.SetLatestTactics(tacticsId, t.Result.UseTime, true);
					}
				}));
			}
		}

		/// <summary>
		/// The war map answers these panel checks with fixed values: a laboratory always counts as
		/// present and a lack of fame is never shown.
		/// </summary>
		public override bool IsLaboratoryExists(SortieModel sortieModel, IMapTile mapTile)
		{
			return true;
		}

		public override bool IsDisplayLackFame(SortieModel sortieModel, IMapTile mapTile)
		{
			return false;
		}

		public override QueueOperationKind GetAttackKindID()
		{
			return QueueOperationKind.WarAttack;
		}

		public override QueueOperationKind GetReInforcementKindID()
		{
			return QueueOperationKind.WarReInforcement;
		}

		/// <summary>
		/// Unlike VillageToTerritory and CancelQueue, this call shows the indicator; on success the
		/// returned queue entry is added and TacticsPoint takes the server's value.
		/// </summary>
		public override Task TerritoryToVillage(int villageId)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			Task t = Game.Api.WarTerritoryToVillageAsync(villageId).OnComplete(t2 =>
			{
				GameModel.Current.IndicatorController.EndIndicator();
				if (t2.Error == null)
				{
					QueueTerritory queueTerritorie = t2.Result.Queue;
					this.TerritoryQueue.Add(queueTerritorie);
					
					TacticsPoint = t2.Result.TacticsPoint;
				}
			});
			
			Game.StartTask(t);
			return t;
		}
		
		public override Task VillageToTerritory(int villageId)
		{
			// No indicator is shown here, and TacticsPoint is left unchanged on success.
			Task t = Game.Api.WarVillageToTerritoryAsync(villageId).OnComplete(t2 =>
			{
				if (t2.Error == null)
				{
					QueueTerritory queueTerritorie = t2.Result.Queue;
					this.TerritoryQueue.Add(queueTerritorie);
				}
			});
			
			Game.StartTask(t);
			return t;
		}
		
		public override Task CancelQueue(int villageId)
		{
			Task t = Game.Api.CancelWarQueueTerritoryAsync(villageId).OnComplete(t2 =>
			{
				if (t2.Error == null)
				{
					// No queued entry may match villageId, for example when a synchronize replaced
					// the queue after the cancel was sent.
					if (this.TerritoryQueue.Any(x => x.VillageId == villageId))
					{
						// First cannot throw because Any just found a match; when several entries
						// share the village id, only the first one's queue is removed.
						int queueId = this.TerritoryQueue.Where(x => x.VillageId == villageId).Select(x => x.QueueId).First();
						this.TerritoryQueue.Remove(queueId);
					}

					TacticsPoint = t2.Result.TacticsPoint;
				}
			});

			Game.StartTask(t);
			return t;
		}

		/// <summary>
		/// Territories are levelled up only on the world map; no war call exists for it.
		/// </summary>
		public override Task LevelUpVillage(int villageId, int costFame)
		{
			throw new NotSupportedException("The war map has no territory level up.");
		}

		/// <summary>
		/// Territories are removed only on the world map; no war call exists for it.
		/// </summary>
		public override Task RemoveTerritory(int villageId)
		{
			throw new NotSupportedException("The war map has no territory removal.");
		}

		/// <summary>
		/// Exactly one of the two flags is "1", telling the query which mode the queue belongs to.
		/// </summary>
		public override Dictionary<string, string> GetBattleQueueUnitManagerQuery () {
			Dictionary<string, string> dic = new Dictionary<string, string>();
			if (GameModel.Current.War.IsStrife) {
				dic.Add("war_flg", "0");
				dic.Add("strife_flg", "1");
			} else {
				dic.Add("war_flg", "1");
				dic.Add("strife_flg", "0");
			}
			return dic;
		}

		public override bool CanEditBookmark(BookmarkMap bookmark) {
			return true;
		}
		
		/// <summary>
		/// The task is built with its completion handler but not started here, unlike the map and
		/// territory calls that pass their task to Game.StartTask.
		/// </summary>
		protected override Task MakeSetAllianceBookmarkTask(Point tilePos, string bookmarkName) {
			Task t;
			if (GameModel.Current.War.IsStrife) {
				t = Game.Api.SetStrifeTeamBookmarkMapAsync (tilePos.X, tilePos.Y, bookmarkName, null).OnComplete (t_ => {
					if (t_.Error == null) {
						AddAllianceBookmark(t_.Result.BookmarkMap);
					}
				});
			} else {
				t = Game.Api.SetWarAllianceBookmarkMapAsync(tilePos.X, tilePos.Y, bookmarkName, null).OnComplete(t_ => {
					if (t_.Error == null) {
						AddAllianceBookmark(t_.Result.BookmarkMap);
					}
				});
			}
			return t;
		}

		protected override Task MakeDeleteBookmarkTask(BookmarkMap bookmark) {
			Task t;
			if (GameModel.Current.War.IsStrife) {
				// On success the same bookmark object passed in is removed from the alliance
				// bookmarks.
				t = Game.Api.DeleteStrifeTeamBookmarkMapAsync(bookmark.BookmarkMapId).OnComplete(t_ => {
					if (t_.Error == null) {
						RemoveAllianceBookmark(bookmark);
					}
				});
			} else {
				t = Game.Api.DeleteWarAllianceBookmarkMapAsync(bookmark.BookmarkMapId).OnComplete(t_ => {
					if (t_.Error == null) {
						RemoveAllianceBookmark(bookmark);
					}
				});
			}
			return t;
		}

		public override List<BookmarkMap> GetAllBookmark() {
			// Only alliance bookmarks are listed on the war map.
			return AllianceBookmarks;
		}

		public enum WarTacticsType
		{
			Permanence = 0,
			Immediately = 1,
		}

		public void UpdateUserArrivalTime()
		{
			// Records the current game time as the player's arrival time whenever called.
			UserArrivalTime = GameModel.Current.Now;
		}
	}
}
