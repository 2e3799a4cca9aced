using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Xunit;

namespace Solleren.Tests
{
	/// <summary>
	/// The start job: GameSession boots through the start program's own code, taps start on Title,
	/// goes through the dialogs and the world list, and reaches City.
	/// </summary>
	[Collection("Game")]
	public class StartTests
	{
		private readonly GameSession _game;

		public StartTests(GameSession game)
		{
			_game = game;
		}

		[Fact]
		public void TitleStartReachesCityWithTheServersVillages()
		{
			Assert.Equal("scene City", Start.Host.Execute("scene"));
			Assert.Equal(2, GameModel.Current.WorldMap.Village.Villages.GetList<IVillage>().Count);
			Assert.Contains(_game.Requests, r => r.Contains("/startup/world_login.php"));
		}
	}
}
