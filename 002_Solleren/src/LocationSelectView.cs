/*
 * Lets the player choose a starting direction from nine location buttons, one of which is random.
 * Awake gives every button its label and description, collects them into a list and asks the game
 * model which directions have room, disabling the rest when the answer arrives. A tap on an
 * enabled location opens a confirm dialog. Accepting writes the direction into the shared view
 * model and calls MoveForward, while a tap on a disabled location shows a notice.
 * isSelectingLocation ignores further taps until a button of the open dialog closes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.TSS.Models;

public class LocationSelectView : MonoBehaviour
{
    [SerializeField]
    private UIButton backButton = null;

    [SerializeField]
    private LocationView locationRandom = null;

    [SerializeField]
    private LocationView locationInnerNorthEast = null;

    [SerializeField]
    private LocationView locationInnerNorthWest = null;

    [SerializeField]
    private LocationView locationInnerSouthEast = null;

    [SerializeField]
    private LocationView locationInnerSouthWest = null;

    [SerializeField]
    private LocationView locationOuterNorthEast = null;

    [SerializeField]
    private LocationView locationOuterNorthWest = null;

    [SerializeField]
    private LocationView locationOuterSouthEast = null;

    [SerializeField]
    private LocationView locationOuterSouthWest = null;

    [SerializeField]
    private ConversationView conversationView = null;

    [SerializeField]
    private SpriteText noticeMessage = null;

    public Action MoveForward;
    public Action MoveBack;

    private List<LocationView> locations = new List<LocationView>();
    /// <summary>
    /// Set when a dialog opens and cleared by every dialog button.
    /// </summary>
    private bool isSelectingLocation = false;

    private WorldSelectionViewModel viewModel;
    public WorldSelectionViewModel ViewModel {
        set {
            this.viewModel = value;
        }
    }

    void Awake()
    {
        // SetData marks each location as enabled, so every direction can be chosen until the
        // vacancy reply disables some of them.
        this.locationRandom.SetData(TermDefinition.Instance.RandomDirection,TermDefinition.Instance.RandomDirectionDescription, this.OnLocationButtonTap);
        this.locationInnerNorthEast.SetData(TermDefinition.Instance.InnerNorthEast,TermDefinition.Instance.InnerNorthEastDescription, this.OnLocationButtonTap);
        this.locationInnerNorthWest.SetData(TermDefinition.Instance.InnerNorthWest, TermDefinition.Instance.InnerNorthWestDescription, this.OnLocationButtonTap);
        this.locationInnerSouthEast.SetData(TermDefinition.Instance.InnerSouthEast, TermDefinition.Instance.InnerSouthEastDescription, this.OnLocationButtonTap);
        this.locationInnerSouthWest.SetData(TermDefinition.Instance.InnerSouthWest, TermDefinition.Instance.InnerSouthWestDescription, this.OnLocationButtonTap);
        this.locationOuterNorthEast.SetData(TermDefinition.Instance.OuterNorthEast, TermDefinition.Instance.OuterNorthEastDescription, this.OnLocationButtonTap);
        this.locationOuterNorthWest.SetData(TermDefinition.Instance.OuterNorthWest, TermDefinition.Instance.OuterNorthWestDescription, this.OnLocationButtonTap);
        this.locationOuterSouthEast.SetData(TermDefinition.Instance.OuterSouthEast, TermDefinition.Instance.OuterSouthEastDescription, this.OnLocationButtonTap);
        this.locationOuterSouthWest.SetData(TermDefinition.Instance.OuterSouthWest, TermDefinition.Instance.OuterSouthWestDescription, this.OnLocationButtonTap);

        this.locations = new List<LocationView>()
        {
            this.locationRandom,
            this.locationInnerNorthEast,
            this.locationInnerNorthWest,
            this.locationInnerSouthEast,
            this.locationInnerSouthWest,
            this.locationOuterNorthEast,
            this.locationOuterNorthWest,
            this.locationOuterSouthEast,
            this.locationOuterSouthWest
        };
        this.backButton.Text = TermDefinition.Instance.Back;
        this.locationRandom.Button.Text = TermDefinition.Instance.RandomDirection;
        this.noticeMessage.Text = TermDefinition.Instance.LocationSelectNoticeMessage;
        this.backButton.SetInputDelegate(this.OnBack);

        // The indicator is ended inside the callback, whether or not the request failed.
        GameModel.Current.IndicatorController.BeginIndicator();

        //空き方向の情報を取得し、空いている方向を操作可能にする。
        GameModel.Current.GetVacancyOfDirection().OnComplete(t =>
        {
            GameModel.Current.IndicatorController.EndIndicator();
            if (t.Error == null) {
                // Server ids are cast straight to DirectionID, so they must use the enum's numeric
                // values.
                var enabledIds = t.Result.EnabledDirectionIds.Select(id => (WorldSelectionViewModel.DirectionID)id);
                // Any location whose Id is missing from the list is disabled, the random one
                // included. On error nothing is disabled and every location stays selectable.
                var disableLocations = this.locations.Where(l => !enabledIds.Contains(l.Id));
                foreach (var disableLocation in disableLocations) {
                    disableLocation.SetEnabled(false);
                }
            }
        });
    }

    void OnEnable()
    { 
        Solleren.TSS.Models.GameModel.Current.KpiDriver.LogEvent("LocationSelect");
        // The conversation view is optional here. Without it, no prompt is shown.
        if (this.conversationView != null) {
            this.conversationView.Completed += CompletedMessage;
            this.conversationView.WindowSize = new Vector2(452, 46);
            Utility.SetActiveRecursively(this.conversationView.gameObject, true);
            conversationView.Modal = true;
            this.conversationView.SetMessage(TermDefinition.Instance.PleaseSelectYourStartingLocation);
        }

        // This highlights the location that matches viewModel.directionId, so ViewModel must be
        // set before the panel is enabled.
        UpdateSelectedLocation();
    }

    void OnLocationButtonTap(LocationView locationView)
    {
        if (this.isSelectingLocation) {
            return;
        }
        this.isSelectingLocation = true;

        // Disabled locations still reach this point because LocationView forwards taps whatever
        // its state, and that is how the no-vacancy notice appears.
        if (locationView.IsEnabled) {
            ConfirmToSetLocation(locationView);
        } else {
            AlertForDisabledLocation();
        }
    }

    void CompletedMessage()
    {
        if (this.conversationView != null) {
            Utility.SetActiveRecursively(this.conversationView.gameObject, false);
        }
    }

    void AlertForDisabledLocation()
    {
        GameModel.Current.ShowDialog(
            TermDefinition.Instance.NoVacancyDirection,
            new CommonDialogWindow.ButtonStruct(
                TermDefinition.Instance.Close,
                _ =>
                {
                    GameModel.Current.CloseDialog();
                    // Clearing the flag lets the player pick again after closing the notice.
                    isSelectingLocation = false;
                }
            )
        );
    }

    void ConfirmToSetLocation(LocationView locationView)
    {
        GameModel.Current.ShowDialog(
            locationView.Description,
            new CommonDialogWindow.ButtonStruct(
                TermDefinition.Instance.Accept,
                f =>
                {
                    this.isSelectingLocation = false;
                    // The name and id are written only on accept, so declining keeps the previous
                    // choice in the view model.
                    viewModel.directionName = locationView.Name;
                    viewModel.directionId = locationView.Id;
                    GameModel.Current.CloseDialog();
                    if (this.MoveForward != null) {
                        this.MoveForward();
                    }
                }
            ),
            new CommonDialogWindow.ButtonStruct(
                TermDefinition.Instance.Decline,
                f =>
                {
                    // Declining clears the hover tint left on the tapped location.
                    locationView.SetHover(false);
                    this.isSelectingLocation = false;
                    GameModel.Current.CloseDialog();
                }
            )
        );
    }

    void OnBack(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            if (this.MoveBack != null) {
                this.MoveBack();
            }
        }
    }

    /// <summary>
    /// At most one location lights up, the one whose Id equals directionId. If none matches, none
    /// is lit.
    /// </summary>
    void UpdateSelectedLocation()
    {
        foreach (var location in this.locations) {
            location.SetSelected(location.Id == viewModel.directionId);
        }
    }
}
