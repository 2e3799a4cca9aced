/*
 * Shows a percentage gauge and animates it rising by a given amount. StartIncreaseAnimation builds
 * a two-key curve and sets IsAnimating. Update then samples that curve once per frame, resizes the
 * bar, reveals the level and max labels when the rise ends, and after the end wait fires the
 * caller's callback once. The displayed value wraps at 100, and the wrapped value becomes the
 * starting point for the next animation.
 */
using UnityEngine;
using System;

public class ChanceLotResultGaugeView : MonoBehaviour
{
	[SerializeField] UISlicedSprite gauge;
	[SerializeField] SpriteText percentageText;
	[SerializeField] SpriteText increaseLevelText;
	[SerializeField] SpriteText gaugeMaxText;
	[SerializeField] SpriteText labelText;
	[SerializeField] float animationTime;
	[SerializeField] float animationWaitTimeOnStart;
	[SerializeField] float animationWaitTimeOnEnd;

	private const float gaugeMaxWidth = 180f;

	private float totalAnimationTime = 0;
	/// <summary>
	/// Counts Update calls, not seconds; it advances by one each frame and is compared against the
	/// serialized wait and animation times.
	/// </summary>
	private float currentAnimationFrame = 0;
	private AnimationCurve percentageAnimationCurve;
	private Action onEndAnimation;
	private int percentage;
	private bool isFilled = false;

	public bool IsAnimating { get; private set; }

	public void Initialize(int percentage)
	{
		labelText.Text = TermDefinition.Instance.ChanceLotGauge;
		totalAnimationTime = animationWaitTimeOnStart + animationTime + animationWaitTimeOnEnd;
		SetPercentage(percentage);

		increaseLevelText.Hide(true);
		gaugeMaxText.Hide(true);
	}

	public void StartIncreaseAnimation(int increase, IncreaseLevel level, Action onEndAnimation)
	{
		increaseLevelText.Hide(true);
		gaugeMaxText.Hide(true);
		this.onEndAnimation = onEndAnimation;
		SetIncreaseLevel(level);
		var value = percentage + increase;
		// Decided before wrapping: from 80 with an increase of 30 the target is 110, so the
		// gauge-max label will be shown even though the bar wraps to show 10.
		isFilled = value >= 100;
		percentageAnimationCurve = new AnimationCurve(new Keyframe(animationWaitTimeOnStart, percentage), new Keyframe(animationWaitTimeOnStart + animationTime, value));

		currentAnimationFrame = 0.0f;
		IsAnimating = true;
	}

	private void Update()
	{
		if (!IsAnimating)
			return;

		if (currentAnimationFrame > totalAnimationTime)
		{
			OnEndIncreaseAnimation();
			return;
		}

		// The cast truncates, so intermediate curve values are rounded down before being wrapped
		// and drawn.
		var value = (int)percentageAnimationCurve.Evaluate(currentAnimationFrame);
		
		SetPercentage(value);

		if (currentAnimationFrame == (animationWaitTimeOnStart + animationTime))
		{
			OnEndGaugeAnimation();
		}

		currentAnimationFrame++;
	}

	private void OnEndGaugeAnimation()
	{
		increaseLevelText.Hide(false);

		if (isFilled)
		{
			gaugeMaxText.Text = TermDefinition.Instance.ChanceLotGaugeMax;
			gaugeMaxText.Hide(false);
			isFilled = false;
		}
	}

	private void OnEndIncreaseAnimation()
	{
		IsAnimating = false;
 
		if (onEndAnimation != null)
		{
			onEndAnimation();
			onEndAnimation = null;
		}
	}

	private void SetIncreaseLevel(IncreaseLevel level)
	{
		switch (level)
		{
			case IncreaseLevel.Small:
				increaseLevelText.Text = TermDefinition.Instance.ChanceLotGaugeIncreaseLevel1;
				break;
			case IncreaseLevel.Medium:
				increaseLevelText.Text = TermDefinition.Instance.ChanceLotGaugeIncreaseLevel2;
				break;
			case IncreaseLevel.Large:
				increaseLevelText.Text = TermDefinition.Instance.ChanceLotGaugeIncreaseLevel3;
				break;
			case IncreaseLevel.SuperLarge:
				increaseLevelText.Text = TermDefinition.Instance.ChanceLotGaugeIncreaseLevel4;
				break;
		}
	}

	private void SetPercentage(int percentage)
	{
		// Wraps rather than clamps: 100 shows 0 and 110 shows 10. The bar width is 180 times the
		// wrapped fraction, for example 54 at 30 percent.
		percentage = percentage % 100;
		this.percentage = percentage;
		percentageText.Text = string.Format(TermDefinition.Instance.Percentage, percentage).Trim();
		var ratio = percentage * 0.01f;
		gauge.SetSize(gaugeMaxWidth * ratio, gauge.height);
	}

	public enum IncreaseLevel
	{
		Small,
		Medium,
		Large,
		SuperLarge
	}
}
