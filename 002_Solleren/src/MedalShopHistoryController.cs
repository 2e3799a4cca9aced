/*
 * Opens the medal exchange history page through GameModel and spawns a reload prefab on each
 * Errored event. The handler stays subscribed until the disposable registered with AddDisposable
 * removes it.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using UnityEngine;

public class MedalShopHistoryController : EventDrivenBehavior
{
    /// <summary>
    /// エラー発生時に生成するリロード用プレハブ.
    /// </summary>
    [SerializeField]
    private GameObject reloadPrefab;

    /// <summary>
    /// 開始時処理.
    /// </summary>
    void Start()
    {
        GameModel.Current.Errored += ErrorResponsed;
        this.AddDisposable(GameModel.Current, x => x.Errored -= ErrorResponsed);
        GameModel.Current.OpenPage("/medal/history");
    }

    /// <summary>
    /// エラー発生時.
    /// </summary>
    private void ErrorResponsed()
    {
        Instantiate(this.reloadPrefab);
    }
}
