using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Solleren.TSS.Models;
using Start;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Solleren.Tests
{
	/// <summary>
	/// One run of the game for the job tests: the server stand-in on a free port, the program
	/// booted by the start program's own code, and the player logged in from Title to City the way
	/// a player does it. The engine and GameModel are one per process, so every test that drives the
	/// game belongs to the "Game" collection and leaves it in City.
	/// </summary>
	public sealed class GameSession : IDisposable
	{
		private readonly StandIn.GameServer _server;

		public GameSession()
		{
			Environment.SetEnvironmentVariable("UNITY_STANDIN_DATA", Path.Combine(Path.GetTempPath(), "solleren-tests-" + Guid.NewGuid().ToString("N")));
			_server = StandIn.GameServer.Start(0);
			_server.Log = line => { lock (Requests) Requests.Add(line); };
			Host.Boot();
			GameModel.Current.Config.BaseURL = new List<string> { _server.BaseUrl };
			Assert.True(Host.RunUntilScene("Title", 300));

			Host.Execute("send TitleController OnStartButton");
			Host.RunFrames(5);
			Assert.Equal("tapped centerButton", Host.Execute("tap centerButton"));
			Host.RunFrames(5);
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Assert.True(Host.RunUntilScene("WorldSelection", 600));
			Host.RunFrames(5);
			Assert.Equal("tapped startButton", Host.Execute("tap startButton"));
			Assert.True(Host.RunUntilScene("City", 1500));
		}

		/// <summary>
		/// The requests the server stand-in answered, oldest first ("POST /api/lot/draw.php ...").
		/// </summary>
		public List<string> Requests { get; } = new List<string>();

		/// <summary>
		/// The start program's name for the object: its name and its index among the active
		/// objects of that name.
		/// </summary>
		public static string NameOf(UnityEngine.GameObject go)
		{
			return go.name + " " + (UnityEngine.StandIn.Engine.ActiveObjects().Where(o => o.name == go.name).ToList().IndexOf(go) + 1);
		}

		/// <summary>
		/// Waits for the scene to load and fade in (WorldSwitching's footer fades it in).
		/// </summary>
		public static void RunUntilLoaded(string sceneName)
		{
			Assert.True(Host.RunUntilScene(sceneName, 600));
			Host.RunFrames(10);
		}

		/// <summary>
		/// From City through the footer's Title button (WorldSwitching): picks the registered world
		/// of that name and starts it, back in City.
		/// </summary>
		public static void SwitchWorld(string worldName)
		{
			Assert.Equal("sent OnTitleButton", Host.Execute("send Footer(Clone) OnTitleButton"));
			RunUntilLoaded("WorldSwitching");
			var radio = UnityEngine.StandIn.Engine.ActiveObjects()
				.Select(go => go.GetComponent<CommonUIRadioBtn>())
				.Single(b => b != null && b.Text == worldName);
			var name = GameSession.NameOf(radio.gameObject);
			Assert.Equal("tapped " + name, Host.Execute("tap " + name));
			Assert.Contains("worldName: " + worldName, Host.ShownTexts());
			Assert.Equal("tapped startButton", Host.Execute("tap startButton"));
			Assert.True(Host.RunUntilScene("City", 1500));
		}

		/// <summary>
		/// From City to the world list as the player goes there: WorldSwitching's Title button, then
		/// Title's start button and its dialog.
		/// </summary>
		public static void ToWorldList()
		{
			Assert.Equal("sent OnTitleButton", Host.Execute("send Footer(Clone) OnTitleButton"));
			RunUntilLoaded("WorldSwitching");
			Assert.Equal("tapped titleButton", Host.Execute("tap titleButton"));
			Assert.True(Host.RunUntilScene("Title", 600));
			Host.RunFrames(10);
			Host.Execute("send TitleController OnStartButton");
			Host.RunFrames(5);
			Assert.Equal("tapped centerButton", Host.Execute("tap centerButton"));
			Assert.True(Host.RunUntilScene("WorldSelection", 600));
			Host.RunFrames(10);
		}

		/// <summary>
		/// Opens the map's coordinate panel with the side button's command, types the tile's
		/// coordinates and moves the map there: the tile is then at the screen's centre.
		/// </summary>
		public static void MoveMapTo(string opener, int x, int y)
		{
			Assert.Equal(opener.Replace("tap ", "tapped ").Replace("release ", "released "), Host.Execute(opener));
			Assert.Equal("typed inputTextX", Host.Execute("type inputTextX " + x));
			Assert.Equal("typed inputTextY", Host.Execute("type inputTextY " + y));
			Assert.Equal("tapped moveAxisButton", Host.Execute("tap moveAxisButton"));
		}

		/// <summary>
		/// Registers in Second World from the world list as job 4 does (Title, the list swiped to it,
		/// the goddess's speech, a name), runs the steps there and goes back to the home world
		/// through WorldSwitching.
		/// </summary>
		public static void InSecondWorld(Action steps)
		{
			ToWorldList();
			Assert.Equal("scrolled listView to 2", Host.Execute("scroll listView 2"));
			Assert.Equal("tapped registButton", Host.Execute("tap registButton"));
			Assert.True(Host.RunUntilScene("UserRegistration", 600));
			Host.RunFrames(10);
			for (int speech = 0; speech < 2; speech++)
			{
				Assert.Equal("tapped tapButton", Host.Execute("tap tapButton"));
				Host.RunFrames(5);
			}
			Assert.Equal("typed userNameField", Host.Execute("type userNameField Newcomer"));
			Assert.Equal("tapped userNameEntryView/decideButton", Host.Execute("tap userNameEntryView/decideButton"));
			Host.RunFrames(5);
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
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

		public void Dispose()
		{
			_server.Dispose();
		}
	}

	[CollectionDefinition("Game")]
	public class GameCollection : ICollectionFixture<GameSession>
	{
	}
}
