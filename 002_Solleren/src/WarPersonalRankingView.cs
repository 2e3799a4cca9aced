/*
 * Shows the player's war rank and score, plus a button that opens the full personal ranking page.
 * SetData fills everything from an IWarModel on each call and rebinds the button handler too. Open
 * and Close toggle the panel recursively.
 */
using Solleren.TSS;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class WarPersonalRankingView : MonoBehaviour
{
    [SerializeField]
    private UIButton personalRankingButton;
    [SerializeField]
    private SpriteText personalRankingLabel;
    [SerializeField]
    private SpriteText personalRankingText;
    [SerializeField]
    private SpriteText scoreText;
    
    public void SetData(IWarModel model)
    {
        personalRankingButton.Text = TermDefinition.Instance.WarPersonalRanking;
        personalRankingLabel.Text = TermDefinition.Instance.WarAlliancePersonalScore;
        personalRankingButton.SetInputDelegate(OnPersonalRankingButton);

        RankingEntry rankingEntry = model.MyRank;
        // With no MyRank entry, the rank and score slots keep their format terms but show the
        // Hyphen3 placeholder in place of numbers.
        if(rankingEntry != null)
        {
            personalRankingText.Text = string.Format(TermDefinition.Instance.StrifePointRankingRank, rankingEntry.Rank);
            scoreText.Text = string.Format(TermDefinition.Instance.StrifePointRankingPoint, rankingEntry.Point);
        }
        else
        {
            personalRankingText.Text = string.Format(TermDefinition.Instance.StrifePointRankingRank, TermDefinition.Instance.Hyphen3);
            scoreText.Text = string.Format(TermDefinition.Instance.StrifePointRankingPoint, TermDefinition.Instance.Hyphen3);
        }      
    }
    
    /// <summary>
    /// Virtual, so a subclass can replace what the button opens. The base version reacts to taps
    /// only.
    /// </summary>
    protected virtual void OnPersonalRankingButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.WebView.OpenWebViewWithCloseButton("/war/personal_ranking.php");
        }
    }

    public void Open()
    {
        Utility.SetActiveRecursively(gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }
}
