/*
 * One row of the result score table. SetData writes the title, score, rank and grade text and
 * remembers whether the score is a best. OnEnable reapplies that flag to the new-record icon
 * whenever the row is enabled.
 */
using UnityEngine;

public class WarResultScoreTableItem : MonoBehaviour
{
    [SerializeField]
    private SpriteText title;

    [SerializeField]
    private SpriteText score;

    [SerializeField]
    private SpriteText rank;

    [SerializeField]
    private SpriteText totalEvaluation;

    [SerializeField]
    private GameObject newIcon;

    private bool isNewRecord = false;

    private void OnEnable()
    {
        Utility.SetActiveRecursively(this.newIcon, this.isNewRecord);
    }

    /// <summary>
    /// Rank and grade go through term-table templates; score must not be null, because its fields
    /// are read directly.
    /// </summary>
    public void SetData(string title, Solleren.TSS.RPC.PersonalWarScore score)
    {
        this.title.Text = title;
        this.score.Text = score.Score.ToString();
        this.rank.Text = string.Format(TermDefinition.Instance.WarResultRank, score.ScoreRank.ToString());
        this.totalEvaluation.Text = string.Format(TermDefinition.Instance.WarEvaluation, score.ScoreEvaluation);
        this.isNewRecord = score.IsBest;

        Utility.SetActiveRecursively(this.newIcon, this.isNewRecord);
    }
}
