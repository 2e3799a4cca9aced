using System;
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;

/// <summary>
/// The footer's news: opens the news page in the web view. The tree names no news page but the
/// notices page (Config.NoticeURL), which the title's news button opens, so that page is shown.
/// </summary>
public class InGameNewsController : EventDrivenBehavior
{
	[SerializeField]
	private GameObject reloadPrefab = null;

	private void Start()
	{
		GameModel.Current.Errored += ErrorResponsed;
		AddDisposable(GameModel.Current, x => x.Errored -= ErrorResponsed);

		var webView = GameModel.Current.WebViewController;
		webView.Close();
		// As the title opens it: the time stamp makes each visit ask for the page anew.
		webView.Open(GameModel.Current.Config.NoticeURL + "?time_stamp=" + DateTime.Now.Ticks);
		GameModel.Current.SuspendTasks();
	}

	private void ErrorResponsed()
	{
		Instantiate(reloadPrefab);
	}
}
