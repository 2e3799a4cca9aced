/*
 * Fills the formation badges for the player's first team and the next opponent's first team on the
 * order-change screen. SetParams looks each deck's FormationId up in the formation master and
 * hands the first three position IDs, in order, to three FormationLabelView slots. Each side's
 * root is shown only when that side exists and the duel model reports its formation as running, so
 * badges may be filled yet stay hidden.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// 連執順変更表示 陣形ビュー
/// </summary>
public class ChainDuelOrderChangeFormationView : MonoBehaviour 
{
	#region SerializeField
	[SerializeField]
	private FormationLabelView	ownCard1;			// 自分の陣形ラベル1人目
	[SerializeField]
	private FormationLabelView	ownCard2;			// 自分の陣形ラベル2人目
	[SerializeField]
	private FormationLabelView	ownCard3;			// 自分の陣形ラベル3人目

	[SerializeField]
	private FormationLabelView	opponentCard1;		// 相手の陣形ラベル1人目
	[SerializeField]
	private FormationLabelView	opponentCard2;		// 相手の陣形ラベル2人目
	[SerializeField]
	private FormationLabelView	opponentCard3;		// 相手の陣形ラベル3人目

	[SerializeField]
	private GameObject			ownRoot;			// 自分の陣形表示のRoot
	[SerializeField]
	private GameObject			opponentRoot;		// 相手の陣形表示のRoot
	#endregion

	/// <summary>
	/// 連戦モデルのセッティング
	/// </summary>
	/// <param name="duelModel">デュエルモデル</param>
	public void SetParams(DuelModel duelModel)
	{
		// Checks that ChainDuel is not null.
		if(duelModel.ChainDuel == null){ return; }

		// Only decks[0] drives the player's badges; later teams are not shown here.
		var decks = duelModel.ChainDuel.Decks;
		if(decks != null){
			SetOwnDeckFormation(decks[0]);
		}

		var opponent = duelModel.ChainDuel.NextOpponent;
		if(opponent != null)
		{
			SetOpponentDeckFormation(opponent.Decks[0]);
		}

		// Visibility is decided after filling, and an absent side is hidden rather than cleared,
		// so its labels keep whatever they showed before.
		Utility.SetActiveRecursively(ownRoot, decks != null && duelModel.IsRunFormation(decks[0].FormationId));
		Utility.SetActiveRecursively(opponentRoot, opponent != null && duelModel.IsRunFormation(opponent.Decks[0].FormationId));
	}

	/// <summary>
	/// 自分の陣形表示のセッティング
	/// </summary>
	/// <param name="deck">部隊</param>
	private void SetOwnDeckFormation(DuelDeck deck)
	{
		if(deck == null) { return; };

		FormationPosition formation = null;
		var formations = GameModel.Current.Master.SmallMasters.Data.FormationMaster;

		// Slots 1 to 3 take positions 0 to 2 of the master entry, so the entry needs at least
		// three positions.
		formation = formations[deck.FormationId].FormationPositions[0];
		ownCard1.SetParams((DuelModel.FormationPositionType)formation.PositionId);
		formation = formations[deck.FormationId].FormationPositions[1];
		ownCard2.SetParams((DuelModel.FormationPositionType)formation.PositionId);
		formation = formations[deck.FormationId].FormationPositions[2];
		ownCard3.SetParams((DuelModel.FormationPositionType)formation.PositionId);
	}

	/// <summary>
	/// 相手の陣形表示のセッティング
	/// </summary>
	/// <param name="deck">部隊</param>
	private void SetOpponentDeckFormation(OpponentDuelDeck deck)
	{
		if(deck == null) { return; };

		FormationPosition formation = null;
		var formations = GameModel.Current.Master.SmallMasters.Data.FormationMaster;

		// Same lookup as for the player's side, but it reads the opponent deck's FormationId.
		formation = formations[deck.FormationId].FormationPositions[0];
		opponentCard1.SetParams((DuelModel.FormationPositionType)formation.PositionId);
		formation = formations[deck.FormationId].FormationPositions[1];
		opponentCard2.SetParams((DuelModel.FormationPositionType)formation.PositionId);
		formation = formations[deck.FormationId].FormationPositions[2];
		opponentCard3.SetParams((DuelModel.FormationPositionType)formation.PositionId);
	}
}
