/*
 * Plays the card-union result screen. SetData places thumbnails of the base card and the material
 * cards, then stacks one progress bar for combat power above one bar per skill. StartAnimation or
 * StartSkillLimitBreakAnimation then plays the effect animations and gives each bar its target
 * value. Update moves every registered bar forward each frame; once all of them report completion,
 * it swaps the skip button for the next button. The next button runs FinishAnimation, which stops
 * the effects and destroys the bars before calling the caller's callback. SetData must run first,
 * because the start methods index into the bars and use the skill position it records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.Extensions;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;

public class UnionAnimationView : MonoBehaviour
{
	const float CardsY = 59.0f;
	const float CardsZ = -10.0f;

	const float ProgressBarsY = -41.0f;
	const float ProgresssBarGap = 18.0f;

	[SerializeField] GameObject progressBarPrefab;
	[SerializeField] UIButton nextButton;
	[SerializeField] UIButton skipButton;
	[SerializeField] GameObject cardThumbnailPrefab;
	[SerializeField] Animation goddessAnimation;
	[SerializeField] Animation limitBreakAnimation;
	[SerializeField] Animation skillLimitBreakAnimation;

	GameObject baseCardIllustObject;
	List<GameObject> materialCardIllustObject;
	bool isLimitBreakUnion = false;
	CardModelBase cardModel;
	int limitBreakSkillIndex;

	/// <summary>
	/// Index 0 holds the combat-power bar and index 1 + n holds the bar for skill n, which is why
	/// the limit-break code adds 1 to limitBreakSkillIndex.
	/// </summary>
	List<UnionProgressBar> progressBars;
	/// <summary>
	/// Non-null only while bars are animating; StartProgress points it at the same list as
	/// progressBars, and Update sets it back to null when every bar is done.
	/// </summary>
	List<UnionProgressBar> animatedProgressBars;

	float progressBarY;

	void Update()
	{
		if (animatedProgressBars != null)
		{
			// 全プログレスバーのアニメーションが完了の場合は、終了ボタンに切り換える
			int animatingCount = animatedProgressBars.Count(level => level.UpdateProgressAnimation());
			if (animatingCount >= animatedProgressBars.Count)
			{
				animatedProgressBars = null;
				this.EnableButtons(isEnabled: true);
			}
		}
	}

	public void SetData(
		CardModelBase cardModel,
		int baseCardId,
		IEnumerable<int> materialCardIds,
		int? limitBreakSkillId)
	{
		this.cardModel = cardModel;
		var cm = cardModel.Cards.GetCardAndMaster(baseCardId);

		this.progressBars = new List<UnionProgressBar>(cm.Card.Skill.Count + 1);
		// With 3 skills the start is -41 + 2 * 18 / 2 = -23, and AddProgressBar's decrements put
		// the four bars at -23, -41, -59 and -77.
		this.progressBarY = ProgressBarsY + (cm.Card.Skill.Count - 1) * ProgresssBarGap / 2;

		var combatLevelTable = new List<int>();
		// The combat-power bar's table is each rank's NextCombatPower, collected up to the first
		// null rank.
		foreach (var combatPowerRank in GameModel.Current.Master.CombatPowerRanks)
		{
			if (combatPowerRank == null)
			{
				break;
			}

			combatLevelTable.Add(combatPowerRank.NextCombatPower);
		}

		var baseCombatPower = cm.Card.BaseCombatPower;
		this.AddProgressBar(
			GameModel.Current.Master.GetCombatPowerRank(baseCombatPower),
			baseCombatPower,
			cm.Master.CharacterName + TermDefinition.Instance.CombatPower,
			combatLevelTable,
			false);

		// スキル
		cm.Card.Skill.ForEach((skill, index) =>
		{
			var skillMaster = GameModel.Current.Master.Skills.Data.Find(x => skill.SkillId == x.SkillId);
			var skillTable = new List<int>();

			// 限界突破スキル
			if (limitBreakSkillId.HasValue && limitBreakSkillId.Value == skill.SkillId)
			{
				// StartSkillLimitBreakAnimation and SkipSkillLimitBreakAnimation add 1 to this
				// position to skip past the combat-power bar.
				this.limitBreakSkillIndex = index;
			}

			// A leading 0 followed by the master Exp values forms the skill bar's table, the same
			// shape StartSkillLimitBreakAnimation rebuilds after the break.
			skillTable.Add(0);
			skillTable.AddRange(skillMaster.Exp); 
			this.AddProgressBar(
				skill.SkillLevel,
				skill.SkillExp,
				string.Format(TermDefinition.Instance.UnionProgressBarText, skillMaster.SkillName),
				skillTable,
				true);
		});

		// Thumbnails from an earlier SetData call are destroyed before new ones are made.
		if (this.baseCardIllustObject != null)
		{
			Destroy(this.baseCardIllustObject);
		}
		if (this.materialCardIllustObject != null)
		{
			foreach (var illustObject in this.materialCardIllustObject)
			{
				Destroy(illustObject);
			}
		}

		// カードのイラスト
		this.baseCardIllustObject = this.CreateBaseCardIllust(cm, new Vector3(-120f, CardsY, CardsZ));
		this.materialCardIllustObject = new List<GameObject>();
		// Material thumbnails step left from x = 145 across a 50-unit span; with two materials
		// diff is 25, so they sit at x = 145 and 120 with z = -8.55 and -8.8.
		var diff = 50.0f / materialCardIds.Count();
		var x = 145f;
		foreach (var cardId in materialCardIds)
		{
			var cardDetail = cardModel.Cards.GetCardAndMaster(cardId);
			var cardObject = this.CreateBaseCardIllust(cardDetail, new Vector3(x, CardsY, CardsZ - (0.01f * -x)));
			x -= diff;

			this.materialCardIllustObject.Add(cardObject);
		}

		// 各種ボタン
		this.nextButton.Text = TermDefinition.Instance.Next;
		this.skipButton.Text = TermDefinition.Instance.OpeningSkip;
		// Next stays hidden and skip stays shown until Update finds every bar finished.
		this.EnableButtons(isEnabled: false);

		// 限界突破
		this.isLimitBreakUnion = GameModel.Current.Union.CheckLimitBreak(baseCardId, materialCardIds, true);
	}

	// 合成アニメーションの開始
	public void StartAnimation(CardCharacter cardCharacter, Action callback)
	{
		this.StartGoddessAnimation();

		if (this.isLimitBreakUnion)
		{
			// 限界突破のアニメーション
			this.limitBreakAnimation.Play();
		}

		this.StartProgress(cardCharacter, callback);
	}

	// 限界突破スキル用のアニメーションの開始
	public void StartSkillLimitBreakAnimation(CardCharacter cardCharacter, Action callback)
	{
		this.StartGoddessAnimation();

		var limitBreakSkillProgressBar = this.progressBars[1 + this.limitBreakSkillIndex];
		limitBreakSkillProgressBar.IsLimitBreakSkill = true;

		// Skip is rebound to cut the break effect short; StartProgress rebinds it to skipping the
		// bar animations once the break finishes.
		this.skipButton.SetInputDelegate(SkipSkillLimitBreakAnimation);

		// スキル（に対する）限界突破のアニメーション
		limitBreakSkillProgressBar.StartSkillLimitBreakAnimation(() =>
		{
			// The skill is read from cardCharacter, so the bar is reset to the level and table
			// after the break before it counts up.
			var skill = cardCharacter.Skill[limitBreakSkillIndex];
			var skillTable = new List<int>();
			skillTable.Add(0);
			skillTable.AddRange(skill.GetSkillMaster().Exp);

			// 突破後のレベルで表示を更新
			limitBreakSkillProgressBar.SetData(
				skill.SkillLevel,
				skill.SkillExp,
				string.Format(TermDefinition.Instance.UnionProgressBarText, skill.GetSkillMaster().SkillName),
				skillTable,
				true);

			this.skillLimitBreakAnimation.Play();

			this.StartProgress(cardCharacter, callback);
		});
	}

	public void SkipSkillLimitBreakAnimation(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			var limitBreakSkillProgressBar = this.progressBars[1 + this.limitBreakSkillIndex];
			limitBreakSkillProgressBar.SkipSkillLimitBreakAnimation();
		}
	}

	// 全体のアニメーションの終了
	public void FinishAnimation()
	{
		this.FinishAnimation(null);
	}

	void FinishAnimation(Action func)
	{
		this.HideAnimations();

		foreach (var level in this.progressBars)
		{
			Destroy(level.gameObject);
		}

		if (func != null)
		{
			func();
		}
	}

	void AddProgressBar(int level, int exp, string name, List<int> expTable, bool dispLevel)
	{
		var progressBar = Utility.InstantiateGetComponent<UnionProgressBar>(this.gameObject, this.progressBarPrefab);
		progressBar.transform.localPosition = new Vector3(0f, this.progressBarY, -1f);
		this.progressBarY -= ProgresssBarGap;
		progressBar.SetData(level, exp, name, expTable, dispLevel);
		this.progressBars.Add(progressBar);
	}

	void StartProgress(CardCharacter cardCharacter, Action func)
	{
		// 開始時の経験値を設定、アニメーション対象として登録
		this.progressBars.ForEach((progressBar, i) =>
		{
			if (i == 0)
			{
				// Bar 0 counts toward the new combat power and bar i toward the exp of skill i -
				// 1; a bar with no matching or a null skill gets no target.
				progressBar.SetupProgressAnimation(cardCharacter.BaseCombatPower);
			}
			else if (i - 1 < cardCharacter.Skill.Count && cardCharacter.Skill[i - 1] != null)
			{
				progressBar.SetupProgressAnimation(cardCharacter.Skill[i - 1].SkillExp);
			}
		});
		// Registering the bars here is what makes Update start advancing them.
		this.animatedProgressBars = this.progressBars;

		this.nextButton.SetInputDelegate((ref POINTER_INFO ptr) =>
		{
			if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			{
				this.FinishAnimation(func);
			}
		});
		this.skipButton.SetInputDelegate(this.OnSkipButtonPress);
	}

	GameObject CreateBaseCardIllust(CardMasterPair pair, Vector3 pos)
	{
		var cardObject = Instantiate(this.cardThumbnailPrefab) as GameObject;
		var cardView = cardObject.gameObject.GetComponent<CardThumbnailView>();
		cardView.SetData(new CardViewModel(this.cardModel)
		{
			Card = pair.Card
		});
		cardView.SetStartCallBack(() => cardView.DisposeAndStopAllCoroutines());
		cardObject.transform.parent = this.transform;
		cardObject.transform.localPosition = pos;
		cardObject.transform.localScale = new Vector3(1.2f, 1.2f, 1.0f);
		return cardObject;
	}

	void EnableButtons(bool isEnabled)
	{
		// The two buttons are kept in opposite states: enabled shows next and hides skip.
		this.nextButton.Hide(!isEnabled);
		this.skipButton.Hide(isEnabled);
	}

	void StartGoddessAnimation()
	{
		// Both limit-break effects are faded out before the goddess effect plays.
		this.goddessAnimation.GetComponent<SimpleSprite>().Hide(false);
		this.HideLimitBreakMaterials();
		this.HideSkillLimitBreakMaterials();
		this.goddessAnimation.Play();
	}

	void HideAnimations()
	{
		this.goddessAnimation.Stop();
		this.limitBreakAnimation.Stop();
		this.skillLimitBreakAnimation.Stop();
		this.goddessAnimation.GetComponent<SimpleSprite>().Hide(true);
		this.HideLimitBreakMaterials();
	}

	void HideLimitBreakMaterials()
	{
		foreach (Transform c in this.limitBreakAnimation.transform)
		{
			// An alpha of 0 in _TintColor makes each child renderer invisible.
			c.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0f));
		}
	}

	void HideSkillLimitBreakMaterials()
	{
		foreach (Transform c in this.skillLimitBreakAnimation.transform)
		{
			c.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0f));
		}
	}

	void OnSkipButtonPress(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Skip does nothing once Update has cleared the list after all bars finished.
			if (this.animatedProgressBars != null)
			{
				foreach (var progressBar in this.animatedProgressBars)
				{
					progressBar.SkipProgressAnimation();
				}
			}
		}
	}
}
