/*
 * Shows one card's combat-power growth line and its thumbnail. SetData formats the before and
 * after power, looks up the card's master data for its character id, and starts an asynchronous
 * thumbnail load. While the load runs, the picture uses blockMaterial with a spinner over it.
 * currentCardId lets a late callback for an earlier card be ignored, so only the latest request is
 * drawn.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;

public class DungeonSimpleGrowthView : MonoBehaviour {
	[SerializeField] private SpriteText growthInfo;
	[SerializeField] private SimpleSprite cardIllust;
	[SerializeField] private Material blockMaterial;
	[SerializeField] private GameObject loadingIconPrefab;
	private Material cardTumbMaterial;
	private GameObject loadingIcon;
	private int currentCardId;
	
	public void SetData(DungeonCharacterGrowInfo info) {
		growthInfo.Text = string.Format(TermDefinition.Instance.CombatPowerGrowthInDungeon, info.BeforeCombatPower, info.AfterCombatPower);
		// Needs the card to be in the player's card list; the report view filters growth entries
		// to such cards before calling here.
		CardMasterPair card = GameModel.Current.Card.Cards.GetCardAndMaster (info.CardId);
		LoadThumbnailIllust (card.Master.CharacterId, info.CardId);
	}
	
	private void LoadThumbnailIllust(int character_id, int cardId) {
		currentCardId = cardId;
		// ローダー表示
		if (loadingIcon == null) {
			loadingIcon = Instantiate (loadingIconPrefab) as GameObject;
			loadingIcon.transform.parent = cardIllust.transform;
			loadingIcon.transform.localPosition = new Vector3 (0, 0, -1);
		}
		cardIllust.renderer.material = blockMaterial;
		
		PackedSprite sp = loadingIcon.GetComponent <PackedSprite>();
		sp.Hide(false);
		sp.PlayAnim(0);
		
		if (cardTumbMaterial == null) {
			// Loaded from Resources once, then reused for every thumbnail this view shows.
			cardTumbMaterial = Resources.Load ("Card/Materials/CardThumbnail") as Material;
		}
		// The index gives the thumbnail texture number to fetch and the UV cell to use inside that
		// texture.
		var idx = new CardThumbnailIndex(character_id);
		GameModel.Current.AssetLoader.GetCardThumbnail(idx.Number, (Texture tex) => {
			if(this != null) {
				// 最初に表示されるカードの場合、非同期処理が終わる前に、違うカードに切り替わっている可能性が
				// あるので、最新のカードの画像のみを表示する
				// Shows the image only if this card is still the most recently requested one.
				if (cardId == currentCardId) {
					SetThumbIllust (new Rect (idx.U, idx.V, idx.Width, idx.Height), tex);
					sp.Hide(true);
				}
			}
		});
	}

	private void SetThumbIllust(Rect rect, Texture tex) {
		float x = cardIllust.transform.position.x;
		float y = cardIllust.transform.position.y;
		cardIllust.renderer.material = cardTumbMaterial;
		cardIllust.renderer.material.mainTexture = tex;
		cardIllust.SetUVs(rect);
		// Clips to a 32.2 by 39.5 area centered on the picture's world position.
		cardIllust.ClippingRect = new Rect3D (new Vector3 (-(16.1f - x), 19.75f + y), new Vector3 (16.1f + x, 19.75f + y), new Vector3 (-(16.1f - x), -19.75f + y));
	}
}
