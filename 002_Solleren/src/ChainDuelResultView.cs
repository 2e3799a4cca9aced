/*
 * Shows the player's chain-duel win and loss record and a history button that opens the duel list
 * in a web view.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class ChainDuelResultView : MonoBehaviour
{
	[SerializeField] SpriteText resultLabel;
	[SerializeField] SpriteText winLossText;
	[SerializeField] CommonUIButton reportButton;

	#region Initializing

	public void Initialize()
	{
		resultLabel.Text = TermDefinition.Instance.DuelResult;
		reportButton.Text = TermDefinition.Instance.DuelHistory;
		reportButton.SetInputDelegate(OnReportButton);
	}

	#endregion
	#region Updating

	public void SetParams(int winCount, int loseCount) {
		// The format arguments are total duels, wins and losses, in that order. For example, 3
		// wins and 2 losses pass 5, 3, 2.
		winLossText.Text = string.Format(TermDefinition.Instance.TotalWinLoseFormat, winCount + loseCount, winCount, loseCount);
	}

	#endregion
	#region Handling of button events.
	void OnReportButton( ref POINTER_INFO ptr ) {
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			GameModel.Current.WebView.OpenWebView("/chainduel/list.php", null, null);
		}
	}
	#endregion
}
