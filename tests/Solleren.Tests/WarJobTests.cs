using Solleren.TSS.Models;
using Start;
using UnityEngine;
using Xunit;

namespace Solleren.Tests
{
	/// <summary>
	/// The war map's and the strife map's own actions on units on their way, driven from City as a
	/// player does.
	/// </summary>
	[Collection("Game")]
	public class WarJobTests
	{
		private readonly GameSession _game;

		public WarJobTests(GameSession game)
		{
			_game = game;
		}

		/// <summary>
		/// Job 25: the war map's attack side button lists War Camp's unit 3 on its way to (16, 16);
		/// its cancel, accepted, is sent for its queue and the list shows the unit returning. (One
		/// side panel only: the attack button's.)
		/// </summary>
		[Fact]
		public void TheWarMapsBattleQueueCancelsAnAttackAndShowsItsReturn()
		{
			Assert.Equal("sent OnWarButton", Host.Execute("send Footer(Clone) OnWarButton"));
			Assert.True(Host.RunUntilScene("WarInformation", 600));
			Assert.Equal("tapped warMapButton", Host.Execute("tap warMapButton"));
			Assert.True(Host.RunUntilScene("WarMap", 600));
			Host.RunFrames(20);
			Assert.Equal("tapped attackButtonPrefab(Clone)", Host.Execute("tap attackButtonPrefab(Clone)"));
			Host.RunFrames(10);
			Assert.Contains("actionText: [#66C7FF]Attack", Host.ShownTexts());

			Assert.Equal("tapped cancelButton", Host.Execute("tap cancelButton"));
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(20);
			Assert.Contains(_game.Requests, r => r.Contains("/war/cancel.php {\"queue_id\":7003"));
			var queue = GameModel.Current.War.Card.BattleQueue.GetById(7003);
			Assert.Equal((int)QueueOperationKind.WarUnitReturn, queue.OperationKindId);
			Assert.Equal(new[] { 16, 16, 10, 10 }, new[] { queue.FromX, queue.FromY, queue.TargetX, queue.TargetY });
			Assert.Contains("actionText: [#FFDEB4]Return", Host.ShownTexts());
			LeaveForCity();
		}

		/// <summary>
		/// Job 26: on the strife map, the sortie from Second Camp to Enemy Camp (20, 20) refuses the
		/// stationed unit 4 the sortie and sends its return, which shows it returning; unit 2 is sent
		/// out.
		/// </summary>
		[Fact]
		public void TheStrifeMapsSortieReturnsTheStationedUnitAndSendsAnother()
		{
			Assert.Equal("sent OnWarButton", Host.Execute("send Footer(Clone) OnWarButton"));
			Assert.True(Host.RunUntilScene("WarInformation", 600));
			Assert.Equal("tapped strifeButton", Host.Execute("tap strifeButton"));
			Assert.True(Host.RunUntilScene("StrifeInformation", 600));
			Assert.Equal("tapped strifeMapButton", Host.Execute("tap strifeMapButton"));
			Assert.True(Host.RunUntilScene("WarMap", 600));
			Host.RunFrames(20);
			GameSession.MoveMapTo("tap villagePanelButton", 20, 20);
			Host.RunFrames(30);
			Assert.Equal("touched 320 568 WarMapController/button", Host.Execute("touch 320 568 WarMapController/button"));
			Assert.Equal("tapped dispatchButton", Host.Execute("tap dispatchButton"));
			Host.RunFrames(20);
			Assert.Contains(_game.Requests, r => r.Contains("/strife/unit_troop_status.php {\"village_id\":403,\"target_x\":20,\"target_y\":20"));

			Assert.Equal("tapped tabList1", Host.Execute("tap tabList1"));
			Host.RunFrames(5);
			Assert.Contains("moveTypeLabel: ReinforceTroopsWaiting", Host.ShownTexts());
			Assert.Equal("no control sortieButton", Host.Execute("tap sortieButton"));
			Assert.Equal("tapped operationButton", Host.Execute("tap operationButton"));
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(20);
			Assert.Contains(_game.Requests, r => r.Contains("/strife/reinforce_return.php {\"unit_id\":4"));
			Assert.Contains("moveTypeLabel: UnitIsReturning", Host.ShownTexts());

			Assert.Equal("tapped tabList0", Host.Execute("tap tabList0"));
			Host.RunFrames(5);
			Assert.Equal("tapped sortieButton", Host.Execute("tap sortieButton"));
			Host.RunFrames(5);
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(20);
			Assert.Contains(_game.Requests, r => r.Contains("/strife/dispatch_unit.php {\"unit_id\":2,\"move_type\":1504,\"target_x\":20,\"target_y\":20"));
			LeaveForCity();
		}

		/// <summary>
		/// Closes the dialogs left open and goes back to City with the footer's City button.
		/// </summary>
		private static void LeaveForCity()
		{
			for (int i = 0; i < 10 && GameObject.Find("CommonDialog(Clone)") != null; i++)
			{
				GameModel.Current.CloseDialog();
				Host.RunFrames(3);
			}
			Assert.Equal("sent OnCityButton", Host.Execute("send Footer(Clone) OnCityButton"));
			Assert.True(Host.RunUntilScene("City", 600));
		}
	}
}
