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
	}
}
