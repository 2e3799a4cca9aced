/*
 * Opens the territory status page when the scene starts. A village parameter is added only when
 * HtmlData holds an id; for example, id 12 gives "&v=12", and no id passes null. Errors spawn the
 * reload prefab.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;

using UnityEngine;

public class ManageTerritoryController : EventDrivenBehavior
{
    [SerializeField]
    private GameObject reloadPrefab;

    private void Start()
    {
        GameModel.Current.Errored += ErrorResponsed;
        AddDisposable(GameModel.Current, x => x.Errored -= ErrorResponsed);

        int? vId = GameModel.Current.HtmlData.VillageIdByManageTerritory;
        string getParam = vId != null ? "&v=" + vId : null;
        GameModel.Current.OpenPage("/manage/territory_status", getParam);
    }

    private void ErrorResponsed()
    {
        Instantiate(reloadPrefab);
    }
}
