/*
 * Renders a strife rank: the grade medal and bar background, a row of ten stars, the grade name
 * with star count, the wins needed to rank up and, optionally, the personal rate. The prefab
 * variant decides the layout, because IsInResult and HasPersonalRate only test whether
 * rankUpToLabel and personalRateLabel are assigned. Awake builds the stars once. UpdateRank reads
 * the model and applies everything, while SetRank and PlayStarAnimation take their values from the
 * caller.
 */
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Models;

public class StrifeRank : MonoBehaviour
{
	/// <summary>
	/// Color tags placed in front of the rate difference, chosen by the sign of that difference.
	/// </summary>
	private const string positiveFontColorText = "[#62ffbb]";
	private const string negativeFontColorText = "[#ff6262]";

	private const int starCount = 10;
	private const float starOffsetX = 23f;

	[SerializeField]
	private SpriteText currentRankLabel;

	[SerializeField]
	private SpriteText gradeNameText;

	[SerializeField]
	private SpriteText rankUpToLabel;

	[SerializeField]
	private SpriteText rankUpToText;

	[SerializeField]
	private SpriteText rankUpToTextSuffix;

	[SerializeField]
	private SpriteText personalRateLabel;

	[SerializeField]
	private SpriteText personalRateText;

	[SerializeField]
	private GameObject starContainer;

	[SerializeField]
	private Prefab rankStarPrefab;

	[SerializeField]
	private SimpleSprite gradeMedal;

	[SerializeField]
	private SimpleSprite rankBarBackground;

	/// <summary>
	/// Star i sits at x = -70 + 23 * i, so the ten stars run from x = -70 to x = 137.
	/// </summary>
	private static readonly Vector3 starStartPosition = new Vector3(-70f, 1f, 0f);

	/// <summary>
	/// Pixel rectangles for SetUVsFromPixelCoords, indexed by grade in SetUVsToGradeImages from
	/// Bronze at 0 to Platinum at 3; rankBarBackgroundUVs follows the same order.
	/// </summary>
	private static readonly Rect[] gradeMedalUVs =
	{
		new Rect(0.0f,   318.0f, 46.0f, 46.0f),
		new Rect(46.0f,  318.0f, 46.0f, 46.0f),
		new Rect(92.0f,  318.0f, 46.0f, 46.0f),
		new Rect(138.0f, 318.0f, 46.0f, 46.0f),
	};

	private static readonly Rect[] rankBarBackgroundUVs =
	{
		new Rect(0.0f, 558.0f, 718.0f, 50.0f),
		new Rect(0.0f, 508.0f, 718.0f, 50.0f),
		new Rect(0.0f, 458.0f, 718.0f, 50.0f),
		new Rect(0.0f, 408.0f, 718.0f, 50.0f),
	};

	private readonly List<StrifeRankStar> stars = new List<StrifeRankStar>();

	private static readonly Color rankUpToTextColorForResult = new Color(0.5f, 0.4490196f, 0.078431375f, 0);

	private bool IsInResult { get { return rankUpToLabel != null; } }
	private bool HasPersonalRate { get { return personalRateLabel != null; } }

	private void Awake()
	{
		for (int i = 0; i < starCount; i++)
		{
			var star = Utility.InstantiateGetComponent<StrifeRankStar>(starContainer, rankStarPrefab.gameObject);
			star.transform.localPosition = starStartPosition + new Vector3(starOffsetX * i, 0f, 0f);
			stars.Add(star);
		}
	}

	void OnEnable()
	{
		// Only the result layout retints its rank-up number and suffix. It writes "_TintColor" on
		// each renderer's material every time the object is enabled.
		if (IsInResult)
		{
			rankUpToText.renderer.material.SetColor("_TintColor", rankUpToTextColorForResult);
			rankUpToTextSuffix.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
		}
	}

	/// <summary>
	/// 対人戦情報のランク表示情報を更新
	/// </summary>
	public void UpdateRank()
	{
		var strife = GameModel.Current.Strife;

		var currentGrade = strife.GetCurrentGrade();
		var currentStarCount = strife.GetCurrentStars();
		var winCountToNextRank = strife.GetWinCountToNextRank();

		SetRank(currentGrade, currentStarCount, winCountToNextRank);

		SetPersonalRate(strife.StrifeUserInfo.Rate, strife.StrifeUserInfo.RateDifference);
	}

	public void SetRank(StrifeModel.Grade grade, int currentStarCount, int? winCount)
	{
		// The star count is appended directly to the grade text with no separator.
		gradeNameText.Text = StrifeModel.GetGradeText(grade) + currentStarCount.ToString();
		SetUVsToGradeImages(grade);
		SetStars(currentStarCount);

		// The result layout fills label, value and suffix separately; the other layout formats the
		// number into a single StrifeWinCountToRankUp string. A null winCount shows the Hyphen
		// term in both layouts.
		if (IsInResult) {
			rankUpToLabel.Text = TermDefinition.Instance.StrifeWinCountToRankUpLabel;
			rankUpToText.Text = winCount.HasValue ? winCount.Value.ToString() : TermDefinition.Instance.Hyphen;
			rankUpToTextSuffix.Text = TermDefinition.Instance.StrifeWinCountToRankUpSuffix;
		} else {
			rankUpToText.Text = string.Format(
				TermDefinition.Instance.StrifeWinCountToRankUp,
				winCount.HasValue ? winCount.Value.ToString() : TermDefinition.Instance.Hyphen);
		}

		if (!IsInResult)
		{
			currentRankLabel.Text = TermDefinition.Instance.StrifeCurrentRank;
		}
	}

	/// <summary>
	/// currentStarCount must be between 0 and 10. Zero applies SetRank at once. Otherwise the star
	/// at index count - 1, the highest lit one, animates and SetRank runs from its callback; for
	/// example, a count of 3 animates stars[2].
	/// </summary>
	public void PlayStarAnimation(StrifeModel.Grade grade, int currentStarCount, int? winCount)
	{
		if (currentStarCount == 0)
		{
			SetRank(grade, currentStarCount, winCount);
		}
		else
		{
			stars[currentStarCount - 1].PlayAnimation(() => SetRank(grade, currentStarCount, winCount));
		}
	}

	/// <summary>
	/// Does nothing in layouts without personalRateLabel. With both values present, a difference of
	/// 5 picks the positive tag, -3 the negative tag and 0 a third literal tag. A rate without a
	/// difference shows the bare number, and a missing rate shows the Hyphen term even when a
	/// difference exists.
	/// </summary>
	private void SetPersonalRate(int? rate, int? rateDiff)
	{
		if (HasPersonalRate)
		{
			personalRateLabel.Text = TermDefinition.Instance.StrifePersonalRate;
			if (rateDiff.HasValue && rate.HasValue)
			{
				var diff = rateDiff.Value;
				var fontColor = 0 < diff ? positiveFontColorText : diff < 0 ? negativeFontColorText : "[#FFFFFF]";
				personalRateText.Text = string.Format(TermDefinition.Instance.StrifeRankResult, rate.Value, fontColor, diff);
			}
			else if (rate.HasValue)
			{
				personalRateText.Text = rate.Value.ToString();
			}
			else
			{
				personalRateText.Text = TermDefinition.Instance.Hyphen;
			}
		}
	}

	void SetUVsToGradeImages(StrifeModel.Grade grade)
	{
		// A grade outside these four cases leaves both sprites with their previous UVs.
		switch (grade)
		{
			case StrifeModel.Grade.Bronze:
				gradeMedal.SetUVsFromPixelCoords(gradeMedalUVs[0]);
				rankBarBackground.SetUVsFromPixelCoords(rankBarBackgroundUVs[0]);
				break;
			case StrifeModel.Grade.Silver:
				gradeMedal.SetUVsFromPixelCoords(gradeMedalUVs[1]);
				rankBarBackground.SetUVsFromPixelCoords(rankBarBackgroundUVs[1]);
				break;
			case StrifeModel.Grade.Gold:
				gradeMedal.SetUVsFromPixelCoords(gradeMedalUVs[2]);
				rankBarBackground.SetUVsFromPixelCoords(rankBarBackgroundUVs[2]);
				break;
			case StrifeModel.Grade.Platinum:
				gradeMedal.SetUVsFromPixelCoords(gradeMedalUVs[3]);
				rankBarBackground.SetUVsFromPixelCoords(rankBarBackgroundUVs[3]);
				break;
		}
	}

	private void SetStars(int enabledStarCount)
	{
		for (int i = 0; i < starCount; i++) {
			// Stars with an index below enabledStarCount are lit: 3 lights indices 0 to 2, 0
			// lights none, and any value of 10 or more lights all ten.
			stars[i].SetStar(i <= (enabledStarCount - 1));
		}
	}
}
