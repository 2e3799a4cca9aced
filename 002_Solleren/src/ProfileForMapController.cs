/*
 * Opens the user profile web page for the map, passing the HtmlData profile id when one is set,
 * then suspends tasks; each Errored event from the game model instantiates the reload prefab.
 */
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;

public class ProfileForMapController : EventDrivenBehavior
{
    [SerializeField]
    GameObject reloadPrefab = null;

    #region MonoBehaviour members
    void Start()
    {
        GameModel.Current.Errored += ErrorResponsed;
        // The lambda handed to AddDisposable removes the same handler, pairing the subscription
        // with its removal.
        AddDisposable(GameModel.Current, x => x.Errored -= ErrorResponsed);

        string modeFlag = string.Empty;
        if (GameModel.Current.HtmlData.ProfileId != null)
        {
            modeFlag = "&id=" + GameModel.Current.HtmlData.ProfileId.ToString();
        }

        // With a ProfileId the query is e.g. "&id=42&from_unity=true"; without one it is
        // "&from_unity=true".
        GameModel.Current.OpenPage("/profile/user", modeFlag + "&from_unity=true");
        GameModel.Current.SuspendTasks();
    }
    #endregion

    #region private members
    void ErrorResponsed()
    {
        Instantiate(reloadPrefab);
    }
    #endregion
}
