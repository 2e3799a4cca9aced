/*
 * Shows one recommended alliance row and handles its two buttons. A detail tap records which
 * alliance to show and switches to the "Alliance" scene. A join tap goes through one or two
 * confirmation dialogs before a join request is sent. SetAlliance must run before either tap,
 * since both handlers read the stored alliance, and a successful request disables the join button
 * on this row.
 */
using System;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC.HashValue;
using Solleren.TSS;
using UnityEngine;

public class RecommendedAllianceItemView : MonoBehaviour
{
    [SerializeField]
    private SpriteText allianceName = null;
    
    [SerializeField]
    private SpriteText memberCount = null;
    
    [SerializeField]
    private SpriteText description = null;
    
    [SerializeField]
    private UIButton requestJoinAllianceButton = null;
    
    [SerializeField]
    private UIButton allianceDetailButton = null;
    
    /// <summary>
    /// Set by SetAlliance and read by the tap handlers; it is null until SetAlliance has run.
    /// </summary>
    private RecommendedAlliance alliance;

    public UIButton RequestJoinAllianceButton
    {
        get
        {
            return this.requestJoinAllianceButton;
        }
    }

    public UIButton AllianceDetailButton
    {
        get
        {
            return this.allianceDetailButton;
        }
    }
    
    /// <summary>
    /// The handlers are wired once here rather than in SetAlliance, so they stay attached however
    /// often the row is refilled.
    /// </summary>
    private void Start()
    {
        this.AllianceDetailButton.SetInputDelegate(this.OnDetail);
        this.RequestJoinAllianceButton.SetInputDelegate(this.OnRequestJoinAlliance);
    }

    public void SetAlliance(RecommendedAlliance alliance, RecommendedAllianceView view, int index)
    {
        this.alliance = alliance;

        // A color markup prefix put before each alliance text, so all three labels render in the
        // same fixed color.
        var colorText = "[#24162A]";
        this.allianceName.Text = colorText + alliance.Alliance.AllianceName;
        this.memberCount.Text = colorText + string.Format(TermDefinition.Instance.RecommendedAllianceMemberCount, alliance.Member, alliance.MaxMember);
        this.description.Text = colorText + alliance.Description;
        this.allianceDetailButton.Text = TermDefinition.Instance.Detail;
        this.requestJoinAllianceButton.Text = TermDefinition.Instance.JoinRequest;
        // A row for an alliance that has already been asked to join starts with its join button
        // disabled.
        this.requestJoinAllianceButton.controlIsEnabled = !alliance.IsJoinRequested;
    }

    private void OnDetail(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The reopen flag and the selected alliance id are written before the scene change, so
            // both are in place when the scene is left.
            GameModel.Current.User.IsReopenRecommendedAllianceView = true;
            GameModel.Current.HtmlData.SelectAllianceId = this.alliance.Alliance.AllianceId;
            GameModel.Current.SceneChanger.Change("Alliance");
        }
    }

    private void OnRequestJoinAlliance(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Only a tap opens the confirmation, whose message is formatted with the alliance
            // name; accepting it runs OnRequestedAccept.
            GameModel.Current.ShowConfirmDialog(string.Format(TermDefinition.Instance.ConfirmJoinRequest, this.alliance.Alliance.AllianceName), this.OnRequestedAccept);
        }
    }

    private void ShowConfirmDialog(string message, Action accept, Action decline)
    {
        var acceptButton = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, x =>
        {
            accept();
        });

        var declineButton = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, x =>
        {
            decline();
        });

        GameModel.Current.ShowDialog(message, acceptButton, declineButton);
    }
    
    private void OnRequestedAccept()
    {
        var game = GameModel.Current;

        // The request itself is wrapped in an action, so it can run at once or wait behind the
        // warning dialog below.
        Action accept = () =>
        {
            // The indicator begins before the RPC and ends first thing in OnComplete, on success
            // and on error alike.
            GameModel.Current.IndicatorController.BeginIndicator();

            var user = (UserModel)game.User;
            user.RequestJoinAlliance(this.alliance.Alliance.AllianceId)
                .OnComplete(x =>
                {
                    GameModel.Current.IndicatorController.EndIndicator();

                    // On error nothing more is shown and the button stays enabled, so the player
                    // can try again.
                    if (x.Error == null)
                    {
                        game.ShowDialog(
                            TermDefinition.Instance.SentJoinRequest,
                            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f => game.CloseDialog()),
                            null);

                        this.RequestJoinAllianceButton.controlIsEnabled = false;
                    }
                });
        };

        // A non-empty warning text adds a second confirmation before sending; a null or empty text
        // sends straight away.
        if (!string.IsNullOrEmpty(game.User.RecommendedAllianceWarningText))
        {
            game.ShowConfirmDialog(game.User.RecommendedAllianceWarningText, accept);
        }
        else
        {
            accept();
        }
    }
}
