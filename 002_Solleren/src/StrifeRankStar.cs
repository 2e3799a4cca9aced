/*
 * Shows or hides one rank star sprite and plays its reveal animation; SetStar keeps the hasStar
 * flag and the sprite's active state in step, and Start applies the flag once at startup.
 */
using UnityEngine;

public class StrifeRankStar : MonoBehaviour {
		[SerializeField]
		private SimpleSprite star;

		private bool hasStar;

		public bool HasStar { get { return hasStar; } }

		private void Start() {
				Utility.SetActive(star.gameObject, hasStar);
		}

		public void SetStar(bool stared) {
				hasStar = stared;
				Utility.SetActive(star.gameObject, hasStar);
		}

		public void PlayAnimation(System.Action callback) {
				SetStar(true);
				star.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0f));
				var task = AnimationUtility.CreateAnimationTask(animation, "RankStarShowing");
				task.OnComplete(t => {
						callback();
				});
				Solleren.TSS.Models.GameModel.Current.StartTask(task);
		}
}
