/*
 * Controller for the duel top screen. On Start it requests the current duel state. Its callback
 * loads the duel cards if they are invalid and, only on success, fades in and fills the view with
 * the response, the duel card model and the villages. The button delegates are wired immediately,
 * without waiting for that request. Each handler ignores non-tap events and then switches scene or
 * opens a web page.
 */
using UnityEngine;

using Solleren.IteratorTasks;

using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class DuelController : EventDrivenBehavior {
	[SerializeField]
	private DuelView view;

	void Start() {
		GameModel.Current.Duel.UpdateDuel(delegate(GetDuelResponse r) {
			// If card loading fails, the scene is never faded in or filled.
			var task2 = new Task(GameModel.Current.DuelCard.Cards.LoadIfInvalid()).OnComplete(_t => {
				if (_t.Error == null) {
					GameModel.Current.SceneChanger.FadeIn();
					view.SetData(r, GameModel.Current.DuelCard, GameModel.Current.WorldMap.Village.Villages);
				}
			});
			
			GameModel.Current.StartTask(task2);
		});


		view.SpecialDuelButton.SetInputDelegate(OnSpecialDuelButton);
		view.PlayTableButton.SetInputDelegate(OnPlayTableButton);
		view.DeckButton.SetInputDelegate(OnDeckButton);
		view.ReportButton.SetInputDelegate(OnReportButton);
		view.RankingButton.SetInputDelegate(OnRankingButton);
		view.HelpButton.SetInputDelegate(OnHelpButton);

		view.LimitedTimeDuelButton.SetInputDelegate(OnLimitedTimeDuelNoticeButton);
	}

	private void OnSpecialDuelButton(ref POINTER_INFO ptr) {
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) {
			return;
		}

		// A league duel takes precedence over a chain duel. With neither, a dialog explains that
		// no entry exists.
		if (GameModel.Current.Duel.LeagueDuel != null) {
			GameModel.Current.SceneChanger.Change("LeagueDuel");
		}
		else if (GameModel.Current.Duel.ChainDuel != null) {
			GameModel.Current.SceneChanger.Change("ChainDuel");
		}
		else {
			GameModel.Current.Dialog.ShowOkDialog(TermDefinition.Instance.LeagueDuelDontEntered);
		}
	}

	private void OnPlayTableButton(ref POINTER_INFO ptr) {
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) return;

		// The web view is closed before a scene change or a page is opened.
		GameModel.Current.WebViewController.Close();
		// ShowLeagueDuel is cleared before entering the play table.
		GameModel.Current.HtmlData.ShowLeagueDuel = null;
		GameModel.Current.SceneChanger.Change("DuelPlayTable");
	}

	private void OnDeckButton(ref POINTER_INFO ptr) {
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
			return;

		GameModel.Current.SceneChanger.Change("DuelDeck");
    }

	private void OnReportButton(ref POINTER_INFO ptr) {
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) return;

		GameModel.Current.WebViewController.Close();
		GameModel.Current.WebView.OpenWebView("/pvp/list.php", null, null);
	}

	private void OnRankingButton(ref POINTER_INFO ptr) {
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) return;

		// The page state is set before the scene change, so the Ranking scene finds it already
		// set.
		GameModel.Current.HtmlData.OpenPageState = HtmlUseData.PageState.DuelRanking;
		GameModel.Current.WebViewController.Close();
		GameModel.Current.SceneChanger.Change("Ranking");
	}

	private void OnHelpButton(ref POINTER_INFO ptr) {
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) return;
		
		GameModel.Current.WebViewController.Close();
		GameModel.Current.OpenPage("/pvp/reward");
	}

	private void OnLimitedTimeDuelNoticeButton (ref POINTER_INFO ptr) {
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) {
			return;
		}
		
		view.ShowLimitedTimeDuelNoticePage();
	}
}
