/*
 * Shows the time of the next chain duel and a button that opens the tournament table in a web
 * view.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class ChainDuelNextDuelView : MonoBehaviour {
	[SerializeField] SpriteText nextDuelTimeText;
	[SerializeField] CommonUIButton playTableButton;
	#region Initializing

	public void Initialize() {
		playTableButton.Text = TermDefinition.Instance.DuelPlayTable;
		playTableButton.SetInputDelegate( OnPlayTableButton );
	}

	#endregion
	#region Updating

	public void SetParams(string nextDate) {
		// The text joins the next-duel term, the colon term and the given date string with no
		// added spacing. The date is shown exactly as passed.
		nextDuelTimeText.Text = TermDefinition.Instance.NextDuel + TermDefinition.Instance.Colon + nextDate;
	}

	#endregion
	#region Handling of button events.
	void OnPlayTableButton( ref POINTER_INFO ptr ) {
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			GameModel.Current.WebView.OpenWebView( "/chainduel/tournament.php", null, null );
		}
	}
	#endregion
}
