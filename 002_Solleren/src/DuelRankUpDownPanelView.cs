/*
 * Shows the rank-change panel after a duel. SetData slides the panel in, labels the buttons, then
 * SetRankUpOrDownData picks the up or down banner, toggles the particle effect, shows reward text
 * only when a reward exists and shifts the layout to fit. The before and after grade icons come
 * from the report's grade plus or minus one. Tapping the present button opens the present box
 * scene. Tapping next dismisses the panel and invokes OnNextClick, which the report panel wires to
 * its step sequencer.
 */
using UnityEngine;

public class DuelRankUpDownPanelView : MonoBehaviour
{
    [SerializeField]
    private SimpleSprite rankUpOrDownSprite;

    [SerializeField]
    private GameObject rankUpEffect;

    [SerializeField]
    private GameObject rankChangeContainer;

    [SerializeField]
    private SimpleSprite beforeGradeIcon;

    [SerializeField]
    private SimpleSprite afterGradeIcon;

    [SerializeField]
    private SpriteText rankUpRewards;

    [SerializeField]
    private SpriteText rankUpRewardMessage;

    [SerializeField]
    private SpriteText rankUpDownAdvice;

	[SerializeField]
    private UIButton presentButton;

	[SerializeField]
	private UIButton nextButton;

    /// <summary>
    /// Invoked after a next tap has dismissed the panel; DuelReportPanelView sets it to its
    /// CheckNextReport.
    /// </summary>
    public System.Action OnNextClick;

    private static readonly Rect rankUpSpriteUVs = new Rect(0, 0.82421875f, 0.99609375f, 0.087890625f);
	private static readonly Rect rankDownSpriteUVs = new Rect(0, 0.9121094f, 0.99609375f, 0.087890625f);

    void Awake()
    {
		presentButton.SetInputDelegate(this.OnPresentButton);
		nextButton.SetInputDelegate(this.OnNextButton);
    }

	/// <summary>
	/// ランクアップダウンパネルをセットする
	/// </summary>
    public void SetData(Solleren.TSS.RPC.DuelReport report)
	{
        var isRankUp = true;

        //ランクアップダウンパネル表示
        UIPanel panel = this.GetComponent<UIPanel>();
        panel.BringIn();

        presentButton.Text = TermDefinition.Instance.ReceivePresent;

        // The button reads Close only when this is the final report and no league results follow;
        // otherwise another screen comes after this one.
        if (report.IsLastReport && report.LeagueDuelReport == null)
        {
            nextButton.Text = TermDefinition.Instance.Close;
        }
        else
        {
            nextButton.Text = TermDefinition.Instance.Next;
        }

        //ランクアップダウンのテキストをセット
        SetRankUpOrDownData(report);

        //ランクアイコンをセット
        var beforeGrade = report.Own.Grade;
        // IsRankUpOrDown is a nullable bool compared with true, so only a true value counts as
        // rank up. Example: grade 5 with true gives 6, with false gives 4.
        var afterGrade = report.IsRankUpOrDown == isRankUp ? beforeGrade + 1 : beforeGrade - 1;
        beforeGradeIcon.SetUVs(DuelViewModel.GetDuelRankIconUVs(beforeGrade));
        afterGradeIcon.SetUVs(DuelViewModel.GetDuelRankIconUVs(afterGrade));
	}

    private void SetRankUpOrDownData(Solleren.TSS.RPC.DuelReport report)
    {
        var pos = new Vector3(0, 0, -0.1f);
        var spritePos = new Vector3(0, 0, -0.1f);


        // .Value needs IsRankUpOrDown to be set; ShowReport only queues SetData when it is
        // non-null.
        var isRankUp = report.IsRankUpOrDown.Value;
        var isHavingReward = false;

        //ランクアップ時エフェクトを表示・隠す
        ToggleRankUpEffect(isRankUp);

        rankUpDownAdvice.Text = report.AdviceMessage;
	    rankUpRewardMessage.Text = TermDefinition.Instance.DuelRankUpRewardsMessage;

        if (isRankUp)
        {
            //ランクアップスプライト
            rankUpOrDownSprite.SetUVs(rankUpSpriteUVs);
            rankUpRewards.Text = string.Empty;
            // A reward counts only when the list is non-null and has at least one entry, and only
            // the first entry's description is shown.
            isHavingReward = report.Reward != null && report.Reward.Count > 0;

            if (report.Reward != null && isHavingReward)
            {
                // The bracketed codes are inline colour tags for the sprite text, so the label and
                // the reward description are drawn in different colours.
                rankUpRewards.Text = "[#E677E6]" + TermDefinition.Instance.DuelRankUpRewards + "   [#FFFFFF]" + report.Reward[0].GetRewardTypesDescription();
            }
        }
        else
        {
            //ランクダウンスプライト
            rankUpOrDownSprite.SetUVs(rankDownSpriteUVs);
        }

        // The present button, reward line and reward message are enabled only when a reward
        // exists, so a rank down never offers a present.
        presentButton.controlIsEnabled = isHavingReward;
        rankUpRewards.Hide(!isHavingReward);
        rankUpRewardMessage.Hide(!isHavingReward);

        // With a reward the banner sits at y 98 and the grade icons at y 48; without one they drop
        // to 82 and 10.
        spritePos.y = (isHavingReward) ? 98 : 82;
        rankUpOrDownSprite.transform.localPosition = spritePos;

        pos.y = isHavingReward ? 48 : 10;
        rankChangeContainer.transform.localPosition = pos;
    }

    private void ToggleRankUpEffect(bool isRankUp)
    {
        // Each direct child of the effect object is checked. The first particle system found in it
        // or its children is cleared so a replay starts fresh, then played for a rank up or
        // stopped for a rank down.
        foreach (Transform tr in this.rankUpEffect.transform)
        {
            var emitter = tr.GetComponentInChildren<ParticleSystem>();
            if (emitter != null)
            {
                emitter.Clear();
                
                if (isRankUp)
                {
                    emitter.Play();
                }
                else
                {
                    emitter.Stop();
                }
            }
        }
    }
	
	void OnPresentButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Leaves for the present box scene; this handler does not call OnNextClick, so the
			// report sequence does not advance from here.
			Solleren.TSS.Models.GameModel.Current.SceneChanger.Change("PresentBox");
		}
	}

	/// <summary>
    /// "次へ"ボタンタップ時
	/// </summary>
	void OnNextButton(ref POINTER_INFO ptr)
	{
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            UIPanel panel = this.GetComponent<UIPanel>();
            // The panel is dismissed before OnNextClick runs, so the step that follows starts with
            // this panel already leaving.
            panel.Dismiss();

            if (this.OnNextClick != null)
            {
                this.OnNextClick();
            }
        }
	}
}
