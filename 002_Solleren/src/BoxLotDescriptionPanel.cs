/*
 * Guide panel for the box lottery that supplies its own title. A tap on the more-help button
 * stores a help page address, built from the HTML base URL and the user's TssID, then switches to
 * the Help scene.
 */
using Solleren.TSS.Models;

public class BoxLotDescriptionPanel : CommonGuidePanel {

    protected override string GetBackgroundTitle() {
        return TermDefinition.Instance.BoxLotDescriptionPanel;
    }
    protected override void OnMoreHelpButton(ref POINTER_INFO ptr) {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            GameModel.Current.TargetHelpURL = GameModel.Current.HtmlBaseURL + "/help/detail.php?TSSID=" + GameModel.Current.User.TssID + "&cid=13&page_name=lotto07";
            GameModel.Current.SceneChanger.Change("Help");
        }
    }
}
