/*
 * Drives the paying and receiving scenes through Host commands and frame stepping, then checks
 * both the texts on screen and the requests that reached the server. Each test notes
 * _game.Requests.Count before it acts, and Since returns only the requests sent after that mark,
 * so traffic from earlier tests never counts. Enter reaches a scene by chaining the scenes that
 * lead to it. Dispose, which xUnit calls after every test, closes any dialog and sends the player
 * to City if needed. Tests that change user fields keep the old values and restore them in
 * finally, because the GameModel is shared by every test in the collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Start;
using UnityEngine;
using Xunit;

namespace Solleren.Tests
{
	/// <summary>
	/// The paying and receiving jobs: lots, the shop, CP purchase, the offer wall, the medal shop,
	/// the present box and the picture box. Each test starts in City, goes to its scene the way
	/// the player does, and goes back to City.
	/// </summary>
	[Collection("Game")]
	public class ShopJobTests : IDisposable
	{
		/// <summary>
		/// The shared fixture. Its Requests list holds each request as text, such as "POST /api/...
		/// {json}", and the tests match against that text.
		/// </summary>
		private readonly GameSession _game;

		public ShopJobTests(GameSession game)
		{
			_game = game;
		}

		[Fact]
		public void LotDrawsAGoldLotWithATicketAndShowsTheCards()
		{
			EnterLot();
			// The ticket page lists the ticket draws with the player's tickets.
			Assert.Equal("tapped ticketLotPageButton", Host.Execute("tap ticketLotPageButton"));
			Host.RunFrames(5);
			Assert.Contains("ticketName: TicketLot_Knight", Texts());
			Assert.Contains("ticketCount: x2", Texts());
			Assert.Contains("ticketName: TicketLot_Goddess", Texts());
			Assert.Equal("tapped lotPackPageButton", Host.Execute("tap lotPackPageButton"));
			Host.RunFrames(5);
			// The mark is taken after the page switches, so only the draw's own requests are
			// examined.
			int sent = _game.Requests.Count;
			// One Gold ticket before the draw and none after it shows that the draw used the
			// ticket.
			Assert.Equal(1, GameModel.Current.Lot.UserTickets.Gold);

			Assert.Equal("tapped drawLotButton/button", Host.Execute("tap drawLotButton/button"));
			Host.RunFrames(5);
			Assert.Contains(Texts(), t => t.Contains("LotConfirmMessage"));
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(30);

			// Assert.Single fails if the draw is sent twice or not at all, and it returns the
			// request so its body can be checked.
			var draw = Assert.Single(Since(sent), r => r.Contains("/lot/draw.php"));
			Assert.Contains("\"lot_type\":2", draw);
			Assert.Equal(0, GameModel.Current.Lot.UserTickets.Gold);
			Assert.Contains(Texts(), t => t.Contains("Dusk Rogue"));

			// Closing the share dialog fills the chance gauge: the chance draw's result replaces the
			// first one.
			Assert.Equal("tapped closeButton", Host.Execute("tap closeButton"));
			Host.RunFrames(5);
			Assert.Equal("tapped centerButton", Host.Execute("tap centerButton"));
			Host.RunFrames(10);
			Assert.Contains("cardName: Gale Archer", Texts());
			Assert.DoesNotContain(Texts(), t => t.Contains("Dusk Rogue"));
		}

		[Fact]
		public void LotDrawsEachSpecialLotAtItsOwnPriceAndShowsTheCards()
		{
			// Each pass enters Lot afresh, then expects its own CP price in the confirmation and
			// its own lot_type in the request: 50 CP with type 5, then 150 CP with type 7.
			foreach (var lot in new[] { new { Item = "specialLotLeftItem", Type = 5, Cp = 50 }, new { Item = "specialLotRightItem", Type = 7, Cp = 150 } })
			{
				EnterLot();
				Assert.Equal("tapped topBanner/button/button", Host.Execute("tap topBanner/button/button"));
				Host.RunFrames(5);
				int sent = _game.Requests.Count;

				Assert.Equal("tapped " + lot.Item + "/drawLotButton", Host.Execute("tap " + lot.Item + "/drawLotButton"));
				Host.RunFrames(5);
				Assert.Contains(Texts(), t => t.Contains("LotConfirmMessage N_CP " + lot.Cp + " SpecialLot"));
				Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
				Host.RunFrames(30);

				var draw = Assert.Single(Since(sent), r => r.Contains("/lot/draw.php"));
				// The trailing comma keeps type 5 from also matching a longer number.
				Assert.Contains("\"lot_type\":" + lot.Type + ",", draw);
				Assert.Contains(Texts(), t => t.Contains("Dusk Rogue"));
				// Returns to City between passes, so the second EnterLot starts from the footer as
				// the first did.
				Dispose();
			}
		}

		[Fact]
		public void BoxLotChangeDealsTheCandidatesAndTheChosenCardDecidesTheNewBox()
		{
			EnterLot();
			Assert.Equal("tapped bottomBanner/button/button", Host.Execute("tap bottomBanner/button/button"));
			Host.RunFrames(5);
			Assert.Contains(Texts(), t => t.EndsWith("Stand-in Silver Box"));
			int sent = _game.Requests.Count;

			Assert.Equal("tapped changeBoxButton", Host.Execute("tap changeBoxButton"));
			Host.RunFrames(5);
			Assert.Equal("tapped boxLotChangeViewPrefab(Clone)/changeBoxButton", Host.Execute("tap boxLotChangeViewPrefab(Clone)/changeBoxButton"));
			// The eight candidates are dealt, shuffled and laid out before a card can be picked.
			RunUntilShown("message: BoxLotEffectMessageForTouch");
			// Only views named boxLotCardPrefab(Clone) are counted, so other BoxLotCardView
			// objects in the scene are left out; eight are expected.
			Assert.Equal(8, UnityEngine.Object.FindObjectsOfType(typeof(BoxLotCardView)).Count(c => ((BoxLotCardView)c).name == "boxLotCardPrefab(Clone)"));
			Assert.Equal("tapped boxLotCardPrefab(Clone)", Host.Execute("tap boxLotCardPrefab(Clone)"));
			RunUntilShown("spriteText: GoToBoxLot");
			Assert.Equal("tapped closeButton", Host.Execute("tap closeButton"));
			Host.RunFrames(5);

			Assert.Single(Since(sent), r => r.Contains("/lot/box_candidates.php"));
			// The change is sent with change_count 1 and the box reads Gold afterwards. The
			// "ChangeBoxLot 0" text then shows that no changes are left.
			Assert.Single(Since(sent), r => r.Contains("/lot/decide_box.php {\"change_count\":1"));
			Assert.Contains(Texts(), t => t.EndsWith("Stand-in Gold Box"));
			Assert.Contains(Texts(), t => t.Contains("ChangeBoxLot 0"));
		}

		[Fact]
		public void LotRefusesAReamDrawWithoutEnoughCpAndSendsNothing()
		{
			EnterLot();
			int sent = _game.Requests.Count;
			// A precondition, not the behaviour under test: the player's CP must be below the ream
			// draw's cost, 300 against 1000 in the expected message.
			Assert.True(GameModel.Current.User.UserPoint.Cp < GameModel.Current.Lot.LotInfo.ReamGoldLotInfo.Cost.Cp);

			Assert.Equal("tapped drawReamLotButton/button", Host.Execute("tap drawReamLotButton/button"));
			Host.RunFrames(10);

			// Both the draw request and the confirmation must be missing, so the refusal has to
			// come before the dialog.
			Assert.DoesNotContain(Since(sent), r => r.Contains("/lot/draw.php"));
			Assert.DoesNotContain(Texts(), t => t.Contains("LotConfirmMessage"));
			Assert.Contains(Texts(), t => t.Contains("NotEnoughCPWannaBuyCP") && t.Contains("CurrentCPAndNecessaryCP 300 1000"));
		}

		[Fact]
		public void ShopBuyingABoostIsAnsweredByTheStoreThatSellsNothing()
		{
			Enter("Shop");
			int sent = _game.Requests.Count;
			// CP is read before buying; an unchanged value afterwards shows that the failed
			// purchase charged nothing.
			int cp = GameModel.Current.User.UserPoint.Cp;

			Assert.Equal("tapped purchaseButton(Clone)", Host.Execute("tap purchaseButton(Clone)"));
			Host.RunFrames(5);
			Assert.Equal("tapped lButton", Host.Execute("tap lButton"));
			Host.RunFrames(5);
			Assert.Contains(Texts(), t => t.Contains("PurchaseMessage Gold Boost (short) 7"));
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(30);

			var buy = Assert.Single(Since(sent), r => r.Contains("/charge/buy_item.php"));
			Assert.Contains("\"charge_item_id\":3", buy);
			Assert.Contains(Texts(), t => t.Contains("The stand-in store sells nothing"));
			Assert.Equal(cp, GameModel.Current.User.UserPoint.Cp);
		}

		/// <summary>
		/// Job 39: the shop's Activate button shows the activation texts and the platform menu; the
		/// activation page's answer is told, and a success is kept for the next login.
		/// </summary>
		[Fact]
		public void ActivateFromTheShopShowsTheActivationAndKeepsThePagesAnswer()
		{
			// Activation is reset in the model and in PlayerPrefs, so the scene starts unactivated
			// whatever earlier runs left. The final PlayerPrefs check shows that the success was
			// written there.
			GameModel.Current.LoginInfo.IsActivated = false;
			PlayerPrefs.SetInt("IsActivated", 0);
			Enter("Shop");
			Assert.Equal("tapped ActivateButton", Host.Execute("tap ActivateButton"));
			Assert.True(Host.RunUntilScene("Activation", 600));
			Host.RunFrames(5);
			Assert.Contains("headerText: ActivationMessage", Texts());
			Assert.Contains("subMessageText: ActivationSubMessage", Texts());
			Assert.Contains(Texts(), t => t.EndsWith(": DoActivation"));

			Assert.Equal("tapped facebookButton", Host.Execute("tap facebookButton"));
			Host.RunFrames(5);
			var page = (UniWebView)UnityEngine.Object.FindObjectOfType(typeof(UniWebView));
			// The is_activation query value decides which message the test expects. With false,
			// IsActivated stays off.
			page.StandInNavigate("http://localhost/x?is_activation=false");
			Host.RunFrames(5);
			Assert.Contains("messageText: ActivationFailed", Texts());
			Assert.False(GameModel.Current.LoginInfo.IsActivated);

			page.StandInNavigate("http://localhost/x?is_activation=true");
			Host.RunFrames(5);
			Assert.Contains("messageText: ActivationSuccess", Texts());
			Assert.True(GameModel.Current.LoginInfo.IsActivated);
			Assert.Equal(1, PlayerPrefs.GetInt("IsActivated"));
			// Closes the web view so it is not left over the next test.
			GameModel.Current.WebViewController.Close();
		}

		[Fact]
		public void ChargeCpListsTheProductsButTheUnpaidStoreChargesNothing()
		{
			Enter("ChargeCP");
			int sent = _game.Requests.Count;
			int cp = GameModel.Current.User.UserPoint.Cp;
			// The age panel must be absent, because the player has a birthdate in this test.
			Assert.Equal(2, GameModel.Current.CpCharger.CpProductlist.Count);
			Assert.Contains(Texts(), t => t.Contains("100CP"));
			Assert.Null(GameObject.Find("ageConfirmationPanel"));

			Assert.Equal("tapped purchaseButtonPrefab(Clone)", Host.Execute("tap purchaseButtonPrefab(Clone)"));
			Host.RunFrames(5);
			Assert.Contains(Texts(), t => t.Contains("CPWarningMessage"));
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(30);

			// The store stand-in answers nothing: no receipt reaches the server and no CP is added.
			Assert.DoesNotContain(Since(sent), r => r.Contains("/charge/"));
			Assert.Equal(cp, GameModel.Current.User.UserPoint.Cp);
			// The scene command returns the current scene's name, which shows the player was not
			// moved off ChargeCP.
			Assert.Equal("scene ChargeCP", Host.Execute("scene"));
		}

		[Fact]
		public void ChargeCpKeepsTheBuyButtonsOffForAMinorOverTheAgeLimit()
		{
			var user = GameModel.Current.User;
			var birthdate = user.Birthdate.Data;
			var total = user.TotalPurchaseAmount.Data;
			try
			{
				// A 12-year-old who has spent 4900 this month: the limit for 15 and under is 5000.
				user.Birthdate.Data = GameModel.Current.Now.AddYears(-12);
				user.TotalPurchaseAmount.Data = 4900;
				Enter("ChargeCP");
				int sent = _game.Requests.Count;

				Assert.False(GameObject.Find("purchaseButtonPrefab(Clone)").GetComponent<UIButton>().controlIsEnabled);
				// A tap on a disabled control is answered with "no control …" instead of "tapped
				// …", so the command's reply itself shows the refusal.
				Assert.Equal("no control purchaseButtonPrefab(Clone)", Host.Execute("tap purchaseButtonPrefab(Clone)"));
				Host.RunFrames(5);
				Assert.DoesNotContain(Texts(), t => t.Contains("CPWarningMessage"));
				Assert.Empty(Since(sent).Where(r => r.Contains("/charge/")));
			}
			finally
			{
				// Both values are restored even when an assertion fails, because later tests share
				// this user.
				user.Birthdate.Data = birthdate;
				user.TotalPurchaseAmount.Data = total;
			}
		}

		[Fact]
		public void MedalShopRefusesAPrizeThePlayerHasTooFewMedalsFor()
		{
			Enter("MedalShop");
			int sent = _game.Requests.Count;
			int medals = GameModel.Current.User.UserPoint.GoddessMedal;
			// A precondition: the player must hold fewer than 100 medals.
			Assert.True(medals < 100);

			// The button name alone would not pick this row, so the row is found by its "War
			// Banner" text and its exchangeButton through the parent. NameOf then gives the name
			// that Host accepts for that one object.
			var row = Array.Find(UnityEngine.Object.FindObjectsOfType(typeof(SpriteText)), t => ((SpriteText)t).Text == "War Banner");
			var exchange = GameSession.NameOf(((SpriteText)row).transform.parent.Find("exchangeButton").gameObject);
			Assert.Equal("tapped " + exchange, Host.Execute("tap " + exchange));
			Host.RunFrames(5);

			// The shortage message must carry the medal count that was read before the tap.
			Assert.Contains(Texts(), t => t.Contains("ShortageMedalExchangeMessage " + medals));
			Assert.DoesNotContain(Since(sent), r => r.Contains("/medal/exchange_medalprize.php"));
		}

		[Fact]
		public void ChargeCpWithoutABirthdateLeavesWhenThePlayerClosesTheAgePanel()
		{
			var user = GameModel.Current.User;
			var birthdate = user.Birthdate.Data;
			try
			{
				// A null birthdate makes ChargeCP open on the age panel; closing the panel leads
				// back to Shop.
				user.Birthdate.Data = null;
				Enter("ChargeCP");
				int sent = _game.Requests.Count;

				Assert.Equal("tapped ageConfirmationPanel/closeButton", Host.Execute("tap ageConfirmationPanel/closeButton"));
				Assert.True(Host.RunUntilScene("Shop", 600));
				Assert.DoesNotContain(Since(sent), r => r.Contains("/charge/"));
				// A birthdate still null after closing shows that closing the panel stored
				// nothing.
				Assert.Null(user.Birthdate.Data);
			}
			finally
			{
				user.Birthdate.Data = birthdate;
			}
		}

		[Fact]
		public void OfferRewardWithoutAnOfferTellsThePlayerThereIsNoReward()
		{
			// Noah has no offer, so the shop hides its offer button; the not-enough-CP popup still
			// leads to the Offer scene.
			Enter("Shop");
			// The shop's offer button is hidden, which is why Enter changes straight to the Offer
			// scene.
			Assert.True(GameObject.Find("offerCPButton").GetComponent<UIButton>().IsHidden());
			Enter("Offer");
			int sent = _game.Requests.Count;

			Assert.Equal("tapped RewardBtn", Host.Execute("tap RewardBtn"));
			Host.RunFrames(30);

			// Exactly one reward request is expected, and its reply leads to the no-reward text.
			Assert.Single(Since(sent), r => r.Contains("/charge/transfer_offer_reward.php"));
			Assert.Contains(Texts(), t => t.Contains("OfferRewardNone"));
		}

		[Fact]
		public void MedalShopExchangesAPrizeForMedals()
		{
			Enter("MedalShop");
			int sent = _game.Requests.Count;
			Assert.Contains(Texts(), t => t.Contains("Troop Recovery"));

			Assert.Equal("tapped exchangeButton", Host.Execute("tap exchangeButton"));
			Host.RunFrames(5);
			Assert.Contains(Texts(), t => t.Contains("ConfirmMedalExchangeMessage"));
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(30);

			var exchange = Assert.Single(Since(sent), r => r.Contains("/medal/exchange_medalprize.php"));
			Assert.Contains("\"prize_id\":1", exchange);
			// After the exchange the model is expected to hold 20 medals.
			Assert.Equal(20, GameModel.Current.User.UserPoint.GoddessMedal);
			Assert.Contains(Texts(), t => t.Contains("MedalExchangeSummary Troop Recovery"));
		}

		[Fact]
		public void PresentBoxReceivesAPresent()
		{
			Enter("PresentBox");
			int sent = _game.Requests.Count;
			// Two presents before receiving and one after it; the body names only the present with
			// id 2.
			Assert.Equal(2, GameModel.Current.Present.PresentCount);

			Assert.Equal("tapped receiveButton", Host.Execute("tap receiveButton"));
			Host.RunFrames(5);
			Assert.Contains(Texts(), t => t.Contains("PresentReceiveConfirmMessage"));
			Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
			Host.RunFrames(30);

			var receive = Assert.Single(Since(sent), r => r.Contains("/present/receive_present.php"));
			// The newest present is listed first.
			Assert.Contains("\"present_ids\":[2]", receive);
			Assert.Equal(1, GameModel.Current.Present.PresentCount);
			int pages;
			// The first page of five, sorted by received date, must hold one present, Gold. pages
			// is needed for the out parameter but is not checked.
			Assert.Equal("Gold", Assert.Single(GameModel.Current.Present.GetPresentSorted(PresentBoxModel.PresentSortOrder.Received_Date, 0, 5, out pages)).PresentName);
			// One row for the present left: the row let go of is not on the screen.
			Assert.Single(Texts(), t => t.StartsWith("title: "));
		}

		[Fact]
		public void PictureBoxOffersItsRewardsOneByOneAndExtendsTheCardHolder()
		{
			// The card holder must start below 110, so that its rise to 110 shows the rewards were
			// applied.
			Assert.True(GameModel.Current.Card.MaxCardNum < 110);
			Enter("Deck");
			Assert.Equal("tapped pictureBoxButton", Host.Execute("tap pictureBoxButton"));
			Assert.True(Host.RunUntilScene("PictureBox", 600));
			Host.RunFrames(10);
			int sent = _game.Requests.Count;
			Assert.Contains(Texts(), t => t.Contains("Collected 5 cards."));
			Assert.DoesNotContain("title: Detail", Texts());

			Assert.Equal("tapped centerButton", Host.Execute("tap centerButton"));
			Host.RunFrames(30);
			Assert.Contains(Texts(), t => t.Contains("Collected 10 cards."));
			Assert.Equal("tapped centerButton", Host.Execute("tap centerButton"));
			Host.RunFrames(30);

			// Two acquire_reward requests are expected, one for each of the 5-card and 10-card
			// rewards acknowledged with centerButton.
			Assert.Equal(2, Since(sent).Count(r => r.Contains("/picturebox/acquire_reward.php")));
			Assert.Equal(110, GameModel.Current.Card.MaxCardNum);
		}

		/// <summary>
		/// The City button is sent only when the player is elsewhere, so this can run twice in one
		/// test, as the special lot test does, without failing.
		/// </summary>
		public void Dispose()
		{
			GameModel.Current.CloseDialog();
			if (Application.loadedLevelName != "City")
			{
				Assert.Equal("sent OnCityButton", Host.Execute("send Footer(Clone) OnCityButton"));
				Assert.True(Host.RunUntilScene("City", 600));
			}
		}

		private static void EnterLot()
		{
			Enter("Lot");
			// A text holding "Exception" or "Object reference" on screen means building the Lot
			// scene failed. This check fails the test right away instead of at a later step.
			Assert.DoesNotContain(Texts(), t => t.Contains("Exception") || t.Contains("Object reference"));
		}

		/// <summary>
		/// Lot, Shop and Deck open from the footer's buttons, ChargeCP and MedalShop from the shop's,
		/// PresentBox from the picture box's (opened from Deck). Offer's shop button is hidden (Noah
		/// has no offer) and the not-enough-CP popup that also leads there needs a price above the
		/// player's CP, which none in the server data is: the scene is changed as they change it.
		/// </summary>
		private static void Enter(string scene)
		{
			// Lot, Shop and Deck are reached directly through the footer.
			if (scene == "Lot" || scene == "Shop" || scene == "Deck")
			{
				Assert.Equal("sent On" + scene + "Button", Host.Execute("send Footer(Clone) On" + scene + "Button"));
			}
			else if (scene != "Offer")
			{
				var button = scene == "ChargeCP" ? "purchaseCPButton" : scene == "MedalShop" ? "medalShopButton" : "presentButton";
				// Enter calls itself for the parent scene, so the parent's own wait for its scene
				// finishes before the child's button is tapped.
				Enter(scene == "PresentBox" ? "Deck" : "Shop");
				if (scene == "PresentBox")
				{
					Assert.Equal("tapped pictureBoxButton", Host.Execute("tap pictureBoxButton"));
					Assert.True(Host.RunUntilScene("PictureBox", 600));
				}
				Assert.Equal("tapped " + button, Host.Execute("tap " + button));
			}
			else
			{
				// Offer has no reachable button, so the scene is changed through the SceneChanger.
				GameModel.Current.SceneChanger.Change(scene);
			}
			// Every path ends by waiting up to 600 frames for the scene, then running 10 more
			// frames.
			Assert.True(Host.RunUntilScene(scene, 600));
			Host.RunFrames(10);
		}

		/// <summary>
		/// Runs frames until the text is shown (or 600 frames have passed).
		/// </summary>
		private static void RunUntilShown(string text)
		{
			// Stops quietly after 600 frames; if the text never appears, the caller's next
			// assertion is what fails.
			for (int i = 0; i < 600 && !Texts().Contains(text); i++)
			{
				Host.RunFrames(1);
			}
		}

		private List<string> Since(int count)
		{
			// The copy is taken under a lock on the list and returned as a separate list, so
			// requests added later do not change it.
			lock (_game.Requests) return _game.Requests.Skip(count).ToList();
		}

		private static List<string> Texts()
		{
			// Entries take the form "name: text", which is why tests match them with Contains or
			// EndsWith.
			return Host.ShownTexts();
		}
	}
}
