/*
 * Drives the league duel order-change scene: it adjusts the screen, asks the server for the
 * current member order, and only after that request succeeds does it set up the view, fade the
 * scene in and show the one-time notice.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class LeagueDuelChangeOrderController : MonoBehaviour
{
    [SerializeField]
    private LeagueDuelChangeOrderView changeOrderView;

    private void Start()
    {
        ISceneChanger sceneChanger = GameModel.Current.SceneChanger;
        sceneChanger.AdjustScreen();

        // If the request fails, nothing more runs, so the view is never initialized and the scene
        // is not faded in.
        GameModel.Current.Duel.GetLeagueDuelMemberOrderInfo().OnComplete(delegate(Solleren.IteratorTasks.Task<GetLeagueDuelMemberOrderInfoResponse> r)
        {
            if (r.Error == null)
            {
                changeOrderView.Initialize();
                changeOrderView.SetParams(GameModel.Current.Duel);
                sceneChanger.FadeIn();
                changeOrderView.ShowChangeOrderAnnouncementForNonLeader();
            }
        });
    }
}
