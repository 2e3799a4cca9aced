/*
 * Fills one row of a match summary for either an alliance war or a strife team, showing a side
 * label, score, rate and a win/lose/draw sprite that replaces the rate once a result exists.
 * SetData and SetDataForStrife each store their info record, write the texts, call SetResultSprite
 * and bind the name button to a tap handler. That handler later reads the stored record to build
 * the member page query.
 */
using UnityEngine;
using Models = Solleren.TSS.Models;
using RPC = Solleren.TSS.RPC;

public class MatchInfoItemView : MonoBehaviour
{
	[SerializeField]
	private SpriteText title;

	[SerializeField]
	private SpriteText rate;

	[SerializeField]
	private SpriteText score;

	[SerializeField]
	private UIButton translateButton;

	[SerializeField]
	private SimpleSprite resultSprite;

	private RPC.AllianceWarInfo allianceWarInfo;
	private RPC.StrifeTeamInfo teamInfo;

	/// <summary>
	/// Pixel rectangles on the sprite sheet, ordered to match ResultSpriteUVIndex so its integer
	/// value indexes this array directly.
	/// </summary>
	private static readonly Rect[] resultSpriteUVs =
	{
		new Rect(409f,194f,82f,31f),
		new Rect(409f,225f,82f,31f),
		new Rect(409f,163f,82f,31f),
	};

	private enum ResultSpriteUVIndex
	{
		Win,
		Lose,
		Draw,
	}

	public void SetData(RPC.AllianceWarInfo allianceWarInfo, RPC.WarResult warResult)
	{
		this.allianceWarInfo = allianceWarInfo;

		// A row counts as the viewer's own side when its alliance id equals the current war group
		// id, which picks the title and flips the result sprite.
		var isOwn = allianceWarInfo.AllianceId == Models.GameModel.Current.War.WarGroupId;
		title.Text = isOwn ? TermDefinition.Instance.StrifeOwnTeamName : TermDefinition.Instance.StrifeOpponentTeamName;
        // Before the war starts, the score shows a hyphen instead of the alliance score.
        var score_str = Models.GameModel.Current.War.IsWarStartWait() ? TermDefinition.Instance.Hyphen : this.allianceWarInfo.AllianceScore.ToString();
        score.Text = string.Format(TermDefinition.Instance.StrifePointRankingPoint, score_str);
		rate.Text = string.Format("{0}\n{1}", TermDefinition.Instance.WarRate, allianceWarInfo.AllianceRate);

		this.SetResultSprite(warResult, isOwn);

		// The tap handler checks that this stored id is non-zero before it acts.
		translateButton.data = allianceWarInfo.AllianceId;
		translateButton.Text = allianceWarInfo.AllianceName;
		translateButton.SetInputDelegate(this.OnAllianceButton);
	}

	public void SetDataForStrife(RPC.StrifeTeamInfo teamInfo, RPC.WarResult warResult)
	{
		this.teamInfo = teamInfo;

        title.Text = teamInfo.IsOwn ? TermDefinition.Instance.StrifeOwnTeamName : TermDefinition.Instance.StrifeOpponentTeamName;
		// A missing TeamScore shows Hyphen3 instead of a number.
		score.Text = string.Format(TermDefinition.Instance.StrifePointRankingPoint, teamInfo.TeamScore.HasValue ? teamInfo.TeamScore.ToString() : TermDefinition.Instance.Hyphen3);
		rate.Text = string.Format("{0}\n{1}", TermDefinition.Instance.WarRate, teamInfo.TeamRate);

		this.SetResultSprite(warResult, teamInfo.IsOwn);

		translateButton.data = teamInfo.TeamId;
		translateButton.Text = teamInfo.TeamName;
		translateButton.SetInputDelegate(this.OnTeamButton);
	}

	/// <summary>
	/// warResult is read from the viewer's side, so for an opponent row Win and Lose swap: a Win
	/// shows Win on the own row and Lose on the other, and Draw looks the same on both. A null
	/// result hides the sprite and shows the rate.
	/// </summary>
	private void SetResultSprite(RPC.WarResult warResult, bool isOwn)
	{
		if (warResult == null)
		{
			Utility.SetActive(rate.gameObject, true);
			Utility.SetActive(resultSprite.gameObject, false);
			return;
		}
		Utility.SetActive(rate.gameObject, false);
		Utility.SetActive(resultSprite.gameObject, true);

		// Any VictoryState outside the three cases keeps this default, which is Win.
		var resultSpriteUVIndex = default(ResultSpriteUVIndex);
		switch ((Models.WarModel.WarResultStates)warResult.VictoryState)
		{
			case Models.WarModel.WarResultStates.Win:
				resultSpriteUVIndex = isOwn ? ResultSpriteUVIndex.Win : ResultSpriteUVIndex.Lose;
				break;
			case Models.WarModel.WarResultStates.Lose:
				resultSpriteUVIndex = isOwn ? ResultSpriteUVIndex.Lose : ResultSpriteUVIndex.Win;
				break;
			case Models.WarModel.WarResultStates.Draw:
				resultSpriteUVIndex = ResultSpriteUVIndex.Draw;
				break;
		}
		resultSprite.SetUVsFromPixelCoords(resultSpriteUVs[(int)resultSpriteUVIndex]);
	}

	/// <summary>
	/// Acts only on a tap with a non-zero id. When war members can be shown it opens the war member
	/// page, otherwise it saves the id and switches to the Alliance scene.
	/// </summary>
	private void OnAllianceButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if ((int?)ptr.targetObj.Data != null && (int)ptr.targetObj.Data != 0)
			{
				if (Models.GameModel.Current.War.IsShowWarMembers == true)
				{
					var query = new System.Collections.Generic.Dictionary<string, string>
                    {
                        { "alliance_id", allianceWarInfo.AllianceId.ToString() }
                    };

					Models.GameModel.Current.WebView.OpenWebViewWithCloseButton("/war/member.php", query, null);
				}
				else
				{
					Models.GameModel.Current.HtmlData.SelectAllianceId = (int)ptr.targetObj.Data;
					Models.GameModel.Current.SceneChanger.Change("Alliance");
				}
			}
		}
	}

	/// <summary>
	/// On a tap with a non-zero team id, opens the strife member page for the stored team.
	/// </summary>
	private void OnTeamButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if ((int?)ptr.targetObj.Data != null && (int)ptr.targetObj.Data != 0)
			{
				var query = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "team_id", teamInfo.TeamId.ToString() }
                };

				Models.GameModel.Current.WebView.OpenWebViewWithCloseButton("/strife/member.php", query, null);
			}
			else
			{
				Models.GameModel.Current.HtmlData.SelectAllianceId = (int)ptr.targetObj.Data;
				Models.GameModel.Current.SceneChanger.Change("Alliance");
			}
		}
	}
}
