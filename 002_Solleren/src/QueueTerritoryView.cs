/*
 * Shows the pending territory queue operation for the village on the tile selected in the
 * controller's view model, with its remaining time and a cancel button. Begin stores the
 * collaborators, wires the cancel button and calls SetGame. Initialize then shows or hides the
 * view according to the current queue contents. After that, the TerritoryQueue Updated handler
 * shows the view on additions and dismisses it on removals for the selected village. Update
 * rewrites the remaining time every frame while a queue is held. Cancelling goes through the
 * controller's confirmation dialog before the map model cancels the queue.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Models.AssetBundles;
using Solleren.TSS.Map;
using Solleren.TSS.Infrastructure;
using System.Collections.Generic;

public class QueueTerritoryView : GameEventDrivenBehavior
{
    [SerializeField] SpriteText territoryText;
    [SerializeField] SpriteText queueTimeText;
    [SerializeField] UIButton cancelButton;
    /// <summary>
    /// Non-null only while the view is shown. Update polls it and Dismiss clears it.
    /// </summary>
    private QueueTerritory queue;
    private TileOutlineAndDetailController controller;
    private MapTileDetailView mapTileDetailView;
    private MapTileDetailViewModel viewModel;
    MapControllerBase mapController;

    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        model.WorldMap.TerritoryQueue.Updated += Updated;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        model.WorldMap.TerritoryQueue.Updated -= Updated;
    }

    /// <summary>
    /// The view model must be taken from the controller before Initialize runs, because Initialize
    /// reads the selected tile from it.
    /// </summary>
    public void Begin(
        MapTileDetailView mapTileDetailView, MapControllerBase mapController, TileOutlineAndDetailController controller)
    {
        this.mapTileDetailView = mapTileDetailView;
        this.mapController = mapController;
        this.controller = controller;
        viewModel = this.controller.ViewModel;
        cancelButton.SetInputDelegate(OnTouchCancel);
        SetGame(GameModel.Current);
        Initialize();
    }

    private void Initialize()
    {
        // A tile without detail has no village, so the view is dismissed.
        if (viewModel != null && viewModel.MapTile.Detail != null)
        {
            QueueTerritory queue = GameModel.Current.WorldMap.TerritoryQueue.GetByVillageID(
                viewModel.MapTile.Detail.SimpleVillage.VillageId);
            if (queue != null)
            {
                Show(queue);
            }
            else
            {
                Dismiss();
            }
        }
        else
        {
            Dismiss();
        }
    }

    private void Updated(QueueUpdateType type, IEnumerable<QueueTerritory> items)
    {
        // Updates are ignored while the parent object is inactive, so a hidden panel is not
        // reopened.
        if (!this.transform.parent.gameObject.IsActive())
            return;

        IMapTile village = viewModel.MapTile.Detail;
        QueueTerritory queue = null;
        if (village != null)
        {
            // Picks the first changed queue entry that belongs to the selected village. An update
            // with no entry for that village leaves the view unchanged.
            foreach (QueueTerritory item in items)
            {
                if (item.VillageId == village.SimpleVillage.VillageId)
                {
                    queue = item;
                    break;
                }
            }
        }

        if (queue == null)
            return;

        if (viewModel != null && viewModel.MapTile.Detail != null)
        {
            if (viewModel.MapTile.Detail.SimpleVillage.VillageId == queue.VillageId)
            {
                // Add shows the entry and Remove dismisses the view. Other update types do
                // nothing.
                switch (type)
                {
                    case QueueUpdateType.Add:
                        if (queue != null)
                        {
                            Show(queue);
                        }
                        break;

                    case QueueUpdateType.Remove:
                        if (queue != null)
                        {
                            Dismiss();
                        }
                        break;
                }
            }
        }
    }

    void Update()
    {
        if (this.queue != null)
        {
            queueTimeText.Text = this.queue.GetRemainingTimeString(GameModel.Current.Now);
        }
    }

    /// <summary>
    /// Only a tap starts cancellation. On confirmation, the map model cancels the queue for the
    /// selected village, the detail view rechecks its buttons with no queue, and Dismiss hides this
    /// view and closes the dialog.
    /// </summary>
    void OnTouchCancel(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            controller.CancelTerritoryQueue((t) =>
            {
                mapController.MapModel.CancelQueue(viewModel.MapTile.Detail.SimpleVillage.VillageId);
                mapTileDetailView.CheckButtonsDisable(null);
                Dismiss();
            });
        }
    }

    private void SetQueue(QueueTerritory queue)
    {
        this.queue = queue;

        // Both removal kinds share the destruction caption. A kind not listed leaves the previous
        // caption in place.
        switch ((QueueOperationKind)queue.OperationKindId)
        {
            case QueueOperationKind.LevelUp:
                territoryText.Text = TermDefinition.Instance.DuringLevelUp;
                break;

            case QueueOperationKind.TerritoryToVillage:
                territoryText.Text = TermDefinition.Instance.DuringTerritoryToVillage;
                break;

            case QueueOperationKind.VillageToTerritory:
                territoryText.Text = TermDefinition.Instance.DuringVillageToTerritory;
                break;

            case QueueOperationKind.RemoveTerritory:
			case QueueOperationKind.RemoveTerritoryByAlliancePost:
                territoryText.Text = TermDefinition.Instance.DuringDestruction;
                break;
        }
        queueTimeText.Text = queue.GetRemainingTimeString(GameModel.Current.Now);
    }

    private void Show(QueueTerritory queue)
    {
        SetQueue(queue);
        // The object is activated after the texts are set and before the cancel button and the
        // detail view's buttons are updated for this queue.
        gameObject.SetActiveRecursively(true);
        SetCancelButtonEnable(queue);
        mapTileDetailView.CheckButtonsDisable(queue);
    }

    private void SetCancelButtonEnable(QueueTerritory queue)
    {
        if (CanShowCancelButton(queue))
        {
            cancelButton.Hide(false);
        }
        else
        {
            cancelButton.Hide(true);
        }
    }

    /// <summary>
    /// For the four owner kinds, the button is shown only to the tile's owner. For
    /// RemoveTerritoryByAlliancePost, the helper returns true for that kind, so the expression is
    /// true for the owner and for any other user. Unlisted kinds keep the default of true.
    /// </summary>
    private bool CanShowCancelButton(QueueTerritory queue)
    {
        AlliancePost post = GameModel.Current.User.AlliancePostType;
        int userId = GameModel.Current.User.SimpleUser.UserId;
        bool canShow = true;
        switch ((QueueOperationKind)queue.OperationKindId)
        {
            case QueueOperationKind.LevelUp:
            case QueueOperationKind.VillageToTerritory:
            case QueueOperationKind.TerritoryToVillage:
            case QueueOperationKind.RemoveTerritory:
                canShow = userId == viewModel.MapTile.Detail.SimpleVillage.User.UserId;
                break;
			case QueueOperationKind.RemoveTerritoryByAlliancePost:
                canShow = userId != viewModel.MapTile.Detail.SimpleVillage.User.UserId
                    && CanCancelQueueTerritoryByAlliancePost(queue.OperationKindId)
                    || userId == viewModel.MapTile.Detail.SimpleVillage.User.UserId;
                break;
            default:
                break;
        }
        return canShow;
    }

    /// <summary>
    /// Returns true only for RemoveTerritoryByAlliancePost.
    /// </summary>
    private bool CanCancelQueueTerritoryByAlliancePost(int kindId)
    {
        bool canCancel = false;
        switch ((QueueOperationKind)kindId)
        {
            case QueueOperationKind.RemoveTerritoryByAlliancePost:
                canCancel = true;
                break;
        }
        return canCancel;
    }

    /// <summary>
    /// Clearing queue stops the per-frame time update. The dialog is closed before the object is
    /// hidden.
    /// </summary>
    public void Dismiss()
    {
        queue = null;
        controller.CloseDialogWindow();
        gameObject.SetActiveRecursively(false);
    }
}
