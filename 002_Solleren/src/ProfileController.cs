/*
 * Opens one web page when the scene starts, then suspends tasks, and spawns the reload prefab each
 * time the game model raises Errored.
 */
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;

public class ProfileController : EventDrivenBehavior
{
    [SerializeField]
    GameObject reloadPrefab = null;

    #region MonoBehaviour members
    void Start()
    {
        GameModel.Current.Errored += ErrorResponsed;
        AddDisposable(GameModel.Current, x => x.Errored -= ErrorResponsed);
		string url = "/profile/index";
		// Each flag is used once: it is reset before the page opens, so the history result or
		// territory page shows a single time and later starts fall back to the profile index.
		if(GameModel.Current.LoginInfo.IsHistoryMode&&GameModel.Current.LoginInfo.IsShowFirstHistory==false){
			GameModel.Current.LoginInfo.IsShowFirstHistory = true;
			url = "/historybook/game_result";
		}else if(GameModel.Current.Models.User.IsVillagesManageOpen){
            url = "/manage/territory_status";
            GameModel.Current.Models.User.IsVillagesManageOpen = false;
        }
        GameModel.Current.OpenPage(url);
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
