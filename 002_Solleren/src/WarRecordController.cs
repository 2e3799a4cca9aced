/*
 * Opens the war best-record web page selected by the page state that another screen left in
 * HtmlData. It instantiates a reload prefab whenever the model raises Errored while this object is
 * subscribed.
 */
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using UnityEngine;

public class WarRecordController : EventDrivenBehavior
{
    [SerializeField]
    private GameObject reloadPrefab;

    private void Start()
    {
        GameModel.Current.Errored += this.ErrorResponsed;

        // Registers the removal of the Errored handler with AddDisposable, pairing it with the
        // subscription made just above.
        this.AddDisposable(
            GameModel.Current,
            model => model.Errored -= this.ErrorResponsed);

        string page = string.Empty;
        switch (GameModel.Current.HtmlData.OpenPageState)
        {
            case HtmlUseData.PageState.WarPersonalRecord:
                page = "/war/best_record";
                break;
            case HtmlUseData.PageState.WarAllianceRecord:
                page = "/war/alliance_best_record";
                break;
            default:
                break;
        }

        // The state is reset before the page opens so it is consumed once;
        // WarResultPanelController sets WarPersonalRecord before changing to this scene.
        GameModel.Current.HtmlData.OpenPageState = HtmlUseData.PageState.None;
        GameModel.Current.OpenPage(page);
    }

    private void ErrorResponsed()
    {
        Instantiate(this.reloadPrefab);
    }
}
