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
	/// tiles, units on their way, a village turned into a territory, a transfer world, and the
	/// second world's strife entry, collabo lot and removed territories.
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
				// The reply's Flame Knight holds the stock's Flame Slash beside Iron Will.
				Assert.Equal(new[] { 4, 1 }, GameModel.Current.Card.Cards.GetCardAndMaster(5001).Card.Skill.Select(k => k.SkillId));
			}
			finally
			{
				GameModel.Current.CloseDialog();
				GoTo("City");
				Resynchronize();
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

				MoveMapTo("release positionButtonPrefab(Clone)", 41, 41);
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
				// Second World holds seven cards (its own, with a skill limit break material): 5004 is the fourth.
				Assert.Equal("dragged cardThumbnailPrefab(Clone)/thumbnailButton 4 to selectedCardsArea", Host.Execute("drag cardThumbnailPrefab(Clone)/thumbnailButton 4 selectedCardsArea"));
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
		/// Job 12: in the sortie panel River Village's reinforcement staying elsewhere (unit 3) is
		/// called back (reinforce_return); its unit on the way (unit 2) is cancelled (cancel.php), shown
		/// returning, and brought back at once (immediate_return of the return queue), which
		/// synchronizes.
		/// </summary>
		[Fact]
		public void UnitsOnTheirWayAreCalledBackAndReturnedAtOnce()
		{
			GoTo("Map");
			try
			{
				MoveMapTo("release positionButtonPrefab(Clone)", 42, 41);
				Host.RunFrames(20);
				Assert.Equal("touched 320 568 WorldMapController/button", Host.Execute("touch 320 568 WorldMapController/button"));
				Tap("dispatchButton");
				Host.RunFrames(20);
				Tap("villageListButton(Clone)/radioButtonPrefab(Clone) 2");
				Host.RunFrames(20);

				Tap("tabList1");
				Tap("operationButton");
				Assert.Contains(Host.ShownTexts(), t => t.Contains("UnitReturnConfirmMessage"));
				Tap("rightButton");
				Host.RunFrames(20);
				Assert.Contains(_game.Requests, r => r.StartsWith("POST /api/battle/reinforce_return.php {\"unit_id\":3,"));
				Assert.Equal((int)UnitSet.MoveType.UnitReturn, GameModel.Current.Card.Units.GetById(3).MoveType);
				CloseDungeonGuide();

				Tap("tabList0");
				Tap("operationButton");
				Tap("rightButton");
				Host.RunFrames(20);
				Assert.Contains(_game.Requests, r => r.StartsWith("POST /api/battle/cancel.php {\"queue_id\":7001,"));
				CloseDungeonGuide();
				Assert.Contains("spriteText: ReturnTroopsNow", Host.ShownTexts());
				Tap("purchaseOperationButton");
				Host.RunFrames(10);
				Tap("rightButton");
				Host.RunFrames(40);
				Assert.Contains(_game.Requests, r => r.StartsWith("POST /api/battle/immediate_return.php {\"queue_id\":7003,"));
				Assert.Contains(Host.ShownTexts(), t => t.Contains("ReturnTroopsNowSuccess"));
			}
			finally
			{
				GameModel.Current.CloseDialog();
				GoTo("City");
			}
		}

		/// <summary>
		/// Job 8: in City, River Village's Castle changes the village back into a territory
		/// (village_to_territory for 202), which the village list shows under way.
		/// </summary>
		[Fact]
		public void RiverVillagesCastleTurnsTheVillageIntoATerritory()
		{
			try
			{
				Assert.Equal("released areaButtonPrefab(Clone)", Host.Execute("release areaButtonPrefab(Clone)"));
				Tap("moveButton 2");
				Host.RunFrames(60);
				Assert.Equal("released Facility(Clone)/button 1", Host.Execute("release Facility(Clone)/button 1"));
				Assert.Equal("released FacilityDetailButton", Host.Execute("release FacilityDetailButton"));
				Assert.Equal("released destructionButton", Host.Execute("release destructionButton"));
				Tap("CommonDialog(Clone)/rightButton");
				Host.RunFrames(30);
				Assert.Contains(_game.Requests, r => r.StartsWith("POST /api/village/village_to_territory.php {\"village_id\":202,"));

				Assert.Equal("released areaButtonPrefab(Clone)", Host.Execute("release areaButtonPrefab(Clone)"));
				var texts = Host.ShownTexts().ToList();
				Assert.StartsWith("queueText: [#E495FF]DuringVillageToTerritory", texts[texts.IndexOf("cityText: River Village(44,42)") + 1]);
				Tap("moveButton 1");
				Host.RunFrames(60);
			}
			finally
			{
				GameModel.Current.CloseDialog();
				Resynchronize();
			}
		}

		/// <summary>
		/// Job 3: the world list's transfer world opens the transfer code panel; the code is checked
		/// (check_elnotix_transfer_code) and the registration sends it with the old account's owner
		/// id, into that world's City.
		/// </summary>
		[Fact]
		public void ATransferWorldRegistersWithTheCheckedTransferCode()
		{
			ToWorldList();
			Assert.Equal("scrolled listView to 4", Host.Execute("scroll listView 4"));
			Assert.Contains("worldName: Transfer World", Host.ShownTexts());
			Tap("registButton");
			Assert.True(Host.RunUntilScene("UserRegistration", 600));
			Host.RunFrames(10);
			foreach (var field in new[] { "transferCode1 ABCD", "transferCode2 EFGH", "transferCode3 IJKL", "transferCode4 MNOP" })
			{
				Assert.Equal("typed " + field.Split(' ')[0], Host.Execute("type " + field));
			}
			Tap("transferCodeView/decideButton");
			Host.RunFrames(20);
			Assert.Contains(_game.Requests, r => r.Contains("/startup/check_elnotix_transfer_code.php {\"first_owner_id\":\"1001\",\"elnotix_transfer_code\":\"ABCDEFGHIJKLMNOP\"}"));
			Tap("rightButton");
			Host.RunFrames(10);
			Assert.Equal("typed userNameField", Host.Execute("type userNameField Newcomer"));
			Tap("userNameEntryView/decideButton");
			Host.RunFrames(5);
			Tap("rightButton");
			Assert.True(Host.RunUntilScene("City", 1500));
			Assert.Contains(_game.Requests, r => r.Contains("/startup/regist.php") && r.Contains("\"world_id\":5,") && r.Contains("\"elnotix_transfer_code\":\"ABCDEFGHIJKLMNOP\""));
			Assert.Equal(5, GameModel.Current.World.WorldId);
			SwitchWorld("Stand-in World");
		}

		/// <summary>
		/// Job 31 in Second World, whose news says territories were removed by an alliance post: the
		/// news poll asks for them (get_operated_territory_info) and shows the removing list, then the
		/// removed one.
		/// </summary>
		[Fact]
		public void InSecondWorldTheNewsShowsTheTerritoriesRemovedByAnAlliancePost()
		{
			InSecondWorld(() =>
			{
				CloseDungeonGuide();
				// The reload time the server gave has come.
				GameModel.Current.User.NextUpdateNewInfoTime = GameModel.Current.Now;
				Host.RunFrames(60);
				Assert.Contains(_game.Requests, r => r.StartsWith("POST /world2/api/facility/get_operated_territory_info.php"));
				Assert.Contains("spriteText: [#24162A]AlliancePostNotificationRemovingTerritory", Host.ShownTexts());
				Assert.Contains(Host.ShownTexts(), t => t.Contains("East Field\nWest Field"));
				Tap("CommonDialog(Clone)/leftButton");
				Host.RunFrames(5);
				Assert.Contains("spriteText: [#24162A]AlliancePostNotificationRemovedTerritory", Host.ShownTexts());
				Assert.Contains(Host.ShownTexts(), t => t.Contains("Old Field\nFar Field"));
			});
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

		/// <summary>
		/// The app goes to the background and comes back: the game synchronizes, and the server's
		/// cards, units and queues are the game's again.
		/// </summary>
		private static void Resynchronize()
		{
			Assert.Equal("paused", Host.Execute("pause"));
			Assert.Equal("resumed", Host.Execute("resume"));
			Host.RunFrames(20);
		}

		/// <summary>
		/// Closes the dungeon's guide, which City and a change of the battle queue open while a unit
		/// is free to hunt.
		/// </summary>
		private static void CloseDungeonGuide()
		{
			if (Host.ShownTexts().Any(t => t.EndsWith("GuideAcceptDungeon"))) Tap("CommonDialog(Clone)/leftButton");
		}

		private static void Tap(string objectName)
		{
			Assert.Equal("tapped " + objectName, Host.Execute("tap " + objectName));
		}
	}
}
