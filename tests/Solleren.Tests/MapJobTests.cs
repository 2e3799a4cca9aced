using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Start;
using UnityEngine;
using Xunit;

namespace Solleren.Tests
{
	/// <summary>
	/// The map jobs, driven from City as a player does: the world map and its bookmarks, base
	/// captures, dungeon hunts, the war and the strife.
	/// </summary>
	[Collection("Game")]
	public class MapJobTests
	{
		private readonly GameSession _game;

		public MapJobTests(GameSession game)
		{
			_game = game;
		}

		/// <summary>
		/// Job 12: the map around the camera loads from the server; a tile's outline panel takes a
		/// bookmark under the default name, which the server keeps and the client lists.
		/// </summary>
		[Fact]
		public void BookmarkingATileFromItsOutlineSendsItAndListsIt()
		{
			GoTo("Map");
			Assert.Contains(_game.Requests, r => r.Contains("/map/map.php"));
			Assert.Equal(202, ((SimpleVillage)GameModel.Current.WorldMap.MapData[44, 42].Detail.SimpleVillage).VillageId);
			Assert.Equal(2, GameModel.Current.WorldMap.PersonalBookmarks.Count);
			// The world map's side panel is the map's, not the war's.
			Assert.DoesNotContain("title: WarTacticsList", Host.ShownTexts());

			// The side panel's coordinates move the map to (44, 42); the tile at the centre, tapped,
			// opens its outline panel.
			GameSession.MoveMapTo("release positionButtonPrefab(Clone)", 44, 42);
			Assert.Equal("touched 320 568 WorldMapController/button", Host.Execute("touch 320 568 WorldMapController/button"));
			Assert.Equal("tapped bookmarkButton", Host.Execute("tap bookmarkButton"));
			Host.RunFrames(5);
			// A sub-leader chooses the kind of bookmark first, then takes the default name.
			Assert.Contains("description: ChooseBookmarkType", Host.ShownTexts());
			Assert.Equal("tapped bookmarkTypeSelectDialogPrefab(Clone)/bookmarkButton", Host.Execute("tap bookmarkTypeSelectDialogPrefab(Clone)/bookmarkButton"));
			Host.RunFrames(5);
			Assert.Equal("tapped bookmarkNameInputDialogPrefab(Clone)/acceptButton", Host.Execute("tap bookmarkNameInputDialogPrefab(Clone)/acceptButton"));
			Host.RunFrames(20);

			Assert.Contains(_game.Requests, r => r.Contains("/map/set_bookmark.php") && r.Contains("\"map_x\":44") && r.Contains("\"map_y\":42"));
			Assert.Contains(GameModel.Current.WorldMap.PersonalBookmarks, b => b.MapX == 44 && b.MapY == 42);
			LeaveForCity();
		}

		/// <summary>
		/// Job 13: on the map, the side button of the base captures asks the server for the
		/// alliance's list with its notices, and opens the list of targets and the first notice;
		/// the list's filter shows only the matching targets.
		/// </summary>
		[Fact]
		public void BaseCaptureButtonOpensTheTargetListWithItsNotices()
		{
			GoTo("Map");
			Assert.Equal("tapped baseCaptureButtonPrefab(Clone)", Host.Execute("tap baseCaptureButtonPrefab(Clone)"));
			Host.RunFrames(20);

			Assert.Contains(_game.Requests, r => r.Contains("/base_capture/get_base_capture_list.php {\"require_notification\":true"));
			Assert.Contains("spriteText: Bandit Fort (50,50)", Host.ShownTexts());
			Assert.Contains("spriteText: Wolf Den (36,52)", Host.ShownTexts());
			Assert.Contains("spriteText: Bandit Fort is under attack.", Host.ShownTexts());

			// The "not dispatched" filter leaves out the fort a unit is sent to; "all" brings it back.
			Assert.Equal("tapped filterNoDispatchButton", Host.Execute("tap filterNoDispatchButton"));
			Host.RunFrames(20);
			Assert.DoesNotContain("spriteText: Bandit Fort (50,50)", Host.ShownTexts());
			Assert.Contains("spriteText: Wolf Den (36,52)", Host.ShownTexts());
			Assert.Equal("tapped filterShowAllButton", Host.Execute("tap filterShowAllButton"));
			Host.RunFrames(20);
			Assert.Contains("spriteText: Bandit Fort (50,50)", Host.ShownTexts());
			LeaveForCity();
		}

		/// <summary>
		/// Job 13 from the map: a leader registers the NPC fort at (38, 42) from its tile detail, which
		/// then offers the target's information; deleting the target there refreshes the tile detail,
		/// which offers the registration again.
		/// </summary>
		[Fact]
		public void AFortRegisteredFromItsTileDetailAndDeletedRefreshesTheTileDetail()
		{
			GoTo("Map");
			CloseDialogs();
			GameSession.MoveMapTo("release positionButtonPrefab(Clone)", 38, 42);
			Assert.Equal("touched 320 568 WorldMapController/button", Host.Execute("touch 320 568 WorldMapController/button"));
			Assert.Equal("tapped detailButton", Host.Execute("tap detailButton"));
			Assert.Equal("released baseCaptureButton", Host.Execute("release baseCaptureButton"));
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(20);
			Assert.Contains(_game.Requests, r => r.Contains("/base_capture/register_base_capture.php {\"map_pos\":{\"x\":38,\"y\":42}"));
			Assert.Equal("tapped centerButton", Host.Execute("tap centerButton"));
			Assert.Contains("spriteText: BaseCaptureInformationButtonLabel", Host.ShownTexts());

			Assert.Equal("released baseCaptureButton", Host.Execute("release baseCaptureButton"));
			Host.RunFrames(20);
			Assert.Contains("spriteText: Stone Fort (38,42)", Host.ShownTexts());
			Assert.Equal("tapped deleteButton", Host.Execute("tap deleteButton"));
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(20);
			Assert.Contains(_game.Requests, r => r.Contains("/base_capture/delete_base_capture.php {\"base_capture_id\":3"));
			Assert.Contains("spriteText: BaseCaptureRegistButtonLabel", Host.ShownTexts());
			// The map is centred on the home again, as the other tests find it.
			GameSession.MoveMapTo("release positionButtonPrefab(Clone)", 40, 40);
			LeaveForCity();
		}

		/// <summary>
		/// Job 13 from the city: the side list's target detail has no map beside it; deleting the
		/// target there sends its id and raises no exception.
		/// </summary>
		[Fact]
		public void ATargetDeletedFromTheCitysSideListRaisesNoException()
		{
			CloseDialogs();
			var exceptions = new System.Collections.Generic.List<string>();
			Application.RegisterLogCallback((condition, stackTrace, type) => { if (type == LogType.Exception) exceptions.Add(condition); });
			try
			{
				Assert.Equal("tapped baseCaptureButtonPrefab(Clone)", Host.Execute("tap baseCaptureButtonPrefab(Clone)"));
				Host.RunFrames(20);
				CloseDialogs();
				Assert.Equal("tapped targetButton 2", Host.Execute("tap targetButton 2"));
				Host.RunFrames(20);
				Assert.Equal("tapped detailView/deleteButton", Host.Execute("tap detailView/deleteButton"));
				Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
				Host.RunFrames(20);
			}
			finally
			{
				Application.RegisterLogCallback(null);
			}
			Assert.Contains(_game.Requests, r => r.Contains("/base_capture/delete_base_capture.php {\"base_capture_id\":3"));
			Assert.Empty(exceptions);
			Assert.Equal("tapped baseCaptureView/closeButton", Host.Execute("tap baseCaptureView/closeButton"));
		}

		/// <summary>
		/// Job 24: the dungeon screen lists the server's dungeons; choosing one, a hunt time and the
		/// current unit, and accepting, sends the hunt and counts the unit as hunting. The two-hour
		/// hunt is long enough to be cut: the reduce button asks, and the accept sends the cut.
		/// </summary>
		[Fact]
		public void HuntingADungeonSendsTheUnitOut()
		{
			GoTo("Dungeon");
			Host.RunFrames(60);
			Assert.Contains(_game.Requests, r => r.Contains("/dungeon/get_dungeon.php"));
			Assert.Contains("dungeonName: Old Mine", Host.ShownTexts());
			Assert.Contains("growthInfo: CombatPowerGrowthInDungeon 431 434", Host.ShownTexts());

			Assert.Equal("tapped dungeonItemPrefab(Clone)/button", Host.Execute("tap dungeonItemPrefab(Clone)/button"));
			Host.RunFrames(5);
			Assert.Equal("tapped HuntTimeSelectionPanel(Clone)/selectButtons1", Host.Execute("tap HuntTimeSelectionPanel(Clone)/selectButtons1"));
			Host.RunFrames(5);
			Assert.Equal("tapped DungeonUnitSelectionPanel(Clone)/huntButton", Host.Execute("tap DungeonUnitSelectionPanel(Clone)/huntButton"));
			Host.RunFrames(5);
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(20);

			Assert.Contains(_game.Requests, r => r.Contains("/dungeon/hunt.php") && r.Contains("\"dungeon_id\":1,\"unit_id\":1,\"hunt_time_id\":2"));
			Assert.Equal(1, GameModel.Current.Dungeon.HuntingUnitNum);

			Assert.Equal("tapped reduceTimeButton", Host.Execute("tap reduceTimeButton"));
			Host.RunFrames(5);
			Assert.Contains(Host.ShownTexts(), t => t.Contains("ReduceDungeonTimeConfirmMessage"));
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(20);
			Assert.Contains(_game.Requests, r => r.Contains("/dungeon/reduce_time.php"));
			Assert.Contains(Host.ShownTexts(), t => t.Contains("ReduceDungeonTimeSuccessMessage"));
			Assert.Equal(280, GameModel.Current.User.UserPoint.FreeCp);
			LeaveForCity();
		}

		/// <summary>
		/// Job 25: the footer's war button asks the server where to go and opens the war
		/// information with the server's war; the war map button synchronizes the war and opens
		/// the war map, where the enemy camp's dispatch opens the sortie panel from the nearest
		/// war village, whose unit is sent.
		/// </summary>
		[Fact]
		public void WarFromTheFooterShowsTheWarAndDispatchesAUnitOnItsMap()
		{
			var footer = (Footer)UnityEngine.Object.FindObjectOfType(typeof(Footer));
			Assert.Equal("sent OnWarButton", Host.Execute("send " + footer.name + " OnWarButton"));
			Assert.True(Host.RunUntilScene("WarInformation", 600));
			Host.RunFrames(20);
			Assert.Contains(_game.Requests, r => r.Contains("/war/get_transion.php"));
			Assert.Contains(_game.Requests, r => r.Contains("/war/war_info.php"));
			Assert.Contains(Host.ShownTexts(), t => t.StartsWith("warAllianceNameOpponent: Northern League"));

			Assert.Equal("tapped warMapButton", Host.Execute("tap warMapButton"));
			Assert.True(Host.RunUntilScene("WarMap", 600));
			Host.RunFrames(20);
			Assert.Contains(_game.Requests, r => r.Contains("/war/synchronize.php"));
			Assert.Contains(_game.Requests, r => r.Contains("/war/map.php {\"map_x\":10,\"map_y\":10"));
			// The map header polls the war chat and shows its messages.
			Assert.Contains(_game.Requests, r => r.Contains("/war/mapinfo.php"));
			Assert.Contains("Text: Attack the east camp.", Host.ShownTexts());

			// The player moves the map to the enemy camp at (16, 16) and taps it: its outline opens.
			GameSession.MoveMapTo("tap villagePanelButton", 16, 16);
			Assert.Equal("touched 320 568 WarMapController/button", Host.Execute("touch 320 568 WarMapController/button"));
			Assert.Equal("tapped dispatchButton", Host.Execute("tap dispatchButton"));
			Host.RunFrames(20);
			Assert.Equal(403, GameModel.Current.War.MapModel.Village.CurrentVillageId);
			Assert.Equal("tapped sortieButton", Host.Execute("tap sortieButton"));
			Host.RunFrames(5);
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(20);
			Assert.Contains(_game.Requests, r => r.Contains("/war/dispatch_unit.php {\"unit_id\":2,\"move_type\":1504,\"target_x\":16,\"target_y\":16"));
			LeaveForCity();
		}

		/// <summary>
		/// The war map's deck button opens the war deck, whose card button opens the war card
		/// selector: a card dragged from the list into the selected cards is set as the war deck.
		/// </summary>
		[Fact]
		public void TheWarCardSelectorSetsTheCardDraggedIntoTheWarDeck()
		{
			Assert.Equal("sent OnWarButton", Host.Execute("send Footer(Clone) OnWarButton"));
			Assert.True(Host.RunUntilScene("WarInformation", 600));
			Assert.Equal("tapped warMapButton", Host.Execute("tap warMapButton"));
			Assert.True(Host.RunUntilScene("WarMap", 600));
			Host.RunFrames(20);
			Assert.Equal("tapped deckButtonPrefab(Clone)", Host.Execute("tap deckButtonPrefab(Clone)"));
			Assert.True(Host.RunUntilScene("WarDeck", 600));
			Host.RunFrames(20);
			Assert.Equal("tapped warCardSelectButton", Host.Execute("tap warCardSelectButton"));
			Assert.True(Host.RunUntilScene("WarCardSelector", 600));
			Host.RunFrames(20);

			Assert.Equal("dragged cardThumbnailPrefab(Clone)/thumbnailButton 1 to selectedCardsArea", Host.Execute("drag cardThumbnailPrefab(Clone)/thumbnailButton 1 selectedCardsArea"));
			Assert.Equal("tapped finishButton", Host.Execute("tap finishButton"));
			Assert.True(Host.RunUntilScene("WarDeck", 600));
			Assert.Contains(_game.Requests, r => r.Contains("/war/set_deck.php {\"card_ids\":[5006,5002,5003]"));
			LeaveForCity();
		}

		/// <summary>
		/// Job 26: the strife information (where the war information's strife button leads while a
		/// strife is held) shows the server's strife between the teams; its map button synchronizes
		/// the strife and opens the war map on the strife's map, whose deck button opens the running
		/// strife's deck.
		/// </summary>
		[Fact]
		public void StrifeInformationShowsTheStrifeAndOpensItsMap()
		{
			Assert.Equal("sent OnWarButton", Host.Execute("send Footer(Clone) OnWarButton"));
			Assert.True(Host.RunUntilScene("WarInformation", 600));
			Host.RunFrames(20);
			Assert.Equal("tapped strifeButton", Host.Execute("tap strifeButton"));
			Assert.True(Host.RunUntilScene("StrifeInformation", 600));
			Host.RunFrames(20);
			Assert.Contains(_game.Requests, r => r.Contains("/strife/strife_info.php"));
			Assert.True(GameModel.Current.War.IsStrife);
			Assert.Equal(new[] { "Stand-in Team", "Aster Team" }, GameModel.Current.War.AllianceWarList.Select(t => t.AllianceName));
			Assert.Contains(Host.ShownTexts(), t => t.EndsWith(": Aster Team"));

			Assert.Equal("tapped strifeMapButton", Host.Execute("tap strifeMapButton"));
			Assert.True(Host.RunUntilScene("WarMap", 600));
			Host.RunFrames(20);
			Assert.Contains(_game.Requests, r => r.Contains("/strife/synchronize.php"));
			Assert.Contains(_game.Requests, r => r.Contains("/strife/map.php"));
			Assert.Equal("tapped deckButtonPrefab(Clone)", Host.Execute("tap deckButtonPrefab(Clone)"));
			Assert.True(Host.RunUntilScene("WarDeck", 600));
			LeaveForCity();
		}

		/// <summary>
		/// A player at the personal bookmark limit of the master is told so, and no name is asked
		/// and nothing is sent.
		/// </summary>
		[Fact]
		public void BookmarkAtThePersonalLimitIsRefused()
		{
			GoTo("Map");
			CloseDialogs();
			var bookmarks = GameModel.Current.WorldMap.PersonalBookmarks;
			var held = bookmarks.ToList();
			try
			{
				while (bookmarks.Count < GameModel.Current.Master.SmallMasters.Data.BookmarkCountMax)
				{
					bookmarks.Add(new BookmarkMap { BookmarkMapId = 100 + bookmarks.Count, BookmarkMapName = "Mark", MapX = -bookmarks.Count, MapY = 0 });
				}
				int before = _game.Requests.Count;

				GameSession.MoveMapTo("release positionButtonPrefab(Clone)", 40, 40);
				Assert.Equal("touched 320 568 WorldMapController/button", Host.Execute("touch 320 568 WorldMapController/button"));
				Assert.Equal("tapped bookmarkButton", Host.Execute("tap bookmarkButton"));
				Host.RunFrames(5);
				Assert.Equal("tapped bookmarkTypeSelectDialogPrefab(Clone)/bookmarkButton", Host.Execute("tap bookmarkTypeSelectDialogPrefab(Clone)/bookmarkButton"));
				Host.RunFrames(5);

				Assert.Contains(Host.ShownTexts(), t => t.EndsWith("PersonalBookmarkMaxMessage"));
				Assert.Null(GameObject.Find("bookmarkNameInputDialogPrefab(Clone)"));
				Assert.DoesNotContain(_game.Requests.Skip(before), r => r.Contains("/map/set_bookmark.php"));
			}
			finally
			{
				bookmarks.Clear();
				bookmarks.AddRange(held);
				LeaveForCity();
			}
		}

		/// <summary>
		/// Once the strife runs (the server's strife does), the strife information's deck button is
		/// off: it takes no tap and the deck does not open.
		/// </summary>
		[Fact]
		public void StrifeDeckIsClosedWhileTheStrifeRuns()
		{
			// The footer's war button leads to the war information, whose strife button to the strife's.
			Assert.Equal("sent OnWarButton", Host.Execute("send Footer(Clone) OnWarButton"));
			Assert.True(Host.RunUntilScene("WarInformation", 600));
			Assert.Equal("tapped strifeButton", Host.Execute("tap strifeButton"));
			Assert.True(Host.RunUntilScene("StrifeInformation", 600));
			Host.RunFrames(20);
			Assert.Equal(StrifeModel.StrifeStates.InStrife, GameModel.Current.Strife.StrifeState);
			CloseDialogs();

			Assert.Equal("no control strifeDeckButton", Host.Execute("tap strifeDeckButton"));
			Host.RunFrames(20);

			Assert.Equal("scene StrifeInformation", Host.Execute("scene"));
			LeaveForCity();
		}

		/// <summary>
		/// Closes the dialogs the scene left open (as their close buttons do) and goes back to City
		/// with the footer's City button.
		/// </summary>
		private static void LeaveForCity()
		{
			CloseDialogs();
			Assert.Equal("sent OnCityButton", Host.Execute("send Footer(Clone) OnCityButton"));
			Assert.True(Host.RunUntilScene("City", 600));
		}

		/// <summary>
		/// The footer's button of the scene.
		/// </summary>
		private static void GoTo(string scene)
		{
			Assert.Equal("sent On" + scene + "Button", Host.Execute("send Footer(Clone) On" + scene + "Button"));
			Assert.True(Host.RunUntilScene(scene, 600));
			Host.RunFrames(10);
		}

		/// <summary>
		/// Closes the open dialog and those queued behind it.
		/// </summary>
		private static void CloseDialogs()
		{
			for (int i = 0; i < 10; i++)
			{
				Host.RunFrames(3);
				if (GameObject.Find("CommonDialog(Clone)") == null) return;
				GameModel.Current.CloseDialog();
			}
		}
	}
}
