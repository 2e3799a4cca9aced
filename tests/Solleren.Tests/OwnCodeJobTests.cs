using Solleren.TSS.Models;
using Start;
using UnityEngine;
using Xunit;

namespace Solleren.Tests
{
	/// <summary>
	/// Jobs that rest on the game's own code and terms: the account suspension.
	/// </summary>
	[Collection("Game")]
	public class OwnCodeJobTests
	{
		public OwnCodeJobTests(GameSession game)
		{
		}

		/// <summary>
		/// Job 38: a page's TRANSITION error to StopAccountExplanation shows its message; OK leads to
		/// the explanation screen, which fades in and opens the form for the login token and world;
		/// its Close returns to Title, and the player logs in again to City.
		/// </summary>
		[Fact]
		public void ASuspendedAccountIsShownTheExplanationFormAndLeftAtTitle()
		{
			Assert.Equal("sent OnQuestButton", Host.Execute("send Footer(Clone) OnQuestButton"));
			Assert.True(Host.RunUntilScene("Quest", 600));
			var error = "{\"rpcoderError\":{\"errorType\":\"TRANSITION\",\"message\":\"Account suspended.\",\"targetScene\":\"StopAccountExplanation\"}}";
			Host.Execute("send UniWebviewObject StandInNavigate " + GameModel.Current.HtmlBaseURL + "/quest/index.php?rpcodererror=" + System.Uri.EscapeDataString(error));
			Host.RunFrames(10);
			Assert.Contains(Host.ShownTexts(), t => t.EndsWith("Account suspended."));
			Assert.Equal("tapped centerButton", Host.Execute("tap centerButton"));
			Assert.True(Host.RunUntilScene("StopAccountExplanation", 600));
			Host.RunFrames(30);
			var page = (UniWebView)Object.FindObjectOfType(typeof(UniWebView));
			Assert.Equal(GameModel.Current.HtmlBaseURL + "/form/explanation_form.php?t=" + GameModel.Current.LoginInfo.LoginToken + "&s=1", page.currentUrl);

			Assert.Equal("tapped WebViewClosePanel(Clone)/closeButton", Host.Execute("tap WebViewClosePanel(Clone)/closeButton"));
			Assert.True(Host.RunUntilScene("Title", 600));
			Host.Execute("send TitleController OnStartButton");
			Host.RunFrames(30);
			Assert.Equal("tapped centerButton", Host.Execute("tap centerButton"));
			Assert.True(Host.RunUntilScene("WorldSelection", 600));
			Host.RunFrames(30);
			Assert.Equal("tapped startButton", Host.Execute("tap startButton"));
			Assert.True(Host.RunUntilScene("City", 1500));
		}
	}
}
