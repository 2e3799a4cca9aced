/*
 * When the scene starts, opens the alliance web page in the game's web view and suspends game
 * tasks. A reload prefab is spawned whenever the game model reports an error, and that handler is
 * removed through the registered disposable.
 */
using Solleren.PluggableResources;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using UnityEngine;

public class AllianceController : EventDrivenBehavior
{
    [SerializeField]
    private GameObject reloadPrefab;

    private void Start()
    {
        GameModel.Current.Errored += ErrorResponsed;
        this.AddDisposable(GameModel.Current, x => x.Errored -= ErrorResponsed);

        var user = GameModel.Current.User;
        var webView = GameModel.Current.WebViewController;
        webView.Close();
        string queryParam = "";
        // The id parameter is appended only when an alliance is selected; for example, TSSID 5
        // with id 7 ends in ?TSSID=5&id=7.
        if (GameModel.Current.HtmlData.SelectAllianceId != null)
        {
            queryParam = "&id=" +  GameModel.Current.HtmlData.SelectAllianceId;
        }
        string url = GameModel.Current.HtmlBaseURL+"/alliance/index.php?TSSID=" + user.TssID + queryParam;
        webView.Open(url);

        GameModel.Current.SuspendTasks();
    }

    private void ErrorResponsed()
    {
        GameObject.Instantiate(reloadPrefab); 
    }


}
