/*
 * Opens a ranking web page when the component starts, choosing the path from the page state stored
 * in HtmlData. It then resets that state to None, so the next open falls back to the index page.
 * Errors from the game model spawn the reload prefab.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models.Tasks;

public class RankingController : EventDrivenBehavior
{
	[SerializeField] private GameObject reloadPrefab;

	private void Start()
	{
		GameModel.Current.Errored += this.ErrorResponsed;

		this.AddDisposable(GameModel.Current, x => x.Errored -= this.ErrorResponsed);

		// Default path, used for any page state not listed in the switch.
		var url = "/ranking/index";
		switch (GameModel.Current.HtmlData.OpenPageState)
		{
		case HtmlUseData.PageState.DuelRanking:
			url = "/ranking/pvp";
			break;
		case HtmlUseData.PageState.LeagueDuelRanking:
			url = "/pvp_league/ranking";
			break;
		case HtmlUseData.PageState.WarAllianceRanking:
			url = "/ranking/alliance_war";
			break;
		}
		GameModel.Current.OpenPage (url);
		
		
		GameModel.Current.HtmlData.OpenPageState = HtmlUseData.PageState.None;
	}

	private void ErrorResponsed()
	{
		Instantiate(this.reloadPrefab);
	}
}
