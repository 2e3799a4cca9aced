// The start: does the Unity host's part, and no more. It builds the boot objects a boot scene would
// hold, builds each scene's objects when the game loads a scene by name, runs the engine stand-in's
// frames, and stands in for the touch screen with plain commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.StandIn;

namespace Start
{
	public static class Host
	{
		/// <summary>
		/// Scenes whose controller is not named "&lt;scene&gt;Controller".
		/// </summary>
		private static readonly Dictionary<string, string> controllerOfScene = new Dictionary<string, string>
		{
			{ "Map", "WorldMapController" },
			{ "UserRegistration", "RegisterNewWorldController" },
		};

		/// <summary>
		/// Scenes without the footer menu: the ones before login.
		/// </summary>
		private static readonly string[] scenesWithoutFooter =
		{
			"Title", "Opening", "Option", "ClearUserLog", "ForceLogin", "WorldSelection", "UserRegistration",
			"TakeOverWorld", "TakeOverCards", "TakeOverConfirmation", "TakeOverUserRegistration",
			"StopAccountExplanation",
		};

		/// <summary>
		/// Scenes whose objects raise tutorial events: they get a TutorialGuideController.
		/// </summary>
		private static readonly string[] scenesWithTutorial = { "City", "Map", "Deck", "Dungeon", "Duel", "DuelDeck" };

		/// <summary>
		/// Scenes with the side buttons (base captures, reports, key quest): their NewInfoController
		/// is built before the scene's controller and starts first.
		/// </summary>
		private static readonly string[] scenesWithNewInfo = { "City", "Map" };

		/// <summary>
		/// Scenes where cards are dragged: their InputProxy reads the finger.
		/// </summary>
		private static readonly string[] scenesWithDrag = { "Deck", "DuelDeck", "ChainDuelDeck", "WarDeck", "WarCardSelector", "Union", "TakeOverCards" };

		/// <summary>
		/// The port of the server stand-in: the one the shipped config's base_url names.
		/// </summary>
		public static int ServerPort()
		{
			var setting = (TextAsset)Resources.Load("Config/Setting");
			var line = setting.text.Split('\n').First(l => l.StartsWith("base_url;"));
			return new Uri(line.Substring("base_url;".Length).Trim()).Port;
		}

		/// <summary>
		/// Creates the boot scene's objects and asks for Title, which the next frame loads.
		/// </summary>
		public static void Boot()
		{
			Engine.SceneLoader = LoadScene;
			new GameObject("Main").AddComponent<Main>();

			var config = new GameObject("ConfigReader");
			config.SetActive(false);
			var reader = config.AddComponent<ConfigReader>();
			reader.settingData = (TextAsset)Resources.Load("Config/Setting");
			reader.versionData = (TextAsset)Resources.Load("Config/Version");
			reader.partytrackSetting = (TextAsset)Resources.Load("Config/PartytrackSetting");
			config.SetActive(true);

			var sound = new GameObject("SoundManager");
			sound.SetActive(false);
			var soundComponent = new GameObject("SoundComponent");
			soundComponent.AddComponent<AudioSource>();
			soundComponent.transform.parent = sound.transform;
			sound.AddComponent<SoundManager>();
			sound.SetActive(true);

			// The card detail panel prefab, which Deck, Union, Duel, Dungeon and the sortie load: its
			// skill view bears the name the skill panels find it by.
			var cardDetail = ((GameObject)Resources.Load("Card/Prefabs/CardDetailPanel")).GetComponent<CardDetailPopupView>();
			((Component)typeof(CardDetailPopupView).GetField("skillView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cardDetail)).gameObject.name = "CardSkillView";

			Application.LoadLevel("Title");
		}

		/// <summary>
		/// Builds a scene: its cameras, the per-scene CommonObject (with TermDefinition and
		/// WebHookController beside it) and the scene's controller, as a blank scene object that
		/// wakes once the scene's objects are built, as a loaded scene does.
		/// </summary>
		private static void LoadScene(string sceneName)
		{
			var mainCamera = Engine.CreateBlank("MainCamera");
			mainCamera.AddComponent<Camera>();
			mainCamera.tag = "MainCamera";
			Engine.CreateBlank("GUICamera").AddComponent<Camera>();

			var common = new GameObject("CommonObject");
			common.AddComponent<TermDefinition>();
			common.AddComponent<WebHookController>();
			var commonObject = common.AddComponent<CommonObject>();
			if (!scenesWithoutFooter.Contains(sceneName))
			{
				// The scene's footer prefab holds the footer menu, whose scroll list holds a button
				// for each of the footer's 16 scenes.
				var footerPrefab = (GameObject)typeof(CommonObject).GetField("FooterPrefab", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(commonObject);
				footerPrefab.name = "Footer";
				var footer = footerPrefab.AddComponent<Footer>();
				var menuList = (UIScrollList)typeof(Footer).GetField("menuList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(footer);
				menuList.sceneItems = Enumerable.Range(0, 16)
					.Select(i => menuList.transform.FindChild("FooterButton" + i).gameObject.AddComponent<UIListItem>().gameObject)
					.ToArray();
			}

			string controllerName;
			if (!controllerOfScene.TryGetValue(sceneName, out controllerName))
			{
				controllerName = sceneName + "Controller";
			}
			var controllerType = typeof(CommonObject).Assembly.GetType(controllerName);
			if (controllerType == null)
			{
				Debug.LogWarning("No controller for scene " + sceneName);
				return;
			}
			if (scenesWithNewInfo.Contains(sceneName))
			{
				Engine.CreateBlank("NewInfoController").AddComponent<NewInfoController>();
			}
			if (scenesWithDrag.Contains(sceneName))
			{
				Engine.CreateBlank("InputProxy").AddComponent<InputProxy>();
			}
			var controllerObject = Engine.CreateBlank(controllerName);
			controllerObject.SetActive(false);
			var controller = controllerObject.AddComponent(controllerType);
			BuildSceneObjects(sceneName, controller);
			controllerObject.SetActive(true);
			if (scenesWithTutorial.Contains(sceneName))
			{
				Engine.CreateBlank("TutorialGuideController").AddComponent<TutorialGuideController>();
			}
		}

		/// <summary>
		/// What some scenes hold beside their controller, or wire otherwise than the blank objects do.
		/// </summary>
		private static void BuildSceneObjects(string sceneName, Component controller)
		{
			const BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
			switch (sceneName)
			{
			case "City":
				// The recommended-alliance panel, from its prefabs.
				((GameObject)Resources.Load("City/Prefabs/RecommendedAlliancePanel")).GetComponent<RecommendedAllianceView>();
				((GameObject)Resources.Load("City/Prefabs/RecommendedAllianceItem")).GetComponent<RecommendedAllianceItemView>();
				Engine.CreateBlank("RecommendedAllianceController").AddComponent<RecommendedAllianceController>();
				// The village panel, which lays out a plot from the facility prefab for each panel
				// position; the outline's detail button bears the name the controller's switch reads.
				((GameObject)Resources.Load("Facility/Prefabs/Facility")).GetComponent<FacilityView>();
				Engine.CreateBlank("VillagePanel").AddComponent<VillagePanelView>();
				var outline = controller.transform.FindChild("facilityOutlinePanel").GetComponent<FacilityOutlineView>();
				((Component)typeof(FacilityOutlineView).GetField("detailButton", field).GetValue(outline)).gameObject.name = CityController.UI_NAME_FACILITY_DETAIL_BUTTON;
				// The side buttons stand in their own column outside the panels, as the map's side
				// panel holds them: the village list's area button, the battle queue's attack button
				// and the facility queue's action button.
				var sideButtons = new GameObject("sidePanelButtons");
				sideButtons.transform.parent = controller.transform;
				typeof(VillageListView).GetField("sidePanelButtons", field).SetValue(controller.transform.FindChild("villageListPanel").GetComponent<VillageListView>(), sideButtons);
				typeof(BattleQueueView).GetField("sidePanelButtons", field).SetValue(controller.transform.FindChild("battleQueuePanel").GetComponent<BattleQueueView>(), sideButtons);
				var queue = controller.transform.FindChild("facilityQueuePanel").GetComponent<FacilityQueueView>();
				((Component)typeof(FacilityQueueView).GetField("actionButton", field).GetValue(queue)).transform.parent = sideButtons.transform;
				break;
			case "Map":
			case "WarMap":
				// The code finds by name the objects the controller's fields hold; the map tile
				// prefab's sprite is 128 pixels square (its size sets the tile coordinates).
				var map = controller.transform.FindChild("map");
				map.gameObject.name = "MapWholeView";
				var tile = map.FindChild("mapTile").GetComponent<SimpleSprite>();
				tile.width = 128f;
				tile.height = 128f;
				// The side panel holds its panel manager and the side panel controller of the map's
				// kind only.
				var sidePanelField = typeof(MapControllerBase).GetField("sidePanelController", field);
				UnityEngine.Object.DestroyImmediate(((Component)sidePanelField.GetValue(controller)).gameObject);
				var sidePanel = new GameObject("sidePanelController");
				sidePanel.transform.parent = controller.transform;
				sidePanelField.SetValue(controller, sidePanel.AddComponent<UIPanelManager>());
				// The sortie panel prefab's unit tabs.
				var sortiePanel = ((GameObject)Resources.Load("Map/Prefabs/SortiePanel")).GetComponent<SortieView>();
				HoldList(sortiePanel.transform.FindChild("tabController").GetComponent<SortieTabController>(), "tabList", 3);
				if (sceneName == "Map")
				{
					// Its position button reads the map.
					typeof(MapSidePanelController).GetField("mapWholeView", field).SetValue(sidePanel.AddComponent<MapSidePanelController>(), map.gameObject);
					controller.transform.FindChild("tileOutlineController").gameObject.name = "TileOutlineAndDetailController";
					// The tile detail prefab's action buttons show in the states their handlers act in:
					// dispatch on any tile but a non-aggression one; the territory's level-up, removal
					// and change to a village on the own territory; the change to a territory and the
					// control on the own castle.
					var detail = ((GameObject)Resources.Load("Map/Prefabs/MapTileDetailPanel")).GetComponent<MapTileDetailView>();
					foreach (var button in new Dictionary<string, MapDetailViewState[]>
					{
						{ "dispatchButton", new[] { MapDetailViewState.OwnTerritory, MapDetailViewState.OwnFort, MapDetailViewState.OwnCastle, MapDetailViewState.AllianceTerritory,
							MapDetailViewState.EnemyTerritory, MapDetailViewState.NpcTerritory, MapDetailViewState.EmptyTerritory } },
						{ "levelUpButton", new[] { MapDetailViewState.OwnTerritory } },
						{ "destructionButton", new[] { MapDetailViewState.OwnTerritory } },
						{ "territoryToVillageButton", new[] { MapDetailViewState.OwnTerritory } },
						{ "villageToTerritoryButton", new[] { MapDetailViewState.OwnCastle } },
						{ "controllVillageButton", new[] { MapDetailViewState.OwnCastle } },
					})
					{
						typeof(MapTileDetailButton).GetField("buttonEnableStateList", field).SetValue(typeof(MapTileDetailView).GetField(button.Key, field).GetValue(detail), button.Value.ToList());
					}
					controller.transform.FindChild("sortieController").gameObject.name = "SortieController";
					// The outline panel's dispatch opens the scene's one sortie panel, as the map and the
					// detail panel do.
					var outlineSortieField = typeof(TileOutlineAndDetailController).GetField("sortieController", field);
					var tileOutline = controller.transform.FindChild("TileOutlineAndDetailController").GetComponent<TileOutlineAndDetailController>();
					UnityEngine.Object.DestroyImmediate(((Component)outlineSortieField.GetValue(tileOutline)).gameObject);
					outlineSortieField.SetValue(tileOutline, controller.transform.FindChild("SortieController").GetComponent<SortieController>());
					// The side buttons and the map reach one base-capture view: the side buttons
					// initialise it first, the map then gives it itself.
					var baseCaptureField = typeof(WorldMapController).GetField("baseCaptureView", field);
					UnityEngine.Object.DestroyImmediate(((Component)baseCaptureField.GetValue(controller)).gameObject);
					baseCaptureField.SetValue(controller, GameObject.Find("NewInfoController/baseCaptureView").GetComponent<BaseCaptureView>());
				}
				else
				{
					// Its coordinate button reads the map; the area, attack and tactics buttons stand in its
					// side button column with its own, outside their panels.
					var warSide = sidePanel.AddComponent<WarSidePanelController>();
					typeof(WarSidePanelController).GetField("mapWholeView", field).SetValue(warSide, map.GetComponent<MapWholeView>());
					var warSideButtons = typeof(WarSidePanelController).GetField("sidePanelButtons", field).GetValue(warSide);
					foreach (var panel in new Dictionary<string, Type> { { "villageListPanel", typeof(WarVillageListPanelView) }, { "battleQueuePanel", typeof(BattleQueueView) }, { "warTacticsPanel", typeof(WarTacticsView) } })
					{
						var view = ((Component)typeof(WarSidePanelController).GetField(panel.Key, field).GetValue(warSide)).GetComponent(panel.Value);
						panel.Value.GetField("sidePanelButtons", field).SetValue(view, warSideButtons);
					}
					Engine.CreateBlank("WarMapHeaderController").AddComponent<WarMapHeaderController>();
				}
				// The side panel's coordinate fields take digits only.
				var axisPanel = sidePanel.transform.Find("inputAxisPanel").GetComponent<MapSearchAxisPanel>();
				foreach (var axis in new[] { "inputTextX", "inputTextY" })
				{
					typeof(CommonUITextField).GetField("numberOnly", field).SetValue(typeof(MapSearchAxisPanel).GetField(axis, field).GetValue(axisPanel), true);
				}
				break;
			case "Deck":
			case "DuelDeck":
			case "WarDeck":
				// DeckUnitView tells the deck kind by the duel controls the scene wires: the deck and
				// war deck scenes leave all four unwired, the duel deck the chain duel's two.
				var unitView = typeof(DeckControllerBase).GetField("deckUnitView", field).GetValue(controller);
				foreach (var name in new[] { "formationChangeButton", "formationEffectDetailButton", "currentUnitChangeLabel", "currentUnitChangeButton" }.Skip(sceneName == "DuelDeck" ? 2 : 0))
				{
					var control = typeof(DeckUnitView).GetField(name, field);
					UnityEngine.Object.DestroyImmediate(((Component)control.GetValue(unitView)).gameObject);
					control.SetValue(unitView, null);
				}
				if (sceneName == "Deck")
				{
					// The cost-up dialog finds the scene's panel manager by name.
					controller.transform.Find("cardDeckView/panelManager").gameObject.name = "PanelManager";
					// The deck buttons' view reads the card list (its tutorial finds a trainable card
					// there) from the controller's deck view.
					var deckView = (Component)typeof(DeckControllerBase).GetField("deckView", field).GetValue(controller);
					typeof(CardDeckView).GetField("deckViewGameObject", field).SetValue(((DeckController)controller).cardDeckView, deckView.gameObject);
				}
				break;
			case "WarCardSelector":
			case "TakeOverCards":
				// The row of the chosen cards stands above the card list; the take-over's five slots
				// stand a card and a gap apart around its centre.
				controller.transform.Find("deckView/selectedCardsArea").position = new Vector3(0f, 250f, 0f);
				if (sceneName == "TakeOverCards")
				{
					var selectorPanel = ((GameObject)typeof(CardSelectorDeckView).GetField("cardPanelPrefab", field).GetValue(controller.transform.Find("deckView").GetComponent<CardSelectorDeckView>())).GetComponent<CardSelectorPanel>();
					typeof(CardSelectorPanel).GetField("itemSpacingX", field).SetValue(selectorPanel, 110f);
					typeof(CardSelectorPanel).GetField("posisionX", field).SetValue(selectorPanel, -220f);
				}
				break;
			case "Shop":
				// The cost-up dialog finds the scene's panel manager by name.
				controller.transform.FindChild("panelManager").gameObject.name = "PanelManager";
				break;
			case "WorldSelection":
				// The recommended-world popup opens only when the controller shows it to a new player.
				controller.transform.FindChild("recommendedWorldView").gameObject.SetActive(false);
				break;
			case "PictureBox":
				// The card detail panel opens only when a card is tapped.
				controller.transform.Find("pictureBoxView/cardDetailInfo").gameObject.SetActive(false);
				break;
			case "ChargeCP":
				// The age panel opens only when the birthdate is asked for; its year and month lists,
				// from its select list prefab, snap as a selection wheel does.
				var agePanel = controller.transform.FindChild("ageConfirmationPanel");
				agePanel.gameObject.SetActive(false);
				var selectList = ((Component)typeof(AgeConfirmationPanel).GetField("selectScrollPrefab", field).GetValue(agePanel.GetComponent<AgeConfirmationPanel>())).GetComponent<CommonSelectScrollList>();
				((UIScrollList)typeof(CommonSelectScrollList).GetField("scrollList", field).GetValue(selectList)).snap = true;
				break;
			case "Union":
				// The union animation's progress bar prefab: its skill limit break clip ends with the
				// event that shows the result.
				var unionAnimation = ((GameObject)typeof(UnionDeckView).GetField("unionAnimationPanel", field).GetValue(typeof(UnionController).GetField("unionDeckView", field).GetValue(controller))).GetComponent<UnionAnimationView>();
				var progressBar = (GameObject)typeof(UnionAnimationView).GetField("progressBarPrefab", field).GetValue(unionAnimation);
				EndEvent(progressBar, "OnSkillLimitBreakAnimationEnd", "LimitBreakSkill");
				break;
			case "ChainDuel":
			case "ChainDuelDeck":
				// A slot for each unit of the chain duel, each with a card image for each card of
				// the unit; the order panel's places for the own and the opponent's units, the
				// opponent's right of the own, whose box takes in the places 64 apart and the
				// dragged unit, drawn 3 in front.
				if (sceneName == "ChainDuel")
				{
					var entryUnits = controller.transform.Find("chainDuelView/ChainDuelEntryUnitView").GetComponent<ChainDuelEntryUnitView>();
					foreach (Component item in HoldList(entryUnits, "entryUnitList", 3))
					{
						HoldList(item, "cardImageList", 3);
					}
					HoldList(entryUnits, "formationLabelViews", 3);
					DuelReportPanelClips((GameObject)typeof(ChainDuelView).GetField("duelReportPanelPrefab", field).GetValue(typeof(ChainDuelController).GetField("chainDuelView", field).GetValue(controller)));
					// The order panel stays closed until the order button opens it.
					controller.transform.FindChild("orderChangePanel").gameObject.SetActive(false);
				}
				var order = controller.transform.Find(sceneName == "ChainDuel" ? "orderChangePanel/chainDuelOrderView"
					: "chainDuelDeckView/chainDuelOrderChangePanel/chainDuelOrderView").GetComponent<ChainDuelOrderView>();
				HoldList(order, "ownOrderItemPosList", 3);
				HoldList(order, "opponentOrderItemPosList", 3);
				((GameObject)typeof(ChainDuelOrderView).GetField("opponentOrderRoot", field).GetValue(order)).transform.localPosition = new Vector3(300f, 0f, 0f);
				((GameObject)typeof(ChainDuelOrderView).GetField("ownOrderListItemPrefab", field).GetValue(order)).GetComponent<BoxCollider>().size = new Vector3(280f, 60f, 8f);
				break;
			case "Dungeon":
				// The panels' prefabs hold their duration buttons and unit tabs.
				var huntPanel = (GameObject)Resources.Load("Dungeon/Prefabs/HuntTimeSelectionPanel");
				HoldList(huntPanel.GetComponent<HuntTimeSelectionView>(), "selectButtons", 3);
				var unitPanel = (GameObject)Resources.Load("Dungeon/Prefabs/DungeonUnitSelectionPanel");
				unitPanel.GetComponent<DungeonUnitSelectionView>();
				HoldList(unitPanel.transform.FindChild("tabController").GetComponent<DungeonTabController>(), "tabList", 3);
				// The report panels' growth list has a row for each card of a unit.
				foreach (var reportPanel in new[] { "GoalReportPanel", "NormalReportPanel" })
				{
					var report = ((GameObject)Resources.Load("Dungeon/Prefabs/" + reportPanel)).GetComponent<DungeonReportView>();
					typeof(DungeonReportView).GetField("simpleGrowthList", field).SetValue(report,
						Enumerable.Range(0, 3).Select(i => report.transform.FindChild("simpleGrowthList" + i).gameObject).ToArray());
				}
				break;
			case "LeagueDuel":
				// The player's row and the rows of the team's two other members, each with a card
				// for each card of a unit.
				var user = controller.transform.FindChild("leagueDuelUser").GetComponent<LeagueDuelMemberItem>();
				HoldList(user, "cards", 3);
				foreach (Component member in HoldList(controller, "leagueDuelMembers", 2))
				{
					HoldList(member, "cards", 3);
				}
				DuelReportPanelClips((GameObject)typeof(LeagueDuelController).GetField("duelReportPanelPrefab", field).GetValue(controller));
				break;
			case "LeagueDuelChangeOrder":
				// The member and the opponent row prefabs' cards; a member row's box takes in the rows
				// 50 apart and the dragged row, drawn 3 in front; the opponents stand right of them.
				var teamOrder = controller.transform.Find("changeOrderView/teamMemberOrderView").GetComponent<LeagueDuelTeamMemberOrderView>();
				var memberRow = (GameObject)typeof(LeagueDuelTeamMemberOrderView).GetField("leagueDuelMemberPrefab", field).GetValue(teamOrder);
				HoldList(memberRow.GetComponent<LeagueDuelMemberDragItem>(), "cards", 3);
				memberRow.GetComponent<BoxCollider>().size = new Vector3(280f, 46f, 8f);
				var opponentsOrder = controller.transform.Find("changeOrderView/opponentsOrderView").GetComponent<LeagueDuelOpponentsOrderView>();
				opponentsOrder.transform.localPosition = new Vector3(300f, 0f, 0f);
				var opponentRow = (GameObject)typeof(LeagueDuelOpponentsOrderView).GetField("LeagueDuelOpponentPrefab", field).GetValue(opponentsOrder);
				HoldList(opponentRow.GetComponent<LeagueDuelMemberItem>(), "cards", 3);
				break;
			case "Lot":
				// The ticket, special and collabo lot pages stay inactive until they are opened (the box
				// lot page is closed by LotView.Initialize, after its Awake).
				foreach (var page in new[] { "ticketLotView", "specialLotView", "collaboLotView" })
				{
					controller.transform.Find("lotView/" + page).gameObject.SetActive(false);
				}
				break;
			case "UserRegistration":
				// The panel manager's panels, in the order its MoveForward/MoveBack walk them.
				HoldPanels(controller, (UIPanelManager)typeof(RegisterNewWorldController).GetField("panelManager", field).GetValue(controller), 0,
					"goddessSpeech", "transferCodeView", "userNameEntryView", "locationSelectView");
				SetDirections(controller.transform.FindChild("locationSelectView").GetComponent<LocationSelectView>());
				HoldInvitation(controller);
				break;
			case "TakeOverUserRegistration":
				// The scene's panel manager, which the controller finds by name; the flow's first
				// panel has index 1.
				var takeOverPanels = Engine.CreateBlank("UIPanelManager").AddComponent<UIPanelManager>();
				HoldPanels(controller, takeOverPanels, 1, "locationSelectView", "userNameEntryView");
				SetDirections(controller.transform.FindChild("locationSelectView").GetComponent<LocationSelectView>());
				HoldInvitation(controller);
				break;
			case "Report":
				// The battle playback card prefab's effect prefabs: their clips end with the event that
				// ends the effect.
				var playback = typeof(ReportController).GetField("battlePlaybackView", field).GetValue(controller);
				var card = ((GameObject)typeof(BattlePlaybackView).GetField("battlePlaybackCardPrefab", field).GetValue(playback)).GetComponent<BattlePlaybackCard>();
				foreach (var name in new[] { "invocationEffectPrefab", "statusEffectPrefab" })
				{
					EndEvent((GameObject)typeof(BattlePlaybackCard).GetField(name, field).GetValue(card), "OnAnimationEnd");
				}
				break;
			case "Duel":
				// The duel report panel prefab (the same in ChainDuel and LeagueDuel).
				DuelReportPanelClips((GameObject)typeof(DuelView).GetField("duelReportPanelPrefab", field).GetValue(typeof(DuelController).GetField("view", field).GetValue(controller)));
				break;
			case "Opening":
				// The story: OpeningAnimation's clips, each three seconds long, play one after another;
				// their events start and end each sentence, and the last clip's event ends the story.
				var story = Engine.CreateBlank("OpeningAnimation");
				story.AddComponent<OpeningAnimation>();
				var sentences = new[] { "First", "Second", "Third", "Fourth", "Fifth" };
				for (int i = 0; i < 6; i++)
				{
					var clip = new AnimationClip { name = "OPAnimation0" + (i + 1) };
					if (i > 0 && i < 5) clip.AddEvent(new AnimationEvent { time = 0f, functionName = sentences[i] + "SentenceStart" });
					clip.AddEvent(new AnimationEvent { time = 3f, functionName = i < 5 ? sentences[i] + "SentenceEnd" : "AnimationEnd" });
					story.animation.AddClip(clip, clip.name);
				}
				break;
			}
		}

		/// <summary>
		/// The duel report panel prefab: the chain duel's start and win-or-lose effects end with their
		/// end event; the rank battle cut-in and the versus clips (on objects with DuelAnimation) with
		/// the ones that start the versus and the HP bars; the result panels it loads end with the
		/// events that let them go on; the league's round result has its matches, its final result
		/// its rounds.
		/// </summary>
		private static void DuelReportPanelClips(GameObject prefab)
		{
			const BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
			var panel = prefab.GetComponent<DuelReportPanelView>();
			foreach (var name in new[] { "chainDuelStartEffect", "winOrLoseSprite" })
			{
				EndEvent(((Component)typeof(DuelReportPanelView).GetField(name, field).GetValue(panel)).gameObject, "OnAnimationEnd", name == "chainDuelStartEffect" ? "StartEffect" : null);
			}
			foreach (var name in new[] { "rankBattleCutIn", "versus" })
			{
				var clipOwner = ((Animation)typeof(DuelReportPanelView).GetField(name + "Animation", field).GetValue(panel)).gameObject;
				clipOwner.AddComponent<DuelAnimation>();
				EndEvent(clipOwner, name == "versus" ? "DuelVersusAnimationEnd" : "DuelRankBattleCutInEnd");
			}
			// The chain duel's win-or-lose effect and the players' order icons cut their cells from
			// the effect atlas their material holds.
			var atlas = new Material((Shader)null) { name = "ChainDuelEffect", mainTexture = new Texture2D(1024, 512) };
			((Component)typeof(DuelReportPanelView).GetField("winOrLoseSprite", field).GetValue(panel)).renderer.sharedMaterial = atlas;
			foreach (var name in new[] { "duelOwnUserView", "duelOpponentUserView" })
			{
				var user = typeof(DuelReportPanelView).GetField(name, field).GetValue(panel);
				((Component)typeof(DuelUserView).GetField("orderIcon", field).GetValue(user)).renderer.sharedMaterial = atlas;
			}
			// The result panels it loads: the win-or-lose symbol's clips (on an object with
			// DuelAnimation) end with the event that enables the next button; so does the league
			// round result's animation, on its child; the league's final result shows itself at the
			// end of its own.
			var winLose = ((GameObject)Resources.Load("Duel/Prefabs/WinLosePanel")).GetComponent<WinLosePanelView>();
			var symbol = ((Component)typeof(WinLosePanelView).GetField("winLoseSprite", field).GetValue(winLose)).gameObject;
			symbol.GetComponent<DuelAnimation>();
			EndEvent(symbol, "DuelWinOrLoseAnimationEnd", "DuelWin");
			EndEvent(symbol, "DuelWinOrLoseAnimationEnd", "DuelLose");
			var round = ((GameObject)Resources.Load("LeagueDuel/Prefabs/LeagueDuelResultPanel")).GetComponent<LeagueDuelResultView>();
			var roundAnimation = ((Component)typeof(LeagueDuelResultView).GetField("resultAnimation", field).GetValue(round)).gameObject;
			roundAnimation.GetComponent<LeagueDuelResultAnimation>();
			EndEvent(roundAnimation, "ResultAnimationFinished");
			// Its list of the round's matches has a row for each member of a team.
			HoldList(round, "matches", 3);
			var final = (GameObject)Resources.Load("LeagueDuel/Prefabs/LeagueDuelFinalResultPanel");
			final.GetComponent<LeagueDuelResultAnimation>();
			EndEvent(final, "FinalResultAnimationFinished");
			// The league's final result panel, which the report panel loads, has a row for each round
			// of a league (six: the server's league has three played and three to go).
			HoldList(((GameObject)Resources.Load("LeagueDuel/Prefabs/LeagueDuelFinalResultPanel")).GetComponent<LeagueDuelFinalResultView>(), "rounds", 6);
		}

		/// <summary>
		/// Gives the object's clip of that name (its default clip when no name is given) an event at
		/// its end, once: a prefab asset loaded from Resources keeps it for the next scene.
		/// </summary>
		private static void EndEvent(GameObject owner, string functionName, string clipName = null)
		{
			var clip = clipName == null ? owner.animation.clip : owner.animation.GetClip(clipName);
			if (clip == null)
			{
				clip = new AnimationClip { name = clipName };
				owner.animation.AddClip(clip, clipName);
			}
			if (clip.events.Any(e => e.functionName == functionName)) return;
			clip.AddEvent(new AnimationEvent { time = clip.length, functionName = functionName });
		}

		/// <summary>
		/// Fills a scene or prefab list of the owner's with count entries, as the scene holds them:
		/// components on children named after the field and the index, or places a row apart.
		/// </summary>
		private static System.Collections.IList HoldList(Component owner, string fieldName, int count)
		{
			var list = (System.Collections.IList)owner.GetType().GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
			var type = list.GetType().GetGenericArguments()[0];
			while (list.Count < count)
			{
				list.Add(type == typeof(Vector2) ? new Vector2(0f, -64f * list.Count) : (object)owner.transform.FindChild(fieldName + list.Count).gameObject.GetComponent(type));
			}
			return list;
		}

		/// <summary>
		/// The controller's panels (objects of those names), numbered from firstIndex and held by
		/// the panel manager, which brings them in: they stay inactive till then.
		/// </summary>
		private static void HoldPanels(Component controller, UIPanelManager manager, int firstIndex, params string[] names)
		{
			for (int i = 0; i < names.Length; i++)
			{
				var panel = controller.transform.FindChild(names[i]).gameObject;
				panel.GetComponent<UIPanel>().index = firstIndex + i;
				panel.SetActive(false);
				manager.AddChild(panel);
			}
		}

		/// <summary>
		/// Gives each direction of the panel the id its name says (locationInnerNorthEast is
		/// InnerNorthEast), as the server's vacant direction ids count them.
		/// </summary>
		private static void SetDirections(LocationSelectView view)
		{
			const BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
			foreach (var location in typeof(LocationSelectView).GetFields(field).Where(f => f.FieldType == typeof(LocationView)))
			{
				typeof(LocationView).GetField("id", field).SetValue(location.GetValue(view),
					Enum.Parse(typeof(WorldSelectionViewModel.DirectionID), location.Name.Substring("location".Length)));
			}
		}

		/// <summary>
		/// The name entry panel's invitation label, notice and code field stand under its invitation
		/// root, which the panel hides for a world that cannot invite.
		/// </summary>
		private static void HoldInvitation(Component controller)
		{
			const BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
			var entry = controller.transform.FindChild("userNameEntryView").GetComponent<UserNameEntryView>();
			var root = (GameObject)typeof(UserNameEntryView).GetField("invitationRoot", field).GetValue(entry);
			foreach (var name in new[] { "invitationLabel", "invitationNotice", "invitationCodeField" })
			{
				((Component)typeof(UserNameEntryView).GetField(name, field).GetValue(entry)).transform.parent = root.transform;
			}
		}

		/// <summary>
		/// Runs frames, giving the server's replies time to arrive between them.
		/// </summary>
		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++)
			{
				Engine.RunFrame();
				Thread.Sleep(5);
			}
		}

		/// <summary>
		/// Runs frames until the scene is loaded and its screen has faded in, or the frames run out.
		/// </summary>
		public static bool RunUntilScene(string sceneName, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (Application.loadedLevelName == sceneName && !Solleren.TSS.Models.GameModel.Current.SceneChanger.IsFadeOut)
				{
					return true;
				}
				RunFrames(1);
			}
			return false;
		}

		/// <summary>
		/// The texts the shown EZ GUI labels of the active objects show.
		/// </summary>
		public static List<string> ShownTexts()
		{
			var texts = new List<string>();
			foreach (var go in Engine.ActiveObjects())
			{
				foreach (var text in go.GetComponents<SpriteText>())
				{
					// A hidden label has its renderer turned off (SpriteText.Hide).
					var renderer = text.GetComponent<Renderer>();
					if (!string.IsNullOrEmpty(text.Text) && (renderer == null || renderer.enabled)) texts.Add(go.name + ": " + text.Text);
				}
			}
			return texts;
		}

		/// <summary>
		/// The frames a command that acts runs after it, as the screen goes on living.
		/// </summary>
		private const int FramesAfterActing = 10;

		/// <summary>
		/// The commands and the fewest words each takes, itself included.
		/// </summary>
		private static readonly Dictionary<string, int> commandWords = new Dictionary<string, int>
		{
			{ "tap", 2 }, { "release", 2 }, { "send", 3 }, { "type", 2 }, { "scroll", 3 }, { "slide", 3 }, { "drag", 3 },
			{ "touch", 3 }, { "pause", 1 }, { "resume", 1 }, { "frames", 1 }, { "until", 2 }, { "scene", 1 }, { "texts", 1 },
		};

		private const string Usage = "commands: tap NAME | release NAME | send NAME METHOD [ARG] | type NAME TEXT | scroll NAME ITEM"
			+ " | slide NAME VALUE | drag NAME TARGET | touch X Y [NAME] | pause | resume | frames N | until SCENE | scene | texts | quit"
			+ " (a NAME may be followed by an index N: the N-th active object of that name)";

		/// <summary>
		/// Runs one command of the start program's input and returns what it prints. A command that
		/// acts runs frames after it; an exception a handler throws is logged, as Unity logs it, and
		/// the frames go on.
		/// </summary>
		public static string Execute(string line)
		{
			var words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return string.Empty;
			int fewest;
			if (!commandWords.TryGetValue(words[0], out fewest) || words.Length < fewest) return Usage;
			switch (words[0])
			{
			case "frames":
				int count;
				RunFrames(words.Length > 1 && int.TryParse(words[1], out count) ? count : 1);
				return "scene " + Application.loadedLevelName;
			case "until":
				return (RunUntilScene(words[1], 3000) ? "scene " : "still in ") + Application.loadedLevelName;
			case "scene":
				return "scene " + Application.loadedLevelName;
			case "texts":
				return string.Join(Environment.NewLine, ShownTexts());
			case "pause":
				// The application goes to the background: no frames run until it comes back.
				Engine.Pause(true);
				return "paused";
			}
			string result;
			try
			{
				result = Act(line, words);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				result = words[0] + " threw " + e.GetType().Name;
			}
			RunFrames(FramesAfterActing);
			return result;
		}

		/// <summary>
		/// Does a command that acts on the game and returns what it prints.
		/// </summary>
		private static string Act(string line, string[] words)
		{
			var number = System.Globalization.CultureInfo.InvariantCulture;
			int at = 1;
			GameObject go;
			switch (words[0])
			{
			case "tap":
				go = FindNamed(words, ref at, 0);
				return (EZGUIStandIn.Tap(go) ? "tapped " : "no control ") + Spec(words, 1, at);
			case "release":
				go = FindNamed(words, ref at, 0);
				return (EZGUIStandIn.Release(go) ? "released " : "no control ") + Spec(words, 1, at);
			case "send":
				go = FindNamed(words, ref at, 1);
				if (go == null) return "no object " + Spec(words, 1, at);
				go.SendMessage(words[at], words.Length > at + 1 ? Rest(line, at + 1) : null);
				return "sent " + words[at];
			case "type":
				// The text is the rest of the line as typed, spaces and all.
				go = FindNamed(words, ref at, 1);
				var field = go == null ? null : go.GetComponent<UITextField>();
				if (field == null) return "no text field " + Spec(words, 1, at);
				field.StandInType(Rest(line, at));
				return "typed " + Spec(words, 1, at);
			case "scroll":
				go = FindNamed(words, ref at, 1);
				var list = go == null ? null : go.GetComponentInChildren<UIScrollList>();
				int item = int.Parse(words[at]);
				if (list == null || list.GetItem(item - 1) == null) return "no item " + item + " in " + Spec(words, 1, at);
				// A swipe ends with the list snapping to the item it stops on.
				list.ScrollToItem(item - 1, 0f);
				return "scrolled " + Spec(words, 1, at) + " to " + item;
			case "slide":
				go = FindNamed(words, ref at, 1);
				var slider = go == null ? null : go.GetComponent<UISlider>();
				if (slider == null) return "no slider " + Spec(words, 1, at);
				slider.StandInSlide(float.Parse(words[at], number));
				return "slid " + Spec(words, 1, at) + " to " + slider.Value.ToString(number);
			case "drag":
				go = FindNamed(words, ref at, 1);
				var dragged = go == null ? null : go.GetComponent<AutoSpriteControlBase>();
				int from = at;
				var target = FindNamed(words, ref at, 0);
				if (dragged == null) return "no control " + Spec(words, 1, from);
				if (target == null) return "no object " + Spec(words, from, at);
				Drag(dragged, target.transform.position);
				return "dragged " + Spec(words, 1, from) + " to " + Spec(words, from, at);
			case "touch":
				var point = new Vector3(float.Parse(words[1], number), float.Parse(words[2], number), 0f);
				at = 3;
				go = words.Length > at ? FindNamed(words, ref at, 0) : null;
				var control = go == null ? null : go.GetComponent<AutoSpriteControlBase>();
				if (words.Length > 3 && control == null) return "no control " + Spec(words, 3, at);
				Touch(point, control);
				return "touched " + Spec(words, 1, at);
			case "resume":
				Engine.Pause(false);
				return "resumed";
			default:
				return Usage;
			}
		}

		/// <summary>
		/// The active object named by words[at] (a name or a path, as GameObject.Find takes it), or,
		/// when an index follows it and more words than the command's own arguments, the N-th active
		/// object of that name, counting from 1. Moves at past what it read.
		/// </summary>
		private static GameObject FindNamed(string[] words, ref int at, int argumentsAfter)
		{
			var path = words[at++].Split('/');
			int index;
			if (words.Length - at <= argumentsAfter || !int.TryParse(words[at], out index))
			{
				index = 1;
			}
			else
			{
				at++;
			}
			return Engine.ActiveObjects().Where(go => HasPath(go.transform, path, path.Length - 1)).Skip(index - 1).FirstOrDefault();
		}

		/// <summary>
		/// Whether the object and its parents are named as the path's parts up to the last.
		/// </summary>
		private static bool HasPath(Transform t, string[] path, int last)
		{
			return t.name == path[last] && (last == 0 || (t.parent != null && HasPath(t.parent, path, last - 1)));
		}

		/// <summary>
		/// The words from the first to before the end, as the line gave them.
		/// </summary>
		private static string Spec(string[] words, int first, int end)
		{
			return string.Join(" ", words.Skip(first).Take(end - first));
		}

		/// <summary>
		/// The line after its first count words and the one space after them, as typed.
		/// </summary>
		private static string Rest(string line, int count)
		{
			int i = 0;
			for (int word = 0; word < count; word++)
			{
				while (i < line.Length && line[i] == ' ') i++;
				while (i < line.Length && line[i] != ' ') i++;
			}
			return i < line.Length ? line.Substring(i + 1) : string.Empty;
		}

		/// <summary>
		/// A finger on the screen point: the engine's Input reports it for a frame, then its lift for
		/// a frame; the control, if one is given, takes the kit's press and, once the lift is seen,
		/// the tap there.
		/// </summary>
		private static void Touch(Vector3 point, AutoSpriteControlBase control)
		{
			Input.StandInTouch(new Touch { position = point, phase = TouchPhase.Began });
			if (control != null) control.StandInInput(POINTER_INFO.INPUT_EVENT.PRESS, point, point);
			RunFrames(1);
			Input.StandInTouch(new Touch { position = point, phase = TouchPhase.Ended });
			RunFrames(1);
			Input.StandInTouch(null);
			if (control != null) control.StandInInput(POINTER_INFO.INPUT_EVENT.TAP, point, point);
		}

		/// <summary>
		/// A finger presses the control, moves to the world point and lifts there, as the kit
		/// delivers a drag (press, drag, then release, or release off the control when it did not
		/// follow the finger); the engine's Input reports the finger, so what the game drags with it
		/// goes there, and rests there a frame before the lift, touching what lies there.
		/// </summary>
		private static void Drag(AutoSpriteControlBase control, Vector3 to)
		{
			var camera = Camera.main;
			var press = camera.WorldToScreenPoint(control.transform.position);
			var lift = camera.WorldToScreenPoint(to);
			Input.StandInTouch(new Touch { position = press, phase = TouchPhase.Began });
			control.StandInInput(POINTER_INFO.INPUT_EVENT.PRESS, press, press);
			RunFrames(1);
			Input.StandInTouch(new Touch { position = lift, phase = TouchPhase.Moved });
			control.StandInInput(POINTER_INFO.INPUT_EVENT.DRAG, press, lift);
			RunFrames(3);
			Input.StandInTouch(new Touch { position = lift, phase = TouchPhase.Ended });
			var shown = camera.WorldToScreenPoint(control.transform.position);
			bool followed = Mathf.Abs(shown.x - lift.x) < 1f && Mathf.Abs(shown.y - lift.y) < 1f;
			control.StandInInput(followed ? POINTER_INFO.INPUT_EVENT.RELEASE : POINTER_INFO.INPUT_EVENT.RELEASE_OFF, press, lift);
			RunFrames(1);
			Input.StandInTouch(null);
		}
	}
}
