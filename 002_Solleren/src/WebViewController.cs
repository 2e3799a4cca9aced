/*
 * Adjusts the screen and shows the web view page on start, creates the reload prefab whenever the
 * game model reports an error, and clears the stored open parameters when destroyed.
 */
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;

public class WebViewController : EventDrivenBehavior
{
    [SerializeField]
    GameObject reloadPrefab;

    void Start()
    {
        GameModel.Current.Errored += ErrorResponsed;
        AddDisposable( GameModel.Current, x => x.Errored -= ErrorResponsed );

        GameModel.Current.SceneChanger.AdjustScreen();
        GameModel.Current.WebView.ShowWebViewPage();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        GameModel.Current.WebView.ClearWebViewOpenParams();
        reloadPrefab = null;
    }

    private void ErrorResponsed()
    {
        Utility.Instantiate( ( GameObject )null, reloadPrefab );
    }
}
