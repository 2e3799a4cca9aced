/*
 * Opens the tournament page in the shared web view when the scene starts, and spawns the reload
 * prefab each time the game model reports a network error.
 */
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;

// 天魔対戦テーブルビュー
public class DuelPlayTableController : EventDrivenBehavior {

	// ネットワークエラー発生時のプレハブ
	[SerializeField]
	private GameObject reloadPrefab;

	private void Start() {
		GameModel.Current.Errored += ErrorResponsed;
		AddDisposable(GameModel.Current, x => {
			x.Errored -= ErrorResponsed;
		});
			
		bool? league = GameModel.Current.HtmlData.ShowLeagueDuel;
		// A null flag counts as false, so only an explicit true selects the league path.
		string path = league.HasValue && league.Value ? "/pvp_league" : "/pvp";
		GameModel.Current.WebViewController.Close();
		string url = GameModel.Current.HtmlBaseURL + path + "/tournament.php?TSSID=" + GameModel.Current.User.TssID;
		GameModel.Current.WebViewController.Open(url);
	}

	protected override void OnDestroy() {
		base.OnDestroy();
		reloadPrefab = null;
	}

	/// <summary>
	/// ネットワークエラー時の処理
	/// </summary>
	private void ErrorResponsed() {
		Instantiate(reloadPrefab);
	}
}
