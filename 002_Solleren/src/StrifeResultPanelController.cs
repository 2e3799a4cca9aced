/*
 * Fills the strife result panel from the current strife model and, when the result raised the
 * rank, plays a chained rank-up sequence. Show draws the rank as it stood before the rank-up,
 * hides the effect object, and brings the panel in. Once the base class reports that the
 * evaluation sprite has shown, the effect animation runs. When it completes, the star animation
 * redraws the rank from the model's current values.
 */
using UnityEngine;
using Models = Solleren.TSS.Models;

public class StrifeResultPanelController : WarResultPanelController {
		[SerializeField]
		private PrefabPlaceholder rankView;
		[SerializeField]
		private GameObject rankUpEffect;
		private const float delayForRankUpEffectAnimation = 1.0f;
		/// <summary>
		/// Set by Show and read later, when the evaluation sprite ends, to decide whether the
		/// rank-up sequence plays.
		/// </summary>
		private bool rankedUp;

		public override void Show() {
				var model = Models.GameModel.Current.Strife;
				scoreGauge.ResetView();
				scoreGauge.UpdateView(model.CurrentWarMatchInfo.TeamStrifeList);
				SetResultData(model.WarResult, model.TeamRankReward, model.PersonalScoreReward);

				rankedUp = model.CheckToRankUp();
				UpdateRankView(rankedUp);
				ResetRankUpEffect();

				uiPanel.BringIn();
		}

		/// <summary>
		/// When ignoreRankUp is true, steps the shown rank back by one star: grade G with 0 stars
		/// becomes grade G-1 with RanksOfGrade stars, while 3 stars becomes 2 in the same grade.
		/// </summary>
		private void UpdateRankView(bool ignoreRankUp) {
				var model = Models.GameModel.Current.Strife;

				var grade = model.GetCurrentGrade();
				var stars = model.GetCurrentStars();
				var nextWinCount = model.GetWinCountToNextRank();

				if (ignoreRankUp) {
						// NOTE: RankUp時の始めのランク表示に対応する
						if (stars == 0) {
								grade = (Models.StrifeModel.Grade)((int)grade - 1);
								stars = model.RanksOfGrade;
						} else {
								stars--;
						}
				}

				rankView.Get<StrifeRank>().SetRank(grade, stars, nextWinCount);
		}

	protected override void OnEndEvaluationSpriteShowing() {
			base.OnEndEvaluationSpriteShowing();
			if (rankedUp) {
					PlayRankUpEffectAnimation();
			}
	}

		protected override void OnPersonalRankingButton(ref POINTER_INFO ptr)
		{
			switch (ptr.evt) {
					case POINTER_INFO.INPUT_EVENT.TAP:
							Models.GameModel.Current.WebView.OpenWebViewWithCloseButton("/strife/personal_ranking.php", null, null);
							break;
			}
		}

		protected override void OnBestRecordButton(ref POINTER_INFO ptr)
		{
			switch (ptr.evt) {
					case POINTER_INFO.INPUT_EVENT.TAP:
							Models.GameModel.Current.WebView.OpenWebViewWithCloseButton("/strife/best_record.php", null, null);
							break;
			}
		}

		public void PlayRankUpEffectAnimation() {
				rankView.Get<StrifeRank>().animation.Play("RankUpWinCount");

				// The effect starts after a one-second delay; its completion hides the effect
				// object and only then starts the star animation, so the stars change after the
				// effect ends.
				var task = AnimationUtility.CreateAnimationTask(rankUpEffect.animation, "RankUpEffect", delayForRankUpEffectAnimation);
				task.OnComplete(t => {
						Utility.SetActive(rankUpEffect, false);
						PlayRankStarAnimation();
				});
				Models.GameModel.Current.StartTask(task);
		}

		private void PlayRankStarAnimation() {
				var model = Models.GameModel.Current.Strife;
				var grade = model.GetCurrentGrade();
				var stars = model.GetCurrentStars();
				var nextWinCount = model.GetWinCountToNextRank();

				rankView.Get<StrifeRank>().PlayStarAnimation(grade, stars, nextWinCount);
		}

		private void ResetRankUpEffect() {
				Utility.SetActive(rankUpEffect.gameObject, false);
				foreach (var star in rankUpEffect.transform.GetComponentsInChildren<SimpleSprite>()) {
						star.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0f));
				}
		}
}
