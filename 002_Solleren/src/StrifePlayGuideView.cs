/*
 * Strife guide panel that supplies its own title term. A tap on the more-help button sets the help
 * target from the base URL, the user's TssID and a fixed category, then switches to the Help
 * scene.
 */
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;

public class StrifePlayGuideView : CommonGuidePanel
{
	protected override string GetBackgroundTitle()
	{
		return TermDefinition.Instance.StrifeGuidePanelTitle;
	}

	protected override void OnMoreHelpButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// 対人戦の「説明書へ」ボタンは、説明書のカテゴリ一覧のトップへ遷移する
			GameModel.Current.TargetHelpURL = GameModel.Current.HtmlBaseURL + "/help/category.php?TSSID=" + GameModel.Current.User.TssID + "&cid=17";

			GameModel.Current.SceneChanger.Change("Help");
		}
	}
}
