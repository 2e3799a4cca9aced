/*
 * Plays a staged awakening effect that changes a card from its original illustration to its
 * awakened one. StartAnimation resets every visual, loads both illustrations, and only after both
 * have loaded shows the Skip button and plays CardShowing. Stage callbacks carry the sequence on:
 * lights, particles and vibration, then the crack overlay with the card swap, then the awakening
 * text, and finally the button turns to Next. isAnimating is shared by all of them. It blocks a
 * second start, makes each stage callback return early after a skip, and makes the single button
 * either skip or close.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Models;

/// <summary>
/// カードの進化進化演出のアニメーションを制御する
/// </summary>
/// <remarks>
/// 進化進化後の結果表示を行うパネルにアタッチしている
/// 進化進化の結果表示からインスタンスされる
/// </remarks>
public class CardArousalEffectView : MonoBehaviour
{
	/// <summary>
	/// カード演出で使用するカードイラストの最大表示数
	/// </summary>
	private const int cardDetailIllustsCount = 2;

	/// <summary>
	/// 閉じるボタン
	/// </summary>
	[SerializeField]
	private UIButton closeButton;

	/// <summary>
	/// 進化進化元カードのイラスト
	/// </summary>
	[SerializeField]
	private CardDetailIllust unawakenedCardDetailIllust;

	/// <summary>
	/// 進化進化後カードのイラスト
	/// </summary>
	[SerializeField]
	private CardDetailIllust awakenedCardDetailIllust;

	/// <summary>
	/// 演出で使うひび割れのオブジェクト
	/// </summary>
	[SerializeField]
	private GameObject crackedCardsWrapper;

	/// <summary>
	/// ひび割れのスプライト
	/// </summary>
	[SerializeField]
	private List<GameObject> crackSprites = new List<GameObject>();

	/// <summary>
	/// 光に干渉するパーティクルシステム
	/// </summary>
	[SerializeField]
	private ParticleSystem rayParticleSystem;

	/// <summary>
	/// 光の束のオブジェクト
	/// </summary>
	[SerializeField]
	private GameObject lightingCard;

	/// <summary>
	/// 光背景のオブジェクト
	/// </summary>
	[SerializeField]
	private GameObject lightingBackground;

	/// <summary>
	/// 進化進化表記のオブジェクト
	/// </summary>
	[SerializeField]
	private GameObject awakeningText;

	/// <summary>
	/// 演出中かどうか
	/// </summary>
	private bool isAnimating = false;

	
	/// <summary>
	/// ポップアップが閉じる際に呼び出すデリゲート
	/// </summary>
	private System.Action onClose;

	/// <summary>
	/// アニメーションを実行する
	/// </summary>
	/// <param name="unawakenedCardNumber">演出に使用する進化進化元カードの進化ナンバー</param>
	/// <param name="awakenedCardNumber">演出に使用する進化進化後カードの進化ナンバー</param>
	/// <param name="onCloseDel">演出ポップアップが閉じるタイミングに呼ぶデリゲート.(カード詳細にもどるURLをwebviewに設定)</param>
	public void StartAnimation(int unawakenedCardNumber,int awakenedCardNumber, System.Action onCloseDel)
	{
		// A call made while an animation is running is ignored entirely, including its onCloseDel.
		if (this.isAnimating) {
			return;
		}

		this.isAnimating = true;

		this.onClose = onCloseDel;
		
		// Reset hides the button, both illustrations and the text, and sets the lighting and crack
		// tints to alpha 0, so each run starts from a blank, transparent state.
		this.Reset();

		// The button stays hidden until both illustrations report loaded, so skip and close are
		// unavailable while loading.
		this.LoadCardIllusts(unawakenedCardNumber,awakenedCardNumber, () => {
			this.closeButton.Hide(false);
			Utility.SetActiveRecursively(this.unawakenedCardDetailIllust.gameObject, true);
			Utility.SetActiveRecursively(this.crackedCardsWrapper, false);
			Utility.SetActiveRecursively(this.awakeningText, false);
			this.GetComponent<Animation>().Play("CardShowing");
		});
	}

	/// <summary>
	/// 演出ポップアップ表示
	/// </summary>
	/// <remarks>
	/// ローディングが終わった後に呼び出す
	/// CardAwakeManagerのLoadおよびタップから呼び出す
	/// </remarks>
	public void Open()
	{
		Utility.SetActiveRecursively(this.gameObject, true);
		// Recursive activation also turns on the crack overlay, so it is switched off again until
		// the crack stage.
		Utility.SetActiveRecursively(this.crackedCardsWrapper, false);
	}

	/// <summary>
	/// 演出ポップアップ閉じる
	/// </summary>
	public void Close()
	{
		// onClose is not cleared, so each call to Close invokes the same delegate again.
		Utility.SetActiveRecursively(this.gameObject, false);
		
		if (this.onClose != null) {
			this.onClose();
		}
	}

	/// <summary>
	/// 初期化
	/// </summary>
	private void Start()
	{
		this.closeButton.SetInputDelegate(this.OnTapSkipButton);
		
		// Binds the tap handler and puts the view into its reset state before any StartAnimation
		// call.
		this.Reset();
	}

	/// <summary>
	/// アニメーションをスキップして演出終了状態にする
	/// </summary>
	private void SkipAnimation()
	{
		// Running clips and particles are stopped first so they cannot overwrite the forced end
		// state. That state has only the awakened card visible, and OnEndAnimation then switches
		// the button to Next.
		this.StopAnimation();

		// 表示がおかしくならないようにアニメーション用オブジェクトを全て制御を削除する
		Utility.SetActiveRecursively(this.unawakenedCardDetailIllust.gameObject, false);
		Utility.SetActiveRecursively(this.awakenedCardDetailIllust.gameObject, true);
		Utility.SetActiveRecursively(this.awakeningText.gameObject, false);
		Utility.SetActiveRecursively(this.lightingBackground, false);

		this.OnEndAnimation();
	}

	/// <summary>
	/// アニメーションを停止する
	/// </summary>
	private void StopAnimation()
	{
		this.GetComponent<Animation>().Stop();
		this.unawakenedCardDetailIllust.GetComponent<Animation>().Stop();
		this.rayParticleSystem.Stop();
		// Clear removes particles that were already emitted, so none stay on screen after a stop
		// or skip.
		this.rayParticleSystem.Clear();
	}

	/// <summary>
	/// アニメーションを初期状態にリセットする
	/// </summary>
	private void Reset()
	{
		this.StopAnimation();

		this.closeButton.Text = TermDefinition.Instance.Skip;
		this.closeButton.Hide(true);

		// 通常状態のカードを非表示にする
		Utility.SetActiveRecursively(this.unawakenedCardDetailIllust.gameObject, false);

		// 進化進化後のカードを非表示にする
		Utility.SetActiveRecursively(this.awakenedCardDetailIllust.gameObject, false);
		
		// 進化進化テキスト非表示
		Utility.SetActiveRecursively(this.awakeningText.gameObject, false);

		// Alpha 0 in _TintColor makes these materials fully transparent at the start of a run.
		this.lightingCard.renderer.material.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0));
		this.lightingBackground.renderer.material.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0));

		foreach (var crackSprite in this.crackSprites) {
			crackSprite.renderer.material.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0));
		}
	}

	/// <summary>
	/// カードのイラストをロードを開始する
	/// </summary>
	/// <param name="unawakenedCardNumber">表示を行うカードの初期ナンバー</param>
	/// <param name="awakenedCardNumber">表示を行うカードの進化ナンバー</param>
	/// <param name="onLoad">ロード完了時に呼ぶデリゲート</param>
	private void LoadCardIllusts(int unawakenedCardNumber, int awakenedCardNumber, System.Action onLoad)
	{
		// The counter is captured by one delegate registered on both illustrations, so onLoad
		// fires when the second report arrives. For example, the awakened card reports and the
		// count is 1, then the original reports and the count is 2, which equals
		// cardDetailIllustsCount.
		var loadedCount = 0;

		// ロード完了を待つデリゲートを生成してイラスト表示クラスにそれぞれ登録
		CardDetailIllust.LoadDelegate loadDelegate = () => {
			loadedCount++;
			
			if (loadedCount == cardDetailIllustsCount) {
				onLoad();
			}
		};
		// The delegates are registered before SetData starts either load, so even an immediate
		// completion finds them.
		this.awakenedCardDetailIllust.SetLoadDelegate(loadDelegate);
		this.unawakenedCardDetailIllust.SetLoadDelegate(loadDelegate);
		
		var afterCard = GameModel.Current.Master.GetCardMaster(awakenedCardNumber);
		// A missing skill level in the master defaults to 1.
		var afterSkill = afterCard.SkillLevel ?? 1;
		this.awakenedCardDetailIllust.SetData(awakenedCardNumber, afterSkill, CardDetailIllust.IllustType.Detail);


		var beforeCard = GameModel.Current.Master.GetCardMaster(unawakenedCardNumber);
		var beforeSkill = beforeCard.SkillLevel ?? 1;
		this.unawakenedCardDetailIllust.SetData(unawakenedCardNumber,beforeSkill, CardDetailIllust.IllustType.Detail);
	}

	
	/// <summary>
	/// カードアニメーション終了時コールバック
	/// </summary>
	private void OnEndCardShowingAnimation()
	{
		// Every stage callback checks this flag, so a callback that arrives after a skip cannot
		// re-show objects.
		if (!this.isAnimating) {
			return;
		}

		// Second stage: shows the light objects, starts the ray particles and the Ray clip, and
		// vibrates the original card.
		Utility.SetActiveRecursively(this.lightingCard, true);
		Utility.SetActiveRecursively(this.lightingBackground, true);

		this.rayParticleSystem.Play();
		this.GetComponent<Animation>().Play("Ray");
		this.unawakenedCardDetailIllust.GetComponent<Animation>().Play("CardVibration");
	}

	/// <summary>
	/// ひび割れアニメーション開始時コールバック
	/// </summary>
	private void OnEndRayAnimationShowing()
	{
		if (!this.isAnimating) {
			return;
		}

		// Third stage: the original card is replaced by the awakened one while the crack overlay
		// plays its default clip.
		Utility.SetActiveRecursively(this.unawakenedCardDetailIllust.gameObject, false);
		Utility.SetActiveRecursively(this.awakenedCardDetailIllust.gameObject, true);
		Utility.SetActiveRecursively(this.crackedCardsWrapper, true);
		this.crackedCardsWrapper.animation.Play();
	}

	/// <summary>
	/// 光アニメーション終了時コールバック
	/// </summary>
	private void OnEndRayAnimationHiding()
	{
		if (!this.isAnimating) {
			return;
		}

		// Fourth stage: shows the awakening text and plays its clip.
		Utility.SetActiveRecursively(this.awakeningText, true);
		this.GetComponent<Animation>().Play("Awakening");
	}
	
	/// <summary>
	/// 進化進化表記アニメーション終了時コールバック
	/// </summary>
	private void OnEndAnimation()
	{
		if (!this.isAnimating) {
			return;
		}

		// End state: the same button now reads Next, and clearing the flag makes the next tap
		// close the popup.
		this.closeButton.Text = TermDefinition.Instance.Next;

		this.isAnimating  = false;
	}

	/// <summary>
	/// スキップ、次へボタンタップ時のコールバック
	/// </summary>
	private void OnTapSkipButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			// The single button skips while the animation runs and closes afterwards.
			if (this.isAnimating) {
				this.SkipAnimation();
			} else {
				this.Close();
			}
		}
	}
}
