/*
 * Prepares the union deck screen. Start adjusts the screen and queues a task that loads the card
 * list if needed, then runs StartScene, which decides whether to synchronize before it starts the
 * deck view and fades in.
 */
using System;
using System.Collections;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;

public class UnionController : MonoBehaviour
{
	[SerializeField] UnionDeckView unionDeckView;

	void Start()
	{
		GameModel.Current.SceneChanger.AdjustScreen();
		GameModel.Current.StartTask(
			new Task(GameModel.Current.Card.Cards.LoadIfInvalid())
				.ContinueWith(this.StartScene));
	}

	void StartDeckView()
	{
		this.unionDeckView.Begin(GameModel.Current.Card, GameModel.Current.WorldMap);
		GameModel.Current.SceneChanger.FadeIn();
	}

	IEnumerator StartScene()
	{
		bool isSynchronize = false;
		// Any non-null status whose ValidDate has passed makes the deck view wait until
		// Synchronize completes; null entries are skipped.
		foreach (var status in GameModel.Current.User.UpDeckCostStatus)
		{
			if (status == null)
			{
				continue;
			}
			if (GameModel.Current.Now >= DateTime.Parse(status.ValidDate))
			{
				isSynchronize = true;
				break;
			}
		}
		if (isSynchronize)
		{
			GameModel.Current.Synchronize().OnComplete(res => this.StartDeckView());
		}
		else
		{
			this.StartDeckView();
		}

		yield return null;
	}
}
