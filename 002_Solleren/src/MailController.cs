/*
 * Opens the mail screen in the web view when the scene starts. It closes any open web view, then
 * loads the present history page once if HtmlData requests it, clearing that flag; otherwise it
 * loads the inbox. Either URL carries the user's TSS id. Errors reported by the game model spawn
 * the reload prefab.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;

using UnityEngine;

public class MailController : EventDrivenBehavior
{
    [SerializeField]
    private GameObject reloadPrefab;

    private void Start()
    {
        GameModel.Current.Errored += ErrorResponsed;
        AddDisposable(GameModel.Current, x => x.Errored -= ErrorResponsed);

        GameModel.Current.WebViewController.Close();

        var userModel = GameModel.Current.User;

        string url = GameModel.Current.HtmlBaseURL;

        if (GameModel.Current.HtmlData.ShowPresentHistry == true)
        {
            url += "/present/history.php?TSSID=" + userModel.TssID;
            GameModel.Current.HtmlData.ShowPresentHistry = false;
        }
        else
        {
            url += "/mail/inbox.php?TSSID=" + userModel.TssID;
        }

        GameModel.Current.WebViewController.Open(url);

        GameModel.Current.SuspendTasks();
    }

    private void ErrorResponsed()
    {
        Instantiate(reloadPrefab);
    }
}
