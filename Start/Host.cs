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
		};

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

			Application.LoadLevel("Title");
		}

		/// <summary>
		/// Builds a scene: its cameras, the per-scene CommonObject (with TermDefinition and
		/// WebHookController beside it) and the scene's controller, as a blank scene object.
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
			var controller = Engine.CreateBlank(controllerName).AddComponent(controllerType);
			BuildSceneObjects(sceneName, controller);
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
				if (sceneName == "Map")
				{
					controller.transform.FindChild("tileOutlineController").gameObject.name = "TileOutlineAndDetailController";
					controller.transform.FindChild("sortieController").gameObject.name = "SortieController";
					// The map's side buttons (base capture, reports, key quest).
					Engine.CreateBlank("NewInfoController").AddComponent<NewInfoController>();
				}
				break;
			case "Deck":
				// The deck scene leaves DeckUnitView's duel controls unwired; DeckUnitView tells the
				// deck kind by them.
				var unitView = typeof(DeckControllerBase).GetField("deckUnitView", field).GetValue(controller);
				foreach (var name in new[] { "formationChangeButton", "formationEffectDetailButton", "currentUnitChangeLabel", "currentUnitChangeButton" })
				{
					typeof(DeckUnitView).GetField(name, field).SetValue(unitView, null);
				}
				break;
			case "Lot":
				// The ticket, special, collabo and box lot pages stay inactive until they are opened.
				foreach (var page in new[] { "ticketLotView", "specialLotView", "collaboLotView", "boxLotView" })
				{
					controller.transform.Find("lotView/" + page).gameObject.SetActive(false);
				}
				break;
			case "TakeOverUserRegistration":
				// The scene's panel manager, which the controller finds by name.
				Engine.CreateBlank("UIPanelManager").AddComponent<UIPanelManager>();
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
			case "ChainDuel":
				DuelReportPanelClips((GameObject)typeof(ChainDuelView).GetField("duelReportPanelPrefab", field).GetValue(typeof(ChainDuelController).GetField("chainDuelView", field).GetValue(controller)));
				break;
			case "LeagueDuel":
				DuelReportPanelClips((GameObject)typeof(LeagueDuelController).GetField("duelReportPanelPrefab", field).GetValue(controller));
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
		/// the ones that start the versus and the HP bars.
		/// </summary>
		private static void DuelReportPanelClips(GameObject prefab)
		{
			const BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
			var panel = prefab.GetComponent<DuelReportPanelView>();
			foreach (var name in new[] { "chainDuelStartEffect", "winOrLoseSprite" })
			{
				EndEvent(((Component)typeof(DuelReportPanelView).GetField(name, field).GetValue(panel)).gameObject, "OnAnimationEnd");
			}
			foreach (var name in new[] { "rankBattleCutIn", "versus" })
			{
				var clipOwner = ((Animation)typeof(DuelReportPanelView).GetField(name + "Animation", field).GetValue(panel)).gameObject;
				clipOwner.AddComponent<DuelAnimation>();
				EndEvent(clipOwner, name == "versus" ? "DuelVersusAnimationEnd" : "DuelRankBattleCutInEnd");
			}
		}

		/// <summary>
		/// Gives the default clip of the object's animation an event at its end.
		/// </summary>
		private static void EndEvent(GameObject owner, string functionName)
		{
			var clip = owner.animation.clip;
			clip.AddEvent(new AnimationEvent { time = clip.length, functionName = functionName });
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
		/// The texts the active EZ GUI controls show.
		/// </summary>
		public static List<string> ShownTexts()
		{
			var texts = new List<string>();
			foreach (var go in Engine.ActiveObjects())
			{
				foreach (var text in go.GetComponents<SpriteText>())
				{
					if (!string.IsNullOrEmpty(text.Text)) texts.Add(go.name + ": " + text.Text);
				}
			}
			return texts;
		}

		/// <summary>
		/// Runs one command of the start program's input and returns what it prints.
		/// </summary>
		public static string Execute(string line)
		{
			var words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return string.Empty;
			switch (words[0])
			{
			case "tap":
				return EZGUIStandIn.Tap(words[1]) ? "tapped " + words[1] : "no control " + words[1];
			case "send":
				var target = GameObject.Find(words[1]);
				if (target == null) return "no object " + words[1];
				target.SendMessage(words[2].Split(' ')[0], words[2].Contains(" ") ? words[2].Substring(words[2].IndexOf(' ') + 1) : null);
				return "sent " + words[2];
			case "frames":
				RunFrames(words.Length > 1 ? int.Parse(words[1]) : 1);
				return "scene " + Application.loadedLevelName;
			case "until":
				return (RunUntilScene(words[1], 3000) ? "scene " : "still in ") + Application.loadedLevelName;
			case "scene":
				return "scene " + Application.loadedLevelName;
			case "texts":
				return string.Join(Environment.NewLine, ShownTexts());
			default:
				return "commands: tap NAME | send NAME METHOD [ARG] | frames N | until SCENE | scene | texts | quit";
			}
		}
	}
}
