/*
 * Groups the four chain-duel info panels: next duel, ranking, result and holding banner. It
 * initializes each one and passes each the matching field of one chain-duel model.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class ChainDuelInfoView : MonoBehaviour {
	[SerializeField] ChainDuelNextDuelView nextDuelView;
	[SerializeField] ChainDuelRankingView rankingView;
	[SerializeField] ChainDuelResultView resultView;
	[SerializeField] ChainDuelHoldingView holdingView;

	#region Initializing

	public void Initialize() {
		nextDuelView.Initialize();
		rankingView.Initialize();
		resultView.Initialize();
		holdingView.Initialize();
	}

	#endregion
	#region Updating

	public void SetParams(ChainDuel chainDuel) {
		nextDuelView.SetParams(chainDuel.NextDuelTime);
		rankingView.SetParams(chainDuel.Rank);
		// The result panel gets the win and loss counts and works out the total itself.
		resultView.SetParams(chainDuel.RecordWin, chainDuel.RecordLose);
		holdingView.SetParams(chainDuel.BannerImageName);
	}

	#endregion	
}
