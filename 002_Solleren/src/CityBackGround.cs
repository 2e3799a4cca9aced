/*
 * Shows a map tile's city background: Awake scales both layers and saves the base material,
 * SetCityPanel loads a pattern material and UV rectangle chosen from the tile's village, and Clear
 * puts back the saved material with the full texture's UVs.
 */
using UnityEngine;
using Solleren.TSS;
using Solleren.TSS.Map;
using Solleren.TSS.RPC;

public class CityBackGround : MonoBehaviour
{
	/// <summary>
	/// Scale applied to x and y of both layers in Awake; z stays at 1.
	/// </summary>
	private const float ViewScale = 0.804f;

	[SerializeField] private GameObject baseLayer;
	[SerializeField] private GameObject panels;

	private Material baseMaterial;

	private void Awake()
	{
		// Keeps the starting material so Clear can put it back, with the whole texture's UVs, after
		// a pattern material was loaded.
		baseMaterial = baseLayer.renderer.material;
		baseLayer.transform.localScale = new Vector3(ViewScale, ViewScale, 1.0f);
		panels.transform.localScale = new Vector3(ViewScale, ViewScale, 1.0f);
	}

	public void SetCityPanel(MapTileData tile)
	{
		// These fallback values are used when the tile has no detail or its village type is 3.
		int backgroundId = 0;
		int backgroundLevel = 1;

		if (tile.Detail != null) {
			if (tile.Detail.SimpleVillage.VillageType != 3) {
				var village = tile.Detail.SimpleVillage as SimpleVillage;
				backgroundId = village.BackgroundId;
				backgroundLevel = village.BackgroundLevel;
			}
		}

		Rect? materialUv = null;
		var assetName = VillagePanelPatternAsset.GetMapPanelPatternAssetName((int)backgroundId, (int)backgroundLevel, out materialUv);

		// A null or empty asset name leads to Clear, which restores the saved material.
		if (!string.IsNullOrEmpty(assetName)) {
			var baseSimpleSprite = baseLayer.GetComponent<SimpleSprite>();
			baseLayer.renderer.material = Resources.Load(assetName) as Material;
			baseSimpleSprite.SetUVs(materialUv.Value);
		}
		else {
			Clear();
		}
	}

	public void Clear()
	{
		baseLayer.renderer.material = baseMaterial;
		baseLayer.GetComponent<SimpleSprite>().SetUVs(new Rect(0f, 0f, 1f, 1f));
	}
}
