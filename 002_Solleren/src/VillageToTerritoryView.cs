/*
 * Shows a panel with the remaining time while the current village has a village-to-territory
 * queue, and offers a cancel button behind a confirmation. The object starts inactive. Territory
 * queue updates and village changes both call UpdateView, which asks City for the queue and then
 * activates or resets the view. While a queue is held, Update rewrites the remaining-time text
 * every frame from the model's current time.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class VillageToTerritoryView : GameEventDrivenBehavior
{
    /// <summary>
    /// queue time text
    /// </summary>
    [SerializeField]
    SpriteText queueTimeText;

    [SerializeField]
    SpriteText labelText;

    [SerializeField]
    UIButton cancelButton;

    /// <summary>
    /// UI panel
    /// </summary>
    UIPanel panel;

    /// <summary>
    /// current queue
    /// </summary>
    QueueTerritory queue;

    protected override void SubscribeModel (GameModel.ChildModels model)
    {
        model.WorldMap.TerritoryQueue.Updated += Updated;
        model.WorldMap.Village.CurrentVillegeChanged += OnSelectedVillageChanged;
    }

    protected override void UnsubscribeModel (GameModel.ChildModels model)
    {
        model.WorldMap.TerritoryQueue.Updated -= Updated;
        model.WorldMap.Village.CurrentVillegeChanged -= OnSelectedVillageChanged;
    }

    void Start ()
    {
        // Deactivated first, so nothing shows until a queue is found.
        Utility.SetActiveRecursively (gameObject, false);

        SetGame (GameModel.Current);
        panel = GetComponent<UIPanel> ();

        labelText.Text = TermDefinition.Instance.DuringVillageToTerritory;
        cancelButton.SetInputDelegate (OnCancelButton);
    }

    void OnSelectedVillageChanged (IVillage obj)
    {
        // The held queue is dropped before the lookup, so a queue from the previous village is not
        // kept and the new village's queue activates the panel fresh.
        ResetView ();
        UpdateView ();
    }

    void Update ()
    {
        if (queue != null) {
            queueTimeText.Text = queue.GetRemainingTimeString (GameModel.Current.Now);
        }
    }

    void Updated (QueueUpdateType type, IEnumerable<QueueTerritory> items)
    {
        UpdateView ();
    }

    void UpdateView ()
    {
        var currentQueue = GameModel.Current.City.GetVillageToTerritoryQueue ();
        if (currentQueue != null) {
            ActivateView (currentQueue);
        } else {
            ResetView ();
        }
    }

    void OnCancelButton (ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            GameModel.Current.
				ShowConfirmDialog (TermDefinition.Instance.CancelConfirmation, 
				                   () => {
										// Cancelling happens only in the confirm callback, for the
										// current village ID. The view is reset right away instead
										// of waiting for a queue update.
										GameModel.Current.WorldMap.CancelQueue(GameModel.Current.WorldMap.Village.CurrentVillageId);

										ResetView ();
									});
        }
    }

    void ActivateView (QueueTerritory territoryQueue)
    {
        // Activation runs only when no queue is held. Later updates while one is held neither
        // re-show the panel nor replace the held queue object.
        if (queue == null) {
            Utility.SetActiveRecursively (gameObject, true);
            panel.BringIn ();
            queue = territoryQueue;
        }
    }

    void ResetView ()
    {
        // Dismisses only when a queue is held, so repeated resets do nothing. The object is not
        // deactivated here.
        if (queue != null) {
            queue = null;
            panel.Dismiss ();
        }
    }

    void PopUpDialog (string message, Action<string> accept, Action decline)
    {
        // The decline button expects a string callback, so a lambda discards the string and calls
        // the plain decline action.
        GameModel.Current.ShowDialog (message,
            new CommonDialogWindow.ButtonStruct (TermDefinition.Instance.Accept, accept, null),
            new CommonDialogWindow.ButtonStruct (TermDefinition.Instance.Decline, (string str) => decline (), null)
        );
    }
}
