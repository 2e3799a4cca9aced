using System.Linq;
using System.Reflection;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Start;
using UnityEngine;
using Xunit;

namespace Solleren.Tests
{
	/// <summary>
	/// The city, troop, deck and union jobs, driven from City as a player does.
	/// </summary>
	[Collection("Game")]
	public class CityJobTests
	{
		private readonly GameSession _game;

		public CityJobTests(GameSession game)
		{
			_game = game;
		}

		/// <summary>
		/// Job 8: an empty plot of River Village opens the construction menu; Private House opens its
		/// detail; the build button asks, and the accept sends the build and queues the work.
		/// </summary>
		[Fact]
		public void BuildingFromTheConstructionMenuQueuesTheFacility()
		{
			var villages = GameModel.Current.WorldMap.Village;
			villages.CurrentVillageId = 202;
			try
			{
				Host.RunFrames(2);
				Release(GameSession.NameOf(Plot(5)));
				Release(GameSession.NameOf(MenuItem(207).transform.FindChild(CityController.UI_NAME_FACILITY_CONSTRUCTION_BUTTON).gameObject));
				Assert.Contains("title: Private House - Lv.1", Host.ShownTexts());
				Release("constructionButton");
				Tap("rightButton");
				Until(() => GameModel.Current.City.FacilityQueue.CheckBuilding(202, 5));

				Assert.Contains(_game.Requests, r => r.Contains("/facility/build.php") && r.Contains("\"village_id\":202") && r.Contains("\"panel_id\":5") && r.Contains("\"facility_id\":207"));
				Assert.True(GameModel.Current.City.FacilityQueue.CheckBuilding(202, 5));
				Assert.Equal(5100, GameModel.Current.City.ResourceStatus.CurrentResource.Money);
			}
			finally
			{
				// The server stand-in forgets the work: so does the client, for the tests that follow.
				GameModel.Current.City.FacilityQueue.Remove(7102);
				villages.CurrentVillageId = 201;
				Host.RunFrames(2);
			}
		}

		/// <summary>
		/// Job 9: in Deck, a card of the home unit opens its detail; its troop button opens the
		/// production panel, whose confirm asks, and the accept trains one servant and spends its
		/// mana.
		/// </summary>
		[Fact]
		public void TrainingTroopsFromTheCardDetailQueuesThem()
		{
			GoTo("Deck");
			try
			{
				var manaBefore = GameModel.Current.City.ResourceStatus.CurrentResource.Mana;
				TapCard(5002);
				Release("troopButton");
				Tap("productionButton");
				Tap("rightButton");
				Until(() => GameModel.Current.Card.TroopQueue.CheckTraining(5002));

				Assert.Contains(_game.Requests, r => r.Contains("/card/train_troop.php") && r.Contains("\"card_id\":5002") && r.Contains("\"train_count\":1"));
				Assert.True(GameModel.Current.Card.TroopQueue.CheckTraining(5002));
				Assert.True(GameModel.Current.City.ResourceStatus.CurrentResource.Mana < manaBefore);
			}
			finally
			{
				GameModel.Current.Card.TroopQueue.Remove(7203);
				BackToCity();
			}
		}

		/// <summary>
		/// The free build queue holds one work a village: the home village is building already, so
		/// its plot's construction goes through the paid extra queue (its price on the button), which
		/// asks for the CP; declined, nothing is sent.
		/// </summary>
		[Fact]
		public void ASecondBuildInABusyVillageTakesThePaidQueueAndAsksForItsCp()
		{
			var sent = _game.Requests.Count;
			Release(GameSession.NameOf(Plot(8)));
			Release(GameSession.NameOf(MenuItem(209).transform.FindChild(CityController.UI_NAME_FACILITY_CONSTRUCTION_BUTTON).gameObject));
			Assert.True(GameObject.Find("constructionButton").GetComponent<UIButton>().IsHidden());
			Assert.Contains("spriteText: PrepareExtensionFacility\n100CP", Host.ShownTexts());
			Release("chargeConstructionButton");

			Assert.Contains(Host.ShownTexts(), s => s.EndsWith("ChargeBuildFacilityConfirmation Storehouse 100"));
			Tap("leftButton");
			Assert.DoesNotContain(_game.Requests.Skip(sent), r => r.Contains("/facility/"));
		}

		/// <summary>
		/// A card whose unit is out (River Village's unit is marching) neither trains servants nor
		/// sells: each refusal tells why, and nothing is sent.
		/// </summary>
		[Fact]
		public void ACardWhoseUnitIsOutNeitherTrainsNorSells()
		{
			var sent = _game.Requests.Count;
			GoTo("Deck");
			try
			{
				TapCard(5004);
				Release("troopButton");
				Assert.Contains(Host.ShownTexts(), s => s.EndsWith("TroopProductErrorMessage"));
				Tap("centerButton");
				Tap("sellCardButton");
				Assert.Contains(Host.ShownTexts(), s => s.EndsWith("SellCardErrorMessage"));
				Tap("centerButton");

				Assert.DoesNotContain(_game.Requests.Skip(sent), r => r.Contains("/card/"));
				Assert.NotNull(GameModel.Current.Card.Cards.GetById(5004));
			}
			finally
			{
				BackToCity();
			}
		}

		/// <summary>
		/// Deck's cost-up button opens the cost-up dialog, which offers the first slot not yet
		/// bought at the master's short and long prices.
		/// </summary>
		[Fact]
		public void DeckCostUpOffersTheFirstOpenSlot()
		{
			GoTo("Deck");
			try
			{
				Tap("costUpButton");
				var texts = Host.ShownTexts();
				Assert.Contains("CostText: 1:Deck Cost Up (short)", texts);
				Assert.Contains("CostDateText: InvalidAddCost", texts);
				Assert.Equal("PurchaseChargeItem 7 50", GameObject.Find("CostShortButton").GetComponent<UIButton>().Text);
				Assert.True(GameObject.Find("CostLongButton").GetComponent<UIButton>().controlIsEnabled);
			}
			finally
			{
				BackToCity();
			}
		}

		/// <summary>
		/// Job 11: in Deck, the empty skill slot of a card at home offers the skill stock: its button
		/// fetches the stock and opens the "add to union" panel with the stocked skills listed.
		/// </summary>
		[Fact]
		public void TheSkillStockButtonOpensTheAddToUnionPanelWithItsList()
		{
			GoTo("Deck");
			try
			{
				TapCard(5002);
				// The first skill slot's Detail lists the candidates to add.
				Tap("skillOutlinePrefab(Clone)/button 1");
				Assert.Contains("title: SkillDetail", Host.ShownTexts());
				var sent = _game.Requests.Count;
				// The second skill slot is the card's empty one.
				Assert.Contains("spriteText: SkillStockUnionAdd", Host.ShownTexts());
				Tap("skillOutlinePrefab(Clone)/button 2");
				Host.RunFrames(30);

				Assert.Contains(_game.Requests.Skip(sent), r => r.Contains("/union/get_stock_skill.php"));
				Assert.Contains("skillsInStocksText: SkillsInStock 2", Host.ShownTexts());
				Assert.Contains("TopLabel: Flame Slash Lv1", Host.ShownTexts());
				Assert.Contains("TopLabel: Wind Arrow Lv1", Host.ShownTexts());
			}
			finally
			{
				BackToCity();
			}
		}

		/// <summary>
		/// Job 7: a tutorial key quest the quest page hands over (hook key_quest_data) shows its
		/// guides on the panels the map makes when they are first needed: the troop dispatch quest's
		/// step beside the touched tile's outline panel, and the sortie panel's arrow, which follows
		/// the sortie model while the dispatch dialog is open.
		/// </summary>
		[Fact]
		public void ATutorialKeyQuestFromTheQuestPageShowsItsGuidesOnTheMapsPanels()
		{
			var keyQuest = GameModel.Current.User.KeyQuest;
			Assert.Null(GameObject.Find("TutorialGuide"));
			try
			{
				GoTo("Quest");
				Assert.Equal("sent StandInNavigate", Host.Execute("send UniWebviewObject StandInNavigate http://localhost/quest/index.php?key_quest_data={\"quest_id\":5,\"is_complete\":false}"));
				GoTo("Map");
				// River Village at (44, 42), from Home Village: the home tile takes no sortie (a village's own).
				Assert.Equal("released positionButtonPrefab(Clone)", Host.Execute("release positionButtonPrefab(Clone)"));
				Host.Execute("type inputTextX 44");
				Host.Execute("type inputTextY 42");
				Tap("moveAxisButton");
				Assert.Equal("touched 320 568 WorldMapController/button", Host.Execute("touch 320 568 WorldMapController/button"));
				// The tile's step stands beside the outline panel (the map's own balloon at y 120).
				Assert.Contains(GameObject.Find("TutorialGuideController").transform.Cast<Transform>(), guide => guide.position.y == 137f);

				Tap("dispatchButton");
				Host.RunFrames(20);
				// Untouched, the panel shows the status of the unit it opens on (River Village's, 60 destroyed).
				Assert.Contains("Value: 60", Host.ShownTexts());
				Tap("radioButtonPrefab(Clone) 1");
				Tap("sortieButton");
				Assert.True(GameObject.Find("SortieController/tutorialController/TutorialGuide/arrow").activeSelf);
				Tap("leftButton");
				Assert.Null(GameObject.Find("SortieController/tutorialController/TutorialGuide"));
			}
			finally
			{
				GameModel.Current.User.KeyQuest = keyQuest;
				BackToCity();
			}
		}

		/// <summary>
		/// Runs frames until the server's reply has done its work (or 600 frames have passed).
		/// </summary>
		private static void Until(System.Func<bool> done)
		{
			for (int i = 0; i < 600 && !done(); i++)
			{
				Host.RunFrames(1);
			}
		}

		private static void Tap(string objectName)
		{
			Assert.Equal("tapped " + objectName, Host.Execute("tap " + objectName));
		}

		private static void TapCard(int cardId)
		{
			Tap(GameSession.NameOf(ListCard(cardId)));
		}

		/// <summary>
		/// The footer's City button.
		/// </summary>
		private static void BackToCity()
		{
			Assert.Equal("sent OnCityButton", Host.Execute("send Footer(Clone) OnCityButton"));
			Assert.True(Host.RunUntilScene("City", 1500));
		}

		/// <summary>
		/// Job 10: in Deck, the home unit's back card is dragged off the deck and Done saves the unit
		/// without it.
		/// </summary>
		[Fact]
		public void DraggingACardOffTheUnitAndDoneSavesTheUnit()
		{
			GoTo("Deck");
			try
			{
				var unitView = (DeckUnitView)Object.FindObjectOfType(typeof(DeckUnitView));
				var slot = unitView.deckStruct[2];
				Assert.Equal(5003, slot.gameObject.GetComponent<CardThumbnailView>().CardId);
				Assert.Contains("Value: [#675B6B]1326", Host.ShownTexts());
				// The finger carries the card off the deck, into the card list.
				Drag(GameSession.NameOf(slot.button.gameObject), "cardListViewGameObject");
				Assert.Null(slot.gameObject);
				Assert.Contains("Value: [#675B6B]873", Host.ShownTexts());
				Tap("exitButton");
				Until(() => GameModel.Current.Card.Units.GetById(1).BackCardId == null && Start.Host.Execute("scene") == "scene City");

				Assert.Contains(_game.Requests, r => r.Contains("/unit/set.php") && r.Contains("\"unit_id\":1") && r.Contains("[5001,5002,null]"));
				Assert.Equal(new int?[] { 5001, 5002, null }, GameModel.Current.Card.Units.GetById(1).CardIds);
			}
			finally
			{
				// The server stand-in keeps its unit: so does the client, for the tests that follow.
				GameModel.Current.Card.Units.GetById(1).CardIds = new int?[] { 5001, 5002, 5003 };
				BackToCity();
			}
		}

		/// <summary>
		/// Job 11: in Union, card 5002 is dragged onto the base slot and card 5003 onto the material
		/// slot; the union button opens the union window, whose union (past its warnings) runs the
		/// level up: the base card comes back united and the material is gone, from its unit too.
		/// </summary>
		[Fact]
		public void UnitingTwoCardsLevelsUpTheBaseAndUsesUpTheMaterial()
		{
			GoTo("Union");
			try
			{
				// Each card goes where the navigation balloon's tip points: the base slot, then
				// the material slot.
				Drag(GameSession.NameOf(ListCard(5002)), "balloonTip");
				Drag(GameSession.NameOf(ListCard(5003)), "balloonTip");
				Release("unionDeckView/unionButton");
				var window = (GeneralUnionWindow)Object.FindObjectOfType(typeof(GeneralUnionWindow));
				Tap(GameSession.NameOf(window.transform.FindChild("unionButton").gameObject));
				// The warnings (a super rare material, its servants) are accepted one by one.
				for (int i = 0; i < 5 && Host.Execute("tap acceptButton") == "tapped acceptButton"; i++)
				{
					Host.RunFrames(5);
				}
				Until(() => GameModel.Current.Card.Cards.GetById(5003) == null);

				Assert.Contains(_game.Requests, r => r.Contains("/union/levelup.php") && r.Contains("5002") && r.Contains("[5003]"));
				Assert.Equal(1, GameModel.Current.Card.Cards.GetById(5002).UnionCount);
				Assert.Null(GameModel.Current.Card.Cards.GetById(5003));
				Assert.Equal(new int?[] { 5001, 5002, null }, GameModel.Current.Card.Units.GetById(1).CardIds);
			}
			finally
			{
				BackToCity();
				// The server still holds the material: the card list is loaded again and the home
				// unit given back its back card, for the tests that follow.
				GameModel.Current.Card.Cards.Invalidate();
				GameModel.Current.StartTask(new Solleren.IteratorTasks.Task(GameModel.Current.Card.Cards.LoadIfInvalid()));
				Host.RunFrames(20);
				GameModel.Current.Card.Units.GetById(1).CardIds = new int?[] { 5001, 5002, 5003 };
			}
		}

		/// <summary>
		/// A union needs a base card: the union button with none set says so and sends nothing.
		/// </summary>
		[Fact]
		public void AUnionWithoutABaseCardIsRefused()
		{
			var sent = _game.Requests.Count;
			GoTo("Union");
			try
			{
				Release("unionDeckView/unionButton");
				Assert.Contains(Host.ShownTexts(), s => s.EndsWith("UnionCardNotSetWarningMessage"));
				Tap("centerButton");
				Assert.DoesNotContain(_game.Requests.Skip(sent), r => r.Contains("/union/"));
			}
			finally
			{
				BackToCity();
			}
		}

		/// <summary>
		/// The button of the list's thumbnail of the card.
		/// </summary>
		private static GameObject ListCard(int cardId)
		{
			return Object.FindObjectsOfType(typeof(CardThumbnailView)).Cast<CardThumbnailView>()
				.First(v => v.CardId == cardId && v.gameObject.activeInHierarchy && v.transform.FindChild("thumbnailButton") != null)
				.transform.FindChild("thumbnailButton").gameObject;
		}

		/// <summary>
		/// The footer's button of the scene.
		/// </summary>
		private static void GoTo(string scene)
		{
			Assert.Equal("sent On" + scene + "Button", Host.Execute("send Footer(Clone) On" + scene + "Button"));
			Assert.True(Host.RunUntilScene(scene, 1500));
			Host.RunFrames(10);
		}

		/// <summary>
		/// The button of the village panel's plot of that number.
		/// </summary>
		private static GameObject Plot(int panelId)
		{
			var plot = Object.FindObjectsOfType(typeof(FacilityView)).Cast<FacilityView>().Single(v => v.PanelId == panelId && v.gameObject.activeInHierarchy);
			return plot.transform.FindChild("button").gameObject;
		}

		private static UIListItemContainer MenuItem(int facilityId)
		{
			return GameObject.Find("CityController").GetComponentsInChildren<UIListItemContainer>()
				.First(i => i.data is ConstructionMenuView.QueueItemListObject && ((ConstructionMenuView.QueueItemListObject)i.data).FacilityId == facilityId);
		}

		/// <summary>
		/// The player's finger leaves the control after it moved (the handlers that act on a
		/// release rather than a tap).
		/// </summary>
		private static void Release(string name)
		{
			Assert.Equal("released " + name, Host.Execute("release " + name));
		}

		private static void Drag(string name, string target)
		{
			Assert.Equal("dragged " + name + " to " + target, Host.Execute("drag " + name + " " + target));
		}
	}
}
