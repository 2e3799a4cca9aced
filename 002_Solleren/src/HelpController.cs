using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;

/// <summary>
/// Opens the help web page: the page a help button chose in GameModel.TargetHelpURL, or the help
/// top page when none was chosen (the footer's help button).
/// </summary>
public class HelpController : EventDrivenBehavior
{
    [SerializeField]
    GameObject reloadPrefab = null;

    void Start()
    {
        GameModel.Current.Errored += ErrorResponsed;
        AddDisposable(GameModel.Current, x => x.Errored -= ErrorResponsed);

        var url = GameModel.Current.TargetHelpURL;
        // The chosen page is used once, so the next visit from the footer opens the help top page.
        GameModel.Current.TargetHelpURL = null;
        if (string.IsNullOrEmpty(url))
        {
            GameModel.Current.OpenPage("/help/index");
        }
        else
        {
            GameModel.Current.WebViewController.Close();
            GameModel.Current.WebViewController.Open(url);
        }
        GameModel.Current.SuspendTasks();
    }

    void ErrorResponsed()
    {
        Instantiate(reloadPrefab);
    }
}
