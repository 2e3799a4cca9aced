/*
 * Opens the union history page through the current game model when started, and spawns the reload
 * prefab each time the model reports an error.
 */
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;

public class UnionHistoryController : EventDrivenBehavior
{
	[SerializeField]
	private GameObject reloadPrefab;
	
	private void Start()
    {
		GameModel.Current.Errored += ErrorResponsed;
		AddDisposable(GameModel.Current, x => { x.Errored -= ErrorResponsed; });
		GameModel.Current.OpenPage("/compound/list");
    }

	private void ErrorResponsed()
	{
		Instantiate(reloadPrefab);
	}
}
