/*
 * Fills the inherited team and personal reward item views from the strife model's team-rank and
 * personal-score rewards, each with its own caption term.
 */
using Solleren.TSS.Models;

public class StrifeRewardView : WarRewardView
{
    public override void SetParams()
    {
        var strifeModel = GameModel.Current.Strife;
        teamRewardItemView.SetData(strifeModel.TeamRankReward, TermDefinition.Instance.StrifeTeamReward);
        personalRewardItemView.SetData(strifeModel.PersonalScoreReward, TermDefinition.Instance.WarPersonalReward);
    }
}
