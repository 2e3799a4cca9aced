/*
 * Shows one card from a duel report as a column with its name, an HP text and gauge, and a
 * thumbnail that loads asynchronously. SetData mirrors the thumbnail and status blocks left or
 * right for own or opposing cards, stores the card, hides the formation marker, sets HP from the
 * starting ratio and then requests the thumbnail. SetHp reads the stored card, so SetData must run
 * before any direct SetHp call. The thumbnail loader remembers the last requested character id. A
 * repeat request for the same character skips the reload, and a late callback for a replaced
 * character is dropped.
 */
using UnityEngine;

using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class DuelCardColumn : MonoBehaviour {
	[SerializeField]
	private SpriteText cardName;
	[SerializeField]
	private SpriteText cardHP;
	[SerializeField]
	private UIProgressBar cardHPGauge;
	[SerializeField]
	private SimpleSprite thumbnailIllust;
	[SerializeField]
	private GameObject cardThumbObject;
	[SerializeField]
	private GameObject cardStatusObject;
	[SerializeField]
	private Material cardBackground;

	[SerializeField]
	private FormationPositionDuelSpriteMap formationPosition;

	/// <summary>
	/// Size of the thumbnail clip area, centred on the illustration's world position.
	/// </summary>
	private const float thumbnailWidth = 44;
	private const float thumbnailHeight = 42;

	private const float thumbnailPositionX = 60.5f;
	private const float statusPositionX = 25;

	private static readonly Vector3 formationPositionRightPosition = new Vector3(93.5f, 0, 0);
	private static readonly Vector3 formationPositionLeftPosition = new Vector3(-93.5f, 0, 0);

	/// <summary>
	/// Last requested character id. It starts at 0, so a first request for character id 0 takes the
	/// already-shown path and loads nothing.
	/// </summary>
	private int currentCardCharacterId;
	private Material cardTumbMaterial;
	private PackedSprite loadingIcon;

	public IDuelReportCard DuelReportCard { get { return _card; } }

	private IDuelReportCard _card;

	void Awake() {
		loadingIcon = GetComponentInChildren<PackedSprite>();
	}

	public void SetData(IDuelReportCard card, bool isOwn) {
		Vector3 thumbnail = new Vector3(0, 0, -0.1f);
		Vector3 status = new Vector3(0, 0, -0.1f);

		// An own card puts the thumbnail at +60.5 and the status block at -25. An opposing card
		// swaps the signs, which mirrors the layout.
		thumbnail.x = isOwn ? thumbnailPositionX : -60.5f;
		status.x = isOwn ? -25f : statusPositionX;

		cardThumbObject.transform.localPosition = thumbnail;
		cardStatusObject.transform.localPosition = status;

		_card = card;
		
		var cardMaster = GameModel.Current.Master.GetCardMaster(card.CardNumber);
		cardName.Text = cardMaster.CharacterName;
		formationPosition.gameObject.SetActive(false);
		// HP is passed as a ratio. For example, StartHp 30 of MaxHp 120 gives 0.25.
		SetHp((float) card.StartHp / (float) card.MaxHp);

		SetCardThumbnail(cardMaster.CharacterId);
	}

	public void ToggleDisplay(bool isDisplay) {
		var sprites = cardStatusObject.GetComponentsInChildren<SpriteRoot>();
		foreach (var sprite in sprites)
			sprite.Hide(!isDisplay);

		var texts = cardStatusObject.GetComponentsInChildren<SpriteText>();
		foreach (var text in texts)
			text.Hide(!isDisplay);

		var thumb = cardThumbObject.GetComponentsInChildren<SpriteRoot>();
		foreach (var t in thumb)
			t.Hide(!isDisplay);

		formationPosition.gameObject.SetActive(false);
	}

	public void SetFormationPosition(DuelModel.FormationPositionType positionType, bool isOwn) {
		formationPosition.gameObject.SetActive(true);
		formationPosition.Type = positionType;
		formationPosition.IsRight = isOwn;
		formationPosition.transform.localPosition = isOwn ? formationPositionRightPosition : formationPositionLeftPosition;
	}

	/// <summary>
	/// Takes HP as a ratio of MaxHp. At 0 or below, the text turns red and the thumbnail dims to
	/// half grey. The displayed value is MaxHp times the ratio passed through
	/// Constants.ToRoundDown, so ratio 0.25 with MaxHp 120 shows "HP 30/120".
	/// </summary>
	public void SetHp(float hp) {
		cardHPGauge.Value = hp;

		string colorTag = string.Empty;
		if (hp <= 0) {
			colorTag = "[#FF3C3C]";
			thumbnailIllust.SetColor(new Color(0.5f, 0.5f, 0.5f));
		} else {
			colorTag = "[#FFFFFF]";
			thumbnailIllust.SetColor(new Color(1, 1, 1));
		}

		cardHP.Text = colorTag + string.Format("HP {0}/{1}", Constants.ToRoundDown(_card.MaxHp * hp, 0), _card.MaxHp);

		// The gauge stays white only at full HP (ratio 1 or more). Any lower ratio greys it.
		cardHPGauge.SetColor(hp >= 1f ? new Color(1, 1, 1) : new Color(0.5f, 0.5f, 0.5f) );
	}

	/// <summary>
	/// Showing the icon also restarts animation 0.
	/// </summary>
	private void HideLoadingIcon(bool hide) {
		loadingIcon.Hide(hide);
		if (!hide)
			loadingIcon.PlayAnim(0);
	}
	
	/// <summary>
	/// Swaps in the background material, clips to the thumbnail area and requests the texture. The
	/// loading icon stays visible until the callback applies the texture.
	/// </summary>
	private void SetCardThumbnail(int cardCharacterId) {
		// 既に表示されている場合はそのままにしておく
		if (currentCardCharacterId == cardCharacterId) {
			HideLoadingIcon(true);
			return;
		}

		currentCardCharacterId = cardCharacterId;

		HideLoadingIcon(false);

		thumbnailIllust.renderer.material = cardBackground;

		float x = thumbnailIllust.transform.position.x;
		float y = thumbnailIllust.transform.position.y;
		// Corners are top-left, top-right and bottom-left, offset by the illustration's world x
		// and y. At x=0, y=0 the rect spans -22..22 horizontally and -21..21 vertically.
		thumbnailIllust.ClippingRect = new Rect3D(new Vector3(-(thumbnailWidth / 2 - x), thumbnailHeight / 2 + y),
		                                          new Vector3(thumbnailWidth / 2 + x, thumbnailHeight / 2 + y),
		                                          new Vector3(-(thumbnailWidth / 2 - x), -thumbnailHeight / 2 + y));
		// The thumbnail material is loaded once per instance and reused on later requests.
		if (cardTumbMaterial == null)
			cardTumbMaterial = Resources.Load("Card/Materials/CardThumbnail") as Material;
		var thumbnailId = new CardThumbnailIndex(cardCharacterId);
		GameModel.Current.AssetLoader.GetCardThumbnail(thumbnailId.Number, (Texture tex) => {
			// The callback may arrive after this component is destroyed, or after a newer SetData
			// has changed the character. In either case it is ignored, so a stale texture never
			// overwrites the current one.
			if (this != null && currentCardCharacterId == cardCharacterId) {
				thumbnailIllust.renderer.material = cardTumbMaterial;
				thumbnailIllust.renderer.material.mainTexture = tex;
				thumbnailIllust.SetUVs(new Rect(thumbnailId.U, thumbnailId.V, thumbnailId.Width, thumbnailId.Height));
				HideLoadingIcon(true);
			}
		});
	}
}
