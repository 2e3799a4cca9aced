/*
 * Shows a panel of up to four recommended alliances from the user's list, building one
 * RecommendedAllianceItemView for each. The panel is dismissed in Awake and filled in Start from
 * GameModel.Current.User.RecommendedAllianceList. Request-all asks for confirmation only while
 * some alliance has not yet been requested, sends one RPC for all of them and closes the view on
 * success. When no alliance is left to request, it reports that and closes. Tapping close sets a
 * user flag and destroys the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC.HashValue;
using UnityEngine;
using Solleren.TSS;

public class RecommendedAllianceView : MonoBehaviour
{
    /// <summary>
    /// Cap on rows: a list of six alliances shows only the first four.
    /// </summary>
    private const int MaxRecommendedAlliance = 4;

    private List<RecommendedAllianceItemView> itemList = new List<RecommendedAllianceItemView>();

    [SerializeField]
    private SpriteText header = null;

    [SerializeField]
    private SpriteText comment = null;

    [SerializeField]
    private UIButton requestAllButton = null;

    [SerializeField]
    private UIButton closeButton = null;

    public List<RecommendedAllianceItemView> ItemList
    {
        get
        {
            return this.itemList;
        }
    }

    private void Awake()
    {
        var panel = this.gameObject.GetComponent<UIPanel>();
        // The UIPanel on this object is dismissed as soon as it wakes, before Start fills it.
        panel.Dismiss();
    }

    private void Start()
    {
        this.header.Text = TermDefinition.Instance.RecommendedAlliance;
        this.comment.Text = TermDefinition.Instance.RecommendedAllianceComment;
        this.requestAllButton.Text = TermDefinition.Instance.JoinRequestAll;
        var list = GameModel.Current.User.RecommendedAllianceList;
        // A null or empty list leaves the panel with no rows, but both buttons are still wired
        // below.
        if (list != null && list.Count > 0)
        {
            this.CreateList(list);
        }
        this.requestAllButton.SetInputDelegate(this.OnJoinRequestAllButton);
        this.closeButton.SetInputDelegate(this.OnCloseButton);
    }

    public void CreateList(List<RecommendedAlliance> alliances)
    {
        var selfView = this.gameObject.GetComponent<RecommendedAllianceView>();
       
        // First row position, local to this view. Each later row goes 46 units lower, so four rows
        // sit at y 74, 28, -18 and -64.
        var offset = new Vector3(62, 74, -0.2f);
        var innerPosition = offset;

        for (var i = 0; i < Math.Min(alliances.Count, MaxRecommendedAlliance); ++i)
        {
            // The prefab is loaded from Resources on every pass of the loop.
            var internalResource = Resources.Load("City/Prefabs/RecommendedAllianceItem");
            var itemObject = Instantiate(internalResource) as GameObject;
            itemObject.transform.parent = transform;
            itemObject.transform.localPosition = innerPosition;

            innerPosition.y -= 46;

            itemObject.GetComponent<RecommendedAllianceItemView>().SetAlliance(alliances[i], selfView, i);
        }
    }

    private void OnJoinRequestAllButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            var alliances = GameModel.Current.User.RecommendedAllianceList;

            // If every alliance has already been requested there is nothing to send, so the
            // not-found dialog is shown instead.
            if (alliances.Any(x => !x.IsJoinRequested))
            {
                var acceptButton = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, f =>
                {
                    // The request starts before the confirmation closes; its result dialog appears
                    // later, from the RPC callback.
                    this.OnJoinRequestAccepted();
                    GameModel.Current.CloseDialog();
                });

                var declineButton = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, f =>
                {
                    GameModel.Current.CloseDialog();
                });

                GameModel.Current.ShowDialog(TermDefinition.Instance.ConfirmJoinRequestAll, acceptButton, declineButton);
            }
            else
            {
                GameModel.Current.ShowDialog(
                    TermDefinition.Instance.RecommendedAllianceNotFound, 
                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f =>
                {
                    GameModel.Current.CloseDialog();
                    this.Close();
                }),
                    null); 
            }
        }
    }

    private void OnJoinRequestAccepted()
    {
        GameModel.Current.IndicatorController.BeginIndicator();

        GameModel.Current.User.RequestJoinAllianceAll()
            .OnComplete(x =>
            {
                GameModel.Current.IndicatorController.EndIndicator();

                // On error only the indicator is ended, and the view stays open.
                if (x.Error == null)
                {
                    GameModel.Current.ShowDialog(
                        TermDefinition.Instance.SentJoinRequest,
                        new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f => 
                            {
                                GameModel.Current.CloseDialog();
                                this.Close();
                            }),
                        null);
                }
            });
    }

    private void OnJoinRequestDeclined()
    {
        GameModel.Current.CloseDialog();
    }

    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // This flag is set only by the close button; the request-all paths close the view
            // without setting it.
            GameModel.Current.User.IsNotCheckRecommendedAlliance = true;

            this.Close();
        }
    }

    public void Close()
    {
        // Close can be reached from several dialog callbacks, so it checks that the object still
        // exists before calling Destroy.
        if (this.gameObject != null)
        {
            Destroy(this.gameObject);
        }
    }
}
