/*
 * A guide panel for the war whose title comes from the term table. A tap on "more help" stores a
 * help page address built from the base URL and the user's ID, then switches to the Help scene.
 */
using Solleren.TSS.Models;
public class WarPlayGuideView : CommonGuidePanel
{
    protected override string GetBackgroundTitle()
    {
        return TermDefinition.Instance.WarGuideDialogTitle;
    }

    protected override void OnMoreHelpButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.TargetHelpURL = GameModel.Current.HtmlBaseURL + "/help/detail.php?TSSID=" + GameModel.Current.User.TssID + "&cid=15";
            GameModel.Current.SceneChanger.Change("Help");
        }
    }
}
