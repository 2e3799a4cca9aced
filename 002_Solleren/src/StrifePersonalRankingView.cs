/*
 * Strife personal ranking view: a tap on the ranking button opens a fixed strife ranking page in a
 * web view that has a close button.
 */
using Solleren.TSS.Models;

public class StrifePersonalRankingView : WarPersonalRankingView
{
	protected override void OnPersonalRankingButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			var model = GameModel.Current;
			var path = "/strife/personal_ranking.php";
			model.WebView.OpenWebViewWithCloseButton(path, null, null);
		}
	}
}
