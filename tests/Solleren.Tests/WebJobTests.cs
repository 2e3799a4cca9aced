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
		/// Changes to the scene as a footer button does and lets its page load.
		/// </summary>
		private static UniWebView OpenScene(string scene)
		{
			GameModel.Current.WebViewController.Close();
			GameModel.Current.SceneChanger.Change(scene);
			Assert.True(Host.RunUntilScene(scene, 600));
			Host.RunFrames(5);
			return Page();
		}

		private static void BackToCity()
		{
			GameModel.Current.SceneChanger.Change("City");
			Assert.True(Host.RunUntilScene("City", 600));
			Host.RunFrames(5);
		}

		[Fact]
		public void QuestOpensTheQuestIndexWithTheSessionsTssid()
		{
			var page = OpenScene("Quest");
			Assert.Equal(GameModel.Current.HtmlBaseURL + "/quest/index.php?" + Tssid, page.currentUrl);
			Assert.True(page.StandInShown);
			BackToCity();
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
			BackToCity();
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
			var page = OpenScene("Mail");
			Assert.Equal(GameModel.Current.HtmlBaseURL + "/mail/inbox.php?" + Tssid, page.currentUrl);
			BackToCity();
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
			var page = OpenScene("Report");
			Assert.Equal(GameModel.Current.HtmlBaseURL + "/report/list.php?" + Tssid + "&war_flg=0&strife_flg=0", page.currentUrl);
			BackToCity();
		}

		[Fact]
		public void AReportLinkFetchesTheBattleForPlaybackAndThenOpensItsDetailPage()
		{
			var page = OpenScene("Report");
			int sent = _game.Requests.Count;
			page.StandInNavigate(GameModel.Current.HtmlBaseURL + "/report/list.php?open_battle_report_id=7");
			Host.RunFrames(20);
			Assert.Contains(Since(sent), r => r.Contains("/battle/get_report.php") && r.Contains("\"report_id\":7"));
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
			BackToCity();
		}

		[Fact]
		public void HelpOpensTheHelpPageTheCallerChose()
		{
			// As the war play guide's help button does.
			var url = GameModel.Current.HtmlBaseURL + "/help/detail.php?" + Tssid + "&cid=15";
			GameModel.Current.TargetHelpURL = url;
			var page = OpenScene("Help");
			Assert.NotNull(page);
			Assert.Equal(url, page.currentUrl);
			BackToCity();
		}

		[Fact]
		public void WebViewShowsTheRequestedPageWithTheSessionsTssid()
		{
			// As the duel screen's list button does.
			GameModel.Current.WebViewController.Close();
			GameModel.Current.WebView.OpenWebView("/pvp/list.php", null, null);
			Assert.True(Host.RunUntilScene("WebView", 600));
			Host.RunFrames(5);
			Assert.Equal(GameModel.Current.HtmlBaseURL + "/pvp/list.php?" + Tssid, Page().currentUrl);
			BackToCity();
		}

		[Fact]
		public void OptionVolumeIsKeptForTheNextVisit()
		{
			GameModel.Current.SceneChanger.Change("Option");
			Assert.True(Host.RunUntilScene("Option", 600));
			Host.RunFrames(2);
			GameObject.Find("masterSoundSlider").GetComponent<UISlider>().StandInSlide(0.25f);
			Assert.Equal(0.25f, PlayerPrefs.GetFloat(OptionController.keyMASTER));

			BackToCity();
			GameModel.Current.SceneChanger.Change("Option");
			Assert.True(Host.RunUntilScene("Option", 600));
			Host.RunFrames(2);
			Assert.Equal(0.25f, GameObject.Find("masterSoundSlider").GetComponent<UISlider>().Value);
			BackToCity();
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
			UnityEngine.StandIn.Engine.Pause(true);
			Host.RunFrames(2);
			UnityEngine.StandIn.Engine.Pause(false);
			Host.RunFrames(30);
			Assert.Contains(Since(sent), r => r.Contains("/startup/synchronize.php"));
			// The login data the server sent back is the game's again.
			Assert.Equal(2, GameModel.Current.User.NewInfo.Mail);
		}
	}
}
