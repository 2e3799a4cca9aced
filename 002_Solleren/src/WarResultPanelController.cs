/*
 * Fills and animates the war result panel. Initialize finds the UIPanel, sets fixed texts and
 * button handlers, and registers the score gauge's end callback, so it has to run before Show.
 * Show feeds the gauge, writes the opponent name, the result data and the rewards, then brings the
 * panel in. When the gauge animation ends, the win/lose/draw sprite and the grade sprite are
 * chosen and the WarResult animation plays. The two sprite-end handlers then switch on the win and
 * S-grade effects, reading the state stored when the sprites were shown.
 */
using Solleren.TSS.Models;
using UnityEngine;

public class WarResultPanelController : MonoBehaviour
{
    /// <summary>
    /// UV rectangles given to SetUVs on the result sprite to pick the win, lose or draw image.
    /// </summary>
    private static readonly Rect winSpriteUVs = new Rect(0, 0.80078125f, 0.60546875f, 0.19921875f);
    private static readonly Rect loseSpriteUVs = new Rect(0, 0.6015625f, 0.60546875f, 0.19921875f);
    private static readonly Rect drawSpriteUVs = new Rect(0, 0.40234375f, 0.60546875f, 0.19921875f);

    /// <summary>
    /// UV rectangles for the grade sprite, one for each grade letter from S to D.
    /// </summary>
    private static readonly Rect sSpriteUVs = new Rect(0.80078125f, 0.80078125f, 0.19921875f, 0.19921875f);
    private static readonly Rect aSpriteUVs = new Rect(0.80078125f, 0.6015625f, 0.19921875f, 0.19921875f);
    private static readonly Rect bSpriteUVs = new Rect(0.80078125f, 0.40234375f, 0.19921875f, 0.19921875f);
    private static readonly Rect cSpriteUVs = new Rect(0.80078125f, 0.203125f, 0.19921875f, 0.19921875f);
    private static readonly Rect dSpriteUVs = new Rect(0.80078125f, 0.00390625f, 0.19921875f, 0.19921875f);

    [SerializeField]
    private SpriteText panelTitle;

    [SerializeField]
    private SpriteText scoreTitle;

    [SerializeField]
    private SpriteText allianceNameOpponent;

    [SerializeField]
    private GameObject vsMark;

    [SerializeField]
    protected WarScoreGaugeController scoreGauge;

    [SerializeField]
    private Animation flashEffect;

    [SerializeField]
    private SpriteText evaluationHeader;

    [SerializeField]
    private WarResultScoreTableItem attackEvaluation;

    [SerializeField]
    private WarResultScoreTableItem defenseEvaluation;

    [SerializeField]
    private WarResultScoreTableItem pointEvaluation;

    [SerializeField]
    private SpriteText reward;

    [SerializeField]
    private UIButton closeButton;

    [SerializeField]
    private UIButton personalRankingButton;

    [SerializeField]
    private UIButton bestRecordButton;

    [SerializeField]
    private UIButton presentButton;

    [SerializeField]
    private SimpleSprite resultSprite;

    [SerializeField]
    private GameObject resultEffect;

    [SerializeField]
    private SimpleSprite evaluationSprite;

    [SerializeField]
    private GameObject evaluationEffect;

    /// <summary>
    /// Kept by SetResultData so the gauge callback can read the victory state and grade later.
    /// </summary>
    private Solleren.TSS.RPC.WarResult result;
    /// <summary>
    /// Stored by ShowResultSprite and read by OnEndResultSpriteShowing.
    /// </summary>
    private WarModel.WarResultStates currentResultState;
    /// <summary>
    /// Stored by ShowEvaluationSprite; both end handlers compare it with "S".
    /// </summary>
    private string currentTotalEvaluation;

    /// <summary>
    /// Assigned in Initialize and null until then, so Show and Close need Initialize to have run
    /// first.
    /// </summary>
    protected UIPanel uiPanel;

    public void Initialize()
    {
        this.uiPanel = base.gameObject.GetComponent<UIPanel>();
        this.evaluationHeader.Text = TermDefinition.Instance.WarTotalEvaluation;

        this.InitializeButtons();

        this.scoreGauge.Initialize();
        this.scoreGauge.SetAnimationEndDelegate(this.OnEndScoreGaugeAnimation);
    }

    public virtual void Show()
    {
        WarModel war = GameModel.Current.War;

        // ResetView comes before UpdateView, so each Show redraws the gauge from the list; the
        // gauge's end callback then drives the sprite reveal.
        this.scoreGauge.ResetView();
        this.scoreGauge.UpdateView(war.AllianceWarList);

        // Every alliance whose AllianceId differs from WarGroupId writes its name, so if several
        // entries differ, the last one in the list is shown.
        foreach (Solleren.TSS.RPC.AllianceWarInfo allianceWarInfo in war.AllianceWarList)
        {
            if (allianceWarInfo.AllianceId != GameModel.Current.War.WarGroupId)
            {
                this.allianceNameOpponent.Text = allianceWarInfo.AllianceName;
            }
        }

        // Moves the VS mark left of the opponent name by half the name's width plus 14, keeping
        // its y. For a name 100 wide, x becomes -64.
        this.vsMark.transform.localPosition = new Vector3(
            -this.allianceNameOpponent.TotalWidth / 2.0f - 14.0f,
            this.vsMark.transform.localPosition.y,
            0f);

        this.SetResultData(war.WarResult, war.AllianceRankReward, war.PersonalScoreReward);

        this.uiPanel.BringIn();
    }

    /// <summary>
    /// The sprites and effects are hidden here so they appear only after the gauge animation ends.
    /// A null reward shows WarNoReward instead: a null alliance reward with a personal reward named
    /// X fills the template with WarNoReward and X.
    /// </summary>
    protected void SetResultData(
        Solleren.TSS.RPC.WarResult warResult,
        Solleren.TSS.RPC.RewardItem allianceReward,
        Solleren.TSS.RPC.RewardItem personalReward)
    {
        this.result = warResult;
        this.panelTitle.Text = string.Format(TermDefinition.Instance.WarResultPanelTitle, this.result.WarDate);
        this.scoreTitle.Text = TermDefinition.Instance.WarTilePointTitle;
        this.HideResultSprite();
        this.UpdateScoreTable();
        this.HideEvaluationSprite();

        var allianceRewardText = (allianceReward != null) ? allianceReward.FormattedName : TermDefinition.Instance.WarNoReward;
        var personalRewardText = (personalReward != null) ? personalReward.FormattedName : TermDefinition.Instance.WarNoReward;
        this.reward.Text = string.Format(TermDefinition.Instance.WarResultRewardTemplate, allianceRewardText, personalRewardText);
    }

    private void OnEndScoreGaugeAnimation()
    {
        // VictoryState is cast straight to WarResultStates, so its numeric values have to match
        // the enum's values.
        this.ShowResultSprite((WarModel.WarResultStates)this.result.VictoryState);
        this.ShowEvaluationSprite(this.result.TotalEvaluation);
        this.GetComponent<Animation>().Play("WarResult");
    }

    /// <summary>
    /// An S grade plays the flash here even without a win; on a win, ShowResultSprite has already
    /// played it once.
    /// </summary>
    private void OnEndResultSpriteShowing()
    {
        if (this.currentResultState == WarModel.WarResultStates.Win)
        {
            Utility.SetActiveRecursively(this.resultEffect, true);
        }

        if (this.currentTotalEvaluation == "S")
        {
            this.flashEffect.Play("WarResultFlash");
        }
    }

    protected virtual void OnEndEvaluationSpriteShowing()
    {
        if (this.currentTotalEvaluation == "S")
        {
            Utility.SetActiveRecursively(this.evaluationEffect, true);
        }
    }

    private void Close()
    {
        this.uiPanel.Dismiss();
    }

    /// <summary>
    /// The effect is switched off and the sprite switched on before the UVs change; a state outside
    /// the three cases keeps whatever UVs the sprite already had.
    /// </summary>
    private void ShowResultSprite(WarModel.WarResultStates state)
    {
        Utility.SetActiveRecursively(this.resultEffect, false);
        Utility.SetActiveRecursively(this.resultSprite.gameObject, true);

        this.currentResultState = state;

        switch (state)
        {
            case WarModel.WarResultStates.Win:
                this.resultSprite.SetUVs(winSpriteUVs);
                this.flashEffect.Play("WarResultFlash");
                break;
            case WarModel.WarResultStates.Lose:
                this.resultSprite.SetUVs(loseSpriteUVs);
                break;
            case WarModel.WarResultStates.Draw:
                this.resultSprite.SetUVs(drawSpriteUVs);
                break;
        }
    }

    /// <summary>
    /// Works the same way for the grade. A letter outside S to D, or null, matches no case and
    /// leaves the sprite active with its previous UVs.
    /// </summary>
    private void ShowEvaluationSprite(string evaluation)
    {
        Utility.SetActiveRecursively(this.evaluationEffect, false);
        Utility.SetActiveRecursively(this.evaluationSprite.gameObject, true);

        this.currentTotalEvaluation = evaluation;

        switch (evaluation)
        {
            case "S":
                this.evaluationSprite.SetUVs(sSpriteUVs);
                break;
            case "A":
                this.evaluationSprite.SetUVs(aSpriteUVs);
                break;
            case "B":
                this.evaluationSprite.SetUVs(bSpriteUVs);
                break;
            case "C":
                this.evaluationSprite.SetUVs(cSpriteUVs);
                break;
            case "D":
                this.evaluationSprite.SetUVs(dSpriteUVs);
                break;
        }
    }

    private void HideEvaluationSprite()
    {
        Utility.SetActiveRecursively(this.evaluationSprite.gameObject, false);
        Utility.SetActiveRecursively(this.evaluationEffect, false);
    }

    private void HideResultSprite()
    {
        Utility.SetActiveRecursively(this.resultSprite.gameObject, false);
        Utility.SetActiveRecursively(this.resultEffect, false);
    }

    /// <summary>
    /// Labels come from the term table; each button's delegate reacts only to a TAP event.
    /// </summary>
    private void InitializeButtons()
    {
        this.personalRankingButton.Text = TermDefinition.Instance.WarPersonalRanking;
        this.bestRecordButton.Text = TermDefinition.Instance.WarBestRecord;
        this.presentButton.Text = TermDefinition.Instance.ToPresent;

        this.closeButton.SetInputDelegate(this.OnCloseButton);
        this.personalRankingButton.SetInputDelegate(this.OnPersonalRankingButton);
        this.bestRecordButton.SetInputDelegate(this.OnBestRecordButton);
        this.presentButton.SetInputDelegate(this.OnPresentButton);
    }

    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.Close();
        }
    }

    /// <summary>
    /// Opens the personal ranking page in a web view with a close button, passing null for the two
    /// remaining arguments.
    /// </summary>
    protected virtual void OnPersonalRankingButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.WebView.OpenWebViewWithCloseButton("/war/personal_ranking.php", null, null);
        }
    }

    /// <summary>
    /// The web view is closed and the page state set before the scene change, because
    /// WarRecordController reads and clears OpenPageState in its Start to pick the personal
    /// best-record page.
    /// </summary>
    protected virtual void OnBestRecordButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.WebViewController.Close();
            GameModel.Current.HtmlData.OpenPageState = HtmlUseData.PageState.WarPersonalRecord;
            GameModel.Current.SceneChanger.Change("WarRecord");
        }
    }

    private void OnPresentButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("PresentBox");
        }
    }

    /// <summary>
    /// Each row gets its label and the matching personal score from the stored result, so
    /// SetResultData must store result before calling this.
    /// </summary>
    private void UpdateScoreTable()
    {
        this.pointEvaluation.SetData(TermDefinition.Instance.WarPointRankingShort, this.result.PersonalTileScore);
        this.attackEvaluation.SetData(TermDefinition.Instance.WarAttackRanking, this.result.PersonalAttackScore);
        this.defenseEvaluation.SetData(TermDefinition.Instance.WarDefenceRanking, this.result.PersonalDefenceScore);
    }
}
