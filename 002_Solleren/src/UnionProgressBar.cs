/*
 * Animates a union experience bar from the current experience to a target, easing the value with a
 * sine curve and mapping it onto a cumulative level table to get the shown level, fill fraction
 * and label. Callers use SetData, then SetupProgressAnimation with the target, then call
 * UpdateProgressAnimation once per frame until it returns true, or SkipProgressAnimation to jump
 * to the end. A separate gold-bar limit-break clip plays through the legacy animation component,
 * and its end handler hides the effects and invokes the stored callback.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Models;

public class UnionProgressBar : MonoBehaviour
{
	[SerializeField] private UIProgressBar progressBar;
	[SerializeField] private UIProgressBar progressBarGold;
	[SerializeField] private ParticleSystem particle;
	[SerializeField] private SimpleSprite luster;
	[SerializeField] private SimpleSprite flashBackground;

	private float delta;
	private float speed;
	private bool isFinish;
	private bool isEnable;
	private bool isSkill;
	
	private string title;
	private int level;
	private int exp;
	private int maxExp;
	private IList<int> levelTable;
	
	private Action skillLimitBreakAnimationCallback;
	
	public bool IsLimitBreakSkill { get; set; }

	/// <summary>
	/// Sine ease over delta in [0, 1]: sin(delta·π/2). Example: exp 100, maxExp 200, delta 0.5
	/// gives 100 + 100·0.707 ≈ 170.7; delta 1 gives exactly maxExp.
	/// </summary>
	private float Value
	{
		get
		{
			return exp + (maxExp - exp) * (float)System.Math.Sin(Math.PI * delta * 90.0f / 180.0f);
		}
	}

	private int MaxLevel
	{
		get
		{
			// Skills that are not limit-broken cap at the master default skill level; everything
			// else caps at the level table length.
			return isSkill && !IsLimitBreakSkill ?
				GameModel.Current.Master.SmallMasters.Data.DefaultSkillMaxLevel:
				levelTable.Count;
		}
	}

	private bool IsMax
	{
		get
		{
			return level >= MaxLevel;
		}
	}

	private int FindIndex<T>(IList<T> list, Predicate<T> match)
	{
		for (int i = 0; i < list.Count; ++i) {
			if (match(list[i]))
				return i;
		}
		return -1;
	}
	
	public void SetData(int level, int exp, string title, IList<int> levelTable, bool isSkill)
	{
		Utility.SetActive(progressBarGold.gameObject, false);
		Utility.SetActive(particle.gameObject, false);
		Utility.SetActive(luster.gameObject, false);
		Utility.SetActive(flashBackground.gameObject, false);
		delta = 0.0f;
		isFinish = false;
		isEnable = false;
		flashBackground.transform.position = new Vector3(0,0,flashBackground.transform.position.z);
		
		this.isSkill = isSkill;
		this.level = level;
		this.title = title;
		this.levelTable = levelTable;
		this.isSkill = isSkill;
		this.exp = exp;
	
		// A level above the default skill cap marks the skill as limit-broken, which lifts
		// MaxLevel to the table length.
		IsLimitBreakSkill = level > GameModel.Current.Master.SmallMasters.Data.DefaultSkillMaxLevel;
		
		UpdateProgressBarValue(exp);
	}

	public void StartSkillLimitBreakAnimation(Action callback)
	{
		skillLimitBreakAnimationCallback = callback;
		Utility.SetActive(progressBarGold.gameObject, true);
		Utility.SetActive(flashBackground.gameObject, true);
		Utility.SetActive(particle.gameObject, true);
		Utility.SetActive(luster.gameObject, true);
		progressBarGold.Value = progressBar.Value;
		animation.Play("LimitBreakSkill");
		particle.Play();
	}
	
	public void SetupProgressAnimation(int maxExp)
	{
		this.maxExp = maxExp;
		float fps = 60f;
		float s = 1f / fps;
		// Example: a gain of 60 gives n 1 and speed 1/60, so delta reaches 1 in 60 frames; a gain
		// of 300 gives n 5 and speed 0.005, 200 frames; a gain of 6 gives n 0.1 and speed 2/60, 30
		// frames.
		float n = ((float)this.maxExp - exp) * s;
		
		if (n > 2f) {
			speed = s * 0.3f;
		} else if (n < 0.3f) {
			speed = s * 2f;
		} else {
			speed = s * n;
		}
		
		progressBar.Value = 0f;
		progressBar.spriteText.Text = title + (isSkill ? level.ToString() : "0");
		isEnable = true;
	}

	public void FinishProgressAnimation()
	{
		isFinish = true;
		isEnable = false;
	}

	public bool UpdateProgressAnimation()
	{
		if (isEnable) {
			delta += speed;
			if (delta >= 1.0f)
			{
				FinishProgressAnimation();
				// Clamping delta keeps the final drawn value at exactly maxExp.
				delta = 1.0f;
			}
			UpdateProgressBarValue(Value);
		}
		return isFinish;
	}

	public void SkipProgressAnimation()
	{
		// isFinish is set here only when the value falls outside the table; while the animation is
		// enabled, the next UpdateProgressAnimation call steps delta past 1 and reports
		// completion.
		delta = 1.0f;
		UpdateProgressBarValue(Value);
	}
	
	private void UpdateLabel(float value)
	{
		if (!isSkill)
		{
			progressBar.spriteText.Text = title + " " + value.ToString("F0");
		}
		else if(IsMax)
		{
			progressBar.spriteText.Text = title + level + "(MAX)";
		}
		else
		{
			progressBar.spriteText.Text = title + level;
		}
	}
	
	private void UpdateProgressBarValue(float value)
	{
		// The level is the index of the first threshold above the value. Example: table [10, 30,
		// 60], value 25 gives level 1, range 10 to 30, fill 0.75; value 70 matches nothing, so the
		// level becomes MaxLevel 3, the range lookup fails, the animation finishes and the value
		// is pinned to 60.
		int levelIndex = FindIndex(levelTable, upperExp => value < upperExp);
		if (levelIndex == -1) {
			levelIndex = MaxLevel;
		}
		level = System.Math.Min(levelIndex, MaxLevel);
		
		int lowerValue, upperValue;
		if (!TryGetValueRangeOfLevel(level, out lowerValue, out upperValue)) {
			FinishProgressAnimation();
			value = lowerValue;
		}
		
		ReflectProgressBarValue(value, lowerValue, upperValue);
	}

	private bool TryGetValueRangeOfLevel(int level, out int lowerValue, out int upperValue)
	{
		lowerValue = 0;
		upperValue = 0;
		bool isInRange = 0 <= level && level < levelTable.Count;
		
		if (isInRange) {
			lowerValue = GetLevelTableClampValue(level - 1);
			upperValue = GetLevelTableClampValue(level);
		} else {
			lowerValue = GetLevelTableClampValue(level);
			upperValue = lowerValue;
		}
		return isInRange;
	}

	private int GetLevelTableClampValue(int level)
	{
		if (level < 0)
			return levelTable.First();
		
		return levelTable.Count <= level ? levelTable[levelTable.Count - 1] : levelTable[level];
	}

	private void ReflectProgressBarValue(float value, int lowerValue, int upperValue)
	{
		UpdateLabel(value);
		if (IsMax)
		{
			progressBar.Value = 1f;
		}
		else
		{
			var increasedValue = value - lowerValue;
			var totalIncreasedValue = upperValue - lowerValue;
			var fillAmount = totalIncreasedValue != 0f ? increasedValue / totalIncreasedValue : 1f;
			progressBar.Value = Mathf.Clamp01(fillAmount);
		}
	}
	
	private void OnSkillLimitBreakAnimationEnd()
	{
		Utility.SetActive(progressBarGold.gameObject, false);
		Utility.SetActive(particle.gameObject, false);
		Utility.SetActive(luster.gameObject, false);
		
		if (skillLimitBreakAnimationCallback != null)
		{
			skillLimitBreakAnimationCallback();
		}
	}
	
	public void SkipSkillLimitBreakAnimation()
	{
		if (animation.IsPlaying("LimitBreakSkill"))
		{
			animation["LimitBreakSkill"].time = animation.GetClip("LimitBreakSkill").length;
		}
		particle.Stop();
	}
}
