/*
 * Opens a report page in the web view and plays battle reports natively when the page asks for
 * one. Start subscribes to model errors and to hook messages, registering both removals through
 * AddDisposable. It then picks the path and a war-flag query string from the page state in
 * HtmlData and resets that state to None. An OpenBattleReport message fetches the report, plays it
 * in battlePlaybackView, and after playback opens the report detail page.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models.Tasks;
using Solleren.IteratorTasks;

public class ReportController : EventDrivenBehavior
{
	[SerializeField] private GameObject reloadPrefab;
	[SerializeField] private BattlePlaybackView battlePlaybackView;
		
	private void Start()
	{
		GameModel.Current.Errored += this.ErrorResponsed;

		this.AddDisposable(GameModel.Current, x => x.Errored -= this.ErrorResponsed);
		GameModel.Current.HookController.MessageReceived += OnMessageReceived;
		this.AddDisposable(GameModel.Current.HookController , x => x.MessageReceived -= this.OnMessageReceived);

		//url
		var url = "/report/list";
		//パラメータ
		string paramString = null;

		switch (GameModel.Current.HtmlData.OpenPageState)
		{			
			case HtmlUseData.PageState.WarReport:
				// A war report uses the default list path with war_flg set to 1.
				paramString = GetWarParams(1, 0);
				break;
			case HtmlUseData.PageState.AllianceTileReport:
				url = "/alliance/report";
           	    			
				// The stored tile position is placed before the flags and then cleared, so a later
				// open does not reuse it.
				paramString = GameModel.Current.HtmlData.MapTilePos + GetWarParams(0, 0);			
				
				GameModel.Current.HtmlData.MapTilePos = string.Empty;
				break;
			default:
				// Any other state clears the user's report info before opening the plain list.
				GameModel.Current.User.ClearReportInfo();
				paramString = GetWarParams(0, 0);
				break;
		}

		GameModel.Current.HtmlData.OpenPageState = HtmlUseData.PageState.None;

		GameModel.Current.OpenPage(url,paramString);
	}
	
	private string GetWarParams(int warFlag,int strifeFlag) {
		// For example, GetWarParams(1, 0) yields "&war_flg=1&strife_flg=0".
		return string.Format("&{0}={1}&{2}={3}","war_flg",warFlag,"strife_flg",strifeFlag);
	}

	private void ErrorResponsed()
	{
		Instantiate(this.reloadPrefab);
	}
	
	//ブリッジクラスからのメッセージ受信処理
	private void OnMessageReceived(string _HookMethodName,string _value)
	{						
		if(_HookMethodName == "OpenBattleReport") {
			// The value must be integer text, because int.Parse throws on anything else.
			int reportId = int.Parse(_value);
			
			GameModel.Current.IndicatorController.BeginIndicator();
			GameModel.Current.BattleReport.GetBattleReport(reportId).OnComplete((Task<GetBattleReportResponse> t) => {
				
				// The indicator ends on success and on error alike. On error nothing more happens.
				GameModel.Current.IndicatorController.EndIndicator();
	            if(t.Error == null)
	            {
	            	battlePlaybackView.PlayReport(t.Result,()=>{
						GameModel.Current.OpenPage("/report/detail","&id="+reportId+"&m=&u=0");
						// The web view is made active again only when no NGUI view is open.
						GameModel.Current.WebViewController.SetWebViewActive(!GameModel.Current.IsOpenNGUIView);
					});
	            }	            
	        });			
		}
	}
}
