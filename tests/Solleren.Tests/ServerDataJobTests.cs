using System;
using System.Linq;
using Solleren.TSS.Models;
using Start;
using UnityEngine;
using Xunit;
using static Solleren.Tests.GameSession;

namespace Solleren.Tests
{
	/// <summary>
	/// Jobs that the server's replies let through: the skill stock, the map's bookmarks and empty
	/// tiles, and the second world's strife entry and collabo lot.
	/// </summary>
	[Collection("Game")]
	public class ServerDataJobTests
	{
		private readonly GameSession _game;

		public ServerDataJobTests(GameSession game)
		{
			_game = game;
		}

		/// <summary>
		/// Job 11: Flame Knight, whose one skill is passive, takes a stocked active skill into its
		/// free slot: the stock's confirm sends add_stock_skill.
		/// </summary>
		[Fact]
		public void AStockedSkillIsAddedToACardWithAFreeSlot()
		{
			GoTo("Union");
			try
			{
				Tap("thumbnailButton 4");
				Tap("skillOutlinePrefab(Clone)/button 2");
				Host.RunFrames(20);
				Tap("skillDetailItemPrefab(Clone)/button 1");
				Assert.Contains("characterName: Flame Knight", Host.ShownTexts());
				Tap("confirmButton");
				Host.RunFrames(20);

				Assert.Contains(_game.Requests, r => r.StartsWith("POST /api/union/add_stock_skill.php {\"card_id\":5001,\"stock_id\":1,"));
			}
			finally
			{
				GameModel.Current.CloseDialog();
				GoTo("City");
			}
		}

		/// <summary>
		/// Job 12: the bookmark list deletes a personal bookmark (delete_bookmark), which is gone from
		/// the list; the tile (41,41), which holds no village, opens its detail.
		/// </summary>
		[Fact]
		public void APersonalBookmarkIsDeletedAndAnEmptyTileShowsItsDetail()
		{
			GoTo("Map");
			var held = GameModel.Current.WorldMap.PersonalBookmarks.ToList();
			try
			{
				Assert.Equal("released positionButtonPrefab(Clone)", Host.Execute("release positionButtonPrefab(Clone)"));
				Tap("openBookmarkButton");
				Host.RunFrames(10);
				Tap("deleteButton 3");
				Tap("rightButton");
				Host.RunFrames(20);
				Assert.Contains(_game.Requests, r => r.StartsWith("POST /api/map/delete_bookmark.php {\"bookmark_map_id\":3,"));
				Tap("centerButton");
				Assert.DoesNotContain(GameModel.Current.WorldMap.PersonalBookmarks, b => b.BookmarkMapId == 3);
				Tap("closeButton");

				Assert.Equal("released positionButtonPrefab(Clone)", Host.Execute("release positionButtonPrefab(Clone)"));
				Assert.Equal("typed inputTextX", Host.Execute("type inputTextX 41"));
				Assert.Equal("typed inputTextY", Host.Execute("type inputTextY 41"));
				Tap("moveAxisButton");
				Host.RunFrames(20);
				Assert.Equal("touched 320 568 WorldMapController/button", Host.Execute("touch 320 568 WorldMapController/button"));
				Tap("detailButton");
				Host.RunFrames(10);
				Assert.Contains("title: VillageName:(41,41)", Host.ShownTexts());
			}
			finally
			{
				GameModel.Current.WorldMap.PersonalBookmarks.Clear();
				GameModel.Current.WorldMap.PersonalBookmarks.AddRange(held);
				GoTo("City");
			}
		}

		/// <summary>
		/// Job 26 in Second World, whose strife waits for entries: the entry registers the chosen
		/// appointment (strife_register), and the strife card selector sets the card dragged in as
		/// the strife deck.
		/// </summary>
		[Fact]
		public void InSecondWorldTheStrifeTakesAnEntryAndItsDeck()
		{
			InSecondWorld(() =>
			{
				GoTo("War", "WarInformation");
				Tap("strifeButton");
				Assert.True(Host.RunUntilScene("StrifeInformation", 600));
				Host.RunFrames(20);
				Assert.Contains(_game.Requests, r => r.StartsWith("POST /world2/api/strife/strife_info.php"));
				Assert.Equal(StrifeModel.StrifeStates.BeforeEntry, GameModel.Current.Strife.StrifeState);
				Tap("entryButtonPrefab(Clone)");
				Tap("entryAppointmentButton 2");
				Tap("rightButton");
				Host.RunFrames(20);
				Assert.Contains(_game.Requests, r => r.StartsWith("POST /world2/api/strife/strife_register.php {\"war_match_id\":2,"));
				Assert.Equal(StrifeModel.StrifeStates.InEntry, GameModel.Current.Strife.StrifeState);
				Tap("centerButton");

				Tap("strifeDeckButton");
				Assert.True(Host.RunUntilScene("WarCardSelector", 600));
				Host.RunFrames(30);
				Assert.Equal("dragged cardThumbnailPrefab(Clone)/thumbnailButton 3 to selectedCardsArea", Host.Execute("drag cardThumbnailPrefab(Clone)/thumbnailButton 3 selectedCardsArea"));
				Tap("finishButton");
				Assert.True(Host.RunUntilScene("StrifeInformation", 600));
				Assert.Contains(_game.Requests, r => r.StartsWith("POST /world2/api/strife/set_deck.php {\"card_ids\":[5004,5002,5003]"));
			});
		}

		/// <summary>
		/// Job 14 in Second World, whose lots are the box and the collabo lot: the lot page's second
		/// banner opens the collabo lot, whose draw asks and sends it.
		/// </summary>
		[Fact]
		public void InSecondWorldTheCollaboLotIsDrawnFromItsBanner()
		{
			InSecondWorld(() =>
			{
				GoTo("Lot");
				Host.RunFrames(20);
				Tap("bottomBanner/button/button");
				Assert.Contains("titleText: Title_CollaboLot", Host.ShownTexts());
				Tap("cpLotView/drawButton");
				Tap("CommonDialog(Clone)/rightButton");
				Host.RunFrames(30);
				Assert.Contains(_game.Requests, r => r.StartsWith("POST /world2/api/lot/draw.php {\"lot_type\":8,"));
				Assert.Contains("Title: CollaboLotResult", Host.ShownTexts());
			});
		}

		/// <summary>
		/// Registers in Second World from the world list as job 4 does (Title, the list swiped to it,
		/// the goddess's speech, a name), runs the steps there and goes back to the home world
		/// through WorldSwitching.
		/// </summary>
		private static void InSecondWorld(Action steps)
		{
			ToWorldList();
			Assert.Equal("scrolled listView to 2", Host.Execute("scroll listView 2"));
			Tap("registButton");
			Assert.True(Host.RunUntilScene("UserRegistration", 600));
			Host.RunFrames(10);
			Tap("tapButton");
			Host.RunFrames(5);
			Tap("tapButton");
			Host.RunFrames(5);
			Assert.Equal("typed userNameField", Host.Execute("type userNameField Newcomer"));
			Tap("userNameEntryView/decideButton");
			Host.RunFrames(5);
			Tap("rightButton");
			Assert.True(Host.RunUntilScene("City", 1500));
			try
			{
				steps();
			}
			finally
			{
				GameModel.Current.CloseDialog();
				SwitchWorld("Stand-in World");
			}
		}

		/// <summary>
		/// The footer's button of the scene (named by the scene unless given).
		/// </summary>
		private static void GoTo(string button, string scene = null)
		{
			Assert.Equal("sent On" + button + "Button", Host.Execute("send Footer(Clone) On" + button + "Button"));
			Assert.True(Host.RunUntilScene(scene ?? button, 1500));
			Host.RunFrames(10);
		}

		private static void Tap(string objectName)
		{
			Assert.Equal("tapped " + objectName, Host.Execute("tap " + objectName));
		}
	}
}
