/*
 * Shows the player's chain-duel rank and a button that opens the ranking page in a web view.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class ChainDuelRankingView : MonoBehaviour
{
	[SerializeField] SpriteText rankingLabel;
	[SerializeField] SpriteText rankingText;
	[SerializeField] CommonUIButton rankingButton;

	#region Initializing

	public void Initialize()
	{
		// The same term is used for both the label and the button caption.
		rankingLabel.Text = TermDefinition.Instance.DuelRanking;
		rankingButton.Text = TermDefinition.Instance.DuelRanking;
		rankingButton.SetInputDelegate(OnRankingButton);
	}

	#endregion
	#region Updating

	public void SetParams(int rank) {
		// The rank goes into a localized format string, so the term definition decides its wording
		// and placement.
		rankingText.Text = string.Format( TermDefinition.Instance.DuelRankOrder, rank );
	}

	#endregion
	#region Handling of button events.
	void OnRankingButton( ref POINTER_INFO ptr ) {
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			GameModel.Current.WebView.OpenWebView("/chainduel/ranking.php", null, null);
		}
	}
	#endregion
}
