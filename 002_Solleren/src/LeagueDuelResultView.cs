using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.RPC;

/// <summary>
/// チーム対抗戦の対戦結果パネル: the result of one league round (the matches of the members and
/// the team's win or loss), shown among the duel reports. Its animation, on a child, enables the
/// next button when it ends (LeagueDuelResultAnimation, beside it, finds this view on its parent).
/// </summary>
public class LeagueDuelResultView : MonoBehaviour
{
	#region SerializeField
	[SerializeField]
	private UIButton nextButton = null;

	[SerializeField]
	private UIButton closeButton = null;	// 残りの報告を飛ばす

	[SerializeField]
	private SpriteText leagueTitle = null;

	[SerializeField]
	private SpriteText ownTeamName = null;

	[SerializeField]
	private SpriteText opponentTeamName = null;

	[SerializeField]
	private SpriteText result = null;

	[SerializeField]
	private List<SpriteText> matches = null;	// 1試合ごとの結果

	[SerializeField]
	private Animation resultAnimation = null;
	#endregion

	private UIPanel panel;

	public Action OnNextClick;
	public Action OnCloseClick;

	void Start()
	{
		this.nextButton.SetInputDelegate(this.OnNextButton);
		this.closeButton.SetInputDelegate(this.OnCloseButton);
		this.closeButton.Text = TermDefinition.Instance.Close;
	}

	/// <summary>
	/// Shows the round of the report; isLastPanel says that no report panel follows (no goddess
	/// message), so the last report closes instead of going on.
	/// </summary>
	public void SetData(DuelReport duelReport, bool isLastPanel)
	{
		if (!this.panel)
			this.panel = GetComponent<UIPanel>();
		this.panel.BringIn();

		var report = duelReport.LeagueDuelReport;
		this.leagueTitle.Text = report.LeagueTitle + "  " + string.Format(TermDefinition.Instance.DuelRoundFormat, report.RoundNumber);
		this.ownTeamName.Text = report.OwnTeamName;
		this.opponentTeamName.Text = report.OpponentTeamName;
		this.result.Text = string.Format(TermDefinition.Instance.WinLoseFormat, report.WinCount, report.LoseCount);

		this.matches.ForEach(s => s.Text = string.Empty);
		if (report.MatchResults != null)
		{
			for (int i = 0; i < report.MatchResults.Count && i < this.matches.Count; i++)
			{
				var match = report.MatchResults[i];
				this.matches[i].Text = (match.IsWin ? TermDefinition.Instance.LeagueDuelMatchWinColored : TermDefinition.Instance.LeagueDuelMatchLoseColored)
					+ "  " + match.OwnTeamMember + " - " + match.OpponentTeamMember;
			}
		}

		this.nextButton.Text = (isLastPanel && duelReport.IsLastReport) ? TermDefinition.Instance.Close : TermDefinition.Instance.Next;
		// Enabled again by the animation event at its end.
		this.SetNextButtonState(false);
		if (this.resultAnimation != null)
		{
			this.resultAnimation.Play();
		}
		else
		{
			this.SetNextButtonState(true);
		}
	}

	public void SetNextButtonState(bool isEnabled)
	{
		this.nextButton.controlIsEnabled = isEnabled;
	}

	void OnNextButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.panel.Dismiss();
			if (this.OnNextClick != null) this.OnNextClick();
		}
	}

	void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (this.OnCloseClick != null) this.OnCloseClick();
			this.panel.Dismiss();
			if (this.OnNextClick != null) this.OnNextClick();
		}
	}
}
