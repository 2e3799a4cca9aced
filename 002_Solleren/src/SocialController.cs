/*
 * Opens the social index page and spawns the reload prefab on every error the game model raises;
 * the error handler is registered for removal through AddDisposable.
 */
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class SocialController : EventDrivenBehavior
{
	[SerializeField]
	private GameObject reloadPrefab;

	private void Start()
	{
		GameModel.Current.Errored += ErrorResponsed;

		this.AddDisposable( GameModel.Current, x => x.Errored -= ErrorResponsed );

		GameModel.Current.OpenPage( "/social/index" );
	}

	private void ErrorResponsed()
	{
		Instantiate(reloadPrefab);
	}
}
