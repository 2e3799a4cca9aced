/*
 * Base behaviour for card thumbnails: it holds the serialized sprites, texts and bars and offers
 * setters that subclasses call to fill them. LoadThumbnailIllust shows a placeholder and a loading
 * icon, then requests the texture asynchronously. It applies the texture only if the component
 * still exists and HasCardStill agrees. IsLoading, loadingCharacterId and cardThumbTexture persist
 * between loads, so OnFixedEnable, which runs at the end of the frame after each enable, can
 * restore either the placeholder with its animation or the loaded illustration. Start binds the
 * component to the current game model and then runs an optional callback.
 */
using UnityEngine;
using System;
using System.Collections;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Infrastructure;

public abstract class CardThumbnailViewBase : GameEventDrivenBehavior
{
	[SerializeField]
	private SimpleSprite illustSprite;

	[SerializeField]
	private SimpleSprite frameSprite;

	[SerializeField]
	private SimpleSprite elementSprite;

	[SerializeField]
	private SimpleSprite combatPowerRankSprite;

	[SerializeField]
	private SimpleSprite setStatusSprite;

	[SerializeField]
	private SpriteText costTextSprite;

	[SerializeField]
	private SpriteText troopTextSprite;

	[SerializeField]
	private SpriteText combatPowerTextSprite;

	[SerializeField]
	private UIProgressBar hpBar;

	[SerializeField]
	private UIProgressBar moraleBar;

	[SerializeField]
	private SimpleSprite maxIcon;

	[SerializeField]
	private PackedSprite loadingIcon;

	[SerializeField]
	private MoveTypeLabel moveTypeLabel;

	[SerializeField]
	private UIButton thumbnailButton;

	/// <summary>
	/// Overlay states applied by SetOverlayColor.
	/// </summary>
	public enum OverlayStatus
	{
		ENABLE,
		DISABLE,
		ENGAGED,
	}

	/// <summary>
	/// Last requested character; OnFixedEnable rebuilds the thumbnail region from it.
	/// </summary>
	private int loadingCharacterId;

	/// <summary>
	/// Last texture applied by the load callback.
	/// </summary>
	private Texture cardThumbTexture;

	/// <summary>
	/// Runs once from Start after SetGame, so it must be set before Start to have any effect.
	/// </summary>
	private Action startCallBack;
	/// <summary>
	/// Loaded from Resources on the first thumbnail load and reused afterwards.
	/// </summary>
	private Material cardThumbMaterial;

	/// <summary>
	/// CheckTroopCountOverflow and CheckCombatPowerOverflow compare against these inclusively.
	/// </summary>
	private const int troopCountOverflowThreshold = 1000000;   // 民の上限
	private const int combatPowerOverflowThreshold = 10000000;   // 戦闘力の上限

	private const string redCombatPowerColorTag = "[#E00000]";

	protected MoveTypeLabel MoveTypeLabel
	{
		get { return moveTypeLabel; }
	}

	protected UIButton ThumbnailButton
	{
		get { return thumbnailButton; }
	}

	public bool IsLoading { get; private set; }

	protected virtual void Awake()
	{
		IsLoading = false;
	}

	private void Start()
	{
		SetGame(GameModel.Current);

		if(startCallBack != null) startCallBack();
	}

	private void OnEnable()
	{
		//NGUIのActivate即Hide(false)すると、Awakeが呼ばれないため、
		//OnEnableではAwakeが呼ばれた保障がないので、同期実行しない。Awakeへ移すなどで回避すると良い
		StartCoroutine(OnFixedEnable());
	}

	public void DisposeAndStopAllCoroutines()
	{
		// Coroutines are stopped too, so pending SetLoadAnim or OnFixedEnable runs do not touch
		// the component afterwards.
		Dispose();
		StopAllCoroutines();
	}

	public void SetStartCallBack(Action func)
	{
		startCallBack = func;
	}

	public void StartLoadIcon()
	{
		// StartCoroutine cannot run on an inactive GameObject, so an inactive thumbnail skips both
		// the icon and the animation.
		if (loadingIcon != null && Utility.IsActiveInHierarchy(this.gameObject))
		{
			Utility.SetActive(loadingIcon.gameObject, true);
			StartCoroutine(SetLoadAnim(true));
		}
	}

	public void StopLoadIcon()
	{
		if (loadingIcon != null && Utility.IsActiveInHierarchy(this.gameObject))
		{
			Utility.SetActive(loadingIcon.gameObject, false);
			StartCoroutine(SetLoadAnim(false));
		}
	}

	public void SetOverlayColor(OverlayStatus status)
	{
		// ENABLE restores full color and hides the status sprite; DISABLE and ENGAGED tint the
		// illustration and show different regions of the status sprite.
		switch (status)
		{
		case OverlayStatus.ENABLE:
			illustSprite.SetColor(new Color(1f, 1f, 1f));
			setStatusSprite.Hide(true);
			break;

		case OverlayStatus.DISABLE:
			illustSprite.SetColor(new Color(0.35f, 0.35f, 0.35f));
			setStatusSprite.SetUVs(new Rect(0.875f, 0.875f, 0.08203125f, 0.03515625f));
			setStatusSprite.Hide(false);
			break;

		case OverlayStatus.ENGAGED:
			illustSprite.SetColor(new Color(0.70f, 0.5f, 0f));
			setStatusSprite.SetUVs(new Rect(0.75f, 0.875f, 0.08203125f, 0.03515625f));
			setStatusSprite.Hide(false);
			break;
		}
	}

	protected virtual bool HasCardStill(int characterId)
	{
		// Subclasses override this to reject textures that arrive for a card no longer shown.
		return true;
	}

	protected void LoadThumbnailIllust(int characterId)
	{
		// Recorded before the request so OnFixedEnable can rebuild the region.
		loadingCharacterId = characterId;

		IsLoading = true;
		StartLoadIcon();

		// Placeholder region of the frame material, shown until the texture arrives.
		illustSprite.SetMaterial(frameSprite.renderer.material);
		illustSprite.SetUVs(new Rect(0.75f, 0.3671875f, 0.25f, 0.30664062f));

		if (cardThumbMaterial == null) cardThumbMaterial = Resources.Load("Card/Materials/CardThumbnail") as Material;

		var index = new CardThumbnailIndex(characterId);
		AssetManagerExtensions.GetCardThumbnail(
			GameModel.Current.AssetLoader,
			index.Number,
			(Texture tex) => {
				// The callback can arrive after the component is destroyed; Unity's overloaded
				// equality makes a destroyed component compare equal to null.
				if (this != null)
				{
					StopLoadIcon();

					// Closeした時のcallbackで編成画面との紐付けに失敗しているのを修正
					if (HasCardStill(characterId)) {
						IsLoading = false;
						cardThumbTexture = tex;
						SetThumbIllust(new Rect(index.U, index.V, index.Width, index.Height), cardThumbTexture);
					}
				}
			});
	}

	protected void SetFrame(Rarity rarity)
	{
		CardThumb.SetFrame(frameSprite, rarity);
	}

	protected void SetElement(Element element)
	{
		CardThumb.SetElement(elementSprite, element);
	}
	
	protected void SetCost(int cost)
	{
		// Pads to two digits: 5 becomes "05", while 123 stays "123".
		costTextSprite.Text = cost.ToString("D2");
	}

	protected void SetCombatPowerText(float baseCombatPower, float totalCombatPower, float limitCombatPower)
	{
		// With limit 1000, a base of 900 uses the normal tag and a base of 1000 uses the red tag;
		// the total is the value shown.
		var color = baseCombatPower < limitCombatPower ? "[#24162A]" : redCombatPowerColorTag;
		combatPowerTextSprite.Text = color + totalCombatPower.ToString();
	}

	protected void SetCombatPowerText(float combatPower, bool isMaxCombatPower)
	{
		var color = isMaxCombatPower ? redCombatPowerColorTag : "[#24162A]";
		combatPowerTextSprite.Text = color + combatPower.ToString();
	}

	/// <summary>
	/// NGUIのfont描画のバグに対処するため、TextMeshProで別途部隊編成の戦闘力を描画しています
	/// </summary>
	protected void SetCombatPowerText(string combatPowerText)
	{
		combatPowerTextSprite.Text = "[#24162A]" + combatPowerText;
	}

	protected void SetRankIcon(int rank)
	{
		CardThumb.SetRank(combatPowerRankSprite, rank);
	}

	protected void SetTroopText(bool hide, int troops, bool isTraining)
	{
		if (hide)
		{
			// Hiding clears the text rather than hiding the sprite.
			troopTextSprite.Text = string.Empty;
		}
		else
		{
			var color = isTraining ? "[#FF3C3C]" : "[#24162A]";
			troopTextSprite.Text = color + troops.ToString();
		}
	}

	/// <summary>
	/// NGUIのfont描画のバグに対処するため、TextMeshProで別途部隊編成の兵数を描画しています
	/// </summary>
	protected void SetTroopText(string text)
	{
		troopTextSprite.Text = "[#24162A]" + text;
	}

	protected void SetHpBar(float hpValue, double requiredHp)
	{
		// Uses the default threshold-based coloring.
		SetHpBar(hpValue, requiredHp, false);
	}

	protected void SetHpBar(float hpValue, double requiredHp, bool noColorChange)
	{
		hpBar.Value = hpValue;

		if (noColorChange)
		{
			hpBar.SetColor(new Color(1.0f, 1.0f, 1.0f));
			return;
		}

		// With requiredHp 0.5: 1.0 is white, 0.6 is shaded 0.75, and 0.3 is shaded 0.5.
		if (hpValue >= 1f)
			hpBar.SetColor(new Color(1.0f, 1.0f, 1.0f));
		else if (hpValue >= requiredHp)
			hpBar.SetColor(new Color(0.75f, 0.75f, 0.75f));
		else
			hpBar.SetColor(new Color(0.5f, 0.5f, 0.5f));
	}

	protected void SetMoraleBar(int moraleValue)
	{
		// Morale is a percentage: 80 becomes 0.8 and is grey; 100 or more is white.
		moraleBar.Value = moraleValue * 0.01f;
		var color = (moraleBar.Value >= 1.0f) ? new Color(1.0f, 1.0f, 1.0f) : new Color(0.5f, 0.5f, 0.5f);
		moraleBar.SetColor(color);
	}

	protected void HideMaxIcon(bool hide)
	{
		if (maxIcon != null)
			maxIcon.GetComponent<SimpleSprite>().Hide(hide);
	}

	private IEnumerator OnFixedEnable()
	{
		yield return new WaitForEndOfFrame();

		// The restore work after the wait is skipped entirely on thumbnails that have no loading
		// icon.
		if (loadingIcon != null)
		{
			Utility.SetActive(loadingIcon.gameObject, IsLoading);
			if (IsLoading)
			{
				illustSprite.SetMaterial(frameSprite.renderer.material);
				illustSprite.SetUVs(new Rect(0.75f, 0.3671875f, 0.25f, 0.30664062f));
				loadingIcon.PlayAnim(0);
			}
			else
			{
				var index = new CardThumbnailIndex(loadingCharacterId);
				// Reapplies the cached texture with the region recomputed from loadingCharacterId.
				SetThumbIllust(new Rect(index.U, index.V, index.Width, index.Height), cardThumbTexture);
				loadingIcon.StopAnim();
			}
		}
	}

	private void SetThumbIllust(Rect rect, Texture tex)
	{
		illustSprite.renderer.material = cardThumbMaterial;
		illustSprite.renderer.material.mainTexture = tex;
		illustSprite.SetUVs(rect);
	}

	private IEnumerator SetLoadAnim(bool play)
	{
		// Without an icon nothing is animated.
		if (loadingIcon == null)
			yield break;
		yield return new WaitForEndOfFrame();
		if (play)
			loadingIcon.PlayAnim(0);
		else
			loadingIcon.StopAnim();
	}

	protected bool CheckTroopCountOverflow(int troopCount)
	{
		// For example, 999999 is false and 1000000 is true.
		return troopCount >= troopCountOverflowThreshold;
	}

	protected bool CheckCombatPowerOverflow(int combatPower)
	{
		return combatPower >= combatPowerOverflowThreshold;
	}
}
