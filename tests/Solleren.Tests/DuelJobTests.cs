using System.Linq;
using Solleren.TSS.Models;
using Start;
using UnityEngine;
using Xunit;
using static Solleren.Tests.GameSession;

namespace Solleren.Tests
{
	/// <summary>
	/// The duel jobs (duel, chain duel, league duel) and the jobs that change the logged-in world
	/// (the Opening before the world list, new-world registration, world switching, take-over).
	/// Each test starts and ends in City, logged into the home world ("Stand-in World", id 1).
	/// </summary>
	[Collection("Game")]
	public class DuelJobTests
	{
		private readonly GameSession _game;

		public DuelJobTests(GameSession game)
		{
			_game = game;
		}

		/// <summary>
		/// Job 21: the Duel scene shows the duel info from /pvp/duel_info.php; the deck button opens
		/// DuelDeck, where the entry button and the confirmation register the deck.
		/// </summary>
		[Fact]
		public void DuelShowsTheRecordAndRegistersTheDeck()
		{
			int sent = _game.Requests.Count;
			ToDuel();
			Assert.Contains(_game.Requests.Skip(sent), r => r.StartsWith("POST /api/pvp/duel_info.php"));
			// The record waits behind the duel reports, shown once they are closed: all at once, then
			// the panels left (the league's final result among them) one by one.
			Assert.Equal("tapped panelCloseButton", Host.Execute("tap panelCloseButton"));
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			for (int i = 0; i < 10 && Host.Execute("tap nextButton") == "tapped nextButton"; i++)
			{
			}
			Assert.Contains("winLossText: TotalWinLoseFormat 7 5 2", Host.ShownTexts());
			Assert.Contains("rankingText: DuelRankOrder 12", Host.ShownTexts());

			Assert.Equal("tapped deckButton", Host.Execute("tap deckButton"));
			Assert.True(Host.RunUntilScene("DuelDeck", 600));
			Host.RunFrames(10);
			sent = _game.Requests.Count;
			Assert.Equal("tapped duelEntryButton", Host.Execute("tap duelEntryButton"));
			Host.RunFrames(5);
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(30);
			Assert.Contains(_game.Requests.Skip(sent), r => r.StartsWith("POST /api/pvp/register_duel.php {\"deck\":{\"card_id\":[5001,5002,5003],\"formation_id\":1}"));
			Assert.Contains("spriteText: [#24162A]Registered.", Host.ShownTexts());
			Assert.Equal(new int?[] { 5001, 5002, 5003 }, GameModel.Current.Duel.Deck.CardId.ToArray());

			Assert.Equal("tapped centerButton", Host.Execute("tap centerButton"));
			Assert.True(Host.RunUntilScene("Duel", 600));
			BackToCity();
		}

		/// <summary>
		/// Job 21's withdrawal: within the dissolve period, DuelDeck's cancel button and its
		/// confirmation withdraw the entry (/pvp/dissolve_duel.php), free the deck's cards and go back.
		/// </summary>
		[Fact]
		public void DuelCancelWithdrawsTheEntry()
		{
			ToDuel();
			Assert.Equal("tapped deckButton", Host.Execute("tap deckButton"));
			Assert.True(Host.RunUntilScene("DuelDeck", 600));
			Host.RunFrames(10);
			Assert.True(GameModel.Current.Duel.IsDissolveDuel());

			int sent = _game.Requests.Count;
			Assert.Equal("tapped duelCancelButton", Host.Execute("tap duelCancelButton"));
			Host.RunFrames(5);
			Assert.Contains("spriteText: [#24162A]DuelCancelDialogMessage", Host.ShownTexts());
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(30);
			Assert.Contains(_game.Requests.Skip(sent), r => r.StartsWith("POST /api/pvp/dissolve_duel.php"));
			Assert.Contains("spriteText: [#24162A]DuelCancelDialogCompleteMessage", Host.ShownTexts());
			Assert.False(GameModel.Current.Card.Cards.GetById(5001).DuelRegistered);
			Assert.All(GameModel.Current.Duel.Deck.CardId, id => Assert.Null(id));

			Assert.Equal("tapped centerButton", Host.Execute("tap centerButton"));
			Assert.True(Host.RunUntilScene("Duel", 600));
			BackToCity();
		}

		/// <summary>
		/// Job 22: the chain duel (reached from the footer's Duel button while a chain duel is held)
		/// plays its reports to their end and shows its record; the entry unit's deck button opens
		/// ChainDuelDeck, whose entry button and confirmation register both chain decks
		/// (/pvp/register_chain_duel.php); the order panel's drag swaps the units, which its
		/// confirmation registers in the new order.
		/// </summary>
		[Fact]
		public void ChainDuelRegistersBothDecks()
		{
			int sent = _game.Requests.Count;
			// The server's team also holds a league duel, which takes the footer's Duel button: a
			// page's link leads there.
			Assert.Equal("sent ChangeScene", Host.Execute("send CommonObject ChangeScene ChainDuel"));
			Assert.True(Host.RunUntilScene("ChainDuel", 600));
			Host.RunFrames(10);
			Assert.Contains(_game.Requests.Skip(sent), r => r.StartsWith("POST /api/pvp/pvpcard_character.php {\"is_chain_duel\":true"));
			// The league's two rounds, then the two chain duels: each battle's effects end by
			// themselves, a tap shows its result, whose next button the end of its clip enables; the
			// last one's marks them all read.
			for (int i = 0; i < 40 && !_game.Requests.Skip(sent).Any(r => r.Contains("/pvp/acquire_reward_duel.php")); i++)
			{
				Host.RunFrames(60);
				Host.Execute("tap screenTapButton");
				Host.Execute("tap nextButton");
			}
			Assert.Contains(_game.Requests.Skip(sent), r => r.Contains("/pvp/acquire_reward_duel.php {\"duel_id\":[1,2,11,12]"));
			var texts = Host.ShownTexts();
			Assert.Contains("winLossText: TotalWinLoseFormat 4 3 1", texts);
			Assert.Contains("rankingText: DuelRankOrder 8", texts);
			Assert.Contains("entryText: ChainDuelDeckLabel 2", texts);
			// The order panel opens only from its button.
			Assert.DoesNotContain(texts, t => t.StartsWith("opponentName:"));
			Assert.Equal("tapped orderButton", Host.Execute("tap orderButton"));
			Assert.Contains("opponentName: ChainDuelOrderChangeOpponentName Rival Aster", Host.ShownTexts());
			Assert.Equal("tapped orderChangePanel/closeButton", Host.Execute("tap orderChangePanel/closeButton"));

			Assert.Equal("tapped ChainDuelEntryUnitView/deckButton", Host.Execute("tap ChainDuelEntryUnitView/deckButton"));
			Assert.True(Host.RunUntilScene("ChainDuelDeck", 600));
			Host.RunFrames(10);
			sent = _game.Requests.Count;
			Assert.Equal("tapped duelEntryButton", Host.Execute("tap duelEntryButton"));
			Host.RunFrames(5);
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(30);
			Assert.Contains(_game.Requests.Skip(sent), r => r.StartsWith("POST /api/pvp/register_chain_duel.php {\"deck\":[{\"card_id\":[5001,5002,5003],\"formation_id\":1},{\"card_id\":[5004,5005,5006],\"formation_id\":2}]"));
			Assert.Contains("spriteText: [#24162A]Registered.", Host.ShownTexts());
			Assert.Equal(new int?[] { 5004, 5005, 5006 }, GameModel.Current.Duel.ChainDuel.Decks[1].CardId.ToArray());

			// Back in ChainDuel, the order panel: the second unit dragged onto the first goes first.
			Assert.Equal("tapped centerButton", Host.Execute("tap centerButton"));
			Assert.True(Host.RunUntilScene("ChainDuel", 600));
			Assert.Equal("tapped ChainDuelEntryUnitView/orderButton", Host.Execute("tap ChainDuelEntryUnitView/orderButton"));
			Assert.Equal("dragged ownOrderListItemPrefab(Clone) 2 to ownOrderListItemPrefab(Clone) 1", Host.Execute("drag ownOrderListItemPrefab(Clone) 2 ownOrderListItemPrefab(Clone) 1"));
			sent = _game.Requests.Count;
			Assert.Equal("tapped submitButton", Host.Execute("tap submitButton"));
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(30);
			Assert.Contains(_game.Requests.Skip(sent), r => r.StartsWith("POST /api/pvp/register_chain_duel.php {\"deck\":[{\"card_id\":[5004,5005,5006],\"formation_id\":2},{\"card_id\":[5001,5002,5003],\"formation_id\":1}]"));
			Host.Execute("tap centerButton");
			BackToCity();
		}

		/// <summary>
		/// Job 23: the footer's Duel button, while a league duel is held, opens LeagueDuel, which
		/// gets the team's member order (/pvp/league_duel_member_info.php); the order button shows
		/// it in LeagueDuelChangeOrder, where the third member dragged onto the second swaps them and
		/// the confirmation sends the new order (/pvp/register_league_duel_member_info.php).
		/// </summary>
		[Fact]
		public void LeagueDuelShowsTheTeamsMemberOrder()
		{
			int sent = _game.Requests.Count;
			Assert.Equal("sent OnDuelButton", Host.Execute("send Footer(Clone) OnDuelButton"));
			Assert.True(Host.RunUntilScene("LeagueDuel", 600));
			Host.RunFrames(10);
			Assert.Contains(_game.Requests.Skip(sent), r => r.StartsWith("POST /api/pvp/league_duel_member_info.php"));
			var texts = Host.ShownTexts();
			Assert.Contains("leagueTitleText: Spring League", texts);
			Assert.Contains("teamNameText: Stand-in Team", texts);
			var duel = GameModel.Current.Duel;
			Assert.Equal(new[] { 1001, 1002, 1004 }, duel.LeagueDuelMatchInfos.Select(m => m.Member.UserId).ToArray());
			Assert.Equal("Aster Team", duel.OpponentTeamName);
			Assert.Equal(1, duel.FinishedMatchCount);

			// The leader's order notice shows on the first visit of the period.
			Host.Execute("tap centerButton");
			Assert.Equal("tapped duelOrderButton", Host.Execute("tap duelOrderButton"));
			Assert.True(Host.RunUntilScene("LeagueDuelChangeOrder", 600));
			Host.RunFrames(10);
			texts = Host.ShownTexts();
			Assert.Contains("viewHeaderText: Stand-in Team", texts);
			Assert.Contains("memberName: Stand-in Player", texts);
			// Both members of the team and both opponents are listed.
			Assert.Equal(2, texts.Count(t => t == "memberName: Rival Aster"));
			Assert.Contains("memberName: Rival Birch", texts);

			sent = _game.Requests.Count;
			Assert.Equal("dragged leagueDuelMemberPrefab(Clone) 3 to leagueDuelMemberPrefab(Clone) 2", Host.Execute("drag leagueDuelMemberPrefab(Clone) 3 leagueDuelMemberPrefab(Clone) 2"));
			Assert.Equal("tapped confirmButton", Host.Execute("tap confirmButton"));
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Assert.True(Host.RunUntilScene("LeagueDuel", 600));
			Assert.Contains(_game.Requests.Skip(sent), r => r.StartsWith("POST /api/pvp/register_league_duel_member_info.php") && r.Contains("[1001,1004,1002]"));
			BackToCity();
		}

		/// <summary>
		/// Job 5: the footer's Title button opens WorldSwitching, which lists the registered worlds;
		/// its start button logs into the chosen world again and goes to City.
		/// </summary>
		[Fact]
		public void WorldSwitchingLogsIntoTheWorldAgain()
		{
			PlayerPrefs.DeleteKey("LoginWorldId");
			int sent = _game.Requests.Count;
			SwitchWorld("Stand-in World");

			Assert.Contains(_game.Requests.Skip(sent), r => r.StartsWith("POST /api/startup/world_login.php") && r.Contains("\"world_id\":1,"));
			Assert.Equal(1, GameModel.Current.World.WorldId);
			Assert.True(GameModel.Current.LoginInfo.IsLogin);
			Assert.Equal(1, PlayerPrefs.GetInt("LoginWorldId"));
		}

		/// <summary>
		/// Job 4: from the world list (through Title), a world the player has not joined opens
		/// UserRegistration; after the goddess's speech the player picks a vacant direction (a full
		/// one is refused), gives a name and confirms, which registers in that world
		/// (/startup/regist.php) and enters its City. The test then switches back to the home world.
		/// </summary>
		[Fact]
		public void NewWorldRegistrationEntersTheNewWorld()
		{
			ToWorldList();
			ScrollWorldList(2);
			Assert.Contains("worldName: Second World", Host.ShownTexts());
			// The recommended world is offered to a new player only; Second World cannot invite.
			Assert.DoesNotContain(Host.ShownTexts(), t => t.Contains("CloseRecommendedWorld"));
			Assert.Equal("tapped registButton", Host.Execute("tap registButton"));
			Assert.True(Host.RunUntilScene("UserRegistration", 600));
			Host.RunFrames(10);
			Assert.Equal("tapped tapButton", Host.Execute("tap tapButton"));
			Host.RunFrames(5);
			Assert.Equal("tapped tapButton", Host.Execute("tap tapButton"));
			Host.RunFrames(5);
			// A direction without vacancy is refused; a vacant one is accepted.
			Assert.Equal("tapped changeLocationButton", Host.Execute("tap changeLocationButton"));
			Host.RunFrames(5);
			Assert.Equal("tapped locationOuterNorthEast/button", Host.Execute("tap locationOuterNorthEast/button"));
			Host.RunFrames(5);
			Assert.Contains("spriteText: [#24162A]NoVacancyDirection", Host.ShownTexts());
			Assert.Equal("tapped centerButton", Host.Execute("tap centerButton"));
			Assert.Equal("tapped locationInnerNorthWest/button", Host.Execute("tap locationInnerNorthWest/button"));
			Host.RunFrames(5);
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(5);

			Assert.DoesNotContain(Host.ShownTexts(), t => t.Contains("InviteCode"));
			int sent = _game.Requests.Count;
			Assert.Equal("typed userNameField", Host.Execute("type userNameField Newcomer"));
			Assert.Equal("tapped userNameEntryView/decideButton", Host.Execute("tap userNameEntryView/decideButton"));
			Host.RunFrames(5);
			Assert.Contains("spriteText: [#24162A]UserRegisterConfirmationMessage Newcomer InnerNorthWest", Host.ShownTexts());
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Assert.True(Host.RunUntilScene("City", 1500));

			Assert.Contains(_game.Requests.Skip(sent), r => r.StartsWith("POST /world2/api/startup/regist.php")
				&& r.Contains("\"user_name\":\"Newcomer\",\"card_number\":1,\"world_id\":2,\"direction_id\":2,"));
			Assert.Equal(2, GameModel.Current.World.WorldId);
			Assert.True(GameModel.Current.GameWorlds.Single(w => w.WorldId == 2).RegistFlg);

			SwitchWorld("Stand-in World");
			Assert.Equal(1, GameModel.Current.World.WorldId);
		}

		/// <summary>
		/// Job 4's rule: confirming without a name is refused with a dialog and sends nothing; the
		/// player goes back to the world list and enters the home world.
		/// </summary>
		[Fact]
		public void NewWorldRegistrationRefusesAnEmptyName()
		{
			ToWorldList();
			ScrollWorldList(2);
			Assert.Equal("tapped registButton", Host.Execute("tap registButton"));
			Assert.True(Host.RunUntilScene("UserRegistration", 600));
			Host.RunFrames(10);
			Assert.Equal("tapped tapButton", Host.Execute("tap tapButton"));
			Host.RunFrames(5);
			Assert.Equal("tapped tapButton", Host.Execute("tap tapButton"));
			Host.RunFrames(5);

			int sent = _game.Requests.Count;
			Assert.Equal("typed userNameField", Host.Execute("type userNameField    "));
			Assert.Equal("tapped userNameEntryView/decideButton", Host.Execute("tap userNameEntryView/decideButton"));
			Host.RunFrames(5);
			Assert.Contains("spriteText: [#24162A]PleaseInputUserName", Host.ShownTexts());
			Assert.Equal("tapped centerButton", Host.Execute("tap centerButton"));
			Host.RunFrames(5);
			Assert.DoesNotContain(_game.Requests.Skip(sent), r => r.Contains("/startup/regist.php"));

			Assert.Equal("tapped userNameEntryView/backButton", Host.Execute("tap userNameEntryView/backButton"));
			Host.RunFrames(5);
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Assert.True(Host.RunUntilScene("WorldSelection", 600));
			Host.RunFrames(10);
			Assert.Contains("worldName: Stand-in World", Host.ShownTexts());
			Assert.Equal("tapped startButton", Host.Execute("tap startButton"));
			Assert.True(Host.RunUntilScene("City", 1500));
			Assert.Equal(1, GameModel.Current.World.WorldId);
		}

		/// <summary>
		/// Job 6: a take-over world in the world list opens TakeOverWorld; the player picks the main
		/// world, keeps the other played world's cards in TakeOverCards, checks them in
		/// TakeOverConfirmation and registers in TakeOverUserRegistration (/startup/take_over_regist.php),
		/// entering the new world's City. The test then switches back to the home world.
		/// </summary>
		[Fact]
		public void TakeOverCarriesTheOldWorldsCardsIntoTheNewWorld()
		{
			ToWorldList();
			ScrollWorldList(3);
			Assert.Contains("worldName: Rebirth World", Host.ShownTexts());
			Assert.Equal("tapped registButton", Host.Execute("tap registButton"));
			Assert.True(Host.RunUntilScene("TakeOverWorld", 600));
			Host.RunFrames(10);
			Assert.Equal("tapped closeButton", Host.Execute("tap closeButton"));
			Assert.Equal("tapped selectionButton", Host.Execute("tap selectionButton"));
			Host.RunFrames(5);
			Assert.Contains(Host.ShownTexts(), t => t.Contains("TakeOverMainWorldColonStand-in World"));
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));

			Assert.True(Host.RunUntilScene("TakeOverCards", 600));
			Host.RunFrames(10);
			Assert.Contains("titleDeck: Title_TakeOverCards (Old World)", Host.ShownTexts());
			Assert.Contains("cardCount: TakeOverCardsCount 3 3", Host.ShownTexts());
			Assert.Equal("tapped centerButton", Host.Execute("tap centerButton"));
			// The third card dragged off leaves two: Done asks for three, and the card goes back.
			Assert.Equal("dragged cardPrefab(Clone)/Button 3 to cardListViewGameObject", Host.Execute("drag cardPrefab(Clone)/Button 3 cardListViewGameObject"));
			Assert.Equal("tapped finishButton", Host.Execute("tap finishButton"));
			Assert.Contains(Host.ShownTexts(), t => t.EndsWith("TakeOverLackCardMessage 3"));
			Assert.Equal("tapped centerButton", Host.Execute("tap centerButton"));
			Assert.Equal("dragged cardThumbnailPrefab(Clone)/thumbnailButton 1 to selectedCardsArea", Host.Execute("drag cardThumbnailPrefab(Clone)/thumbnailButton 1 selectedCardsArea"));
			Assert.Equal("tapped finishButton", Host.Execute("tap finishButton"));
			Host.RunFrames(5);
			Assert.Contains("takeOverCardsOfWorldMessage: TakeOverCardsOfSubWorldInfo Old World 3", Host.ShownTexts());
			Assert.Equal("tapped confirmPanelObject/nextButton", Host.Execute("tap confirmPanelObject/nextButton"));

			Assert.True(Host.RunUntilScene("TakeOverConfirmation", 600));
			Host.RunFrames(10);
			var texts = Host.ShownTexts();
			Assert.Contains("cardsOfMainWorld: TakeOverAllCardsOfMainWorld Stand-in World", texts);
			Assert.Contains("takeOverCardsOfWorld: TakeOverCardsOfSubWorldInfo Old World 3", texts);
			Assert.Equal("tapped decisionButton", Host.Execute("tap decisionButton"));

			Assert.True(Host.RunUntilScene("TakeOverUserRegistration", 600));
			Host.RunFrames(10);
			// The flow starts on the direction panel; a vacant direction accepted leads to the name.
			Assert.Equal("tapped locationInnerSouthWest/button", Host.Execute("tap locationInnerSouthWest/button"));
			Host.RunFrames(5);
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(5);
			int sent = _game.Requests.Count;
			Assert.Equal("typed userNameField", Host.Execute("type userNameField Reborn"));
			Assert.Equal("tapped decideButton", Host.Execute("tap decideButton"));
			Host.RunFrames(5);
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Assert.True(Host.RunUntilScene("City", 1500));

			Assert.Contains(_game.Requests.Skip(sent), r => r.StartsWith("POST /api/startup/take_over_regist.php")
				&& r.Contains("\"user_name\":\"Reborn\",\"world_id\":3,\"select_world_id\":1,\"direction_id\":4,")
				&& r.Contains("\"sub_world_cards\":[\"{\\\"world_id\\\":4,\\\"card_id\\\":[5001,5002,5003]}\"]"));
			Assert.Equal(3, GameModel.Current.World.WorldId);

			SwitchWorld("Stand-in World");
			Assert.Equal(1, GameModel.Current.World.WorldId);
		}

		/// <summary>
		/// Job 2: the agreement page's consent on Title opens the Opening, whose story shows its
		/// sentences in turn and goes on to the world list; the player enters the home world.
		/// </summary>
		[Fact]
		public void TheOpeningAfterTheAgreementTellsItsStoryAndGoesOnToTheWorldList()
		{
			Assert.Equal("sent OnTitleButton", Host.Execute("send Footer(Clone) OnTitleButton"));
			RunUntilLoaded("WorldSwitching");
			Assert.Equal("tapped titleButton", Host.Execute("tap titleButton"));
			Assert.True(Host.RunUntilScene("Title", 600));
			Assert.Equal("sent Agreement", Host.Execute("send CommonObject Agreement true"));
			Assert.True(Host.RunUntilScene("Opening", 600));
			Host.RunFrames(150);
			Assert.Contains("openingTextPrefab(Clone): OpeningSecondSentence", Host.ShownTexts());
			Host.RunFrames(90);
			Assert.Contains("openingTextPrefab(Clone): OpeningThirdSentence", Host.ShownTexts());
			Assert.DoesNotContain("openingTextPrefab(Clone): OpeningSecondSentence", Host.ShownTexts());

			Assert.True(Host.RunUntilScene("WorldSelection", 900));
			Host.RunFrames(10);
			Assert.Equal("tapped startButton", Host.Execute("tap startButton"));
			Assert.True(Host.RunUntilScene("City", 1500));
		}

		/// <summary>
		/// The footer's City button.
		/// </summary>
		private static void BackToCity()
		{
			Assert.Equal("sent OnCityButton", Host.Execute("send Footer(Clone) OnCityButton"));
			Assert.True(Host.RunUntilScene("City", 1500));
		}

		/// <summary>
		/// The footer's Duel button leads to the league duel the player's team is in; its duel
		/// button (past the leader's order notice, which shows on the first visit) to the Duel scene.
		/// </summary>
		private static void ToDuel()
		{
			Assert.Equal("sent OnDuelButton", Host.Execute("send Footer(Clone) OnDuelButton"));
			Assert.True(Host.RunUntilScene("LeagueDuel", 600));
			Host.Execute("tap centerButton");
			Assert.Equal("tapped duelButton", Host.Execute("tap duelButton"));
			Assert.True(Host.RunUntilScene("Duel", 600));
		}

		/// <summary>
		/// The player's swipe of the world list to the world at that place, counted from 1.
		/// </summary>
		private static void ScrollWorldList(int item)
		{
			Assert.Equal("scrolled listView to " + item, Host.Execute("scroll listView " + item));
		}
	}
}
