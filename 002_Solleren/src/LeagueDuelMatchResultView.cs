/*
 * Fills the header with the player's team name and the opponent team name from
 * GameModel.Current.Duel, adds the VS text, and then hands the match list to the list view, which
 * builds the rows.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Models;

public class LeagueDuelMatchResultView : MonoBehaviour
{
	[SerializeField]
	SpriteText myTeamName;

	[SerializeField]
	SpriteText opponentTeamName;

	[SerializeField]
	SpriteText vsText;

	[SerializeField]
	LeagueDuelMatchResultListView leagueDuelMatchResultListView;

	public void ShowMatchResult(List<Solleren.TSS.RPC.LeagueDuelMatchInfo> infoList)
	{
		myTeamName.Text = GameModel.Current.Duel.LeagueDuel.TeamName;
		opponentTeamName.Text = GameModel.Current.Duel.OpponentTeamName;
		vsText.Text = TermDefinition.Instance.VS;
		leagueDuelMatchResultListView.ShowMatchResultList(infoList);
	}
}
