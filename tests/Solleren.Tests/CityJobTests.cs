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
				// One plot of the village panel, as the scene's facility prefab holds it.
				var plot = UnityEngine.StandIn.Engine.CreateBlank("Facility").AddComponent<FacilityView>();
				plot.PanelId = 5;
				Host.RunFrames(2);
				Release(plot.transform.FindChild("button").gameObject);
				Release(MenuItem(207).transform.FindChild(CityController.UI_NAME_FACILITY_CONSTRUCTION_BUTTON).gameObject);
				Assert.Contains("title: Private House - Lv.1", Host.ShownTexts());
				Release(GameObject.Find("constructionButton"));
				Tap("rightButton");
				Until(() => GameModel.Current.City.FacilityQueue.CheckBuilding(202, 5));

				Assert.Contains(_game.Requests, r => r.Contains("/facility/build.php") && r.Contains("\"village_id\":202") && r.Contains("\"panel_id\":5") && r.Contains("\"facility_id\":207"));
				Assert.True(GameModel.Current.City.FacilityQueue.CheckBuilding(202, 5));
				Assert.Equal(5100, GameModel.Current.City.ResourceStatus.CurrentResource.Money);
				Object.Destroy(plot.gameObject);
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
			GoToDeck();
			try
			{
				var manaBefore = GameModel.Current.City.ResourceStatus.CurrentResource.Mana;
				TapCard(5002);
				var troopView = (CardTroopView)Object.FindObjectOfType(typeof(CardTroopView));
				Release(troopView.transform.FindChild("troopButton").gameObject);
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
		/// waits while a queued work awaits its reload, and nothing is sent.
		/// </summary>
		[Fact]
		public void ASecondBuildInABusyVillageTakesThePaidQueueAndWaitsForTheQueue()
		{
			var sent = _game.Requests.Count;
			var plot = UnityEngine.StandIn.Engine.CreateBlank("Facility").AddComponent<FacilityView>();
			plot.PanelId = 8;
			Host.RunFrames(2);
			Release(plot.transform.FindChild("button").gameObject);
			Release(MenuItem(209).transform.FindChild(CityController.UI_NAME_FACILITY_CONSTRUCTION_BUTTON).gameObject);
			Assert.True(GameObject.Find("constructionButton").GetComponent<UIButton>().IsHidden());
			Assert.Contains("spriteText: PrepareExtensionFacility\n100CP", Host.ShownTexts());
			Release(GameObject.Find("chargeConstructionButton"));

			Assert.Contains(Host.ShownTexts(), s => s.EndsWith("WaitReloadFacilityQueue"));
			Tap("centerButton");
			Assert.DoesNotContain(_game.Requests.Skip(sent), r => r.Contains("/facility/"));
			Object.Destroy(plot.gameObject);
			Host.RunFrames(2);
		}

		/// <summary>
		/// A card whose unit is out (River Village's unit is marching) neither trains servants nor
		/// sells: each refusal tells why, and nothing is sent.
		/// </summary>
		[Fact]
		public void ACardWhoseUnitIsOutNeitherTrainsNorSells()
		{
			var sent = _game.Requests.Count;
			GoToDeck();
			try
			{
				TapCard(5004);
				var troopView = (CardTroopView)Object.FindObjectOfType(typeof(CardTroopView));
				Release(troopView.transform.FindChild("troopButton").gameObject);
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
		/// Job 11: in Deck, the empty skill slot of a card at home offers the skill stock: its button
		/// fetches the stock and opens the "add to union" panel with the stocked skills listed.
		/// </summary>
		[Fact]
		public void TheSkillStockButtonOpensTheAddToUnionPanelWithItsList()
		{
			GoToDeck();
			try
			{
				TapCard(5002);
				var sent = _game.Requests.Count;
				var addButton = Object.FindObjectsOfType(typeof(SpriteText)).Cast<SpriteText>()
					.First(t => t.Text == "SkillStockUnionAdd" && t.gameObject.activeInHierarchy).transform.parent.gameObject;
				Assert.True(EZGUIStandIn.Tap(addButton));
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
			Host.RunFrames(3);
		}

		private static void TapCard(int cardId)
		{
			var thumbnail = Object.FindObjectsOfType(typeof(CardThumbnailView)).Cast<CardThumbnailView>().First(v => v.CardId == cardId && v.gameObject.activeInHierarchy);
			Assert.True(EZGUIStandIn.Tap(thumbnail.transform.FindChild("thumbnailButton").gameObject));
			Host.RunFrames(5);
		}

		private static void BackToCity()
		{
			GameModel.Current.SceneChanger.Change("City");
			Assert.True(Host.RunUntilScene("City", 1500));
		}

		/// <summary>
		/// Job 10: in Deck, the home unit's back card is dragged off the deck and Done saves the unit
		/// without it.
		/// </summary>
		[Fact]
		public void DraggingACardOffTheUnitAndDoneSavesTheUnit()
		{
			GoToDeck();
			try
			{
				var unitView = (DeckUnitView)Object.FindObjectOfType(typeof(DeckUnitView));
				var slot = unitView.deckStruct[2];
				Assert.Equal(5003, slot.gameObject.GetComponent<CardThumbnailView>().CardId);
				Input(slot.button, POINTER_INFO.INPUT_EVENT.PRESS, Vector3.zero);
				Input(slot.button, POINTER_INFO.INPUT_EVENT.DRAG, new Vector3(0f, -200f, 0f));
				// The finger carries the card far below the deck before it lets go.
				slot.gameObject.transform.position = new Vector3(0f, -400f, 0f);
				Host.RunFrames(5);
				Assert.Null(slot.gameObject);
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

		private static void Input(UIButton button, POINTER_INFO.INPUT_EVENT evt, Vector3 devicePos)
		{
			var ptr = new POINTER_INFO();
			ptr.evt = evt;
			ptr.targetObj = button;
			ptr.origPos = Vector3.zero;
			ptr.devicePos = devicePos;
			button.OnInput(ref ptr);
		}

		/// <summary>
		/// Job 11: in Union, card 5002 is dragged onto the base slot and card 5003 onto the material
		/// slot; the union button opens the union window, whose union (past its warnings) runs the
		/// level up: the base card comes back united and the material is gone, from its unit too.
		/// </summary>
		[Fact]
		public void UnitingTwoCardsLevelsUpTheBaseAndUsesUpTheMaterial()
		{
			GameModel.Current.SceneChanger.Change("Union");
			Assert.True(Host.RunUntilScene("Union", 1500));
			Host.RunFrames(10);
			try
			{
				DragFromList(5002, new Vector3(-110f, -108f, -20f));
				DragFromList(5003, new Vector3(2f, -108f, -20f));
				var unionView = (UnionDeckView)Object.FindObjectOfType(typeof(UnionDeckView));
				Release(unionView.transform.FindChild("unionButton").gameObject);
				var window = (GeneralUnionWindow)Object.FindObjectOfType(typeof(GeneralUnionWindow));
				Assert.True(EZGUIStandIn.Tap(window.transform.FindChild("unionButton").gameObject));
				Host.RunFrames(5);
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
			GameModel.Current.SceneChanger.Change("Union");
			Assert.True(Host.RunUntilScene("Union", 1500));
			Host.RunFrames(10);
			try
			{
				var unionView = (UnionDeckView)Object.FindObjectOfType(typeof(UnionDeckView));
				Release(unionView.transform.FindChild("unionButton").gameObject);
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
		/// A card of the list is dragged to a place of the screen and let go there.
		/// </summary>
		private static void DragFromList(int cardId, Vector3 to)
		{
			var thumbnail = Object.FindObjectsOfType(typeof(CardThumbnailView)).Cast<CardThumbnailView>()
				.First(v => v.CardId == cardId && v.gameObject.activeInHierarchy && v.transform.FindChild("thumbnailButton") != null);
			var button = thumbnail.transform.FindChild("thumbnailButton").GetComponent<UIButton>();
			Input(button, POINTER_INFO.INPUT_EVENT.PRESS, Vector3.zero);
			Input(button, POINTER_INFO.INPUT_EVENT.DRAG, new Vector3(0f, -200f, 0f));
			var deckView = (DeckView)Object.FindObjectOfType(typeof(DeckView));
			deckView.GetCardListDragCard().transform.position = to;
			Host.RunFrames(5);
		}

		/// <summary>
		/// The footer's Deck button.
		/// </summary>
		private static void GoToDeck()
		{
			GameModel.Current.SceneChanger.Change("Deck");
			Assert.True(Host.RunUntilScene("Deck", 1500));
			Host.RunFrames(10);
		}

		private static UIListItemContainer MenuItem(int facilityId)
		{
			return GameObject.Find("CityController").GetComponentsInChildren<UIListItemContainer>()
				.First(i => i.data is ConstructionMenuView.QueueItemListObject && ((ConstructionMenuView.QueueItemListObject)i.data).FacilityId == facilityId);
		}

		/// <summary>
		/// The player's finger leaves the control, inside the screen (the handlers that act on a
		/// release rather than a tap).
		/// </summary>
		private static void Release(GameObject go)
		{
			var control = go.GetComponent<AutoSpriteControlBase>();
			Assert.True(control.controlIsEnabled && !control.IsHidden() && go.activeInHierarchy, go.name + " takes no input");
			var ptr = new POINTER_INFO();
			ptr.evt = POINTER_INFO.INPUT_EVENT.RELEASE;
			ptr.targetObj = control;
			ptr.devicePos = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
			ptr.origPos = ptr.devicePos;
			control.OnInput(ref ptr);
			Host.RunFrames(2);
		}
	}
}
