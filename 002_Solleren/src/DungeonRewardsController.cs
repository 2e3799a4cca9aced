/*
 * Requests the dungeon limited-info page for the reward dungeon's id on start, and instantiates
 * the reload prefab each time the game model reports an error; the error handler's removal is
 * registered through AddDisposable.
 */
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using UniRx;
using Disposable = UniRx.Disposable;

public class DungeonRewardsController : EventDrivenBehavior
{
	[SerializeField]
	private GameObject reloadPrefab;

	void Start()
	{
		GameModel.Current.Errored += ErrorResponsed;
		this.AddDisposable(GameModel.Current, x => x.Errored -= ErrorResponsed);
		GameModel.Current.OpenPage("/dungeon/limited_info", "&id=" + GameModel.Current.HtmlData.DungeonIdForReward);
	}

	private void ErrorResponsed()
	{
		Instantiate(reloadPrefab);
	}
}
