using System.Linq;
using Solleren.TSS.Models;
using Start;
using Xunit;

namespace Solleren.Tests
{
	/// <summary>
	/// Jobs that rest on what the start program's scenes hold, driven as a player does.
	/// </summary>
	[Collection("Game")]
	public class SceneJobTests
	{
		private readonly GameSession _game;

		public SceneJobTests(GameSession game)
		{
			_game = game;
		}

		/// <summary>
		/// Job 8: City's side buttons stay beside the closed panels: the area button switches to
		/// River Village and back home; the action button brings in the facility queue, whose
		/// finish-now asks for the CP (declined: nothing is sent).
		/// </summary>
		[Fact]
		public void CitysSideButtonsSwitchVillagesAndOpenTheFacilityQueue()
		{
			var villages = GameModel.Current.WorldMap.Village;
			foreach (var item in new[] { 2, 1 })
			{
				Assert.Equal("released areaButtonPrefab(Clone)", Host.Execute("release areaButtonPrefab(Clone)"));
				Assert.Equal("tapped moveButton " + item, Host.Execute("tap moveButton " + item));
				Host.RunFrames(60);
				Assert.Equal(item == 2 ? 202 : 201, villages.CurrentVillageId);
			}

			int sent = _game.Requests.Count;
			Assert.Equal("released actionButton", Host.Execute("release actionButton"));
			Assert.Equal("released finishConstructionNowButton", Host.Execute("release finishConstructionNowButton"));
			Assert.Contains(Host.ShownTexts(), t => t.EndsWith("FinishConstructionNowConfirmation Home Village 20"));
			Assert.Equal("tapped leftButton", Host.Execute("tap leftButton"));
			Assert.DoesNotContain(_game.Requests.Skip(sent), r => r.Contains("/facility/"));
		}

		/// <summary>
		/// Job 11: Flame Knight's skill panel takes a stocked skill into its free slot; the feedback's
		/// Close shows the card again, with the added Flame Slash, whose Operate opens the operate
		/// panel (check_skillstock) and stocks it back (reserve_stock_skill). Needs the server's
		/// add_stock_skill reply to hold Flame Knight with the added skill.
		/// </summary>
		[Fact]
		public void TheAddedStockSkillShowsOnTheCardAndItsOperateStocksItBack()
		{
			GoTo("Union");
			try
			{
				Tap("thumbnailButton 4");
				Tap("skillDetailButton");
				Tap("skillBackground/skillDetailItemPrefab(Clone)/button 2");
				Host.RunFrames(20);
				Tap("Mover/skillDetailItemPrefab(Clone)/button 1");
				Tap("confirmButton");
				Host.RunFrames(20);
				Tap("CommonDialog(Clone)/centerButton");
				Assert.Contains("skillName: Flame Slash Lv1", Host.ShownTexts());

				Tap("skillBackground/skillDetailItemPrefab(Clone)/button 2");
				Host.RunFrames(20);
				Assert.Contains(_game.Requests, r => r.StartsWith("POST /api/union/check_skillstock.php {\"card_id\":5001,\"skill_id\":1,"));
				Assert.Contains("title: SkillOperateTitle", Host.ShownTexts());
				Tap("stockButton");
				Tap("CommonDialog(Clone)/rightButton");
				Host.RunFrames(20);
				Assert.Contains(_game.Requests, r => r.StartsWith("POST /api/union/reserve_stock_skill.php {\"card_id\":5001,\"skill_id\":1,"));
			}
			finally
			{
				GameModel.Current.CloseDialog();
				GoTo("City");
			}
		}

		/// <summary>
		/// Job 11 in Second World: Flame Knight's Iron Will (Lv5) breaks its limit with the material
		/// card: skill_limit_break is sent and, once the bar's animation ends, Next shows the result. Needs
		/// Second World's cards and masters with that material.
		/// </summary>
		[Fact]
		public void InSecondWorldASkillLimitBreakShowsItsResult()
		{
			GameSession.InSecondWorld(() =>
			{
				GoTo("Union");
				Drag("cardThumbnailPrefab(Clone)/thumbnailButton 4", "balloonTip");
				Drag("cardThumbnailPrefab(Clone)/thumbnailButton 6", "balloonTip");
				Assert.Equal("released unionButton", Host.Execute("release unionButton"));
				Tap("LimitBreakButton 1");
				Assert.Contains("skillName: Iron Will Lv6", Host.ShownTexts());
				Tap("AcceptButton");
				Host.RunFrames(200);
				Assert.Contains(_game.Requests, r => r.StartsWith("POST /world2/api/union/skill_limit_break.php {\"skill_id\":4,\"base_card_id\":5001,\"material_card_id\":5009,"));
				Tap("nextButton");
				Host.RunFrames(30);
				Assert.Contains("title: UnionResult", Host.ShownTexts());
			});
		}

		/// <summary>
		/// Jobs 8 and 13: River Village's tile detail offers its dispatch, its change to a territory
		/// and its control; the control, accepted, takes the player to River Village's City.
		/// </summary>
		[Fact]
		public void RiverVillagesTileDetailOffersItsActionsAndItsControlOpensItsCity()
		{
			GoTo("Map");
			try
			{
				GameSession.MoveMapTo("release positionButtonPrefab(Clone)", 44, 42);
				Host.RunFrames(20);
				Assert.Equal("touched 320 568 WorldMapController/button", Host.Execute("touch 320 568 WorldMapController/button"));
				Tap("detailButton");
				Host.RunFrames(20);
				var shown = Host.ShownTexts();
				foreach (var action in new[] { "Dispatch", "VillageToTerritory", "ThisVillageControl" })
				{
					Assert.Contains("spriteText: " + action, shown);
				}

				Assert.Equal("released controllVillageButton/_button", Host.Execute("release controllVillageButton/_button"));
				Tap("rightButton");
				Assert.True(Host.RunUntilScene("City", 600));
				Assert.Equal(202, GameModel.Current.WorldMap.Village.CurrentVillageId);
				Assert.Equal("released areaButtonPrefab(Clone)", Host.Execute("release areaButtonPrefab(Clone)"));
				Tap("moveButton 1");
				Host.RunFrames(60);
			}
			finally
			{
				GameModel.Current.CloseDialog();
				GoTo("City");
			}
		}

		/// <summary>
		/// Job 25: the war map's side buttons stay beside the closed panels: the tactics list gives
		/// way to the area button's village list and the attack button's battle queue, and the
		/// tactics button brings it back.
		/// </summary>
		[Fact]
		public void TheWarMapsSideButtonsStayWhenTheirPanelsClose()
		{
			GoTo("War", "WarInformation");
			try
			{
				Tap("warMapButton");
				Assert.True(Host.RunUntilScene("WarMap", 600));
				Host.RunFrames(60);
				Tap("tacticsButtonPrefab(Clone)");
				Assert.Contains("nameText: Fortify", Host.ShownTexts());
				Tap("areaButtonPrefab(Clone)");
				Assert.DoesNotContain("title: WarTacticsList", Host.ShownTexts());
				Tap("attackButtonPrefab(Clone)");
				Tap("tacticsButtonPrefab(Clone)");
				Assert.Contains("title: WarTacticsList", Host.ShownTexts());
			}
			finally
			{
				GoTo("City");
			}
		}

		/// <summary>
		/// Job 16 in Second World: a new player without a birthdate opens ChargeCP on the age panel,
		/// whose year and month lists pick 1990 and May: Confirm sends set_birthdate. Needs Second
		/// World's registration reply without a birthdate.
		/// </summary>
		[Fact]
		public void InSecondWorldANewPlayersBirthdateIsPickedOnTheAgePanel()
		{
			GameSession.InSecondWorld(() =>
			{
				GoTo("Shop");
				Tap("purchaseCPButton");
				Assert.True(Host.RunUntilScene("ChargeCP", 600));
				Host.RunFrames(30);
				Assert.Equal("scrolled selectScrollPrefab(Clone) 1 to 88", Host.Execute("scroll selectScrollPrefab(Clone) 1 88"));
				Assert.Equal("scrolled selectScrollPrefab(Clone) 2 to 6", Host.Execute("scroll selectScrollPrefab(Clone) 2 6"));
				Tap("acceptButton");
				Tap("CommonDialog(Clone)/rightButton");
				Host.RunFrames(30);
				Assert.Contains(_game.Requests, r => r.StartsWith("POST /world2/api/charge/set_birthdate.php {\"birthdate\":\"1990-05\""));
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

		private static void Tap(string objectName)
		{
			Assert.Equal("tapped " + objectName, Host.Execute("tap " + objectName));
		}

		private static void Drag(string name, string target)
		{
			Assert.Equal("dragged " + name + " to " + target, Host.Execute("drag " + name + " " + target));
		}
	}
}
