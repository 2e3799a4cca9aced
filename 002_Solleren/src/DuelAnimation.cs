/*
 * Passes the end of each duel animation stage to the view on the parent object. The versus end
 * starts the HP animation, and the rank cut-in end plays the versus animation. The win/lose end
 * enables the next button and shows the message. Each handler does nothing if the parent lacks
 * that view.
 */
using UnityEngine;

public class DuelAnimation : MonoBehaviour
{
    private void DuelVersusAnimationEnd()
    {
        DuelReportPanelView component = base.transform.parent.GetComponent<DuelReportPanelView>();
        if (component != null)
        {
            component.StartHpAnimation();
        }
    }

    private void DuelRankBattleCutInEnd()
    {
        DuelReportPanelView component = base.transform.parent.GetComponent<DuelReportPanelView>();
        if (component != null)
        {
            component.PlayVersusAnimation();
        }
    }

    private void DuelWinOrLoseAnimationEnd()
    {
        WinLosePanelView component = base.transform.parent.GetComponent<WinLosePanelView>();
        if (component != null)
        {
            component.SetNextButtonState(true);
            component.ShowWinLoseMessage();
        }
    }
}
