/*
 * Holds the buttons of the league screen, exposed through read-only properties for other code to
 * wire, and shows the league of the player's team. Start sets the labels of five of the seven
 * buttons. SetData reads GameModel.Current.Duel.LeagueDuel and fills the seven texts: title and
 * team name as they come, the others as a term with a value.
 */
using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// チーム対抗戦画面: the buttons of the league screen (wired by LeagueDuelController) and the
/// league of the player's team: title, period, team, record, rank and the next match.
/// </summary>
public class LeagueDuelView : MonoBehaviour
{
	#region SerializeField
	[SerializeField]
	private UIButton deckButton = null;			// 対戦デッキ

	[SerializeField]
	private UIButton duelOrderButton = null;	// メンバー入れ替え

	[SerializeField]
	private UIButton duelButton = null;			// 通常対戦へ

	[SerializeField]
	private UIButton helpButton = null;

	[SerializeField]
	private UIButton playTableButton = null;	// 対戦表

	[SerializeField]
	private UIButton rankingButton = null;

	[SerializeField]
	private UIButton reportButton = null;		// 報酬一覧

	[SerializeField]
	private SpriteText leagueTitleText = null;

	[SerializeField]
	private SpriteText leaguePeriodText = null;

	[SerializeField]
	private SpriteText teamNameText = null;

	[SerializeField]
	private SpriteText winLossText = null;

	[SerializeField]
	private SpriteText remainMatchText = null;

	[SerializeField]
	private SpriteText teamRankText = null;

	[SerializeField]
	private SpriteText nextDuelTimeText = null;
	#endregion

	#region Properties
	/// <summary>
	/// The properties only hand out the buttons; this class sets no input delegates on them.
	/// </summary>
	public UIButton DeckButton { get { return this.deckButton; } }
	public UIButton DuelOrderButton { get { return this.duelOrderButton; } }
	public UIButton DuelButton { get { return this.duelButton; } }
	public UIButton HelpButton { get { return this.helpButton; } }
	public UIButton PlayTableButton { get { return this.playTableButton; } }
	public UIButton RankingButton { get { return this.rankingButton; } }
	public UIButton ReportButton { get { return this.reportButton; } }
	#endregion

	void Start()
	{
		// The help and play table buttons get no text here and keep their own labels.
		this.deckButton.Text = TermDefinition.Instance.EntryDuelDeck;
		this.duelOrderButton.Text = TermDefinition.Instance.LeagueDuelOrderChange;
		this.duelButton.Text = TermDefinition.Instance.Duel;
		this.rankingButton.Text = TermDefinition.Instance.TeamRank;
		this.reportButton.Text = TermDefinition.Instance.LeagueDuelRewardList;
	}

	/// <summary>
	/// Shows the league of the player's team; does nothing when there is none.
	/// </summary>
	public void SetData()
	{
		var league = GameModel.Current.Duel.LeagueDuel;
		// With no league, every text keeps what it last showed.
		if (league == null)
		{
			return;
		}
		this.leagueTitleText.Text = league.LeagueTitle;
		// Period, remaining matches, rank and next duel are each written as the term,
		// TermDefinition.Instance.Colon, then the value.
		this.leaguePeriodText.Text = TermDefinition.Instance.LeaguePeriod + TermDefinition.Instance.Colon + league.LeaguePeriod;
		this.teamNameText.Text = league.TeamName;
		// The format gets three arguments: the total, the wins and the losses. Example: RecordWin
		// 5 and RecordLose 3 pass 8, 5, 3.
		this.winLossText.Text = string.Format(TermDefinition.Instance.TotalWinLoseFormat, league.RecordWin + league.RecordLose, league.RecordWin, league.RecordLose);
		this.remainMatchText.Text = TermDefinition.Instance.RemainingDuelCount + TermDefinition.Instance.Colon + league.RemainMatchCount;
		this.teamRankText.Text = TermDefinition.Instance.TeamRank + TermDefinition.Instance.Colon + league.TeamRank;
		this.nextDuelTimeText.Text = TermDefinition.Instance.NextDuel + TermDefinition.Instance.Colon + league.NextDuelTime;
	}
}
