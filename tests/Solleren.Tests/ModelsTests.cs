/*
 * These tests exercise the game models on their own, with no scene or server behind them. They
 * cover master data loaded through a dummy API, a versioned storage cache, the facility queue's
 * order and expiry, how RPC error types are ranked, and the map's loaded ranges. All of them share
 * GameModel.Current, so the constructor clears its scene object, scheduler and cache flag, and
 * Dispose puts back the API and flag. Tasks are driven to completion by stepping them by hand in
 * Run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Xunit;

namespace Solleren.Tests
{
	/// <summary>
	/// The models share GameModel.Current: each test starts with no scene object, no scheduler and
	/// no storage cache, and the game's API and cache setting are put back afterwards.
	/// </summary>
	public class ModelsTests : IDisposable
	{
		/// <summary>
		/// Field initializers run before the constructor body, so the game's API and cache setting
		/// are captured before the constructor resets them.
		/// </summary>
		private readonly APIInterface _api = GameModel.Current.Api;
		private readonly bool _isStorageCacheUsed = GameModel.Current.IsStorageCacheUsed;

		public ModelsTests()
		{
			IGameModelInitializer game = GameModel.Current;
			game.SetCommonObject(null);
			game.SetTaskScheduler(null);
			GameModel.Current.IsStorageCacheUsed = false;
		}

		public void Dispose()
		{
			GameModel.Current.Api = _api;
			GameModel.Current.IsStorageCacheUsed = _isStorageCacheUsed;
		}

		/// <summary>
		/// Steps the iterator task until it reports done, because the constructor set no scheduler
		/// that would run it. A task that never finishes keeps this loop spinning.
		/// </summary>
		private static void Run(Task task)
		{
			while (!task.IsDone)
			{
				task.MoveNext();
			}
		}

		/// <summary>
		/// Every master call gets an empty list except the card master, which answers with the
		/// given ArrayList. A test can then replace that list's element to change what later calls
		/// return.
		/// </summary>
		private static APIDummy MasterApi(ArrayList cards)
		{
			var api = new APIDummy();
			api.SetDummySuccess("GetCardCharacterMaster", cards);
			api.SetDummySuccess("GetCardAbilityMaster", new ArrayList { new List<CardAbilityMaster>() });
			api.SetDummySuccess("GetNPCCardCharacterMaster", new ArrayList { new List<NPCCardCharacterMaster>() });
			api.SetDummySuccess("GetFacilityMaster", new ArrayList { new List<FacilityMaster>() });
			api.SetDummySuccess("GetSkillMaster", new ArrayList { new List<SkillMaster>() });
			api.SetDummySuccess("GetSkillExclusionMaster", new ArrayList { new List<SkillExclusionMaster>() });
			api.SetDummySuccess("GetMapTileMaster", new ArrayList { new List<MapTileMaster>() });
			api.SetDummySuccess("GetChargeItemMaster", new ArrayList { new List<ChargeItemMaster>() });
			api.SetDummySuccess("GetBoxLotMaster", new ArrayList { new List<BoxLotMaster>() });
			api.SetDummySuccess("GetUnitUnlockMaster", new ArrayList { new List<UnitUnlockMaster>() });
			api.SetDummySuccess("GetWarTacticsMaster", new ArrayList { new List<WarTacticsMaster>() });
			api.SetDummySuccess("GetStrifeTacticsMaster", new ArrayList { new List<WarTacticsMaster>() });
			api.SetDummySuccess("GetSmallMasters", new ArrayList { new SmallMasters() });
			return api;
		}

		private static List<CardCharacterMaster> Cards(string name)
		{
			return new List<CardCharacterMaster> { new CardCharacterMaster { CardNumber = 7, CharacterName = name } };
		}

		[Fact]
		public void MasterDataLoadsThroughTheApiAndReloadsOnlyForANewVersion()
		{
			var cards = new ArrayList { Cards("first") };
			GameModel.Current.Api = MasterApi(cards);
			var master = new MasterData(GameModel.Current);
			// The card version is what decides whether LoadMasters fetches again; the card master
			// is looked up by CardNumber 7.
			master.Versions = new MasterVersion { CardVersion = "1" };

			var load = master.LoadMasters();
			Run(load);
			Assert.Null(load.Error);
			Assert.Equal("first", master.GetCardMaster(7).CharacterName);
			Assert.Null(master.GetCardMaster(8));

			// The server now answers differently; the same version is not asked for again.
			cards[0] = Cards("second");
			// Same version "1" as before, so the card keeps the name "first".
			Run(master.LoadMasters());
			Assert.Equal("first", master.GetCardMaster(7).CharacterName);

			// A new version makes the next load fetch again and pick up "second".
			master.Versions = new MasterVersion { CardVersion = "2" };
			Run(master.LoadMasters());
			Assert.Equal("second", master.GetCardMaster(7).CharacterName);
		}

		private class NumbersSerializer : IToStringSerializer<List<int>>
		{
			/// <summary>
			/// Round-trips through comma-joined text, so {1, 10} is stored as "1,10" and parsed
			/// back into the same list.
			/// </summary>
			public string ToString(List<int> value) { return string.Join(",", value); }
			public List<int> Parse(string serialized) { return serialized.Split(',').Select(int.Parse).ToList(); }
		}

		[Fact]
		public void StorageCacheWritesReadsBackAndDropsAStaleVersion()
		{
			// A fresh temporary directory per run keeps earlier runs' stored files out of the way;
			// the finally block deletes it.
			var dataPath = Path.Combine(Path.GetTempPath(), "models-tests-" + Guid.NewGuid());
			var loads = 0;
			// Every call builds a new cache over the same path and the same "3" and "Numbers"
			// values, so separate instances share one stored file. The loader counts its calls and
			// returns {count, 10}, so the data shows which load produced it.
			Func<Cache<List<int>>> open = () => new WritableCache<List<int>>(new WritableCacheLoader<List<int>>(
				() => dataPath, () => "3", () => "Numbers",
				() => { loads++; return Task.Return(new List<int> { loads, 10 }); },
				new NumbersSerializer()));
			try
			{
				var first = open();
				Run(first.Load("v1"));
				Assert.Equal(new List<int> { 1, 10 }, first.Data);

				// A new cache of the same world and id reads the stored value back.
				var second = open();
				Run(second.Load("v1"));
				// Still one load: the second cache read the stored {1, 10} instead of calling the
				// loader.
				Assert.Equal(1, loads);
				Assert.Equal(new List<int> { 1, 10 }, second.Data);

				// Another version drops the stored value and loads again.
				var third = open();
				Run(third.Load("v2"));
				// Version "v2" differs from the stored "v1", so the loader runs a second time and
				// yields {2, 10}.
				Assert.Equal(2, loads);
				Assert.Equal(new List<int> { 2, 10 }, third.Data);
				// A fourth cache at "v2" reads the newly stored value, and the count stays 2.
				Run(open().Load("v2"));
				Assert.Equal(2, loads);
			}
			finally
			{
				if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
			}
		}

		/// <summary>
		/// Records started tasks without running them. The queue test only needs to see that a
		/// synchronization task was started.
		/// </summary>
		private class RecordingScheduler : ITaskScheduler
		{
			public readonly List<Task> Started = new List<Task>();
			public object StartTask(Task task) { Started.Add(task); return task; }
			public void CancelTask(Task task) { Started.Remove(task); }
			public IEnumerable<Task> RunningTasks { get { return Started; } }
			public void Shutdown(Action whenAll) { }
			public bool IsShuttingDown { get { return false; } }
			public void SetShutdownTimeout(int seconds) { }
			public void Suspend() { }
			public void Resume() { }
			public bool IsSuspend { get { return false; } }
		}

		/// <summary>
		/// Each item starts one hour before its reserve time, with both times in "yyyy-MM-dd
		/// HH:mm:ss" text. The fixed 1 matches the 1 passed to the queue's queries below.
		/// </summary>
		private static QueueFacility Item(int queueId, DateTime reserve, QueueOperationKind kind, int panelId)
		{
			return new QueueFacility(queueId, reserve.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss"),
				reserve.ToString("yyyy-MM-dd HH:mm:ss"), (int)kind, 1, panelId, null);
		}

		[Fact]
		public void FacilityQueueOrdersByReserveTimeAndFinishesExpiredWorks()
		{
			var game = GameModel.Current;
			var scheduler = new RecordingScheduler();
			((IGameModelInitializer)game).SetTaskScheduler(scheduler);
			game.Api = new APIDummy();
			// The test sets login back to false at its end.
			game.LoginInfo.IsLogin = true;

			var now = game.Now;
			var queue = new FacilityQueue(new VillageSet(), game);
			queue.Init(new List<QueueFacility>
			{
				Item(1, now.AddHours(2), QueueOperationKind.LevelUp, 2),
				Item(2, now.AddSeconds(-10), QueueOperationKind.Build, 3),
				Item(3, now.AddHours(1), QueueOperationKind.Remove, 4),
			});

			// Sorted by reserve time: item 2 (10 s ago), then item 3 (+1 h), then item 1 (+2 h).
			Assert.Equal(new[] { 2, 3, 1 }, queue.GetOrderedItems(1).Select(x => x.QueueId));
			// Only the LevelUp and Build items count as building; the Remove item 3 does not. The
			// ids are sorted because their order is not part of the check.
			Assert.Equal(new[] { 1, 2 }, queue.GetBuildItem(1).Select(x => x.QueueId).OrderBy(x => x));
			Assert.True(queue.CheckBuilding(1, 3));
			Assert.True(queue.CheckDestroying(1, 4));

			var removed = new List<int>();
			queue.Updated += (type, items) => { if (type == QueueUpdateType.Remove) removed.AddRange(items.Select(x => x.QueueId)); };
			// Only item 2's reserve time is before now, so it alone is finished and reported in a
			// Remove update.
			queue.Update(now);

			Assert.Equal(new[] { 2 }, removed);
			Assert.False(queue.CheckBuilding(1, 3));
			Assert.Equal(new[] { 3, 1 }, queue.GetOrderedItems(1).Select(x => x.QueueId));
			// The finished work makes the game synchronize with the server.
			Assert.NotEmpty(scheduler.Started);
			game.LoginInfo.IsLogin = false;
		}

		/// <summary>
		/// Only Clear, ForceChange and Reload are recorded, which are the calls the error policy is
		/// expected to make.
		/// </summary>
		private class RecordingSceneChanger : ISceneChanger
		{
			public readonly List<string> Calls = new List<string>();
			public event Action OnBeforeSceneChange { add { } remove { } }
			public void ClearOnBeforeSceneChangeAction() { Calls.Add("Clear"); }
			public bool IsFadeOut { get { return false; } }
			public bool ChangedSynchronize { get; set; }
			public void Clear() { }
			public bool Back() { return false; }
			public void Change(string sceneName, bool isSceneStack, string screenPrefabName) { }
			public void Change(string sceneName) { }
			public void Change(string sceneName, string screenPrefabName) { }
			public void ChangeSceneAfterPop(string sceneName) { }
			public void ForceChange(string sceneName) { Calls.Add("ForceChange " + sceneName); }
			public void FadeIn() { }
			public void Reload() { Calls.Add("Reload"); }
			public void AdjustScreen() { }
			public void SetStaticState(Stack<string> sceneStack) { }
			public string PrevSceneName { get { return null; } }
		}

		[Fact]
		public void ErrorPolicyPrefersUpdateRestartTransitionReloadRetention()
		{
			var game = GameModel.Current;
			var scenes = new RecordingSceneChanger();
			((IGameModelInitializer)game).SetScene(scenes);
			game.LoginInfo.IsLogin = false;

			var retention = new RpcoderException("RETENTION", "r");
			var reload = new RpcoderException("RELOAD", "l");
			var transition = new RpcoderException("TRANSITION", "t", "Shop");
			var restart = new RpcoderException("RESTART", "s");
			var update = new RpcoderException("UPDATE", "u");

			// With all five types present, only the clear happens. The later calls drop one type
			// at a time in a shuffled order, which shows that rank, not argument position, picks
			// the action: RESTART goes to Title, TRANSITION to its target Shop, RELOAD reloads.
			game.HandleRpcoderException(retention, reload, transition, update, restart);
			Assert.Equal(new[] { "Clear" }, scenes.Calls);

			scenes.Calls.Clear();
			game.HandleRpcoderException(retention, transition, restart, reload);
			Assert.Equal(new[] { "Clear", "ForceChange Title" }, scenes.Calls);

			scenes.Calls.Clear();
			game.HandleRpcoderException(reload, retention, transition);
			Assert.Equal(new[] { "Clear", "ForceChange Shop" }, scenes.Calls);

			scenes.Calls.Clear();
			game.HandleRpcoderException(retention, reload);
			Assert.Equal(new[] { "Clear", "Reload" }, scenes.Calls);

			scenes.Calls.Clear();
			// RETENTION alone makes no scene call at all, not even the clear.
			game.HandleRpcoderException(retention);
			Assert.Empty(scenes.Calls);
		}

		/// <summary>
		/// The tiles loaded around the world's corner stay on the grid: with an even size the last
		/// column is Size - 1 - Size/2.
		/// </summary>
		[Fact]
		public void TheLoadedRangeAtTheWorldsCornerEndsAtTheGridsLastCell()
		{
			var map = new MapData(100, null);
			var loaded = new Solleren.TSS.Models.Range();
			map.MapDetailLoaded += range => loaded = range;

			// Around (49, 49) with 10 tiles, the lower bounds are 49 - 10/2 = 44, and the upper
			// bounds stop at the grid's last cell, 49.
			map.SetLoadedFlag(49, 49, 10);

			Assert.Equal(new[] { 44, 44, 49, 49 }, new[] { loaded.MinX, loaded.MinY, loaded.MaxX, loaded.MaxY });
		}

		/// <summary>
		/// Reloading a region drops the tiles the server no longer sends, in its last row and
		/// column too.
		/// </summary>
		[Fact]
		public void AReloadedRegionDropsTheTilesNoLongerSentUpToItsEdge()
		{
			var map = new MapData(100, null);
			var edge = new MapTile { MapTileX = 2, MapTileY = 2, Village = new SimpleVillage { VillageId = 9 } };
			// The village id lookup finds the tile while the region's load still contains it.
			map.LoadMapTile(new List<IMapTile> { edge }, 0, 0, 5);
			Assert.Same(edge, map.GetByVillageId(9));

			// Reloading the same region with an empty list must remove the edge tile, so the
			// lookup by village id 9 then finds nothing.
			map.LoadMapTile(new List<IMapTile>(), 0, 0, 5);

			Assert.Null(map.GetByVillageId(9));
		}
	}
}
