using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Start;
using UnityEngine;
using Xunit;

namespace Solleren.Tests
{
	/// <summary>
	/// The jobs that show a server page in the in-game web view (quest, alliance, mail, ranking,
	/// report, profile, help, the generic web view, campaign), the option screen's volume, the
	/// new-info polling and the sync on resume.
	/// </summary>
	[Collection("Game")]
	public class WebJobTests
	{
		private readonly GameSession _game;

		public WebJobTests(GameSession game)
		{
			_game = game;
		}

		/// <summary>
		/// The web view the game's AndroidWebViewController shows now.
		/// </summary>
		private static UniWebView Page()
		{
			return (UniWebView)Object.FindObjectOfType(typeof(UniWebView));
		}

		/// <summary>
		/// The requests the server answered after the first <paramref name="count"/>.
		/// </summary>
		private List<string> Since(int count)
		{
			lock (_game.Requests) return _game.Requests.Skip(count).ToList();
		}

		private static string Tssid
		{
			get { return "TSSID=" + GameModel.Current.User.TssID; }
		}

		/// <summary>
		/// The footer's button of the scene; its page loads.
		/// </summary>
		private static UniWebView OpenScene(string scene)
		{
			Assert.Equal("sent On" + scene + "Button", Host.Execute("send Footer(Clone) On" + scene + "Button"));
			Assert.True(Host.RunUntilScene(scene, 600));
			return Page();
		}

		/// <summary>
		/// Taps the button that opens the scene (City's side buttons for the mail and the reports
		/// there is news of, the war play guide's help button); the scene's page loads.
		/// </summary>
		private static UniWebView OpenWith(string button, string scene)
		{
			Assert.Equal("tapped " + button, Host.Execute("tap " + button));
			Assert.True(Host.RunUntilScene(scene, 600));
			Host.RunFrames(5);
			return Page();
		}

		/// <summary>
		/// A scene whose button the host's scenes do not offer (ProfileForMap opens from a map tile
		/// detail's owner button): the scene is changed as that button changes it.
		/// </summary>
		private static UniWebView ChangeScene(string scene)
		{
			GameModel.Current.WebViewController.Close();
			GameModel.Current.SceneChanger.Change(scene);
			Assert.True(Host.RunUntilScene(scene, 600));
			Host.RunFrames(5);
			return Page();
		}

		/// <summary>
		/// A tap on a link of the shown page to that path of the game's web pages.
		/// </summary>
		private static void Navigate(string pathAndQuery)
		{
			Assert.Equal("sent StandInNavigate", Host.Execute("send UniWebviewObject StandInNavigate " + GameModel.Current.HtmlBaseURL + pathAndQuery));
		}

		/// <summary>
		/// Lets the footer's new-info poll come due on a page that holds the game's tasks, then
		/// leaves the page as the command does, for City: the held request goes out and City loads.
		/// </summary>
		private void LeaveAfterAPoll(string command, string reply)
		{
			int sent = _game.Requests.Count;
			GameModel.Current.User.NextUpdateNewInfoTime = GameModel.Current.Now;
			Host.RunFrames(300);
			Assert.Equal(reply, Host.Execute(command));
			Assert.True(Host.RunUntilScene("City", 600));
			Assert.Contains(Since(sent), r => r.Contains("/info/check_new.php"));
			Host.RunFrames(5);
		}

		private void LeaveByTheFooterAfterAPoll()
		{
			LeaveAfterAPoll("send Footer(Clone) OnCityButton", "sent OnCityButton");
		}

		/// <summary>
		/// The footer's City button.
		/// </summary>
		private static void BackToCity()
		{
			Assert.Equal("sent OnCityButton", Host.Execute("send Footer(Clone) OnCityButton"));
			Assert.True(Host.RunUntilScene("City", 600));
		}

		[Fact]
		public void QuestOpensTheQuestIndexWithTheSessionsTssid()
		{
			var page = OpenScene("Quest");
			Assert.Equal(GameModel.Current.HtmlBaseURL + "/quest/index.php?" + Tssid, page.currentUrl);
			Assert.True(page.StandInShown);
			// The page's link starts the navigation guide, whose go-to button leads to its scene.
			Navigate("/quest/index.php?start_quest_navi=" + System.Uri.EscapeDataString("{\"asset_name\":\"city\",\"next_scene_name\":\"City\"}"));
			Assert.Contains("spriteText: GoTo City", Host.ShownTexts());
			LeaveAfterAPoll("tap changeSceneButton", "tapped changeSceneButton");
		}

		[Fact]
		public void AQuestPageLinkWithChangeSceneOpensTheCampaignPage()
		{
			var page = OpenScene("Quest");
			page.StandInNavigate(GameModel.Current.HtmlBaseURL + "/quest/index.php?change_scene=Campaign");
			Assert.True(Host.RunUntilScene("Campaign", 600));
			Host.RunFrames(5);
			Assert.Equal(GameModel.Current.HtmlBaseURL + "/login_news/index.php?" + Tssid, Page().currentUrl);
			// The page's close button leads to City.
			Assert.Equal("tapped closeButton", Host.Execute("tap closeButton"));
			Assert.True(Host.RunUntilScene("City", 600));
			Assert.False(GameModel.Current.WebViewController.IsOpenWebPage);
			Host.RunFrames(5);
		}

		[Fact]
		public void AllianceOpensTheAlliancePageWithTheSessionsTssid()
		{
			var page = OpenScene("Alliance");
			Assert.Equal(GameModel.Current.HtmlBaseURL + "/alliance/index.php?" + Tssid, page.currentUrl);
			LeaveByTheFooterAfterAPoll();
		}

		[Fact]
		public void AServerErrorSentByThePageClosesItAndLeadsToTheErrorsScene()
		{
			var page = OpenScene("Alliance");
			var error = "{\"rpcoderError\":{\"errorType\":\"TRANSITION\",\"message\":\"The alliance was disbanded.\",\"targetScene\":\"City\"}}";
			page.StandInNavigate(GameModel.Current.HtmlBaseURL + "/alliance/index.php?rpcodererror=" + System.Uri.EscapeDataString(error));
			Host.RunFrames(5);
			Assert.False(GameModel.Current.WebViewController.IsOpenWebPage);
			Assert.Contains(Host.ShownTexts(), t => t.EndsWith("The alliance was disbanded."));
			Assert.Equal("tapped centerButton", Host.Execute("tap centerButton"));
			Assert.True(Host.RunUntilScene("City", 600));
			Host.RunFrames(5);
		}

		[Fact]
		public void AJoinRequestFromARecommendedAlliancesRowIsSentForThatAlliance()
		{
			// Coming back from an alliance's details reopens the recommendations in City.
			GameModel.Current.User.IsReopenRecommendedAllianceView = true;
			BackToCity();
			var alliance = GameModel.Current.User.RecommendedAllianceList[0];
			Assert.Contains(Host.ShownTexts(), t => t == "allianceName: [#24162A]" + alliance.Alliance.AllianceName);
			int sent = _game.Requests.Count;
			Assert.Equal("tapped requestJoinAllianceButton", Host.Execute("tap requestJoinAllianceButton"));
			Host.RunFrames(3);
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(10);
			Assert.Contains(Since(sent), r => r.Contains("/alliance/join.php") && r.Contains("\"alliance_id\":" + alliance.Alliance.AllianceId));
			Assert.True(alliance.IsJoinRequested);
			Assert.Equal("tapped centerButton", Host.Execute("tap centerButton"));
			Host.RunFrames(3);
			Assert.Equal("tapped RecommendedAlliancePanel(Clone)/closeButton", Host.Execute("tap RecommendedAlliancePanel(Clone)/closeButton"));
			Host.RunFrames(3);
			Assert.DoesNotContain(Host.ShownTexts(), t => t.StartsWith("allianceName: "));
		}

		[Fact]
		public void MailOpensTheInboxWithTheSessionsTssid()
		{
			var page = OpenWith("mailButtonPrefab(Clone)", "Mail");
			Assert.Equal(GameModel.Current.HtmlBaseURL + "/mail/inbox.php?" + Tssid, page.currentUrl);
			LeaveByTheFooterAfterAPoll();
		}

		[Fact]
		public void RankingOpensTheRankingIndexWithTheSessionsTssid()
		{
			var page = OpenScene("Ranking");
			Assert.Equal(GameModel.Current.HtmlBaseURL + "/ranking/index.php?" + Tssid, page.currentUrl);
			BackToCity();
		}

		[Fact]
		public void ReportOpensTheReportListWithTheSessionsTssid()
		{
			var page = OpenWith("reportButtonPrefab(Clone)", "Report");
			Assert.Equal(GameModel.Current.HtmlBaseURL + "/report/list.php?" + Tssid + "&war_flg=0&strife_flg=0", page.currentUrl);
			BackToCity();
		}

		[Fact]
		public void AReportLinkFetchesTheBattleForPlaybackAndThenOpensItsDetailPage()
		{
			OpenWith("reportButtonPrefab(Clone)", "Report");
			int sent = _game.Requests.Count;
			Navigate("/report/list.php?open_battle_report_id=7");
			Host.RunFrames(10);
			Assert.Single(Since(sent), r => r.Contains("/battle/get_report.php") && r.Contains("\"report_id\":7"));
			Assert.Contains(Host.ShownTexts(), t => t == "title: Battle at Aster Keep");
			// The playback runs through its phases, turns and effects to the result panel, whose
			// close button ends it.
			Host.RunFrames(450);
			Assert.Equal("tapped battlePlaybackResultPanelPrefab(Clone)/closeButton", Host.Execute("tap battlePlaybackResultPanelPrefab(Clone)/closeButton"));
			Host.RunFrames(5);
			Assert.Equal(GameModel.Current.HtmlBaseURL + "/report/detail.php?" + Tssid + "&id=7&m=&u=0", Page().currentUrl);
			BackToCity();
		}

		[Fact]
		public void ProfileOpensTheProfilePageWithTheSessionsTssid()
		{
			var page = OpenScene("Profile");
			Assert.Equal(GameModel.Current.HtmlBaseURL + "/profile/index.php?" + Tssid, page.currentUrl);
			LeaveByTheFooterAfterAPoll();

			// A map tile's owner button opens that player's profile: the map moved to the rival's
			// keep, the tile touched, its detail, the owner's name released.
			Assert.Equal("sent OnMapButton", Host.Execute("send Footer(Clone) OnMapButton"));
			Assert.True(Host.RunUntilScene("Map", 600));
			GameSession.MoveMapTo("release positionButtonPrefab(Clone)", 47, 45);
			Assert.Equal("touched 320 568 WorldMapController/button", Host.Execute("touch 320 568 WorldMapController/button"));
			Assert.Equal("tapped detailButton", Host.Execute("tap detailButton"));
			Assert.Equal("released ownerButton", Host.Execute("release ownerButton"));
			Assert.True(Host.RunUntilScene("ProfileForMap", 600));
			Host.RunFrames(5);
			Assert.Equal(GameModel.Current.HtmlBaseURL + "/profile/user.php?" + Tssid + "&id=1002&from_unity=true", Page().currentUrl);
			LeaveByTheFooterAfterAPoll();
		}

		[Fact]
		public void HelpOpensTheHelpPageTheCallerChose()
		{
			// The war play guide's help button, in the war information the footer's war button opens.
			var url = GameModel.Current.HtmlBaseURL + "/help/detail.php?" + Tssid + "&cid=15";
			Assert.Equal("sent OnWarButton", Host.Execute("send Footer(Clone) OnWarButton"));
			Assert.True(Host.RunUntilScene("WarInformation", 600));
			var page = OpenWith("moreHelpButtonListItemPrefab(Clone)", "Help");
			Assert.NotNull(page);
			Assert.Equal(url, page.currentUrl);
			// A link on the page asks for a sync, which waits while the page holds the tasks.
			int sent = _game.Requests.Count;
			Navigate("/help/detail.php?" + Tssid + "&cid=15&synchronize_flag=1");
			LeaveByTheFooterAfterAPoll();
			Assert.Contains(Since(sent), r => r.Contains("/startup/synchronize.php"));
		}

		/// <summary>
		/// The footer's news button opens the notices page (the tree names no news page), and the
		/// footer leads on from it.
		/// </summary>
		[Fact]
		public void InGameNewsFromTheFooterOpensTheNoticesPage()
		{
			var footer = (Footer)Object.FindObjectOfType(typeof(Footer));
			Assert.Equal("sent OnInGameNewsButton", Host.Execute("send " + footer.name + " OnInGameNewsButton"));
			Assert.True(Host.RunUntilScene("InGameNews", 600));
			Host.RunFrames(5);
			Assert.StartsWith(GameModel.Current.Config.NoticeURL + "?time_stamp=", Page().currentUrl);
			Assert.True(Page().StandInShown);

			footer = (Footer)Object.FindObjectOfType(typeof(Footer));
			Assert.Equal("sent OnCityButton", Host.Execute("send " + footer.name + " OnCityButton"));
			Assert.True(Host.RunUntilScene("City", 600));
			Assert.False(GameModel.Current.WebViewController.IsOpenWebPage);
			Host.RunFrames(5);
		}

		/// <summary>
		/// The page shows with the session's TSSID, and again when it is shown again; one query
		/// reused for two pages on the current scene opens each with it, and stays as it was.
		/// </summary>
		[Fact]
		public void WebViewShowsTheRequestedPageWithTheSessionsTssid()
		{
			// As the duel screen's list button does.
			GameModel.Current.WebViewController.Close();
			GameModel.Current.WebView.OpenWebView("/pvp/list.php", null, null);
			Assert.True(Host.RunUntilScene("WebView", 600));
			Host.RunFrames(5);
			Assert.Equal(GameModel.Current.HtmlBaseURL + "/pvp/list.php?" + Tssid, Page().currentUrl);
			GameModel.Current.WebView.ShowWebViewPage();
			Host.RunFrames(5);
			Assert.Equal(GameModel.Current.HtmlBaseURL + "/pvp/list.php?" + Tssid, Page().currentUrl);

			var query = new Dictionary<string, string> { { "got_type", "411" } };
			GameModel.Current.WebView.OpenWebViewOnCurrentScene("/gacha/lineup.php", query, null);
			GameModel.Current.WebView.OpenWebViewOnCurrentScene("/gacha/lineup.php", query, null);
			Host.RunFrames(5);
			Assert.Equal(GameModel.Current.HtmlBaseURL + "/gacha/lineup.php?got_type=411&" + Tssid, Page().currentUrl);
			Assert.Equal(new[] { "got_type" }, query.Keys);
			GameModel.Current.WebViewController.Close();
			BackToCity();
		}

		/// <summary>
		/// Option opens from Title (the footer's Title button, then WorldSwitching's); its back
		/// button leads to Title again.
		/// </summary>
		[Fact]
		public void OptionVolumeIsKeptForTheNextVisit()
		{
			Assert.Equal("sent OnTitleButton", Host.Execute("send Footer(Clone) OnTitleButton"));
			Assert.True(Host.RunUntilScene("WorldSwitching", 600));
			Assert.Equal("tapped titleButton", Host.Execute("tap titleButton"));
			Assert.True(Host.RunUntilScene("Title", 600));
			ToOption();
			Assert.Equal("slid masterSoundSlider to 0.25", Host.Execute("slide masterSoundSlider 0.25"));
			Assert.Equal(0.25f, PlayerPrefs.GetFloat(OptionController.keyMASTER));

			Assert.Equal("tapped backButton", Host.Execute("tap backButton"));
			Assert.True(Host.RunUntilScene("Title", 600));
			ToOption();
			Assert.Equal(0.25f, GameObject.Find("masterSoundSlider").GetComponent<UISlider>().Value);
			Assert.Equal("tapped backButton", Host.Execute("tap backButton"));
			Assert.True(Host.RunUntilScene("Title", 600));
			Host.Execute("send TitleController OnStartButton");
			Assert.Equal("tapped centerButton", Host.Execute("tap centerButton"));
			Assert.True(Host.RunUntilScene("WorldSelection", 600));
			Assert.Equal("tapped startButton", Host.Execute("tap startButton"));
			Assert.True(Host.RunUntilScene("City", 1500));
		}

		private static void ToOption()
		{
			Assert.Equal("tapped optionButton", Host.Execute("tap optionButton"));
			Assert.True(Host.RunUntilScene("Option", 600));
		}

		[Fact]
		public void NewInfoIsPolledWhenItsReloadTimeHasCome()
		{
			GameModel.Current.User.ClearNewInfo();
			int sent = _game.Requests.Count;
			// The reload time the server gave has come.
			GameModel.Current.User.NextUpdateNewInfoTime = GameModel.Current.Now;
			Host.RunFrames(60);
			Assert.Contains(Since(sent), r => r.Contains("/info/check_new.php"));
			Assert.Equal(2, GameModel.Current.User.NewInfo.Mail);
			Assert.Equal(2, GameModel.Current.User.NewInfo.Report);
			Assert.True(GameModel.Current.User.NextUpdateNewInfoTime > GameModel.Current.Now);
		}

		[Fact]
		public void ResumingTheAppSynchronizesWithTheServer()
		{
			GameModel.Current.User.ClearNewInfo();
			int sent = _game.Requests.Count;
			Assert.Equal("paused", Host.Execute("pause"));
			Assert.Equal("resumed", Host.Execute("resume"));
			Host.RunFrames(20);
			Assert.Contains(Since(sent), r => r.Contains("/startup/synchronize.php"));
			// The login data the server sent back is the game's again.
			Assert.Equal(2, GameModel.Current.User.NewInfo.Mail);
		}
	}
}
