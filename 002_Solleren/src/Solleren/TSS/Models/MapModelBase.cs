/*
 * Shared base for the world-map models. It keeps the map size and the MapData built from a
 * MapOutline, a territory queue, a VillageModel, the tile the view is centred on and the alliance
 * bookmarks. Subclasses supply map fetching, queue operations and the bookmark server calls.
 * GetMap(bool) asks the subclass for a WholeViewSize square around CurrentTilePoint, and
 * subclasses report back through GetMapComplete and LastMapSyncTime. Alliance bookmarks live in a
 * list paired with a coordinate set. SetAllianceBookmarks, AddAllianceBookmark and
 * RemoveAllianceBookmark keep the two in step and raise OnAllianceBookmarksUpdated after a change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.Map;
using Solleren.TSS.Models.Map;
using Solleren.TSS.Models.Tasks;
using UnityEngine;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	public abstract class MapModelBase
		: ModelBase
	{
		/// <summary>
		/// Side length, in tiles, of the area GetMap(bool) requests around CurrentTilePoint.
		/// </summary>
		public readonly int WholeViewSize = 17;
		protected int mapSize;
		protected MapData map;
		protected TerritoryQueue territoryQueue;

		/// <summary>
		/// Coordinates of the alliance bookmarks, kept for constant-time lookups in
		/// HasAllianceBookmark; only the keys matter, and every value stored is true.
		/// </summary>
		private Dictionary<Point, bool> allianceBookmarkPointSet
			= new Dictionary<Point, bool>();

		private List<BookmarkMap> allianceBookmarks = new List<BookmarkMap>();

		public MapModelBase(GameModel gameModel)
			: base(gameModel)
		{
			territoryQueue = new TerritoryQueue(gameModel, this);

			LastMapSyncTime = null;

			Village = new VillageModel(gameModel);

			// This assignment goes through the private setter, which uses
			// allianceBookmarkPointSet. Field initialisers run before the constructor body, so the
			// set already exists here.
			AllianceBookmarks = new List<BookmarkMap>();
		}

		public event Action<bool> GetMapCompleted;
		public event Action OnAllianceBookmarksUpdated;

		public TerritoryQueue TerritoryQueue
		{
			get
			{
				return territoryQueue;
			}
		}

		public MapData MapData
		{
			get { return map; }
		}

		public bool isTileDetail { get; set; }
		public bool IsSortieView { get; set; }

		private Point? _currentTilePoint;

		/// <summary>
		/// On first read, falls back to the current village of GameModel.Current.WorldMap.Village,
		/// not this model's own Village field. Once set or resolved, the value stays until it is
		/// assigned again.
		/// </summary>
		public Point CurrentTilePoint
		{
			get
			{
				if (_currentTilePoint == null)
				{
					var village = GameModel.Current.WorldMap.Village.CurrentVillage;
					_currentTilePoint = new Point(village.VillageX, village.VillageY);
				}

				return _currentTilePoint.Value;
			}
			set
			{
				_currentTilePoint = value;
			}
		}

		public VillageModel Village;

		public DateTime? LastMapSyncTime { get; protected set; }

		public int DispatchCancellationLimitTime { get; set; }

		public SortieModel SortieModel { get; protected set; }

		public List<BookmarkMap> AllianceBookmarks {
			get
			{
				return allianceBookmarks;
			}

			// Rebuilds the coordinate set from the new list; two bookmarks on the same tile both
			// stay in the list but give a single key.
			private set
			{
				allianceBookmarkPointSet.Clear();
				for (int i = 0; i < value.Count; ++i)
				{
					var bookmark = value[i];
					var p = new Point(bookmark.MapX, bookmark.MapY);
					if (!allianceBookmarkPointSet.ContainsKey(p))
						allianceBookmarkPointSet.Add(p, true);
				}

				allianceBookmarks = value;
			}
		}

		public struct TileProductResource
		{
			public float Money;
			public float Mana;
			public float Crystal;
			public TileProductResource(float money, float mana, float crystal )
			{
				this.Money = money;
				this.Mana = mana;
				this.Crystal = crystal;
			}
		}
		
		/// <summary>
		/// Maps RelationType and village type to a relation. No detail means empty territory.
		/// RelationType 1 splits by VillageType into own territory (3), village (1 or 2) or castle
		/// (0). RelationTypes 2, 3, 4 and 5 give alliance, non-aggression, NPC and enemy territory.
		/// Anything else, including RelationType 1 with another VillageType, gives None.
		/// </summary>
		public static MapDetailRelationType GetMapDetailRelation(MapTileData tile)
		{
			var re = MapDetailRelationType.None;
			if (tile.Detail == null)
			{
				re = MapDetailRelationType.EmptyTerritory;
			}
			else if (tile.Detail.RelationType == 1 && tile.Detail.SimpleVillage.VillageType == 3)
			{
				re = MapDetailRelationType.OwnTerritory;
			}
			else if (tile.Detail.RelationType == 1 && 
			    	(tile.Detail.SimpleVillage.VillageType == 1 || tile.Detail.SimpleVillage.VillageType == 2))
			{
				re = MapDetailRelationType.OwnVillage;
			}
			else if (tile.Detail.RelationType == 1 && 
			    	tile.Detail.SimpleVillage.VillageType == 0)
			{
				re = MapDetailRelationType.OwnCastle;
			}
			else if (tile.Detail.RelationType == 5)
			{
				re = MapDetailRelationType.EnemyTerritory;
			}
			else if (tile.Detail.RelationType == 3)
			{
				re = MapDetailRelationType.NonAggressionTerritory;
			}
			else if (tile.Detail.RelationType == 2)
			{
				re = MapDetailRelationType.AllianceTerritory;
			}
			else if (tile.Detail.RelationType == 4)
			{
				re = MapDetailRelationType.NpcTerritory;
			}
			else
			{
				re = MapDetailRelationType.None;
			}
			
			return re;
		}
		
		/// <summary>
		/// Returns a label and a value. When the village has NpcPower, the result is an NPC fort
		/// rank. Otherwise it is the tile power, for non-castle villages (VillageType not 0) or for
		/// empty tiles with power above 0. Every remaining case, such as a castle or a detail
		/// without a RelationType, gives "--".
		/// </summary>
		public List<string> GetTileRankString(MapTileData tile)
		{
			List<string> str = new List<string>();
			if (tile.Detail != null)
			{
				if (tile.Detail.RelationType != null)
				{
					if (tile.Detail.SimpleVillage.NpcPower != null)
					{
						str.Add(TermDefinition.Instance.NPCFortRank);
						str.Add(tile.Detail.SimpleVillage.NpcPower.ToString());
						return str;
					}
					else if (tile.Detail.SimpleVillage.VillageType != 0)
					{
						str.Add( TermDefinition.Instance.TileRank );
						str.Add( tile.TilePower.ToString() );
						return str;
					}
				}
			}
			else if( tile.TilePower > 0 )
			{
				str.Add( TermDefinition.Instance.TileRank );
				str.Add( tile.TilePower.ToString() );
				return str;
			}
			
			str.Add( TermDefinition.Instance.TileRank );
			str.Add( "--" );
			return str;
		}
		
		IEnumerator ParseTileInfoId( string mapTileInfo)
		{
			yield return null;
		}
		
		public abstract string GetSceneName();

		public abstract Task GetMap(int centerX, int centerY, bool useIndicator);

		public abstract Task GetMap(int centerX, int centerY, int size, bool useIndicator);

		public abstract void ResetMap();

		/// <summary>
		/// Adds a percentage bonus: product 200 with bonus 15 gives 200 * 115 / 100 = 230. The int
		/// is multiplied by a float, so the division is not truncated.
		/// </summary>
		public float GetResourceProduct(int product, float bonus)
		{
			return product * (100 + bonus) / 100;
		}

		/// <summary>
		/// Hourly money and mana get the bonus and fall back to 0 when missing; daily crystal is
		/// taken as is, without the bonus.
		/// </summary>
		public TileProductResource GetTileProductResource(MapTileMaster mapTile, float bonus = 0)
		{
			var money = mapTile.HourMoney.HasValue
				? GetResourceProduct(mapTile.HourMoney.Value, bonus)
				: 0;
			var mana = mapTile.HourMana.HasValue
				? GetResourceProduct(mapTile.HourMana.Value, bonus)
				: 0;
			return new TileProductResource( money, mana, mapTile.DayCrystal ?? 0 );
		}

		public virtual MapTypes GetMapType()
		{
			return MapTypes.None;
		}

		public int GetMapSize() { return mapSize; }

		/// <summary>
		/// mapSize follows every call, but the MapData is built only on the first call, and later
		/// outlines are not passed to it.
		/// </summary>
		public void Initialize(MapOutline mapOutline)
		{
			mapSize = mapOutline.MapSize;

			if (map == null)
			{
				map = new MapData(mapSize, mapOutline);
			}
		}

		/// <summary>
		/// True only when both tiles have details and villages in the same alliance. If that
		/// alliance is the player's own, the two villages must also belong to the same user. Tiles
		/// of a single other alliance match whoever owns them.
		/// </summary>
		public bool IsTapTilesSameAlliance(Point p1, Point p2)
		{
			if (map[p1.X, p1.Y].Detail == null)
				return false;

			if (map[p2.X, p2.Y].Detail == null)
				return false;

			var p1VillageData = map[p1.X, p1.Y].Detail.SimpleVillage;
			var p2VillageData = map[p2.X, p2.Y].Detail.SimpleVillage;
			var isSameAlliance = false;

			if (p1VillageData != null && p1VillageData.Alliance != null
			    && p2VillageData != null && p2VillageData.Alliance != null
			    && p1VillageData.Alliance.AllianceId == p2VillageData.Alliance.AllianceId)
			{
				if (p2VillageData.Alliance.AllianceId == GameModel.Current.User.Alliance.AllianceId)
				{
					if (p1VillageData.User.UserId == p2VillageData.User.UserId)
					{
						isSameAlliance = true;
					}
				}
				else
				{
					isSameAlliance = true;
				}
			}

			return isSameAlliance;
		}

		public abstract bool IsLaboratoryExists( SortieModel sortieModel, IMapTile mapTile );
		public abstract bool IsDisplayLackFame( SortieModel sortieModel, IMapTile mapTile );
		public abstract QueueOperationKind GetAttackKindID();
		public abstract QueueOperationKind GetReInforcementKindID();
		public abstract Task TerritoryToVillage(int villageId);
		public abstract Task VillageToTerritory(int villageId);
		public abstract Task LevelUpVillage(int villageId, int costFame);
		public abstract Task RemoveTerritory(int villageId);
		public abstract Task CancelQueue(int villageId);
		public abstract Dictionary<string, string> GetBattleQueueUnitManagerQuery();

		/// <summary>
		/// Re-fetches the map around the current tile if it was never synced or the last sync is
		/// more than 5 seconds old, so calls close together do not each trigger a fetch.
		/// </summary>
		public void TileProtectDateFinish()
		{
			if (LastMapSyncTime == null)
			{
				GetMap( false );
			}
			else
			{
				DateTime now = GameModel.Current.Now;
				if (LastMapSyncTime.Value.AddSeconds(5) < now)
					GetMap( false );
			}
		}


		public Task GetMap(bool useIndicator = false)
		{
			return GetMap( (int)CurrentTilePoint.X, (int)CurrentTilePoint.Y, WholeViewSize, useIndicator );
		}

		protected void GetMapComplete(bool isSuccess)
		{
			if (GetMapCompleted != null)
				GetMapCompleted(isSuccess);
		}

		private void AllianceBookmarksUpdated()
		{
			if (OnAllianceBookmarksUpdated != null)
				OnAllianceBookmarksUpdated();
		}

		public void SetAllianceBookmarks(List<BookmarkMap> bookmarks)
		{
			// A null list is ignored, leaving the current bookmarks and coordinate set unchanged.
			if (bookmarks == null)
				return;

			AllianceBookmarks = bookmarks;

			AllianceBookmarksUpdated();
		}

		public bool HasAllianceBookmark(Point p)
		{
			return allianceBookmarkPointSet.ContainsKey(p);
		}

		public bool HasAllianceBookmark(int x, int y)
		{
			return HasAllianceBookmark(new Point(x, y));
		}

		/// <summary>
		/// Bookmarks are unique by tile: a second one at the same coordinates is dropped without
		/// raising the event.
		/// </summary>
		public void AddAllianceBookmark(BookmarkMap bookmark)
		{
			if (HasAllianceBookmark(bookmark.MapX, bookmark.MapY))
				return;

			allianceBookmarks.Add(bookmark);
			allianceBookmarkPointSet.Add(new Point(bookmark.MapX, bookmark.MapY), true);

			AllianceBookmarksUpdated();
		}

		/// <summary>
		/// The lookup goes by coordinates. The list removal uses BookmarkMap's own equality, while
		/// the set entry is removed by coordinates.
		/// </summary>
		public void RemoveAllianceBookmark(BookmarkMap bookmark)
		{
			if (!HasAllianceBookmark(bookmark.MapX, bookmark.MapY))
				return;

			allianceBookmarks.Remove(bookmark);
			allianceBookmarkPointSet.Remove(new Point(bookmark.MapX, bookmark.MapY));

			AllianceBookmarksUpdated();
		}

		/// <summary>
		/// The completion handler is attached before the task starts. The indicator begun here is
		/// ended when the task completes, whether or not it failed.
		/// </summary>
		public Task SetAllianceBookmark(Point tilePos, string bookmarkName)
		{
			var task = MakeSetAllianceBookmarkTask(tilePos, bookmarkName);
			
			task.OnComplete(t =>
			{
				GameModel.Current.IndicatorController.EndIndicator();
			});
			
			GameModel.Current.IndicatorController.BeginIndicator();
			Game.StartTask(task);
			
			return task;
		}

		/// <summary>
		/// Works like SetAllianceBookmark, but also raises OnAllianceBookmarksUpdated once the
		/// delete completes.
		/// </summary>
		public Task DeleteBookmark(BookmarkMap bookmark)
		{
			var task = MakeDeleteBookmarkTask(bookmark);
			
			task.OnComplete(t =>
			{
				GameModel.Current.IndicatorController.EndIndicator();
				AllianceBookmarksUpdated();
			});
			
			GameModel.Current.IndicatorController.BeginIndicator();
			Game.StartTask(task);
			
			return task;
		}

		protected abstract Task MakeSetAllianceBookmarkTask(Point tilePos, string bookmarkName);

		protected abstract Task MakeDeleteBookmarkTask(BookmarkMap bookmark);

		public int GetAllianceBookMarkCountMax()
		{
			return GameModel.Current.Master.SmallMasters.Data.AllianceBookmarkCountMax;
		}
		
		public abstract List<BookmarkMap> GetAllBookmark();

		public abstract bool CanEditBookmark(BookmarkMap bookmark);
	}
}
